/*
 * Keeps one skin shop card in step with the saved skin data. The card shows a buy option, a use
 * button or an in-use marker for the skin whose index is SkinDaComprare. A value of 1 in
 * GameManager.Instance.skinDisponibili means the skin is owned. Start sets the first state, Update
 * repairs it every frame from currentSkin, and the two button handlers change the saved data that
 * Update then reflects.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSkinManager : MonoBehaviour
{
	public GameObject Info;
	public GameObject miniInfo;
	public GameObject CompraInGemme;
	public GameObject Utilizza;
	public GameObject InUso;
	public int SkinDaComprare;
	public int CostoInGemme;
	void Start()
	{
		Utilizza.gameObject.SetActive(false);
		InUso.gameObject.SetActive(false);
    	// Owned but not equipped: the buy controls are swapped for the use button.
    	if(GameManager.Instance.skinDisponibili[SkinDaComprare] == 1)
		{
			Info.gameObject.SetActive(false);
			miniInfo.SetActive(true);
			Utilizza.gameObject.SetActive(true);
			CompraInGemme.SetActive(false);
		}
	}
    void Update()
    {
    	// The equipped skin gets only the in-use marker. An owned skin that is not equipped gets
    	// the use button. For a skin that is not owned, Update touches nothing, so Info and
    	// CompraInGemme keep their current state.
    	if(GameManager.Instance.currentSkin == SkinDaComprare)
    	{
			Info.gameObject.SetActive(false);
			miniInfo.SetActive(true);
			Utilizza.gameObject.SetActive(false);
			CompraInGemme.SetActive(false);
			InUso.gameObject.SetActive(true);
    	}
    	if(GameManager.Instance.currentSkin != SkinDaComprare)
    	{
    		if(GameManager.Instance.skinDisponibili[SkinDaComprare] == 1)
    		{
			Info.gameObject.SetActive(false);
			miniInfo.SetActive(true);
			InUso.gameObject.SetActive(false);
			CompraInGemme.SetActive(false);
			Utilizza.gameObject.SetActive(true);
    		}
    	}
    }
    /// <summary>
    /// Equipping only changes currentSkin. On the next frame, Update on every card moves the in-use
    /// marker.
    /// </summary>
    public void UtilizzaSkin()
    {
    	GameManager.Instance.currentSkin = SkinDaComprare;
    	GameManager.Instance.Save();
    }
	public void CompraSkinGemme()
	{
    		// With too few gems nothing happens and no message is shown. With enough, for example
    		// 120 gems and a cost of 100, 20 are left, the skin is marked owned and saved before
    		// the card is switched to its use state.
    		if(GameManager.Instance.gemme >= CostoInGemme)
    		{
    			GameManager.Instance.gemme -= CostoInGemme;
    			GameManager.Instance.skinDisponibili[SkinDaComprare] = 1;
    			GameManager.Instance.Save();
				Utilizza.gameObject.SetActive(true);
				Info.gameObject.SetActive(false);
				miniInfo.SetActive(true);
				CompraInGemme.SetActive(false);
				SpegnimentoDescrizione.Istance.SpegniPanel();
    		}
    }

}
