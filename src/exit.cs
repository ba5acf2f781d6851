/*
 * Shows and hides an exit-confirmation panel and an options panel, both from UI button calls and
 * from the Escape key, with a separate flag for whether each panel is visible. Update checks
 * Escape in a fixed order. It first closes the exit panel if it is open. Otherwise it opens the
 * exit panel when neither panel is up. Otherwise it closes the options panel, unless OptionPanle
 * reports LinguaOn set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;  // Necessario per caricare le scene
using UnityEngine.UI;

public class exit : MonoBehaviour
{

    [SerializeField] private bool pannelON;
    public GameObject pannelloExit;

    public GameObject OptionPanel;
    [SerializeField] private bool optionPanelON;

    // Start is called before the first frame update
    void Start()
    {
       optionPanelON = false;
    }

    // Update is called once per frame
    void Update()
    {

        // The flag stays true until ChiusuraExitPanel's delay ends, so the LogOut check below
        // cannot reopen the panel on this same key press.
        if (Input.GetKeyDown(KeyCode.Escape) && pannelON == true){
            
            StartCoroutine(ChiusuraExitPanel());
        
        }

        if (Input.GetKeyDown(KeyCode.Escape) && optionPanelON == false && pannelON == false){
            LogOut();
        }

        // This check runs after the LogOut check, so closing the options panel here does not also
        // open the exit panel on the same press.
        if((OptionPanle.Istance == null || OptionPanle.Istance.LinguaOn == false) && Input.GetKeyDown(KeyCode.Escape) && optionPanelON == true){
            optionPanelON = false;
            OptionPanel.gameObject.SetActive(false);
        }
        
    }

    private IEnumerator ChiusuraExitPanel()
    {
            
            pannelloExit.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            pannelON = false;
        
    }

    public void Instagram(){

        Application.OpenURL("https://www.instagram.com/example_studio/?hl=it");

    }


    public void LogOut(){

        pannelloExit.gameObject.SetActive(true);
        pannelON = true;

    }


    public void PannelYES(){

        Debug.Log("exit");
        Application.Quit();


    }

    public void PannelNO(){

        pannelloExit.gameObject.SetActive(false);
        pannelON = false;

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

}
