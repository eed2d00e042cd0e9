/*
 * Keeps one tree's wood count in PlayerPrefs and switches its sprite, restore box and child
 * prompts as the count falls. SubPoint lowers and saves the count, but the look changes only when
 * animation_arbre is called. Restauration_ress refills the count. A tap on a tree below 150 fills
 * the shared Menu_ressources panel through Cree_hab_sort and moves the panel above the tree.
 */
using UnityEngine;

/// <summary>
/// A tree whose remaining wood is saved under its own IdNomRessources key, with the same save and
/// restore rules as the stone deposit.
/// </summary>
public class ArbreScript : MonoBehaviour {
	public Sprite arbreOK;
	public Sprite arbreMED;
	public Sprite arbreDEAD;
	public int ressources_dispo = 500;
	public int place_dispo = 1;
	public string IdNomRessources;
	private GameObject Menu;
	private float movingcam;

	// Use this for initialization
	void Start () {
		// Tree "A3" only appears once the research id3 has reached level 1.
		if (IdNomRessources == "A3")
		{
			// PlayerPrefs.GetInt gives 0 for a key that was never set, so A3 stays hidden until
			// that research is bought.
			if (PlayerPrefs.GetInt ("id3") > 0)
			{
				NewArbre();
			}
		}
		// The default of 1 is always replaced by the value in Nombre_Habitants.
		place_dispo = Nombre_Habitants.Place_dispo_ressources;
		// collider2D is the first box, the restore one, and it stays off until the tree is empty.
		collider2D.enabled = false;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}
		// After quest 3 the saved count is reloaded and shown. Before that the default is written
		// back, so at quest 2 the save is reset to 500.
		if (Quest_bt_script.Quest_current > 3) {
			ressources_dispo = PlayerPrefs.GetInt (IdNomRessources);
			animation_arbre ();
		} else {
			PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
		}
	}

	public void NewArbre(){
		this.renderer.enabled = true;
		foreach (BoxCollider2D col in this.GetComponents<BoxCollider2D>()) {
			col.enabled = true;
		}
	}

	public void SubPoint(int pts)
	{
		ressources_dispo -= pts;
		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
	}

	/// <summary>
	/// Empty (below 1, clamped to 0) shows the dead tree and enables restoring; below 150 shows
	/// the worn tree.
	/// </summary>
	public void animation_arbre(){
		if (ressources_dispo < 1)
		{
			// A count pushed below zero by SubPoint is clamped, so the saved count can be negative
			// until this runs.
			ressources_dispo = 0;
			SoundEffectsHelper.Instance.MakeArbreDownSound();
			GetComponent<SpriteRenderer>().sprite = arbreDEAD;
			collider2D.enabled = true;
			foreach(Transform child in transform)
			{
				child.transform.renderer.enabled = true;
			}

			// The French text is always posted first, and is replaced right away when the language
			// is not French.
			WarningBulle.actualisation_info("Un arbre est détruit\n restaurez-le !", Color.red);
			if (SauvegardeScript.Langue != "French") {
				WarningBulle.actualisation_info("A tree has been destroyed \n restore it!", Color.red);
			}
		}else if(ressources_dispo < 150)
		{
			GetComponent<SpriteRenderer>().sprite = arbreMED;
		}
	}

	/// <summary>
	/// Refills to Nb_Ressources_defaut, hides the restore prompt and saves the new amount.
	/// </summary>
	public void Restauration_ress(){
		collider2D.enabled = false;
		// The refill uses the shared default from Nombre_Habitants, not the starting 500 of this
		// field.
		ressources_dispo = Nombre_Habitants.Nb_Ressources_defaut;
		Vector3 spawninfoflow = new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z-0.5f);
		SpecialEffectsHelper.Instance.Spawn_hab_Fon(spawninfoflow);
		SpecialEffectsHelper.Instance.F_LightEffect(spawninfoflow,null);
		GetComponent<SpriteRenderer>().sprite = arbreOK;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}

		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
		// Restoring a tree advances the quest only at quest 16.
		if (Quest_bt_script.Quest_current == 16) {Quest_bt_script.NextQuest();} //Quest
	}

	void OnMouseDown()
	{
		GameObject camera1 = GameObject.Find ("Camera");
		// The camera's x + y is stored at the press, so that OnMouseUp can tell a tap from a drag
		// of the view.
		movingcam = camera1.transform.localPosition.x + camera1.transform.localPosition.y;
	}

	private void OnMouseUp()
	{
		// Only a worn or dead tree (below 150) opens the panel; a healthy tree ignores taps.
		if (ressources_dispo < 150) {
			GameObject camera1 = GameObject.Find ("Camera");
			float movingcam1 = camera1.transform.localPosition.x + camera1.transform.localPosition.y;
			// If the camera moved between press and release, the gesture was a drag, and no menu
			// opens.
			if (movingcam1 != movingcam) {
				return;
			}

			Menu = GameObject.Find("Menu_ressources");
			Cree_hab_sort scriptmenu = Menu.gameObject.GetComponent<Cree_hab_sort>();
			scriptmenu.NOMBAT = "ARBRE";
			scriptmenu.Batiments_selected = this.gameObject;
			scriptmenu.Quelle_Action = "renaitreB";
			scriptmenu.Nb_Hab ="" +ressources_dispo+"/"+Nombre_Habitants.Nb_Ressources_defaut;
			scriptmenu.texttop ="Etat de l'arbre :";
			scriptmenu.TextBatAchat ="Restaurez-le";
			if (SauvegardeScript.Langue != "French") {
				scriptmenu.texttop ="Status of tree :";
				scriptmenu.TextBatAchat ="restore it";
			}
			scriptmenu.actualisation_des_champs();
			// The panel is moved 1 above the tree but keeps its own z.
			Menu.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y+1.0f, Menu.gameObject.transform.position.z);
		}
	}
}
