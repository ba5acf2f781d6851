using UnityEngine;

/// <summary>
/// Four cameras, one active at a time. current is the number of the active one.
/// </summary>
public class SwitchCam : MonoBehaviour
{
	private static SwitchCam istance;
	public GameObject[] telecamere = new GameObject[4];
	public int current;

	public static SwitchCam Istance{
		get{ return istance; }
	}
	void Awake()
	{
		istance = this;
	}
	public void Current1()
	{
		Attiva(1);
	}
	public void Current2()
	{
		Attiva(2);
	}
	public void Current3()
	{
		Attiva(3);
	}
	public void Current4()
	{
		Attiva(4);
	}
	void Attiva(int numero)
	{
		for (int i = 0; i < telecamere.Length; i++)
		{
			telecamere[i].SetActive(i == numero - 1);
		}
		current = numero;
	}
}
