/*
 * Checks the main menu: volume and language choices, the two external links, the exit panel driven
 * by Escape, and saved progress. Each test starts from a fresh Riavvia with its own save file, so
 * the defaults asserted below hold. A later Riavvia reloads what was saved, which is how a test
 * proves that a choice persists.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTest : Prova
{
	[Fact]
	public void VolumeSpentoESalvatoVieneApplicatoAlRiavvio()
	{
		Esegui("call OptionPanle VolumeSpento");
		// Muting sets the listener volume to 0 and swaps the two icons in the same call.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(OptionPanle.Istance.VolumeOFF.activeSelf);
		Assert.False(OptionPanle.Istance.VolumeON.activeSelf);

		Riavvia();
		// After the restart, the saved volume 0 is read back and applied to both the listener and
		// the icon.
		Assert.Equal(0, GameManager.Instance.volume);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(OptionPanle.Istance.VolumeOFF.activeSelf);

		Esegui("call OptionPanle VolumeAcceso");
		Riavvia();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(OptionPanle.Istance.VolumeON.activeSelf);
	}

	/// <summary>
	/// Each row pairs a language method with the index saved in currentLanguage, from 0 for English
	/// to 5 for German.
	/// </summary>
	[Theory]
	[InlineData("CambioLinguaInglese", 0)]
	[InlineData("CambioLinguaItaliana", 1)]
	[InlineData("CambioLinguaFRancese", 2)]
	[InlineData("CambioLinguaSpagnola", 3)]
	[InlineData("CambioLinguaPortoghese", 4)]
	[InlineData("CambioLinguaTedesca", 5)]
	public void LaLinguaSceltaChiudeLaListaEVieneSalvata(string metodo, int lingua)
	{
		var o = OptionPanle.Istance;
		Esegui("call OptionPanle SelezioneLingua");
		Assert.True(o.LinguaOn);
		Assert.True(o.PannelloLingue.activeSelf);
		// While the language list is open, all four other panels are hidden. Choosing a language
		// shows all of them again.
		Assert.False(o.pannello1.activeSelf || o.pannello2.activeSelf || o.pannello3.activeSelf || o.pannello4.activeSelf);

		Esegui("call OptionPanle " + metodo);
		Assert.False(o.LinguaOn);
		Assert.False(o.PannelloLingue.activeSelf);
		Assert.True(o.pannello1.activeSelf && o.pannello2.activeSelf && o.pannello3.activeSelf && o.pannello4.activeSelf);
		Riavvia();
		Assert.Equal(lingua, GameManager.Instance.currentLanguage);
	}

	[Fact]
	public void RateTheGameEInstagramApronoLeLoroPagine()
	{
		var uscita = new StringWriter();
		var prima = Console.Out;
		// Console output is captured so the text written for each OpenURL can be searched. It is
		// restored before the assertions run.
		Console.SetOut(uscita);
		Esegui("call OptionPanle RateTheGame", "call exit Instagram");
		Console.SetOut(prima);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", uscita.ToString());
		Assert.Contains("OpenURL https://www.instagram.com/", uscita.ToString());
	}

	[Fact]
	public void EscapeApreEChiudeIlPannelloDiUscita()
	{
		Esegui("key Escape");
		Assert.True(Attivo("PannelloExit"));
		// Each further Escape or call comes 15 frames after the previous action.
		Esegui("frames 15", "key Escape");
		Assert.False(Attivo("PannelloExit"));
		Esegui("frames 15", "call exit LogOut", "call exit PannelNO");
		Assert.False(Attivo("PannelloExit"));

		bool uscito = false;
		// The quitting event is hooked so the test can observe that PannelYES quits the
		// application.
		Application.quitting += () => uscito = true;
		Esegui("call exit PannelYES");
		Assert.True(uscito);
	}

	[Fact]
	public void EscapeNonChiudeLeOpzioniConLaListaLingueAperta()
	{
		// Escape with the language list open must neither close the options nor open the exit
		// panel.
		Esegui("frames 15", "call exit OptionPanelON", "call OptionPanle SelezioneLingua", "key Escape");
		Assert.True(Attivo("OptionPanel"));
		Assert.False(Attivo("PannelloExit"));

		Esegui("call OptionPanle CambioLinguaItaliana", "key Escape");
		Assert.False(Attivo("OptionPanel"));
		Assert.False(Attivo("PannelloExit"));
	}

	[Fact]
	public void IProgressiSalvatiSopravvivonoAlRiavvio()
	{
		var gm = GameManager.Instance;
		// Defaults of a new save: volume 1, skin 0 in use, skin 0 owned, skin 5 not owned, and
		// level 2 unlocked.
		Assert.Equal((1, 0, 1, 0, 2), (gm.volume, gm.currentSkin, gm.skinDisponibili[0], gm.skinDisponibili[5], gm.levelUnlocked));

		(gm.gold, gm.gemme, gm.currentSkin, gm.levelUnlocked, gm.volume, gm.currentLanguage) = (120, 7, 5, 4, 0, 3);
		gm.skinDisponibili[5] = 1;
		// Save is called before the restart so that these values reach the file.
		gm.Save();
		Riavvia();
		gm = GameManager.Instance;
		Assert.Equal((120, 7, 5, 4, 0, 3, 1), (gm.gold, gm.gemme, gm.currentSkin, gm.levelUnlocked, gm.volume, gm.currentLanguage, gm.skinDisponibili[5]));
	}
}
