using UnityEngine;

/// <summary>
/// Every song of the game, each with its own AudioSource. Kept through scene loads, so the music
/// started by a fade goes on in the scene it loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private static AudioManager istance;
	public Sound[] sounds;

	void Awake()
	{
		if (istance != null)
		{
			Destroy(gameObject);
			return;
		}
		istance = this;
		DontDestroyOnLoad(gameObject);
		foreach (Sound s in sounds)
		{
			s.source = gameObject.AddComponent<AudioSource>();
			s.source.clip = s.clip;
			s.source.loop = true;
		}
	}
	public void Play(string name)
	{
		System.Array.Find(sounds, sound => sound.name == name).source.Play();
	}
}

[System.Serializable]
public class Sound
{
	public string name;
	public AudioClip clip;
	public AudioSource source;
}
