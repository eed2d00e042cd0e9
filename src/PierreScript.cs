/*
 * Manages one stone node whose remaining amount is saved in PlayerPrefs under its IdNomRessources
 * key. animation_verif swaps the sprite as the stock runs low; once it is empty, it enables the
 * collider, reveals the child markers and warns the player. Clicking a node below 150 opens the
 * shared "Menu_ressources" panel with action "renaitreB", and Restauration_ress refills the node
 * to Nombre_Habitants.Nb_Ressources_defaut and saves it.
 */
using UnityEngine;

public class PierreScript : MonoBehaviour {
	public Sprite rockOK;
	public Sprite rockMED;
	public Sprite rockDEAD;
	/// <summary>
	/// Remaining stone. Every change made through SubPoint is written to PlayerPrefs immediately.
	/// </summary>
	public int ressources_dispo = 500;
	public int place_dispo = 1;
	/// <summary>
	/// Serves as the PlayerPrefs key for this node's amount, so each node needs its own value.
	/// </summary>
	public string IdNomRessources;
	private GameObject Menu;
	private Animator animator2;
	private float movingcam;
	
	// Use this for initialization
	void Start () {

        // The "P4" node becomes visible and gets its box colliders enabled only when
        // Nb_ressources_add_4 exceeds 1.
        if (IdNomRessources == "P4") 
        {
            if (Nombre_Habitants.Nb_ressources_add_4 > 1)
            {
                NewRESSOURCE();
            }
        }
            place_dispo = Nombre_Habitants.Place_dispo_ressources;
		// collider2D starts disabled and the child markers hidden; animation_verif turns both on
		// when the node is empty.
		collider2D.enabled = false;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}
		// Early in the quest line, the inspector amount is written out as the saved value; later,
		// the saved value is loaded and the visuals refreshed.
		if (Quest_bt_script.Quest_current > 3) {
			ressources_dispo = PlayerPrefs.GetInt (IdNomRessources);
			Debug.Log ("CHARGEMENT RESS PIERRE" + ressources_dispo);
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
	/// Awake runs before Start, so this check sees the inspector amount, not the saved one.
	/// </summary>
	void Awake(){
		animation_verif ();
		if (ressources_dispo == 0) {
			place_dispo = Nombre_Habitants.Place_dispo_ressources;
			}
		}
	
	
	public void SubPoint(int pts)
	{

		// Not clamped here; a negative result is set to 0 the next time animation_verif runs.
		ressources_dispo -= pts;
		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
	}
	
	public void animation_verif(){
		// Empty gives the dead sprite, collider on, markers shown and a warning; below 150 only
		// the medium sprite is used.
		if (ressources_dispo < 1)
        {
			ressources_dispo = 0;
			SoundEffectsHelper.Instance.MakeRockDownSound();
			GetComponent<SpriteRenderer>().sprite = rockDEAD;
			collider2D.enabled = true;
			foreach(Transform child in transform)
			{
				child.transform.renderer.enabled = true;
			}

			WarningBulle.actualisation_info("Une pierre est détruite\n restaurez-le !", Color.red);
			if (SauvegardeScript.Langue != "French") {	
				WarningBulle.actualisation_info("Stone has been destroyed \n restore it!", Color.red);
				
			}
		}else if(ressources_dispo < 150)
        {
			GetComponent<SpriteRenderer>().sprite = rockMED;
		}
		}
	
	public void Restauration_ress(){
		collider2D.enabled = false;
		// With the default setting, an empty node goes back to 500.
		ressources_dispo = Nombre_Habitants.Nb_Ressources_defaut;
		Vector3 spawninfoflow = new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z-0.5f);
		SpecialEffectsHelper.Instance.Spawn_hab_Fon(spawninfoflow);
		SpecialEffectsHelper.Instance.F_LightEffect(spawninfoflow,null);
		GetComponent<SpriteRenderer>().sprite = rockOK;
		foreach(Transform child in transform)
		{
			child.transform.renderer.enabled = false;
		}

		PlayerPrefs.SetInt (IdNomRessources, ressources_dispo);
	}
	
	void OnMouseDown()
	{
		GameObject camera1 = GameObject.Find ("Camera");
		// Records camera x + y at press time; OnMouseUp compares it to tell a tap from a camera
		// drag.
		movingcam = camera1.transform.localPosition.x + camera1.transform.localPosition.y; 
	}
	
	private void OnMouseUp()
	{
		if (ressources_dispo < 150) {
			GameObject camera1 = GameObject.Find ("Camera");
			float movingcam1 = camera1.transform.localPosition.x + camera1.transform.localPosition.y; 
			// Any camera movement between press and release cancels the menu, so dragging the view
			// across a node does not open it.
			if (movingcam1 != movingcam) {
				return;
			}
			
			
			Menu = GameObject.Find("Menu_ressources");
			Cree_hab_sort scriptmenu = Menu.gameObject.GetComponent<Cree_hab_sort>();
			scriptmenu.NOMBAT = "PIERRE";
			scriptmenu.Batiments_selected = this.gameObject;
			scriptmenu.Quelle_Action = "renaitreB";
			// Shown as the count over the default amount, for example "120/500".
			scriptmenu.Nb_Hab ="" +ressources_dispo+"/"+Nombre_Habitants.Nb_Ressources_defaut; 
			scriptmenu.texttop ="Etat de la pierre :";
			scriptmenu.TextBatAchat ="Restaurez-la";
			if (SauvegardeScript.Langue != "French") {		
				scriptmenu.texttop ="Status of stone :";
				scriptmenu.TextBatAchat ="restore it";
				
			}
			scriptmenu.actualisation_des_champs();
			// Puts the panel one unit above the node, keeping the panel's own z.
			Menu.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y+1.0f, Menu.gameObject.transform.position.z);	

			
		}
	}
}
