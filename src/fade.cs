/*
 * Fades a full-screen image in from black when a scene starts, and out to black before loading
 * another scene, optionally swapping music tracks by name through PlayStopMusic. Start registers
 * the static instance and runs FadeIn. Each public FadeTo method starts one fade-out coroutine
 * with a scene name and the matching pair of track names from the inspector fields. Every fade-out
 * resumes time and audio, drives the image alpha along curve for half a second, then loads the
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fade : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so Istance is null for any caller that runs before this component's first
    /// Start.
    /// </summary>
    private static fade istance;
    public static fade Istance { get {return istance;} }

    public Image img;
    public AnimationCurve curve;


    /// <summary>
    /// Enabled when a fade-out begins and disabled only when FadeIn finishes.
    /// </summary>
    public GameObject CanvasTasti;

    /// <summary>
    /// Update copies the current time scale here truncated to an int, so a scale of 0.5 shows as 0.
    /// </summary>
    public int tempo;

    public bool DarkScreenOn;

    //musiche da cambiare quando si cambia scena
    //NEXT LEVEL
    public string musicaDaBloccareNextLevel;
    /// <summary>
    /// Each pair holds a track name to stop and one to start, which are handed to PlayStopMusic
    /// just before the matching fade-out loads its scene.
    /// </summary>
    public string musicaDaAvviareNextLevel;

    //TO HOME
    public string musicaDaBloccareToHome;
    public string musicaDaAvviareToHome;

    //TO SELECTION
    public string musicaDaBloccareToLevels;
    public string musicaDaAvviareToLevels;

    //from selection to level
    //LEVEL MUSIC 1
    public string musicaDaBloccareLivelloGenerico11;
    public string musicaDaAvviareLivelloGenerico11;

    //LEVEL MUSIC 2
    public string musicaDaBloccareLivelloGenerico21;
    public string musicaDaAvviareLivelloGenerico21;

    //LEVEL MUSIC 3
    public string musicaDaBloccareLivelloGenerico31;
    public string musicaDaAvviareLivelloGenerico31;

    //LEVEL MUSIC 4
    public string musicaDaBloccareLivelloGenerico41;
    public string musicaDaAvviareLivelloGenerico41;

    //TO STORE
    public string musicaDaBloccareToStore;
    public string musicaDaAvviareToStore;

    // Start is called before the first frame update
    void Start()
    {
        istance = this;
        StartCoroutine(FadeIn());
    }
    
    public void FadeTo(string scene)
     {
     StartCoroutine(FadeOutNoChange(scene));
     }

     public void FadeToNextLevel(string scene)
     {
     StartCoroutine(FadeOut(scene, musicaDaBloccareNextLevel, musicaDaAvviareNextLevel));
     }

     public void FadeToHome (string scene)
     {
     StartCoroutine(FadeOut(scene, musicaDaBloccareToHome, musicaDaAvviareToHome));
     }

     public void FadeToLevels (string scene)
     {
     StartCoroutine(FadeOutLevels(scene, musicaDaBloccareToLevels, musicaDaAvviareToLevels));
     }

     //Livelli generici
     public void FadeToLivelloGenericoM11(string scene)
    {
     StartCoroutine(FadeOut(scene, musicaDaBloccareLivelloGenerico11, musicaDaAvviareLivelloGenerico11));

}

     public void FadeToLivelloGenericoM21(string scene)
    {
     StartCoroutine(FadeOut(scene, musicaDaBloccareLivelloGenerico21, musicaDaAvviareLivelloGenerico21));

}  

     public void FadeToLivelloGenericoM31(string scene)
    {
     StartCoroutine(FadeOut(scene, musicaDaBloccareLivelloGenerico31, musicaDaAvviareLivelloGenerico31));

}

     public void FadeToLivelloGenericoM41(string scene)
    {
     StartCoroutine(FadeOut(scene, musicaDaBloccareLivelloGenerico41, musicaDaAvviareLivelloGenerico41));

}

     //Store
     public void FadeToStore(string scene)
     {
     StartCoroutine(FadeOut(scene, musicaDaBloccareToStore, musicaDaAvviareToStore));
     }




    /// <summary>
    /// Stores the given level number on the Currentlevel singleton, which must already exist when
    /// this is called.
    /// </summary>
    public void CurrentLevelChange(int livello)
    {

        Currentlevel.Istance.CurrentLevel = livello;


    }



    IEnumerator FadeOut(string scene, string musicaDaBloccare, string musicaDaAvviare)
    {
        // At time scale 0, deltaTime stays 0 and the loop below would never end, so time is
        // resumed first.
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        


        float t = 0f;

        CanvasTasti.gameObject.SetActive(true);

        DarkScreenOn = true;

        // t grows by each frame's deltaTime until it reaches 0.5, which takes about 30 frames at
        // 60 frames per second; the last sample may land slightly past 0.5.
        while(t < 0.5f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);

            img.color = new Color(0f,0f,0f,a);

            yield return 0;
        }

        

        if(AudioListener.pause == true)
        {
            AudioListener.pause = false;
        }

        // The "levels" scene gets no music change on this path. FadeToLevels instead uses
        // FadeOutLevels, which always swaps tracks.
        if(scene != "levels")
        {

            // The result of FindObjectOfType is used without a null check, so a PlayStopMusic must
            // be active in the scene.
            FindObjectOfType<PlayStopMusic>().StopMusic(musicaDaBloccare);
            FindObjectOfType<PlayStopMusic>().PlayMusic(musicaDaAvviare);
        
        }

        SceneManager.LoadScene(scene);

       
    }

    IEnumerator FadeOutNoChange(string scene)
    {
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        


        float t = 0f;

        CanvasTasti.gameObject.SetActive(true);

        DarkScreenOn = true;

        while(t < 0.5f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);

            img.color = new Color(0f,0f,0f,a);

            yield return 0;
        }

        

        if(AudioListener.pause == true)
        {
            AudioListener.pause = false;
        }


        SceneManager.LoadScene(scene);

       
    }

IEnumerator FadeOutLevels(string scene, string musicaDaBloccare, string musicaDaAvviare)
    {
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        


        float t = 0f;

        CanvasTasti.gameObject.SetActive(true);

        DarkScreenOn = true;

        while(t < 0.5f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);

            img.color = new Color(0f,0f,0f,a);

            yield return 0;
        }

        

        if(AudioListener.pause == true)
        {
            AudioListener.pause = false;
        }

        FindObjectOfType<PlayStopMusic>().StopMusic(musicaDaBloccare);
        FindObjectOfType<PlayStopMusic>().PlayMusic(musicaDaAvviare);

        SceneManager.LoadScene(scene);

       
    }

    #region

    void Update()
    {

        tempo = (int)Time.timeScale;

        
    }

    #endregion

    
    IEnumerator FadeIn()
    {
        // Samples the curve backwards from 0.5 down to 0, so a curve that rises over that range
        // takes the screen from dark to clear.
        float t = 0.5f;

        while(t > 0)
        {
            t -= Time.deltaTime;
            float a = curve.Evaluate(t);

            img.color = new Color(0f,0f,0f,a);

            yield return 0;
        }

        // The blocking canvas is hidden and DarkScreenOn is cleared only after the whole fade-in
        // has run.
        CanvasTasti.gameObject.SetActive(false);

        DarkScreenOn = false;

    }
}
