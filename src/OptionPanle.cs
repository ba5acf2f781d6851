/*
 * Runs the options panel: it restores the saved volume on start, toggles sound on and off, and
 * switches between four option sub-panels and a language picker. Each language button writes a
 * numeric code into GameManager.Instance.currentLanguage and saves at once. Start publishes this
 * instance through the static Istance. LinguaOn is shared state: PauseMenu reads it to decide
 * whether Escape may close the options, and morte writes it around the death screen.
 */
using UnityEngine;
using TMPro;

public class OptionPanle : MonoBehaviour
{
	private static OptionPanle istance;
	public GameObject VolumeON;
	public GameObject VolumeOFF;
	public GameObject PannelloLingue;

	public GameObject pannello1;
	public GameObject pannello2;
	public GameObject pannello3;
	public GameObject pannello4;

	public bool LinguaOn;

    /// <summary>
    /// The field is only filled in Start. Until Start runs, or when no panel is in the scene,
    /// Istance is null, which is why callers check it before use.
    /// </summary>
    public static OptionPanle Istance{ 
		get{ return istance; }
	}
	void Start()
	{
		istance = this;
		// A stored volume of 0 means muted; any other value turns the listener up to full volume
		// 1, not to the stored amount.
		if (GameManager.Instance.volume == 0)
		{
			VolumeOFF.gameObject.SetActive(true);
			VolumeON.gameObject.SetActive(false);
			AudioListener.volume = 0f;
		}
		else
		{
			VolumeON.gameObject.SetActive(true);
			VolumeOFF.gameObject.SetActive(false);
			AudioListener.volume = 1;
		}
	}
	/// <summary>
	/// Every language method below does the same steps: show the four option panels, hide the
	/// picker, clear LinguaOn, store the code and save. The codes are English 0, Italian 1, French
	/// 2, Spanish 3, Portuguese 4 and German 5. Each code differs by method, so check the method's
	/// own number before relying on the order of the methods.
	/// </summary>
	public void CambioLinguaInglese()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 0;
		GameManager.Instance.Save();

	}
	public void CambioLinguaItaliana()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 1;
		GameManager.Instance.Save();
	}
	public void CambioLinguaFRancese()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 2;
		GameManager.Instance.Save();
	}
	public void CambioLinguaPortoghese()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 4;
		GameManager.Instance.Save();
	}
	public void CambioLinguaSpagnola()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 3;
		GameManager.Instance.Save();
	}
	public void CambioLinguaTedesca()
	{
		pannello1.gameObject.SetActive(true);
		pannello2.gameObject.SetActive(true);
		pannello3.gameObject.SetActive(true);
		pannello4.gameObject.SetActive(true);
		PannelloLingue.gameObject.SetActive(false);
		LinguaOn = false;
		GameManager.Instance.currentLanguage = 5;
		GameManager.Instance.Save();
	}


	/// <summary>
	/// This undoes the language methods: it hides the four panels and shows the picker. LinguaOn =
	/// true then stops PauseMenu's Escape key from closing the options while the picker is open.
	/// </summary>
	public void SelezioneLingua()
	{
		pannello1.gameObject.SetActive(false);
		pannello2.gameObject.SetActive(false);
		pannello3.gameObject.SetActive(false);
		pannello4.gameObject.SetActive(false);
		PannelloLingue.gameObject.SetActive(true);
		LinguaOn = true;
	}
	public void RateTheGame()
	{
		 // Opens the game's store listing through the platform's URL handler.
		 Application.OpenURL("https://play.google.com/store/apps/details?id=com.CALTANIX.TheGame");
	}
	/// <summary>
	/// Both volume methods change the live AudioListener, swap the two icons and save the new 1 or
	/// 0. That saved value is what Start reads back the next time.
	/// </summary>
	public void VolumeAcceso()
	{
		AudioListener.volume = 1f;
		VolumeON.gameObject.SetActive(true);
		VolumeOFF.gameObject.SetActive(false);
		GameManager.Instance.volume = 1;
		GameManager.Instance.Save();

	}
	public void VolumeSpento()
	{
		AudioListener.volume = 0f;
		VolumeOFF.gameObject.SetActive(true);
		VolumeON.gameObject.SetActive(false);
		GameManager.Instance.volume = 0;
		GameManager.Instance.Save();
	}

}
