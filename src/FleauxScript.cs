/*
 * Runs timed plagues. active_Fleau starts cold, rain, fire or bats, sets Fleaux_current and an end
 * time, and shows a warning in French or English. FixedUpdate does its work only when the
 * wall-clock second changes. During fire or bats it drains wood or stones each second, and once
 * the end time passes it undoes that plague's effects and clears Fleaux_current.
 */
using System;
using UnityEngine;

public class FleauxScript : MonoBehaviour
{

	private float FLEAUXTIME;
	public GameObject FleauN1;
	public GameObject FleauN2;
	public GameObject FleauN3;
	public GameObject FleauN4;
	public GameObject FleauN5;
	public GameObject FleauN6;
	
	public static string Fleaux_current;
	private int tempvalint;
	private int tempvalint2;
	
	private GameObject TemporaireFLEAUX;
	
	private int SecondNow,lastsecond;
	
	// Use this for initialization
	void Start()
	{
	}

	void FixedUpdate()
	{
		SecondNow = DateTime.Now.Second;
		if (SecondNow != lastsecond)
		{
			lastsecond = SecondNow;
			if (Fleaux_current == "fire" && Nombre_bois.quantity > 2)
			{
				// Fire burns 10 percent of the wood each second with integer division: 57 wood
				// loses 5.
				tempvalint = 10 * Nombre_bois.quantity / 100;
				Nombre_bois.SubPoint(tempvalint);
				SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform, "MoinsBois", tempvalint);
			}
			if (Fleaux_current == "chauve" && Nombre_pierres.quantity > 2)
			{
				// Random.Range on ints excludes the upper bound, so with tempvalint set to level 3
				// when bats start, 0 to 2 stones go each second.
				tempvalint2 = UnityEngine.Random.Range(0, tempvalint);
				Nombre_pierres.SubPoint(tempvalint2);
				SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform, "MoinsPierre", tempvalint2);
			}
			// A zero end time means no plague is running.
			if (FLEAUXTIME < Time.time && FLEAUXTIME != 0)
			{
				if (Fleaux_current == "pluie")
				{
					FleauN1.particleEmitter.emit = false;
					// Removes the tempvalint that rain added to food consumption when it started.
					Nombre_Habitants.ConsommationNourriture -= tempvalint;
				}
				if (Fleaux_current == "chauve")
				{
					Destroy(TemporaireFLEAUX);
				}
				if (Fleaux_current == "fire")
				{
					Destroy(TemporaireFLEAUX);
				}
				if (Fleaux_current == "froid")
				{
					FleauN3.transform.localPosition = new Vector3(15, 0, 30);
					Destroy(TemporaireFLEAUX);
				}
				Debug.Log("FLEAUX DISABLE");
				FLEAUXTIME = 0;
				Fleaux_current = string.Empty;
			}
		}
	}

	public void active_Fleau(string nomfleau)
	{
		if (nomfleau == "0")
		{
			// Setting the end time to now makes the next tick end the current plague.
			FLEAUXTIME = Time.time;
		}
		if (nomfleau == "random")
		{
			// Values run 0 to 5: 0 and 1 give cold, 2 rain, 3 fire, 4 bats, and 5 leaves the name
			// as "random", so nothing starts.
			int rdm = UnityEngine.Random.Range(0, 6);
			if (rdm == 0 || rdm == 1)
			{
				nomfleau = "froid";
			}
			else if (rdm == 2)
			{
				nomfleau = "pluie";
			}
			else if (rdm == 3)
			{
				nomfleau = "fire";
			}
			else if (rdm == 4)
			{
				nomfleau = "chauve";
			}
		}
		if (nomfleau == "froid")
		{
			WarningBulle.actualisation_info("Fleaux : Froid\n tout le monde est lent !", Color.red);
			// The French text is shown first and replaced by the English one when the language is
			// not French.
			if (SauvegardeScript.Langue != "French")
			{
				WarningBulle.actualisation_info("Plague : Cold\n Everyone is slow !", Color.red);
			}
			TemporaireFLEAUX = (GameObject)Instantiate(FleauN4);
			TemporaireFLEAUX.name = "NEIGE";
			FLEAUXTIME = Time.time + 45;
			Fleaux_current = nomfleau;
			// Cold moves FleauN3 to local x 0; expiry returns it to x 15.
			FleauN3.transform.localPosition = new Vector3(0, 0, 30);
		}
		if (nomfleau == "pluie")
		{
			tempvalint = Nombre_lvlxp.lvl;
			WarningBulle.actualisation_info("Fleaux : Pluie\n Consommation nourriture x" + tempvalint, Color.red);
			if (SauvegardeScript.Langue != "French")
			{
				WarningBulle.actualisation_info("Plague : Rain\n consumption of food x" + tempvalint, Color.red);
			}
			FLEAUXTIME = Time.time + 60;
			FleauN1.particleEmitter.emit = true;
			Fleaux_current = nomfleau;
			Nombre_Habitants.ConsommationNourriture += tempvalint;
			SoundEffectsHelper.Instance.MakePluieSound();
		}
		if (nomfleau == "chauve")
		{
			tempvalint = Nombre_lvlxp.lvl;
			WarningBulle.actualisation_info("Fleaux : Les Chauves-souris\n volent vos pierres.", Color.red);
			if (SauvegardeScript.Langue != "French")
			{
				WarningBulle.actualisation_info("Plague : Bats\n are stealing your stones.", Color.red);
			}
			TemporaireFLEAUX = (GameObject)Instantiate(FleauN5);
			TemporaireFLEAUX.name = "chauve";
			FLEAUXTIME = Time.time + 30;
			Fleaux_current = nomfleau;

		}
		if (nomfleau == "fire")
		{
			WarningBulle.actualisation_info("Fleaux : Feu\n Consomme beaucoup de bois !", Color.red);
			if (SauvegardeScript.Langue != "French")
			{
				WarningBulle.actualisation_info("Plague : Fire\n consumes a lot of wood !", Color.red);
			}
			FLEAUXTIME = Time.time + 60;
			Fleaux_current = nomfleau;
			SoundEffectsHelper.Instance.MakefireSound();
			TemporaireFLEAUX = (GameObject)Instantiate(FleauN2);
			TemporaireFLEAUX.name = "FIREFLEAUX";
		}
	}

}
