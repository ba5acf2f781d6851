using UnityEngine;

/// <summary>
/// Hides the skin description panel once a skin is bought.
/// </summary>
public class SpegnimentoDescrizione : MonoBehaviour
{
	private static SpegnimentoDescrizione istance;
	public GameObject PannelloDescrizione;

	public static SpegnimentoDescrizione Istance{
		get{ return istance; }
	}
	void Awake()
	{
		istance = this;
	}
	public void SpegniPanel()
	{
		PannelloDescrizione.gameObject.SetActive(false);
	}
}
