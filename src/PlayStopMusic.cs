/*
 * Starts or stops a named track through the AudioManager found in the scene. StopMusic maps a
 * fixed set of names to indexes into AudioManager.sounds. A name not in that set leaves
 * CurrentSong at its last value, which is 0 before any match, so that earlier track is the one
 * stopped.
 */
using UnityEngine;
using TMPro;

public class PlayStopMusic : MonoBehaviour
{
  private int CurrentSong;
  public void PlayMusic(string NomeCanzone)
    {
        FindObjectOfType<AudioManager>().Play(NomeCanzone);
    }
    public void StopMusic(string NomeCanzone)
    {
        if(NomeCanzone == "home")
        {
        CurrentSong = 0;
        }
        if(NomeCanzone == "store")        
        {
        CurrentSong = 2;
        }
        if(NomeCanzone == "win")
        {
        CurrentSong = 4;
        }
        if(NomeCanzone == "Mondo1")
        {
        CurrentSong = 5;
        }
        if(NomeCanzone == "Mondo2")
        {
        CurrentSong = 6;
        }
        if(NomeCanzone == "Mondo3")
        {
         CurrentSong = 7;
        }
        if(NomeCanzone == "Mondo4")
        {
        CurrentSong = 8;
        }

        // The object is looked up again on every call. The index must lie inside sounds, and its
        // source must be set up.
        FindObjectOfType<AudioManager>().sounds[CurrentSong].source.Stop();
    }
}
