/*
 * Covers gem purchases and skin use in the store, and the music driven by PlayStopMusic and the
 * fade transitions. The first test fades to the store and reads button states through object names
 * built from the skin number. The music tests index the AudioManager's sounds array, so the
 * indices in the data rows must follow that array's order. Scene changes are checked frame by
 * frame against the fade image's alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NegozioMusicaTest : Prova
{
	[Fact]
	public void UnaSkinSiCompraSoloConAbbastanzaGemmeESiUsa()
	{
		Esegui("call fade FadeTo store", "frames 30");
		var gm = GameManager.Instance;
		Assert.True(Attivo("InUso0") && Attivo("CompraInGemme7"));
		Assert.False(Attivo("Utilizza7"));
		// 49 gems are not enough, so nothing changes and the Descrizione object appears.
		gm.gemme = 49;
		Esegui("call Skin7 CompraSkinGemme");
		Assert.Equal((49, 0), (gm.gemme, gm.skinDisponibili[7]));
		Assert.True(Attivo("Descrizione"));

		gm.gemme = 60;
		Esegui("call Skin7 CompraSkinGemme", "frames 1");
		// Worked: 60 − 50 leaves 10 gems, skin 7 becomes owned and its buy button is replaced by
		// Utilizza7.
		Assert.Equal((10, 1), (gm.gemme, gm.skinDisponibili[7]));
		Assert.False(Attivo("Descrizione") || Attivo("CompraInGemme7"));
		Assert.True(Attivo("Utilizza7"));

		// Using skin 7 moves the in-use marker from 0 to 7 and offers Utilizza on skin 0.
		Esegui("call Skin7 UtilizzaSkin", "frames 1");
		Assert.True(Attivo("InUso7") && Attivo("Utilizza0"));
		Assert.False(Attivo("InUso0") || Attivo("Utilizza7"));
		Riavvia();
		Assert.Equal((10, 1, 7), (GameManager.Instance.gemme, GameManager.Instance.skinDisponibili[7], GameManager.Instance.currentSkin));
	}

	[Theory]
	[InlineData("home", 0)]
	[InlineData("store", 2)]
	[InlineData("win", 4)]
	[InlineData("Mondo1", 5)]
	[InlineData("Mondo2", 6)]
	[InlineData("Mondo3", 7)]
	[InlineData("Mondo4", 8)]
	public void StopMusicFermaIlBranoAlSuoIndice(string brano, int indice)
	{
		// The audio source is looked up once by index and reused for all three checks.
		var suono = Object.FindObjectOfType<AudioManager>().sounds[indice].source;
		Esegui("call PlayStopMusic PlayMusic " + brano);
		Assert.True(suono.isPlaying);
		Esegui("call PlayStopMusic StopMusic " + brano);
		Assert.False(suono.isPlaying);
		// A name it does not know stops the song it stopped last.
		Esegui("call PlayStopMusic PlayMusic " + brano, "call PlayStopMusic StopMusic click");
		Assert.False(suono.isPlaying);
	}

	[Fact]
	public void LaDissolvenzaCambiaMusicaECaricaLaScena()
	{
		var suoni = Object.FindObjectOfType<AudioManager>().sounds;
		// After 20 frames of the fade the screen is nearly dark and the scene is still home. Six
		// more frames load store and switch the music from index 0 to index 2.
		Esegui("call PlayStopMusic PlayMusic home", "frames 30", "call fade FadeToStore store", "frames 20");
		Assert.True(fade.Istance.DarkScreenOn && Attivo("CanvasTasti"));
		Assert.InRange(fade.Istance.img.color.a, 0.8f, 1f);
		Assert.Equal("home", SceneManager.GetActiveScene().name);
		Esegui("frames 6");
		Assert.Equal("store", SceneManager.GetActiveScene().name);
		Assert.Equal((false, true), (suoni[0].source.isPlaying, suoni[2].source.isPlaying));
		Assert.InRange(fade.Istance.img.color.a, 0.9f, 1f);
		Esegui("frames 30");
		// After 30 more frames the image is fully clear, and the button canvas and dark-screen
		// flag are off.
		Assert.Equal(0f, fade.Istance.img.color.a);
		Assert.False(fade.Istance.DarkScreenOn || Attivo("CanvasTasti"));

		// Toward "levels" only FadeToLevels changes the music.
		Esegui("call fade FadeToHome levels", "frames 30");
		Assert.Equal("levels", SceneManager.GetActiveScene().name);
		Assert.Equal((false, true), (suoni[0].source.isPlaying, suoni[2].source.isPlaying));
		// Reaching levels from store through FadeToLevels restarts the home music and stops the
		// store music.
		Esegui("call fade FadeTo store", "frames 30", "call fade FadeToLevels levels", "frames 30");
		Assert.Equal("levels", SceneManager.GetActiveScene().name);
		Assert.Equal((true, false), (suoni[0].source.isPlaying, suoni[2].source.isPlaying));
	}
}
