using UnityEngine;

/// <summary>
/// The level being played. It is chosen in "levels" and read in the level's scene, so it is kept
/// through scene loads.
/// </summary>
public class Currentlevel : MonoBehaviour
{
	private static Currentlevel istance;
	public int CurrentLevel;

	public static Currentlevel Istance{
		get{ return istance; }
	}
	void Awake()
	{
		istance = this;
		DontDestroyOnLoad(gameObject);
	}
}
