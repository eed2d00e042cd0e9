/*
 * Tracks energy, saved under "endurances". Spending energy can trigger an interstitial ad or a
 * random plague at specific exact values, and it restarts the "Bt_Shop" animation when energy
 * reaches zero. Gains freeze that animation and record the amount for a "+n" line in FixedUpdate.
 */
using UnityEngine;

public class Nombre_endurances : MonoBehaviour
{

	public static int quantity = 100;
	public static int quantity_max = 100;
	int exquantity;
	public static int Bonusquantity;
	
	
	public static void AddPoint(int pts)
	{

        
		quantity += pts;
		PlayerPrefs.SetInt("endurances", quantity);
		if (pts != 0)
        {
			// Kept for FixedUpdate's green "+n" line until the next SubPoint clears it.
			Bonusquantity = pts;
		}
		GameObject.Find ("Bt_Shop").GetComponent<Animator>().speed = 0;
	}
	
	public static void SubPoint(int pts)
	{
        quantity -= pts;
        PlayerPrefs.SetInt("endurances", quantity);
        Bonusquantity = 0;
		

		// Pop ADS
		if (quantity == 25 || quantity == 120 || quantity == 205)
		{
			// GetInt returns 0 when "NoPub" was never set, so ads show unless the key holds 1.
			if (PlayerPrefs.GetInt ("NoPub") != 1) {
				SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
				
			}
		}



		// Plagues start only after quest 31, and again only on exact values of the remaining
		// energy.
		if (Quest_bt_script.Quest_current > 31)
		{
			if (quantity == 50 || quantity == 101 || quantity == 160 || quantity == 200)
			{
				GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
				FleauxScript Scriptflaux = FLEAUX.gameObject.GetComponent<FleauxScript>();
				Scriptflaux.active_Fleau("random");
			}
		}


		
		if (quantity == 0)
		{
			GameObject.Find("Bt_Shop").GetComponent<Animator>().speed = 1;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnDestroy()
	{
	}
	void FixedUpdate()
	{
		
		// At zero the label shows the refill timer text. Resetting exquantity forces a redraw once
		// energy comes back.
		if (quantity < 1) {
			
			GetComponent<TextMesh>().text = SauvegardeScript.TimerEndurance;
			exquantity = 0;
		} else if (exquantity!= quantity) {
			exquantity = quantity;
			GetComponent<TextMesh>().text = string.Empty + quantity + "/" + quantity_max;
			// The label turns green with "+n" when it was white, and the next change of quantity
			// turns it back to white.
			if (Bonusquantity > 0 && GetComponent<TextMesh>().color == Color.white) {
				GetComponent<TextMesh>().color = Color.green;
				GetComponent<TextMesh>().text += "\n+"+ Bonusquantity;
			} else if (GetComponent<TextMesh>().color == Color.green) {
				GetComponent<TextMesh>().color = Color.white;
			}
		}
	}
}
