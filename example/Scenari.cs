// Builds each scene in code as the editor would load it: blank objects in place of art, the
// Inspector fields wired by hand.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Scenari
{
	/// <summary>
	/// The layer of the walls; the masks 1 &lt;&lt; Mappa = 256 set below make Physics2D.Raycast
	/// test only objects on this layer.
	/// </summary>
	const int Mappa = 8;

	/// <summary>
	/// Called from SceneManager.sceneLoaded once the objects that were not kept are gone; any name
	/// but the three menus builds the same test level, e.g. "Livello2".
	/// </summary>
	public static void Costruisci(string scena)
	{
		if (scena == "home")
		{
			var e = Nuovo("exit").AddComponent<exit>();
			// The exit and option panels start inactive, so GameObject.Find cannot reach them
			// until something opens them.
			e.pannelloExit = Nuovo("PannelloExit", attivo: false);
			e.OptionPanel = Opzioni();
			Fade("home");
		}
		else if (scena == "levels")
		{
			// The level list has only a fade, which stops the home song when it is left.
			Fade("home");
		}
		else if (scena == "store")
		{
			Nuovo("SpegnimentoDescrizione").AddComponent<SpegnimentoDescrizione>().PannelloDescrizione = Nuovo("Descrizione");
			// Skins 0 and 4 cost nothing; skin 7 costs 50 gems.
			Skin(0, 0);
			Skin(4, 0);
			Skin(7, 50);
			Fade("store");
		}
		else
		{
			Livello();
		}
	}

	/// <summary>
	/// SetParent comes before the position, so x and y are world coordinates: a child made at (30,
	/// -3) under a parent at (30, 0) gets localPosition (0, -3). An inactive object, and every
	/// child of it, stays out of Awake, Start and Find.
	/// </summary>
	static GameObject Nuovo(string nome, float x = 0, float y = 0, GameObject padre = null, bool attivo = true)
	{
		var g = new GameObject(nome);
		g.transform.SetParent(padre?.transform);
		g.transform.position = new Vector3(x, y);
		g.SetActive(attivo);
		return g;
	}

	/// <summary>Every fade stops brano, the song of this scene, and starts the song of the scene it loads.</summary>
	static void Fade(string brano)
	{
		var f = Nuovo("fade").AddComponent<fade>();
		f.img = f.gameObject.AddComponent<Image>();
		// Rises from 0 to 1 over the first half second and stays at 1 after.
		f.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1));
		f.CanvasTasti = Nuovo("CanvasTasti");
		// Every way out of this scene stops brano, whichever scene comes next.
		f.musicaDaBloccareNextLevel = f.musicaDaBloccareToHome = f.musicaDaBloccareToLevels = f.musicaDaBloccareToStore = brano;
		f.musicaDaBloccareLivelloGenerico11 = f.musicaDaBloccareLivelloGenerico21 = brano;
		f.musicaDaBloccareLivelloGenerico31 = f.musicaDaBloccareLivelloGenerico41 = brano;
		// The next level starts again the same song it stopped.
		f.musicaDaAvviareNextLevel = brano;
		f.musicaDaAvviareToHome = f.musicaDaAvviareToLevels = "home";
		f.musicaDaAvviareToStore = "store";
		f.musicaDaAvviareLivelloGenerico11 = "Mondo1";
		f.musicaDaAvviareLivelloGenerico21 = "Mondo2";
		f.musicaDaAvviareLivelloGenerico31 = "Mondo3";
		f.musicaDaAvviareLivelloGenerico41 = "Mondo4";
		Nuovo("PlayStopMusic").AddComponent<PlayStopMusic>();
	}

	/// <summary>The option panel, closed, and the OptionPanle that runs it.</summary>
	static GameObject Opzioni()
	{
		// The panel is inactive and its children with it; OptionPanle sits on its own active
		// object, so it wakes while the panel is still closed.
		var pannello = Nuovo("OptionPanel", attivo: false);
		var o = Nuovo("OptionPanle").AddComponent<OptionPanle>();
		o.VolumeON = Nuovo("VolumeON", padre: pannello);
		o.VolumeOFF = Nuovo("VolumeOFF", padre: pannello);
		o.PannelloLingue = Nuovo("PannelloLingue", padre: pannello, attivo: false);
		o.pannello1 = Nuovo("Pannello1", padre: pannello);
		o.pannello2 = Nuovo("Pannello2", padre: pannello);
		o.pannello3 = Nuovo("Pannello3", padre: pannello);
		o.pannello4 = Nuovo("Pannello4", padre: pannello);
		return pannello;
	}

	static void Skin(int skin, int costo)
	{
		// Each part carries the skin number in its name, so Find can tell the three skins' parts
		// apart.
		var p = Nuovo("Skin" + skin).AddComponent<PanelSkinManager>();
		p.SkinDaComprare = skin;
		p.CostoInGemme = costo;
		p.Info = Nuovo("Info" + skin, padre: p.gameObject);
		p.miniInfo = Nuovo("MiniInfo" + skin, padre: p.gameObject, attivo: false);
		p.CompraInGemme = Nuovo("CompraInGemme" + skin, padre: p.gameObject);
		p.Utilizza = Nuovo("Utilizza" + skin, padre: p.gameObject);
		p.InUso = Nuovo("InUso" + skin, padre: p.gameObject);
	}

	static GameObject Muro(string nome, float x, float y)
	{
		var g = Nuovo(nome, x, y);
		// A wall is its layer plus the default 1 by 1 box collider, which is what the platforms'
		// ray casts test.
		g.layer = Mappa;
		g.AddComponent<BoxCollider2D>();
		return g;
	}

	/// <summary>
	/// The collider goes on before T, so T can find it with GetComponent from its Awake on.
	/// </summary>
	static T ConCollider<T>(string nome, float x) where T : Component, new()
	{
		var g = Nuovo(nome, x);
		g.AddComponent<BoxCollider2D>();
		return g.AddComponent<T>();
	}

	static void Livello()
	{
		var giocatore = Nuovo("Gamer");
		// The tag lets FindGameObjectWithTag("Gamer") find the player; its collider lets "touch"
		// and "leave" deliver collision messages.
		giocatore.tag = "Gamer";
		giocatore.AddComponent<BoxCollider2D>();

		var pausa = Nuovo("PauseMenu").AddComponent<PauseMenu>();
		pausa.OptionPanel = Opzioni();
		pausa.pauseMenuUI = Nuovo("PauseMenuUI", attivo: false);
		pausa.gold = Nuovo("GoldLabel", padre: pausa.pauseMenuUI).AddComponent<TextMeshProUGUI>();

		var m = Nuovo("morte").AddComponent<morte>();
		m.player = giocatore.transform;
		m.anim = giocatore.AddComponent<Animator>();
		m.respawn = Nuovo("Respawn", 0, 1).transform;
		m.deathExplosion = Nuovo("DeathExplosion", attivo: false).transform;
		m.auraElettrica = Nuovo("AuraElettrica", padre: giocatore).AddComponent<ParticleSystem>();
		m.canvasMorte = Nuovo("CanvasMorte", attivo: false);
		m.TastoRewind = Nuovo("TastoRewind", attivo: false);
		m.ButtonNextLock = Nuovo("ButtonNextLock", padre: m.canvasMorte);
		m.ButtonNextUnlocked = Nuovo("ButtonNextUnlocked", padre: m.canvasMorte);
		// The skin prefabs, kept out of sight as a prefab is.
		foreach (var prefab in new[] { "Pinki", "Snow", "Ghost", "Water", "Fire", "Gold", "Demon", "Elettro" })
		{
			// Each name must match a public field of morte: GetField gives null otherwise and
			// SetValue throws.
			typeof(morte).GetField(prefab).SetValue(m, Nuovo(prefab, attivo: false));
		}
		// Read from the kept Currentlevel: CurrentLevel 3 gives "Livello4".
		m.ProssimoLivello = "Livello" + (Currentlevel.Istance.CurrentLevel + 1);
		m.PannelloGold = Nuovo("PannelloGold");
		m.SoldiGuadagnati = Nuovo("SoldiGuadagnati", padre: m.PannelloGold).AddComponent<TextMeshProUGUI>();
		m.CanvasNoInternet = Nuovo("CanvasNoInternet", attivo: false);

		// At x 10 between walls at 6 and 14 and under a ceiling at y 2.5, all on the wall layer.
		var mp = ConCollider<MovingPlatform>("MovingPlatform", 10);
		mp.mappa = 1 << Mappa;
		mp.lunghezza = 3;
		mp.lunghezza2 = 1;
		Muro("MuroSx", 6, 0);
		Muro("MuroDx", 14, 0);
		Muro("Soffitto", 10, 2.5f);

		// Between points at x 18 and 22, two units to each side, with velocity (2, 0).
		var dp = ConCollider<PiattaformaDapTaPt>("PiattaformaDapTaPt", 20);
		dp.collider = dp.GetComponent<Collider2D>();
		dp.currentPosition1 = Nuovo("Punto1", 18);
		dp.currentPosition2 = Nuovo("Punto2", 22);
		dp.velocity = new Vector3(2, 0);
		dp.mappa = 1 << Mappa;
		dp.lunghezza = 1;

		var fp = ConCollider<fallingPlatform>("fallingPlatform", 30);
		// The child sits on the platform itself and B three units below it.
		fp.childTransform = Nuovo("fallingPlatformChild", 30, 0, fp.gameObject).transform;
		fp.transformB = Nuovo("fallingPlatformB", 30, -3, fp.gameObject).transform;
		fp.velocita = 2;

		var sg = ConCollider<piattSueGiu>("piattSueGiu", 40);
		// A sits on the platform and B four units above it.
		sg.childTransform = Nuovo("piattSueGiuChild", 40, 0, sg.gameObject).transform;
		sg.PositionA = Nuovo("piattSueGiuA", 40, 0, sg.gameObject).transform;
		sg.transformB = Nuovo("piattSueGiuB", 40, 4, sg.gameObject).transform;
		sg.velocita = 2;
		sg.tempoDiAttesa = 1;

		var pz = Nuovo("Pinza", 50).AddComponent<Pinza>();
		pz.sin = Nuovo("PinzaSin", 49);
		// Each half has a Rigidbody2D, which the frame loop moves by its velocity every frame.
		pz.bodysin = pz.sin.AddComponent<Rigidbody2D>();
		pz.des = Nuovo("PinzaDes", 51);
		pz.body = pz.des.AddComponent<Rigidbody2D>();

		var pv = ConCollider<PortaleVittoria>("Portale", 60);
		pv.portale = Nuovo("PortaleEffetto", 60).AddComponent<ParticleSystem>();
		// The portal effect plays from the start; the victory effect does not.
		pv.portale.Play();
		pv.portaleVittoria = Nuovo("PortaleVittoria", 60).AddComponent<ParticleSystem>();
		pv.cartelloExit = Nuovo("CartelloExit", 62);

		var sc = Nuovo("SwitchCam").AddComponent<SwitchCam>();
		// Only Camera1 starts active, matching current = 1.
		sc.telecamere = Enumerable.Range(1, 4).Select(i => Nuovo("Camera" + i, attivo: i == 1)).ToArray();
		sc.current = 1;

		// AudioManager and its sources survive the load, so this finds the world song that the
		// arriving fade started, e.g. "Mondo3", and stops it on the next exit; with none playing
		// it falls back to "Mondo1".
		Fade(Object.FindObjectOfType<AudioManager>().sounds.FirstOrDefault(s => s.source.isPlaying && s.name.StartsWith("Mondo"))?.name ?? "Mondo1");
	}
}
