/*
 * Manages one fish zone whose remaining amount is saved under its IdNomRessources key. Instead of
 * swapping sprites it drives the Animator: half speed below 200; when empty, the animation stops
 * and is tinted black, the collider and child markers are turned on and a warning is shown.
 * Clicking a zone below 150 opens the "Menu_ressources" panel for a "renaitreB" restore, and
 * Restauration_ress refills the zone, restarts the animation at full speed and saves.
 */
using UnityEngine;

public class PoissonScript : MonoBehaviour {

	public int ressources_dispo = 500;
	public int place_dispo = 1;
	public string IdNomRessources;
	private GameObject Menu;
	private float movingcam;
	private Animator animator2;
	
	// Use this for initialization
	void Start () {
		// The "POIS5" zone appears only when the saved "id3" value exceeds 2.
		if (IdNomRessources == "POIS5") {
			if (PlayerPrefs.GetInt ("id3") > 2) {
				NewRESSOURCE();
			}
		}
		place_dispo = Nombre_Habitants.Place_dispo_ressources;
		collider2D.enabled = false;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}
		
		// Same save handling as PierreScript: up to quest 3 the inspector amount is saved, and
		// after that the saved amount is loaded.
		if (Quest_bt_script.Quest_current > 3) {
			ressources_dispo = PlayerPrefs.GetInt (IdNomRessources);
			animation_verif ();
		} else {
			PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
		}
	}
	
	public void NewRESSOURCE(){
		this.renderer.enabled = true;
		foreach (BoxCollider2D col in this.GetComponents<BoxCollider2D>()) {
			col.enabled = true;
		}
	}
	
	
	/// <summary>
	/// Returns false for every zone.
	/// </summary>
	public bool verif_pour_work(){

		return false;
	}
	
	public void SubPoint(int pts)
	{
		// No clamp here; animation_verif later sets any negative amount to 0.
		ressources_dispo -= pts;
		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);

	}
	
	public void animation_verif(){
		if (ressources_dispo < 1) {
			ressources_dispo = 0;
			animator2 = GetComponent<Animator> ();
			animator2.speed = 0;
			animator2.renderer.material.color = Color.black;
			SoundEffectsHelper.Instance.MakepoissonDownSound ();
			collider2D.enabled = true;
			foreach (Transform child in transform) {
				child.transform.renderer.enabled = true;
			}
			
			WarningBulle.actualisation_info ("Zone poisson vide\n restaurez-le !", Color.red);
			if (SauvegardeScript.Langue != "French") {		
				
				WarningBulle.actualisation_info ("The fish is gone \n restore it!", Color.red);
			}
		} else if (ressources_dispo < 200) {	
			animator2 = GetComponent<Animator> ();
			animator2.speed = 0.5f;
		}
	}
	public void Restauration_ress(){
		collider2D.enabled = false;
		ressources_dispo = Nombre_Habitants.Nb_Ressources_defaut; 
		Vector3 spawninfoflow = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z-0.5f);
		SpecialEffectsHelper.Instance.Spawn_hab_Fon(spawninfoflow);
		SpecialEffectsHelper.Instance.F_LightEffect(spawninfoflow,null);
		animator2 = GetComponent<Animator>();
		animator2.speed = 1;
		// Undoes the black tint applied in the empty state.
		animator2.renderer.material.color = Color.white;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}
		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
	}
	
	void OnMouseDown()
	{
		GameObject camera1 = GameObject.Find ("Camera");
		movingcam = camera1.transform.localPosition.x + camera1.transform.localPosition.y; 
	}
	
	private void OnMouseUp()
	{
		// The menu threshold is 150 while the slowdown starts at 200, so a zone at 150 to 199
		// animates slowly but ignores clicks.
		if (ressources_dispo < 150) {
			GameObject camera1 = GameObject.Find ("Camera");
			float movingcam1 = camera1.transform.localPosition.x + camera1.transform.localPosition.y; 
			// Ignores the release if the camera moved since OnMouseDown, so dragging the view does
			// not open the menu.
			if (movingcam1 != movingcam) {
				return;
			}
		
			Menu = GameObject.Find("Menu_ressources");
			Cree_hab_sort scriptmenu = Menu.gameObject.GetComponent<Cree_hab_sort>();
			scriptmenu.NOMBAT = "POISSON";
			scriptmenu.Batiments_selected = this.gameObject;
			GameObject Nb_Hab = GameObject.Find ("Nb_Hab");
			// Writes the count over the default amount, for example "120/500", straight into the
			// "Nb_Hab" label, while scriptmenu.Nb_Hab below gets "x" followed by the count, for
			// example "x120".
			Nb_Hab.GetComponent<TextMesh>().text =string.Empty +ressources_dispo+"/"+Nombre_Habitants.Nb_Ressources_defaut;
			scriptmenu.Quelle_Action = "renaitreB";
			scriptmenu.Nb_Hab = "x" +ressources_dispo; 
			scriptmenu.texttop ="Réserve de poisson :";
			scriptmenu.TextBatAchat ="Restaure-le";
			if (SauvegardeScript.Langue != "French") {		
				scriptmenu.texttop ="Fish reserve :";
				scriptmenu.TextBatAchat ="Restore it";
				
			}
			scriptmenu.actualisation_des_champs();
			Menu.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y+1.0f, Menu.gameObject.transform.position.z);	
		}
	}
}
