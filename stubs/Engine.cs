// Stand-in for the Unity engine, written for this project and not Unity's code: objects, components,
// messages, coroutines and the frame loop that src/ relies on. It draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool distrutto;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Morto(a) && Morto(b) || ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		static bool Morto(Object o) => o is null || o.distrutto;

		/// <summary>
		/// Unlike Unity, which copies every component and child of original, this gives a bare
		/// object with only the name plus "(Clone)", tag, layer and position; rotation is ignored.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copia = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copia.transform.position = position;
			return copia;
		}
		/// <summary>
		/// Destruction here is immediate, out of Find and the frame loop at once; Unity defers it
		/// to the end of the frame.
		/// </summary>
		public static void Destroy(GameObject obj) => obj.Distruggi();
		public static void DontDestroyOnLoad(GameObject target) => target.tenuto = true;
		public static T FindObjectOfType<T>() where T : Object => Engine.Attivi().SelectMany(g => g.componenti).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> componenti = new List<Component>();
		internal bool tenuto;
		bool attivo = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.oggetti.Add(this);
		}
		public GameObject gameObject => this;
		public bool activeSelf => attivo;
		public bool activeInHierarchy => attivo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => attivo = value;
		public T GetComponent<T>() => componenti.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => componenti.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			componenti.Add(c);
			return c;
		}
		/// <summary>
		/// A name no component has is silently ignored here, whereas Unity by default logs an error
		/// when a message finds no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in componenti.ToList())
			{
				Engine.Chiama(c, methodName, value);
			}
		}
		public static GameObject Find(string name) => Engine.Attivi().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Attivi().FirstOrDefault(g => g.tag == tag);

		internal void Distruggi()
		{
			distrutto = true;
			Engine.oggetti.Remove(this);
			componenti.ForEach(c => c.distrutto = true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool sveglio, avviato;
		public void StartCoroutine(IEnumerator routine) => Engine.Avanza(this, routine);
	}

	/// <summary>Translation only: position is world, localPosition is relative to the parent.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent { get; private set; }
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public void SetParent(Transform p)
		{
			var mondo = position;
			parent = p;
			position = mondo;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float secondi;
		public WaitForSeconds(float seconds) => secondi = seconds;
	}

	/// <summary>The frame loop that Unity would run; the example host and the tests drive it.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> oggetti = new List<GameObject>();
		static readonly List<(MonoBehaviour chi, IEnumerator cosa, int frame, double sveglia)> attese = new();
		static int frame;
		static double tempo;
		internal static string daCaricare;

		public static List<GameObject> Attivi() => oggetti.Where(g => g.activeInHierarchy).ToList();
		static List<MonoBehaviour> Script() => Attivi().SelectMany(g => g.componenti.OfType<MonoBehaviour>()).ToList();

		/// <summary>One frame of 0.02 s: Awake, Start, FixedUpdate, bodies, Update, coroutines, then a scene load.</summary>
		public static void Frame()
		{
			frame++;
			tempo += Time.deltaTime;
			Sveglia();
			foreach (var s in Script().Where(s => !s.avviato))
			{
				s.avviato = true;
				Chiama(s, "Start");
			}
			Messaggio("FixedUpdate");
			foreach (var r in Attivi().SelectMany(g => g.GetComponents<Rigidbody2D>()))
			{
				r.transform.position += (Vector3)r.velocity * Time.deltaTime;
			}
			Messaggio("Update");
			foreach (var a in attese.ToList().Where(a => frame >= a.frame && tempo + 1e-5 >= a.sveglia))
			{
				attese.Remove(a);
				Avanza(a.chi, a.cosa);
			}
			Input.premuti.Clear();
			if (daCaricare != null)
			{
				Carica();
			}
		}

		static void Carica()
		{
			var scena = new Scene { name = daCaricare };
			daCaricare = null;
			oggetti.Where(g => !g.tenuto).ToList().ForEach(g => g.Distruggi());
			SceneManager.attiva = scena;
			SceneManager.sceneLoaded?.Invoke(scena, LoadSceneMode.Single);
			Sveglia();
		}

		/// <summary>To every active behaviour that has had its Start.</summary>
		static void Messaggio(string metodo) => Script().Where(s => s.avviato).ToList().ForEach(s => Chiama(s, metodo));

		static void Sveglia()
		{
			foreach (var s in Script().Where(s => !s.sveglio))
			{
				s.sveglio = true;
				Chiama(s, "Awake");
			}
		}

		internal static void Chiama(Component c, string metodo, params object[] argomenti)
		{
			var m = c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!c.distrutto && m != null)
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : argomenti);
			}
		}

		/// <summary>Runs a coroutine to its next yield; it ends with its object.</summary>
		internal static void Avanza(MonoBehaviour chi, IEnumerator cosa)
		{
			if (!chi.distrutto && cosa.MoveNext())
			{
				attese.Add((chi, cosa, frame + 1, tempo + (cosa.Current is WaitForSeconds w ? w.secondi : 0)));
			}
		}

		/// <summary>For the tests: an empty engine, its saved values kept in file.</summary>
		public static void Reset(string file)
		{
			oggetti.ToList().ForEach(g => g.Distruggi());
			attese.Clear();
			daCaricare = null;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Input.premuti.Clear();
			Application.quitting = null;
			SceneManager.sceneLoaded = null;
			Advertisement.isInitialized = false;
			PlayerPrefs.file = file;
			PlayerPrefs.valori = null;
		}
	}
}
