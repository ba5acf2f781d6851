// Stand-in for the Unity engine, written for this project and not Unity's code: 2D ray casts and
// bodies, sound, particles, UI, scene loads, saved values and a plain stand-in of the ad service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		/// <summary>For the host: the collision as told to the object that touched other.</summary>
		public Collision2D(GameObject other)
		{
			gameObject = other;
			collider = other.GetComponent<Collider2D>();
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		/// <summary>Hits the first active BoxCollider2D on a layer in layerMask that the ray meets.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			foreach (var g in Engine.Attivi().Where(g => (layerMask >> g.layer & 1) == 1))
			{
				foreach (var box in g.GetComponents<BoxCollider2D>())
				{
					Vector2 centro = box.transform.position;
					float entrata = 0, uscita = distance;
					if (Asse(origin.x, direction.x, centro.x, box.size.x / 2, ref entrata, ref uscita)
						&& Asse(origin.y, direction.y, centro.y, box.size.y / 2, ref entrata, ref uscita))
					{
						return new RaycastHit2D { collider = box };
					}
				}
			}
			return new RaycastHit2D();
		}

		static bool Asse(float o, float d, float centro, float meta, ref float entrata, ref float uscita)
		{
			if (d == 0)
			{
				return Math.Abs(o - centro) <= meta;
			}
			float a = (centro - meta - o) / d, b = (centro + meta - o) / d;
			entrata = Math.Max(entrata, Math.Min(a, b));
			uscita = Math.Min(uscita, Math.Max(a, b));
			return entrata <= uscita;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, float> valori = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => valori[name] = value;
		public float GetFloat(string name) => valori.GetValueOrDefault(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>Saved values, kept in file so that the next start reads them back.</summary>
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.txt";
		internal static Dictionary<string, int> valori;
		static Dictionary<string, int> Valori => valori ??= File.Exists(file)
			? File.ReadAllLines(file).Select(r => r.Split('=')).ToDictionary(r => r[0], r => int.Parse(r[1]))
			: new Dictionary<string, int>();
		public static void SetInt(string key, int value) => Valori[key] = value;
		public static int GetInt(string key, int defaultValue) => Valori.TryGetValue(key, out int v) ? v : defaultValue;
		public static void Save() => File.WriteAllLines(file, Valori.Select(p => p.Key + "=" + p.Value));
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		internal static Scene attiva;
		/// <summary>Raised once the old scene is gone, so that the host builds the new one.</summary>
		public static Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => attiva;
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.daCaricare = sceneName;
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>Plain stand-in of the ad service: no ad is shown; a ready ad is reported finished at once.</summary>
	public static class Advertisement
	{
		public static bool isInitialized;
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady() => isInitialized;
		public static void Show(string placementId, ShowOptions showOptions) =>
			showOptions.resultCallback(IsReady() ? ShowResult.Finished : ShowResult.Failed);
	}
}
