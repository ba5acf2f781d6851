// The example start: creates the kept objects, loads "home", then reads one command a line and
// delivers it as Unity would deliver frames, keys, button clicks and collisions.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>
	/// Printed after any line that matches no case below, including a known command with missing or
	/// unparsable arguments.
	/// </summary>
	const string Comandi = "commands: frames N | key Escape | call OBJECT METHOD [ARG] | touch A B | leave A B | move OBJECT X Y | show";
	/// <summary>
	/// Set through Application.quitting; it ends both the read loop in Main and a running "frames"
	/// count.
	/// </summary>
	static bool finito;

	public static void Main()
	{
		// With the invariant culture, "move" reads 1.5 with a dot and "show" prints positions and
		// volume with dots, whatever the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Avvia();
		string riga;
		while (!finito && (riga = Console.ReadLine()) != null)
		{
			Esegui(riga);
		}
	}

	public static void Avvia()
	{
		finito = false;
		Application.quitting = () => finito = true;
		// The scene is built in code each time a load completes, after the objects that were not
		// kept have been destroyed.
		SceneManager.sceneLoaded = (scena, modo) => Scenari.Costruisci(scena.name);
		// The three kept objects exist before the first frame, so that frame's Awake marks them
		// DontDestroyOnLoad before the "home" load at its end destroys everything else.
		new GameObject("GameManager").AddComponent<GameManager>();
		// Where PlayStopMusic.StopMusic looks for them: home 0, store 2, win 4, Mondo1 to Mondo4 5 to 8.
		var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		// Set before the first frame because AudioManager.Awake gives each Sound its AudioSource
		// from this array.
		audio.sounds = new[] { "home", "click", "store", "gameover", "win", "Mondo1", "Mondo2", "Mondo3", "Mondo4" }
			.Select(nome => new Sound { name = nome, clip = new AudioClip() }).ToArray();
		new GameObject("Currentlevel").AddComponent<Currentlevel>();
		SceneManager.LoadScene("home");
		// Frame one wakes and starts the kept objects, then loads "home" and wakes its objects;
		// frame two runs their Start, so home is live when input begins.
		Engine.Frame();
		Engine.Frame();
	}

	public static void Esegui(string riga)
	{
		// Repeated spaces are dropped; an empty line yields no word, matches no case and prints
		// the command list.
		var p = riga.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (p.FirstOrDefault())
			{
				case "frames" when p.Length == 2 && int.TryParse(p[1], out int n):
					// A zero or negative count runs no frame; a Quit during the frames stops the
					// rest.
					for (; n > 0 && !finito; n--)
					{
						Engine.Frame();
					}
					return;
				case "key" when p.Length == 2 && Enum.TryParse(p[1], out KeyCode tasto):
					// Pressed keys are cleared at the end of each frame, so the key reads as down
					// for exactly this one frame.
					Input.Press(tasto);
					Engine.Frame();
					return;
				case "call" when p.Length == 3 || p.Length == 4:
					// At most one argument: text that parses as an int is passed as an int, so
					// "call A M 3" passes 3 and "call A M x" passes the string "x".
					Chiama(Trova(p[1]), p[2], p.Skip(3).Select(a => int.TryParse(a, out int i) ? (object)i : a).ToArray());
					return;
				case "touch" when p.Length == 3:
					Tocca(Trova(p[1]), Trova(p[2]), "OnCollisionEnter2D");
					return;
				case "leave" when p.Length == 3:
					Tocca(Trova(p[1]), Trova(p[2]), "OnCollisionExit2D");
					return;
				case "move" when p.Length == 4 && float.TryParse(p[2], out float x) && float.TryParse(p[3], out float y):
					Trova(p[1]).transform.position = new Vector3(x, y);
					return;
				case "show" when p.Length == 1:
					Mostra();
					return;
			}
		}
		catch (Exception e)
		{
			// Reflection wraps the method's exception in TargetInvocationException, so the inner
			// one carries the useful message.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			// Returning here keeps the command list from being printed after an error.
			return;
		}
		Console.WriteLine(Comandi);
	}

	/// <summary>
	/// Find sees only objects active in the hierarchy, so a closed panel or its children cannot be
	/// named.
	/// </summary>
	static GameObject Trova(string nome) => GameObject.Find(nome) ?? throw new ArgumentException("no active object " + nome);

	/// <summary>A button: the public method of that name on the first component of g that has it.</summary>
	static void Chiama(GameObject g, string metodo, object[] argomenti)
	{
		// Components are tried in the order they were added; the first with a public instance
		// method of that name and as many parameters as given wins. An overloaded name makes
		// GetMethod throw, which is reported as an error.
		var m = g.GetComponents<MonoBehaviour>().Select(c => (c, m: c.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance)))
			.FirstOrDefault(cm => cm.m?.GetParameters().Length == argomenti.Length);
		// With no match the default tuple remains, whose component is null.
		if (m.c == null)
		{
			throw new ArgumentException($"no public {metodo} with {argomenti.Length} argument(s) on {g.name}");
		}
		m.m.Invoke(m.c, argomenti);
	}

	/// <summary>Both objects are told of the other; triggers get no collision messages.</summary>
	static void Tocca(GameObject a, GameObject b, string messaggio)
	{
		// An object without a Collider2D counts as no trigger, so it still gets the messages.
		if (a.GetComponent<Collider2D>()?.isTrigger != true && b.GetComponent<Collider2D>()?.isTrigger != true)
		{
			// Each side gets the message on all its components, with a Collision2D naming the
			// other object.
			a.SendMessage(messaggio, new Collision2D(b));
			b.SendMessage(messaggio, new Collision2D(a));
		}
	}

	static void Mostra()
	{
		var gm = GameManager.Instance;
		Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}, volume {AudioListener.volume}, pause {AudioListener.pause}");
		Console.WriteLine("playing: " + string.Join(" ", UnityEngine.Object.FindObjectOfType<AudioManager>().sounds.Where(s => s.source.isPlaying).Select(s => s.name)));
		Console.WriteLine($"gold {gm.gold}, gemme {gm.gemme}, currentSkin {gm.currentSkin}, skinDisponibili {string.Join("", gm.skinDisponibili)}, "
			+ $"levelUnlocked {gm.levelUnlocked}, volume {gm.volume}, currentLanguage {gm.currentLanguage}, CurrentLevel {Currentlevel.Istance.CurrentLevel}");
		// Only objects active in the hierarchy, in creation order, with world positions to at most
		// two decimals.
		foreach (var g in Engine.Attivi())
		{
			var pos = g.transform.position;
			string riga = $"  {g.name} ({pos.x:0.##}, {pos.y:0.##})";
			if (g.transform.parent != null)
			{
				riga += " in " + g.transform.parent.gameObject.name;
			}
			if (g.GetComponent<TMPro.TextMeshProUGUI>() is { } testo)
			{
				riga += $" \"{testo.text}\"";
			}
			if (g.GetComponent<UnityEngine.UI.Image>() is { } immagine)
			{
				riga += $" alpha {immagine.color.a:0.##}";
			}
			if (g.GetComponent<ParticleSystem>() is { isPlaying: true })
			{
				riga += " playing";
			}
			Console.WriteLine(riga);
		}
	}
}
