/*
 * Drives level scenes through Prova's scripted command lines and checks pause, death and respawn,
 * the choice after death, rewarded videos, level unlocking and the exit portal. Each test first
 * calls Livello, which sets the level number, fades to that scene and lets 30 frames pass.
 * Commands such as call, move, key, touch and frames then act on the scene, and assertions read
 * singletons and active objects found by name. A Riavvia in the middle of a test starts the game
 * again from the saved values, so checks after it prove that those values persist.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class LivelloTest : Prova
{
	[Fact]
	public void EscapeMetteInPausaERiprende()
	{
		Livello(1);
		// The pause menu must show this gold value as its label text once Escape is pressed.
		GameManager.Instance.gold = 42;
		Esegui("key Escape");
		// Pausing must freeze time and mute audio together, so both are checked in one tuple.
		Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
		Assert.Equal("42", GameObject.Find("GoldLabel").GetComponent<TMPro.TextMeshProUGUI>().text);
		Esegui("key Escape");
		Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
		Assert.False(Attivo("PauseMenuUI"));

		// While the language list is open, Escape must leave the option panel open. Only after a
		// language is chosen does Escape close it, and time stays at 1.
		Esegui("call PauseMenu OptionPanelON", "call OptionPanle SelezioneLingua", "key Escape");
		Assert.True(Attivo("OptionPanel"));
		Esegui("call OptionPanle CambioLinguaTedesca", "key Escape");
		Assert.False(Attivo("OptionPanel"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData(0, 3, "DeathExplosion")]
	[InlineData(7, 4, "Elettro(Clone)")]
	[InlineData(9, 5, "Water(Clone)")]
	public void LaMorteTogliUnaVitaERiportaAlRespawn(int skin, int vite, string effetto)
	{
		// The skin is set before the level loads. Each row pairs a skin with the lives and death
		// effect it expects: for example, skin 7 starts with 4 lives and leaves Elettro(Clone) at
		// the death spot (5, 2).
		GameManager.Instance.currentSkin = skin;
		Livello(1);
		Assert.Equal(vite, morte.Istance.vita);
		Esegui("move Gamer 5 2", "call morte Morto");
		Assert.Equal(vite - 1, morte.Istance.vita);
		Assert.False(Attivo("Gamer"));
		Assert.Equal((5f, 2f), (Posizione(effetto).x, Posizione(effetto).y));

		// Respawn takes exactly 30 frames. After 29 the player is still hidden, and the 30th frame
		// puts it back at (0, 1).
		Esegui("frames 29");
		Assert.False(Attivo("Gamer"));
		Esegui("frames 1");
		Assert.Equal((0f, 1f), (Posizione("Gamer").x, Posizione("Gamer").y));
		Assert.False(Attivo("DeathExplosion"));
		Assert.Equal(skin, morte.Istance.anim.GetFloat("Skin"));
		// Only skin 7 plays the electric aura after respawn.
		Assert.Equal(skin == 7, morte.Istance.auraElettrica.isPlaying);
	}

	[Fact]
	public void LaSceltaDopoLaMorteFermaIlTempoFinoARewind()
	{
		Livello(1);
		Esegui("call morte CanvasMorteScelta");
		Assert.True(Attivo("CanvasMorte"));
		Assert.True(OptionPanle.Istance.LinguaOn);
		// With the choice canvas up, 30 frames pass and timeScale stays at 0. Rewind restores 1
		// and closes the language list.
		Esegui("frames 30");
		Assert.Equal(0f, Time.timeScale);
		Esegui("call morte Rewind");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(OptionPanle.Istance.LinguaOn);

		// When the dark screen is already on, the same call must not stop time.
		fade.Istance.DarkScreenOn = true;
		Esegui("call morte CanvasMorteScelta", "frames 30");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void UnVideoFinitoDaOroOppureContinua()
	{
		Livello(1);
		Esegui("call morte CanvasMorteScelta", "call morte CallGetCoins");
		int oro = GameManager.Instance.gold;
		// The reward is only bounded, between 27 and 32, while the label must show the exact
		// amount received.
		Assert.InRange(oro, 27, 32);
		Assert.Equal(oro.ToString(), GameObject.Find("SoldiGuadagnati").GetComponent<TMPro.TextMeshProUGUI>().text);
		// Restarting proves that the reward was saved.
		Riavvia();
		Assert.Equal(oro, GameManager.Instance.gold);

		Livello(1);
		// A finished video through ADS hides the death canvas and offers the rewind button
		// instead.
		Esegui("call morte CanvasMorteScelta", "call morte ADS");
		Assert.False(Attivo("CanvasMorte"));
		Assert.True(Attivo("TastoRewind"));
	}

	[Fact]
	public void SenzaVideoProntiSiVedeIlCanvasNoInternet()
	{
		Livello(1);
		// With ads not initialized, neither the coins path nor the video path gives anything; both
		// show the no-internet canvas and leave the death canvas up.
		Advertisement.isInitialized = false;
		Esegui("call morte CanvasMorteScelta", "call morte CallGetCoins", "call morte ADS");
		Assert.True(Attivo("CanvasNoInternet"));
		Assert.Equal(0, GameManager.Instance.gold);
		Assert.True(Attivo("CanvasMorte"));
		Assert.False(Attivo("TastoRewind"));
	}

	[Fact]
	public void IlLivelloSuccessivoSiSbloccaCon80Oro()
	{
		Livello(1);
		Assert.True(morte.Istance.ButtonNextLock.activeSelf);
		Assert.False(morte.Istance.ButtonNextUnlocked.activeSelf);
		// 79 is one short of the 80 needed, so gold, unlocked level and current level all stay
		// unchanged.
		GameManager.Instance.gold = 79;
		Esegui("call morte NextLockedLevel", "frames 30");
		Assert.Equal((79, 2, 1), (GameManager.Instance.gold, GameManager.Instance.levelUnlocked, Currentlevel.Istance.CurrentLevel));

		GameManager.Instance.gold = 100;
		Esegui("call morte NextLockedLevel", "frames 30");
		// Worked: 100 − 80 leaves 20 gold, levelUnlocked goes from 2 to 3, and the current level
		// becomes 2 with scene Livello2 loaded.
		Assert.Equal((20, 3, 2), (GameManager.Instance.gold, GameManager.Instance.levelUnlocked, Currentlevel.Istance.CurrentLevel));
		Assert.Equal("Livello2", SceneManager.GetActiveScene().name);
		Riavvia();
		Assert.Equal(3, GameManager.Instance.levelUnlocked);
		Livello(1);
		Assert.True(morte.Istance.ButtonNextUnlocked.activeSelf);
		Assert.False(morte.Istance.ButtonNextLock.activeSelf);
	}

	[Theory]
	[InlineData(8, true)]
	[InlineData(3, false)]
	public void IlPortalePortaIlGiocatoreAllUscitaUnaVolta(int livello, bool telecamera)
	{
		Livello(livello);
		// The current camera index is set to 3 before the portal is touched. Level 8 then expects
		// Camera3 active, while level 3 expects Camera1.
		SwitchCam.Istance.current = 3;
		Esegui("touch Gamer Portale");
		// Touching the portal moves the player to (60, 0.4) and starts the victory particles.
		Assert.Equal((60f, 0.4f), (Posizione("Gamer").x, Posizione("Gamer").y));
		Assert.True(GameObject.Find("PortaleVittoria").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(telecamera, Attivo("Camera3"));
		Assert.Equal(!telecamera, Attivo("Camera1"));

		// After 75 frames the particles have stopped, and touching the portal again from (0, 0) no
		// longer moves the player.
		Esegui("frames 75");
		Assert.False(GameObject.Find("PortaleVittoria").GetComponent<ParticleSystem>().isPlaying);
		Esegui("move Gamer 0 0", "touch Gamer Portale");
		Assert.Equal(0f, Posizione("Gamer").x);
	}
}
