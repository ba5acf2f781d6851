/*
 * Owns the player's lives and death flow for a level. Awake publishes the instance through
 * Istance, sets lives from the equipped skin, and chooses which next-level button to show. Morto
 * runs Morte, which uses up a life, plays a death effect for that skin, and respawns the player
 * after 0.6 seconds. CanvasMorteScelta runs Scelta, which shows the death canvas and then freezes
 * time. The other public methods are button handlers that spend gold, request rewarded ads, or
 * restore time scale. These calls read and write shared state in GameManager, Currentlevel, fade
 * and OptionPanle.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.Advertisements;

public class morte : MonoBehaviour
{
	private static morte istance;
    public int x;
    public Transform player;
    public Transform respawn;
    public Transform deathExplosion;
    public ParticleSystem auraElettrica;
    public int vita;
    public Animator anim;
    public GameObject canvasMorte;
    public GameObject TastoRewind;
    public GameObject ButtonNextLock;
    public GameObject ButtonNextUnlocked;
    public GameObject Pinki;
    public GameObject Snow;
    public GameObject Ghost;
    public GameObject Water;
    public GameObject Fire;
    public GameObject Gold;
    public GameObject Demon;
    public GameObject Elettro;
    public string ProssimoLivello;
    public GameObject PannelloGold;
    public TextMeshProUGUI SoldiGuadagnati;
    public GameObject CanvasNoInternet;

    public static morte Istance{ 
		get{ return istance; }
	}
    void Awake()
    {
		istance = this;
		PannelloGold.gameObject.SetActive(false);
    	// Lives by skin: indexes 0 to 6 give 3, 7 and 8 give 4, and 9 to 12 give 5. For any higher
    	// index, vita keeps the value set in the inspector.
    	if( GameManager.Instance.currentSkin < 7)
    	{
    		vita = 3;
    	}
    	if( GameManager.Instance.currentSkin > 6 && GameManager.Instance.currentSkin < 9 )
    	{
    		vita = 4;
    	}
    	if( GameManager.Instance.currentSkin > 8 && GameManager.Instance.currentSkin < 13)
    	{
    		vita = 5;
    	}
    	// levelUnlocked is one past the highest level the player may play. For example, with
    	// current level 3 and levelUnlocked 4, the next level is still locked, so the locked
    	// button is shown.
    	if (GameManager.Instance.levelUnlocked - 1 == Currentlevel.Istance.CurrentLevel )
    	{
    		ButtonNextLock.gameObject.SetActive(true);
    		ButtonNextUnlocked.gameObject.SetActive(false);
    	}
    	else
    	{
    		ButtonNextUnlocked.gameObject.SetActive(true);
    		ButtonNextLock.gameObject.SetActive(false);
    	}
    }
    public void NextLockedLevel()
    {
    	// Paying 80 gold sets levelUnlocked to current + 2; from level 3 that gives 5. This
    	// matches Awake's rule that the level after the current one is now open. The fade to
    	// ProssimoLivello starts before CurrentLevel is incremented.
    	if(GameManager.Instance.gold >= 80)
    	{
    		GameManager.Instance.gold -= 80;
    		GameManager.Instance.levelUnlocked = Currentlevel.Istance.CurrentLevel + 2;
    		GameManager.Instance.Save();
			fade.Istance.FadeToNextLevel(ProssimoLivello);
    		Currentlevel.Istance.CurrentLevel ++;
    		Debug.Log("Ci è entrato!");
    	}
    	else
    	{
    		Debug.Log("UH");
    	}
    }
    public void Rewind()
    {
    		// Rewind and Retry both clear the LinguaOn set by Scelta, so Escape works again in
    		// PauseMenu, and both undo Scelta's time freeze.
    		if (OptionPanle.Istance != null)
    		{
    			OptionPanle.Istance.LinguaOn = false;
    		}
    		Time.timeScale = 1f;
    }
    public void Retry()
    {
    		if (OptionPanle.Istance != null)
    		{
    			OptionPanle.Istance.LinguaOn = false;
    		}
    		Time.timeScale = 1f;
    }
    public void CallGetCoins()
    {
    	if (Advertisement.IsReady())
    	{
    		GameManager.Instance.RichiediGold();
    	}
    	else
    	{
    		CanvasNoInternet.gameObject.SetActive(true);
    	}
    }
    public void GetGold()
    {
    	// The int overload excludes its upper bound, so the reward is 27 to 32 gold.
    	int soldi  = Random.Range(27, 33);
    	GameManager.Instance.gold += soldi;
    	Time.timeScale = 1f;
    	SoldiGuadagnati.text = soldi.ToString();
    	// Time is frozen again while the gold panel is shown.
    	Time.timeScale = 0f;
    	PannelloGold.gameObject.SetActive(true);
    	GameManager.Instance.Save();
    	
    }
    public void IfShow()
    {
    	canvasMorte.gameObject.SetActive(false);
    	TastoRewind.gameObject.SetActive(true);
    }
    public void ADS()
    {
    	if (Advertisement.IsReady())
    	{
    		GameManager.Instance.MostraIlVideo();
    	}
    	else
    	{
    		CanvasNoInternet.gameObject.SetActive(true);
    	}
    }
    public IEnumerator Morte()
    {
    	// x is 1 while the death sequence runs and goes back to 0 after respawn.
    	x = 1;
    	vita = vita - 1;
    	player.gameObject.SetActive(false);
    	// Skins 4 to 7 and 9 to 12 each spawn their own effect object. Skins 0 to 3 and 8 reuse
    	// the shared deathExplosion. Only one branch matches any given skin.
    	if(GameManager.Instance.currentSkin == 4)
    	{
    		Instantiate(Pinki, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 5)
    	{
    		Instantiate(Snow, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 6)
    	{
    		Instantiate(Ghost, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 7)
    	{
    		Instantiate(Elettro, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 9)
    	{
    		Instantiate(Water, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 10)
    	{
    		Instantiate(Fire, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 11)
    	{
    		Instantiate(Gold, player.transform.position,Quaternion.identity);
    	}
    	if(GameManager.Instance.currentSkin == 12)
    	{
    		Instantiate(Demon, player.transform.position,Quaternion.identity);
    	}
    	if( GameManager.Instance.currentSkin < 4 || GameManager.Instance.currentSkin == 8)
    	{
    		deathExplosion.transform.position = player.transform.position;

    		deathExplosion.gameObject.SetActive(true);
    	}
       	// WaitForSeconds runs on scaled time, so this delay does not pass while Time.timeScale is
       	// 0.
       	yield return new WaitForSeconds(0.6f);	
        deathExplosion.gameObject.SetActive(false);
        player.transform.position = respawn.transform.position;
		player.gameObject.SetActive(true);
		// The Animator's Skin float is set again after the player is reactivated, and the electric
		// aura runs only for skin 7.
		anim.SetFloat("Skin", GameManager.Instance.currentSkin);
    	if(GameManager.Instance.currentSkin == 7)
    	{
    		auraElettrica.Play();
    	}
    	else
    	{
    		auraElettrica.Stop();
    	}
		x = 0;
    }
    /// <summary>
    /// Unlike Morte, this does not change vita or move the player to respawn. It shows the death
    /// canvas instead and sets LinguaOn, which blocks Escape from closing the options in PauseMenu.
    /// </summary>
    public IEnumerator Scelta()
    {
    	player.gameObject.SetActive(false);
    	deathExplosion.transform.position = player.transform.position;
		deathExplosion.gameObject.SetActive(true);
        canvasMorte.gameObject.SetActive(true);
    	if (OptionPanle.Istance != null)
    	{
    		OptionPanle.Istance.LinguaOn = true;
    	}
       	yield return new WaitForSeconds(0.6f);	
        deathExplosion.gameObject.SetActive(false);
        player.gameObject.SetActive(true);
		anim.SetFloat("Skin", GameManager.Instance.currentSkin);
    	if(GameManager.Instance.currentSkin == 7)
    	{
    		auraElettrica.Play();
    	}
    	else
    	{
    		auraElettrica.Stop();
    	}
		// Time is frozen only after the 0.6 second wait, so the explosion can finish first. When
		// the fade's dark screen is on, time keeps running.
		if(fade.Istance.DarkScreenOn == false)
    	{     
    	 Time.timeScale = 0f;
    	}
    	else
    	{
    		Debug.Log("Fatto");
    	}
    }
    public void CanvasMorteScelta()
    {
    	StartCoroutine(Scelta());
    }
    public void Morto()
    {
    	StartCoroutine(Morte());
    }
}
