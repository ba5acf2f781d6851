// Stand-in for the Unity engine, written for this project and not Unity's code: vectors, curves,
// time, random numbers, input and the application calls that src/ makes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 left => new Vector2(-1, 0);
		public static Vector2 up => new Vector2(0, 1);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// As in Unity, vectors closer than 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Straight lines between keys; flat before the first and after the last.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) => this.keys = keys;
		public float Evaluate(float time)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				if (time < keys[i].time)
				{
					var a = keys[i - 1];
					return time <= a.time ? a.value : a.value + (keys[i].value - a.value) * (time - a.time) / (keys[i].time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Always 0.02 scaled by timeScale, so 0 while timeScale is 0; Unity measures the real time
		/// of each frame.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Random
	{
		static readonly System.Random generatore = new System.Random();
		public static int Range(int min, int max) => generatore.Next(min, max);
		public static float Range(float min, float max) => min + (float)generatore.NextDouble() * (max - min);
	}

	/// <summary>
	/// Only Escape exists here, unlike Unity's full key set, so the host's "key" command accepts no
	/// other name.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> premuti = new HashSet<KeyCode>();
		/// <summary>For the host: the key reads as pressed during the next frame.</summary>
		public static void Press(KeyCode key) => premuti.Add(key);
		public static bool GetKeyDown(KeyCode key) => premuti.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>Called by Quit: the host ends its run.</summary>
		public static Action quitting;
		/// <summary>
		/// Prints the address instead of opening it, as Unity would.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => quitting?.Invoke();
	}

	public class SerializeField : Attribute { }
}
