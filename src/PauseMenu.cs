/*
 * Handles pausing during play and the options overlay on top of it, and shows the current gold
 * every frame. Escape toggles pause while the options are closed. While they are open, Escape
 * closes them instead, unless the language picker has set OptionPanle.LinguaOn. Pausing sets
 * Time.timeScale to 0 and pauses all audio. GameIsPaused is static, so it is shared across scenes
 * and reset by Resume in Start.
 */
using UnityEngine;
using TMPro;

public class PauseMenu : MonoBehaviour
{
    public GameObject OptionPanel;
    private bool optionPanelON;
    public static bool GameIsPaused = false;
    public GameObject pauseMenuUI;
    public TextMeshProUGUI gold;

    void Start()
    {
        Resume();
        optionPanelON = false;
    }
    void Update()
    {
        gold.text = GameManager.Instance.gold.ToString();
        // The two Escape blocks cannot both act in one frame. The first runs only while
        // optionPanelON is false, and OptionPanelOFF clears that flag only after this check.
        if (optionPanelON == false)
        {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }
            else if (GameIsPaused == false)
            {
                Pause();
            }
        }
        
        }
        // A missing options panel counts like a closed language picker, so Escape can still close
        // the options overlay.
        if(OptionPanle.Istance == null || OptionPanle.Istance.LinguaOn == false)
        {
            if(Input.GetKeyDown(KeyCode.Escape) && optionPanelON == true)
        {
            OptionPanelOFF();
        }
        }
    }
    public void OptionPanelON()
    {
        optionPanelON = true;
        OptionPanel.gameObject.SetActive(true);
    }
    public void OptionPanelOFF()
    {
        optionPanelON = false;
        OptionPanel.gameObject.SetActive(false);
    }
	public void Resume()
	{
		pauseMenuUI.SetActive(false);
		GameIsPaused = false;
		AudioListener.pause = false;
		Time.timeScale = 1f;
	}
	public void Pause()
	{
		pauseMenuUI.SetActive(true);
		Time.timeScale = 0f;
		GameIsPaused = true;
		AudioListener.pause = true;
	}
}
