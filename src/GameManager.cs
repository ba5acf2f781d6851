using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Saved options and progress, kept through scene loads, and the rewarded ads that morte asks for.
/// skinDisponibili holds one slot per skin, 1 meaning owned.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	public int volume;
	public int currentLanguage;
	public int currentSkin;
	public int gemme;
	public int gold;
	public int levelUnlocked;
	public int[] skinDisponibili = new int[13];

	public static GameManager Instance{
		get{ return instance; }
	}
	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		// The game id of the store is not part of these sources.
		Advertisement.Initialize("gameId", false);
		volume = PlayerPrefs.GetInt("volume", 1);
		currentLanguage = PlayerPrefs.GetInt("currentLanguage", 0);
		currentSkin = PlayerPrefs.GetInt("currentSkin", 0);
		gemme = PlayerPrefs.GetInt("gemme", 0);
		gold = PlayerPrefs.GetInt("gold", 0);
		// levelUnlocked - 1 is the last open level, so 2 opens level 1 only.
		levelUnlocked = PlayerPrefs.GetInt("levelUnlocked", 2);
		for (int i = 0; i < skinDisponibili.Length; i++)
		{
			// Skin 0 is owned from the start.
			skinDisponibili[i] = PlayerPrefs.GetInt("skin" + i, i == 0 ? 1 : 0);
		}
	}
	public void Save()
	{
		PlayerPrefs.SetInt("volume", volume);
		PlayerPrefs.SetInt("currentLanguage", currentLanguage);
		PlayerPrefs.SetInt("currentSkin", currentSkin);
		PlayerPrefs.SetInt("gemme", gemme);
		PlayerPrefs.SetInt("gold", gold);
		PlayerPrefs.SetInt("levelUnlocked", levelUnlocked);
		for (int i = 0; i < skinDisponibili.Length; i++)
		{
			PlayerPrefs.SetInt("skin" + i, skinDisponibili[i]);
		}
		PlayerPrefs.Save();
	}
	public void RichiediGold()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = RisultatoGold });
	}
	public void MostraIlVideo()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = RisultatoVideo });
	}
	// Only a finished ad is rewarded.
	void RisultatoGold(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			morte.Istance.GetGold();
		}
	}
	void RisultatoVideo(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			morte.Istance.IfShow();
		}
	}
}
