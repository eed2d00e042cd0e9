/*
 * Handles a click on a menu button whose action is picked by Quelle_Action: creating a villager
 * paid in food, ending the running plague paid in divins, or restoring the resource of the
 * selected tree, stone or fish building paid in divins. Each success moves the button to y = -5,
 * and each failure plays a sad effect. actualisation_des_champs only refreshes three labels.
 */
using UnityEngine;

public class Cree_hab_sort : MonoBehaviour {

	public int prix;
	public string typeduprix;
	public string Quelle_Action;
	
	public GameObject Batiments_selected;

	public string NOMBAT;

	public string texttop;
	public string TextBatAchat;
	public string Nb_Hab;

	// Use this for initialization
	void Start () {
		

	}
	
	void OnMouseUp() {
		//RENAISSANCE DES HABITANTS
		if (Quelle_Action == "NewHabitant") 
		{
			// The check uses prix while the deduction uses PrixNewVillageois; LancerUnMenu sets
			// both to the same value when it opens this menu.
			if (Nombre_Habitants.quantity < Nombre_Habitants.quantity_max && Nombre_nourritures.quantity >= prix) 
			{
				
				
				if (Quest_bt_script.Quest_current == 8){ Quest_bt_script.NextQuest();} //Quest
				Nombre_nourritures.SubPoint(Nombre_Habitants.PrixNewVillageois);
				// XP is computed from the count before New_Villageois is called: with 5
				// inhabitants the player gains 10.
				Nombre_lvlxp.AddPoint(Nombre_Habitants.quantity * 2);
				Nombre_Habitants.New_Villageois(null, null, 10,1,20 , 100, 0,0, "repos",0,0);
				
				if (Quest_bt_script.Quest_current == 25 && Nombre_Habitants.quantity == 7){Quest_bt_script.NextQuest();} 
				
				
				// The parity of the current count picks the sound: even plays the girl sound, odd
				// the man sound.
				if (Nombre_Habitants.quantity % 2 == 0) //si pair
				{
					SoundEffectsHelper.Instance.MakeNewGirlSound();
				} else {
					SoundEffectsHelper.Instance.MakenewHommeSound();
				}
				
				transform.position = new Vector3(transform.position.x, -5f, transform.position.z);
				
			} else {

				Vector3 pos = new Vector3(transform.position.x , transform.position.y , 0.5f);
				SpecialEffectsHelper.Instance.Sad(pos);
			}
		}
		
		
		if (Quelle_Action == "fire") {
			if (Nombre_divins.quantity >= prix ) {
				SoundEffectsHelper.Instance.MakeRezRessSound();
				GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
				FleauxScript fscript = FLEAUX.gameObject.GetComponent<FleauxScript>();
				// Passing "0" sets the plague end time to now, so FleauxScript clears the current
				// plague on its next one-second tick.
				fscript.active_Fleau("0");
				Nombre_divins.SubPoint(prix);
				SpecialEffectsHelper.Instance.MAGICF(transform.position);
				
				transform.position = new Vector3(transform.position.x, -5f, transform.position.z);
				
				
				if (Quest_bt_script.Quest_current == 24) {Quest_bt_script.NextQuest();} //Quest
			} else {
				Vector3 pos = new Vector3(transform.position.x , transform.position.y , 0.5f);
				SpecialEffectsHelper.Instance.Sad(pos);
			}
		}
		
		
			//RENAISSANCE DES RESSOURCES
		if (Quelle_Action == "renaitreB") {
			if (Nombre_divins.quantity >= prix ) {
				SoundEffectsHelper.Instance.MakeRezRessSound();
				// Divins are deducted before NOMBAT is matched against the three building kinds.
				Nombre_divins.SubPoint(prix);
				
				if (NOMBAT == "ARBRE") {
					ArbreScript arbreScript = Batiments_selected.gameObject.GetComponent<ArbreScript>();
					arbreScript.Restauration_ress();
				} else if (NOMBAT == "PIERRE") {
					PierreScript pscript = Batiments_selected.gameObject.GetComponent<PierreScript>();
					pscript.Restauration_ress();
				} else if (NOMBAT == "POISSON") {
					PoissonScript poissonscript = Batiments_selected.gameObject.GetComponent<PoissonScript>();
					poissonscript.Restauration_ress();
				} 
				transform.position = new Vector3(transform.position.x, -5f, transform.position.z);
				
			} else {
				Vector3 pos = new Vector3(transform.position.x , transform.position.y , 0.5f);
				SpecialEffectsHelper.Instance.Sad(pos);
			}
		} 
		
	}
	
	public void actualisation_des_champs()
	{
		foreach (Transform child in transform){
			if (child.name == "texttop") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = texttop;
			}
			else if (child.name == "TextBatAchat") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = TextBatAchat;
			}
			else if (child.name == "Nb_Hab") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = Nb_Hab;
			}
		}
		
	}

	
	
}
