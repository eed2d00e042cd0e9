/*
 * Drives one clickable building slot in a village view. It loads the slot's saved level from
 * PlayerPrefs under the key nom_bat, shows the child renderers that match that level, raises the
 * matching resource cap and advances certain quests. A click that isn't a camera drag fills a
 * shared info menu with the next level's cost and text, or runs a special action for slots that
 * aren't upgraded. When build_Accord is called, Update counts a construction up to 100%, then
 * saves the new level, plays effects and reruns Mise_a_jour_bat. The static nv_bat_marche carries
 * the market level from the hotel_de_ville slot to the prerequisite checks of the other slots.
 */
using UnityEngine;

public class Zone_BatimentsScript : MonoBehaviour {
	/// <summary>
	/// Key under which this slot's level is stored in PlayerPrefs. It also picks the click branch
	/// in OnMouseUp and the child renderer of the same name.
	/// </summary>
	public string nom_bat ;
	/// <summary>
	/// Current level, loaded in Start. It is raised by one and saved each time a construction
	/// reaches 100%.
	/// </summary>
	public int lvl_bat ;
	/// <summary>
	/// Text for the simple info menu. Some branches read the inspector value and turn '#' into line
	/// breaks, which also changes the stored field. Other branches overwrite it.
	/// </summary>
	public string message;
	// --------------------------
	
	private bool en_construction = false;
	/// <summary>
	/// Build progress in whole percent, from 0 to 100. It is shown on the cloned label and reset to
	/// 0 when the build finishes.
	/// </summary>
	private int PourcentageBuild = 0;
	/// <summary>
	/// Frames left before the next percent step. Update counts it down and refills it from
	/// temps_de_construction.
	/// </summary>
	private int temps_de_construction_temp = 5 ;			
	/// <summary>
	/// Frame delay per percent step. The countdown must drop below zero, so each step takes this
	/// value plus one frame. With 5, a step takes 6 frames and a full build takes 600 frames.
	/// </summary>
	public int temps_de_construction = 5 ;
	/// <summary>
	/// Last menu object that OnMouseUp moved and filled. The construction relabel at the end of
	/// OnMouseUp reuses it.
	/// </summary>
	GameObject Menu ;
	/// <summary>
	/// Sum of the Camera object's local x and y at mouse-down. OnMouseUp compares against it to
	/// tell a click from a drag.
	/// </summary>
	float movingcam ;
	/// <summary>
	/// Clone of the Buildpourc_text object made by build_Accord. Update writes each percent step
	/// into it, and the clone is destroyed at completion.
	/// </summary>
	GameObject texte_pourcentage;

	public float prixdiffculte = 1.1f;
	/// <summary>
	/// Market level shared by every slot. Only the hotel_de_ville slot writes it, in
	/// Mise_a_jour_bat. The house, temple and research menus compare against it, and they read 0
	/// until that slot has run its update.
	/// </summary>
	public static int nv_bat_marche ;


	public GameObject RessoucesBonus ;
	
	
	/// <summary>
	/// GetInt returns 0 when the key is missing, so an unbuilt slot starts at level 0. Objects
	/// tagged "visible" are left as they are. Other slots first hide every child, then let
	/// Mise_a_jour_bat turn on the ones that belong to the level.
	/// </summary>
	void Start () {
		lvl_bat = PlayerPrefs.GetInt(nom_bat);
		
		if(tag != "visible"){
			
			foreach(Transform child in transform) {child.transform.renderer.enabled = false ; }
			Mise_a_jour_bat() ;
		}
	}
	
	/// <summary>
	/// Recomputes the slot's quest progress, child visibility and resource cap from lvl_bat. It is
	/// called from Start, on each accepted click in OnMouseUp and after a finished build.
	/// </summary>
	private void Mise_a_jour_bat(){
		// Slots tagged "visible" are never changed here, which matches the check in Start.
		if(tag == "visible"){
			return ;
		}
		if(nom_bat == "hotel_de_ville"){
			// verifica que la mairia sea building lvl 1 y no 0	
			if(lvl_bat == 0 ){
				// The raised level is held only in memory and nothing is saved here. A completed
				// build then saves 2.
				lvl_bat = 1 ;
			}
			// Publishes the market level for the prerequisite checks in the other slots' menus.
			nv_bat_marche = lvl_bat ;
		}
		// GetInt's default is 0, so this block runs for every slot that isn't tagged "visible"
		// unless a negative level was stored.
		if(lvl_bat >= 0){
			// Capacity grows with the square of the next level: level 1 gives 2*2*100 = 400, and
			// level 2 gives 900. The int cast applies to the Pow result before the multiply.
			int Amelioration_Capacity = (int) Mathf.Pow( (lvl_bat+1) ,2)*100 ;// Augmente la capacity 
			
			// Each check advances the quest only when the current quest number, this slot's key
			// and a minimum level all match. The checks run in this order and NextQuest can change
			// Quest_current, so a later check in the same call sees the new quest number.
			if(Quest_bt_script.Quest_current == 6 && nom_bat == "maison1" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 14 && nom_bat == "Temple" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 17 && nom_bat == "Réserve_pierres" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 18 && nom_bat == "maison2" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 19 && nom_bat == "Réserve_bois" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 20 && nom_bat == "Réserve_nourritures" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 27 && nom_bat == "Réserve_bois" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}			
			if(Quest_bt_script.Quest_current == 28 && nom_bat == "Réserve_pierres" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}			
			if(Quest_bt_script.Quest_current == 21 && nom_bat == "maison1" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}			
			if(Quest_bt_script.Quest_current == 22 && nom_bat == "maison2" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 30 && nom_bat == "Temple" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 31 && nom_bat == "hotel_de_ville" && lvl_bat > 1){
				Quest_bt_script.NextQuest();
			}	
			if(Quest_bt_script.Quest_current == 32 && nom_bat == "maison1" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 33 && nom_bat == "maison2" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 34 && nom_bat == "Réserve_bois" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 35 && nom_bat == "Temple" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 37 && nom_bat == "Réserve_pierres" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 39 && nom_bat == "hotel_de_ville" && lvl_bat > 2){
				Quest_bt_script.NextQuest();
			}
			if(Quest_bt_script.Quest_current == 40 && nom_bat == "Recherche" && lvl_bat > 0){
				Quest_bt_script.NextQuest();
			}
			
			
			
			// Hides every child first, then turns some back on. These are the child named after
			// nom_bat, each child lvlN (N from 1 to 8) when lvl_bat is at least N, and a child
			// named with the level number itself. At level 3 that means lvl1, lvl2, lvl3 and a
			// child named "3".
			foreach(Transform child in transform)
			{
				child.transform.renderer.enabled = false ; 
				if(child.name == nom_bat){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 0 && child.name == "lvl1"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 1 && child.name == "lvl2"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 2 && child.name == "lvl3"){ 
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 3 && child.name == "lvl4"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 4 && child.name == "lvl5"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 5 && child.name == "lvl6"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 6 && child.name == "lvl7"){
					child.transform.renderer.enabled = true ;
				}
				if(lvl_bat > 7 && child.name == "lvl8"){
					child.transform.renderer.enabled = true ;
				}
				// special temple 			
				if(child.name == lvl_bat.ToString() ){
					child.transform.renderer.enabled = true ;
				}
			}
			
			// LVL up > Limite nb habitant >>
			if(nom_bat == "Réserve_bois"){
				// Only one cap is set per call, chosen by nom_bat. Any other name leaves every cap
				// unchanged.
				Nombre_bois.quantity_max =Amelioration_Capacity ;
			}
			else if(nom_bat == "maison1" || nom_bat == "maison2"){
				// The house cap doesn't use Amelioration_Capacity. It is the saved levels of both
				// houses plus 3, so houses at levels 2 and 1 allow 6. It reads PlayerPrefs, which
				// Update writes before it calls this method.
				Nombre_Habitants.quantity_max = PlayerPrefs.GetInt("maison1")  + PlayerPrefs.GetInt("maison2") + 3  ;
			}
			else if(nom_bat == "Réserve_pierres"){
				Nombre_pierres.quantity_max =Amelioration_Capacity ;
			}
			else if(nom_bat == "Réserve_nourritures"){
				Nombre_nourritures.quantity_max =Amelioration_Capacity ;
			}
			else if(nom_bat == "Temple"){
				Nombre_divins.quantity_max =Amelioration_Capacity ;
			}
		}
	}
	
	/// <summary>
	/// Does work only while a build is active. Each frame lowers the countdown, and when it goes
	/// below zero the countdown is refilled and progress goes up by one percent.
	/// </summary>
	void Update () {
		if(en_construction){
			temps_de_construction_temp = temps_de_construction_temp-1 ;
			
			if(temps_de_construction_temp < 0){
				// The check runs before the increment, so the hammer sound plays at 0, 10, and so
				// on up to 90: ten times per build.
				if(PourcentageBuild % 10  == 0){
					// SON construction :
					SoundEffectsHelper.Instance.MakeBuildingSoundMarteau();
				}
				temps_de_construction_temp = temps_de_construction ;
				PourcentageBuild = PourcentageBuild+1 ;
				texte_pourcentage.GetComponent<TextMesh> ().text = PourcentageBuild+"%"  ;
			}
			// construction terminé
			if(PourcentageBuild == 100){ 
				// Completion runs in the same frame as the step that reaches 100.
				SoundEffectsHelper.Instance.MakeBuildingSoundfini();
				// The French message is always shown first. For any other language a second call
				// replaces it.
				WarningBulle.actualisation_info( "Construction \n terminée !" , Color.white)
;			if(SauvegardeScript.Langue != "French"){WarningBulle.actualisation_info( "Construction \n completed !" , Color.white);}
				Destroy(texte_pourcentage) ;
				// Turns the main child back on. Mise_a_jour_bat, called at the end of this block,
				// recomputes the rest of the children.
				foreach(Transform child in transform)
				{
					if(child.name == nom_bat){
						child.transform.renderer.enabled = true ;
					}
				}
				// Clearing progress and the flag ends the build. Without this, the completion
				// block would run again on the next frame.
				PourcentageBuild = 0 ;
				en_construction = false ;
				
				
				lvl_bat =lvl_bat+1 ;
				// The level is saved before Mise_a_jour_bat runs, so the house cap, which reads
				// PlayerPrefs, already counts the new level.
				PlayerPrefs.SetInt( nom_bat , lvl_bat );

				// Fireworks + etoile.
				GameObject NomPourcentageBuild = GameObject.Find("Buildpourc_text");

				// Instantiate names its copies with a "(Clone)" suffix, so this lookup finds the
				// template object, not the clone. The template's text is cleared, its particles
				// are stopped and it is moved to y = -5.
				NomPourcentageBuild.GetComponent<TextMesh>().text = string.Empty;
				NomPourcentageBuild.GetComponentInChildren<ParticleSystem> ().loop = false;
				NomPourcentageBuild.GetComponentInChildren<ParticleSystem> ().Stop();
				Vector3 temppos0 = new Vector3(transform.position.x ,-5f ,2);
				NomPourcentageBuild.transform.position =temppos0 ;
				
				
				// Both effect positions sit 0.3 above the slot and differ only in z (1 and 2).
				Vector3 tempos = new Vector3(transform.position.x ,transform.position.y+0.3f,1) ; 
				Vector3 tempos2 = new Vector3(transform.position.x ,transform.position.y+0.3f,2) ; 
				
				// Each finished build grants 20 through Nombre_lvlxp.AddPoint.
				Nombre_lvlxp.AddPoint( 20);
				SpecialEffectsHelper.Instance.FireworkF(tempos);
				SpecialEffectsHelper.Instance.Star(tempos2 );
				
				// Reruns the update so the new level's children, cap and quest checks take effect.
				Mise_a_jour_bat() ;
			}
		}
	}
	
	private void OnMouseDown(){
		GameObject Camera = GameObject.Find("Camera");
		// The object named "Camera" is looked up on every press, and its local x plus y is stored.
		movingcam = Camera.transform.localPosition.x+Camera.transform.localPosition.y;
	}
	
	private void OnMouseUp(){
		GameObject Camera = GameObject.Find("Camera");
		float temp_cam = ( Camera.transform.localPosition.x+Camera.transform.localPosition.y) ;
		// Drag test: if the x+y sum changed by more than 0.4 between press and release, the
		// release ends a pan and no menu opens. For example, 3.0 at press and 3.5 at release gives
		// 0.5, so the method returns.
		float DIFF = Mathf.Abs(temp_cam-movingcam);
		Debug.Log(movingcam+" CLICK MAP " + ( temp_cam)+"==DIFF"+(DIFF) );
		if(DIFF > 0.4){
			return;
		}
		
		SoundEffectsHelper.Instance.MakeclicZoneSound();
		
		// Refreshes the slot before any menu is filled, so prices use the current level and caps.
		Mise_a_jour_bat() ;
		
		// Partner count from PlayerPrefs, or 0 if the key is unset.
		int nb_amis =  PlayerPrefs.GetInt("ID_USER_PARTENAIRE") ;
		// This gate fires one level below the maximum. With Niveau_max_batiments at 5, a level-4
		// slot with fewer than 5 partners shows the shop message instead of the upgrade menu. The
		// Bt_Shop animator is also sped up to 2.
		if(Nombre_Habitants.Niveau_max_batiments-1 == lvl_bat && nb_amis < 5 ){
			// il manque amis pour debloque level 
			GameObject.Find("Bt_Shop").GetComponent<Animator> ().speed = 2 ; 
			Menu = GameObject.Find("Info_Rien") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			message = "Vous avez besoin \n de 5 amis pour \ndebloquer le niveau \nsuivant ("+nb_amis+"/5 amis) SHOP >>" ;
			if(SauvegardeScript.Langue != "French"){message = "You need 5 friends \nto unlock next lvl\n ("+nb_amis+"/5 friends)  SHOP >>" ;}
			Achat_Script.TextTop = message ;
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			// When the slot's x is above 8, the menu is placed 2 units to its left. The other
			// Info_Rien branches repeat the same rule.
			if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
			Achat_Script.actualisation_des_champs() ;
			return ;
		}
		
		// Max-level gate for any slot at or above Niveau_max_batiments, and for the hotel_de_ville
		// slot already one level below it. During the fire event, the hotel slot skips this gate
		// and reaches its fire menu below.
		if(lvl_bat >= Nombre_Habitants.Niveau_max_batiments ||  ( nom_bat == "hotel_de_ville" && lvl_bat >= Nombre_Habitants.Niveau_max_batiments-1 && FleauxScript.Fleaux_current != "fire")  ){
			Menu = GameObject.Find("Info_Rien") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			message = "Vous avez atteint \n le niveau max \n de ce batiment" ;
			if(SauvegardeScript.Langue != "French"){message = "You have reached \nthe maximum level \nfor this building" ;}
			Achat_Script.TextTop = message ;
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
			Achat_Script.actualisation_des_champs() ;
			return ;
		}
		
		
		
		
		
		Debug.Log("NOM_BAT CLICK" + nom_bat);		
		// The upgrade branches share one pattern. They fill Achat_BatScript on Info_Bat with
		// next-level text and wood and stone prices, overwrite the text for languages other than
		// French, call actualisation_des_champs and move the menu onto the slot. Only one branch
		// runs per click.
		if(nom_bat == "Réserve_bois"){
			Mise_a_jour_bat() ;
			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Achat_Script.TextTop = "Réserve\n de bois" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// The next level L is lvl_bat + 1, and the stone price is L*L*40.
			int cout_ame = ((int) Mathf.Pow((lvlbat_TEMP),2) * 40);// cout amelioration
			Achat_Script.TextUnlock = "Nv" + lvlbat_TEMP +" stock = "+Mathf.Pow( (lvlbat_TEMP+1) ,2)*100+" en bois";
			// The wood price is 80% of the current wood cap, rounded up. At level 1 the cap is
			// 400, so the upgrade costs 320 wood and 2*2*40 = 160 stone. The text shows the
			// level-2 cap, 900.
			Achat_Script.prixBois = (int) Mathf.Ceil(Nombre_bois.quantity_max*0.8f) ;
			Achat_Script.prixPierre = cout_ame ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			Achat_Script.SpriteIconeName = "bat_stock_bois";
			Achat_Script.textbatachat = "Construire";
			if(SauvegardeScript.Langue != "French"){
				Achat_Script. TextTop = "Wood Storage" ; 
				Achat_Script.TextUnlock = "Lvl" + lvlbat_TEMP +" = "+Mathf.Pow( (lvlbat_TEMP+1) ,2)*100+" of wood" ;
				Achat_Script.textbatachat = "Build";
			}
			
			
			Achat_Script.actualisation_des_champs() ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			
		
			
		}
		else if(nom_bat == "Réserve_pierres"){
			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Achat_Script.TextTop = "Réserve\n de pierre" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// Mirrors the wood storage with the roles swapped. Wood costs L*L*40, and stone costs
			// 80% of the current stone cap, rounded up.
			int cout_ame = ((int) Mathf.Pow((lvlbat_TEMP),2) * 40);// cout amelioration
			Achat_Script.TextUnlock = "L'amélioration augmente la \n capacité de stockage de "+Mathf.Pow( (lvlbat_TEMP+1),2)*100 ;
			Achat_Script.prixBois = cout_ame ;
			Achat_Script.prixPierre = (int) Mathf.Ceil(Nombre_pierres.quantity_max*0.8f) ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			Achat_Script.SpriteIconeName = "resPierre";
			Achat_Script.textbatachat = "Construire";
			if(SauvegardeScript.Langue != "French"){
				Achat_Script. TextTop = "Stone Storage" ; 
				Achat_Script.TextUnlock = "Upgrade the storage\n capacity of "+Mathf.Pow( (lvlbat_TEMP+1),2)*100+string.Empty ;
				Achat_Script.textbatachat = "Build";
			}
			
			Achat_Script.actualisation_des_champs() ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			
		}
		else if(nom_bat == "Réserve_nourritures"){
			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Achat_Script.TextTop = "Réserve\n de nourritures" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// Both prices are L*L*75: 75 each for the first build and 675 each from level 2.
			int cout_ame = ((int) Mathf.Pow((lvlbat_TEMP),2) * 75);// cout amelioration
			Achat_Script.TextUnlock = "L'amélioration augmente la \n capacité de stockage de "+Mathf.Pow( (lvlbat_TEMP+1),2)*100 ;
			Achat_Script.prixBois = cout_ame ;
			Achat_Script.prixPierre = cout_ame ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			Achat_Script.SpriteIconeName = "resnourriture";
			Achat_Script.textbatachat = "Construire";

			if(SauvegardeScript.Langue != "French"){
				Achat_Script. TextTop = "Food Storage" ; 
				Achat_Script.TextUnlock = "Upgrade the storage\ncapacity of "+Mathf.Pow( (lvlbat_TEMP+1),2)*100+string.Empty ;
				Achat_Script.textbatachat = "Build";
			}

			Achat_Script.actualisation_des_champs() ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			
		}		
		else if(nom_bat == "Recherche"){
			// Once built (level 1 or more), this slot opens the technology menu instead. The menu
			// is placed at the Camera object's position, and the method returns before the
			// construction relabel.
			if(lvl_bat >= 1){
				Menu = GameObject.Find("Info_technologie") ;
				GameObject bouton_tech1 = GameObject.Find("bouton_tech1") ;
				Techno_Bt techno = bouton_tech1.gameObject.GetComponent<Techno_Bt>();
				techno.actualisation_info() ;
				Menu.gameObject.transform.position = new Vector3(Camera.gameObject.transform.position.x  ,Camera.gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
				return ;
			}

			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Achat_Script.TextTop = "Recherche\n Technologique" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// Both prices are L*L*1500, so 1500 each for the first build.
			int cout_ame = ((int) Mathf.Pow((lvlbat_TEMP),2) * 1500);// cout amelioration
			Achat_Script.TextUnlock = "Débloque des améliorations \n pour ton village." ;
			Achat_Script.prixBois = cout_ame ;
			Achat_Script.prixPierre = cout_ame ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			Achat_Script.SpriteIconeName = "Bat_techno";
			Achat_Script.textbatachat = "Construire";
			// Below market level 3, only the button label and the unlock text change. The prices
			// are still filled in.
			if(nv_bat_marche < 3){Achat_Script.textbatachat = "Prérequis" ; Achat_Script.TextUnlock = "Requis : Marché niveau 3.\nDébloque des améliorations." ; }
			if(SauvegardeScript.Langue != "French"){
				Achat_Script.TextTop = "Technology\n Research" ; 
				Achat_Script.TextUnlock = "Unlock capacities for your village." ;
				Achat_Script.textbatachat  = "Build";
				if(nv_bat_marche < 3){
					Achat_Script.textbatachat  = "Locked";
					Achat_Script.TextUnlock = "To unlock: Marketplace level 3.";
				}
			}		
			Achat_Script.actualisation_des_champs() ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			
		}
		
		else if(nom_bat == "Temple"){
			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Achat_Script.TextTop = "Temple\n Divin" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// Both prices are L*L*68, so 272 each to go from level 1 to level 2.
			int cout_ame = ((int) Mathf.Pow((lvlbat_TEMP),2) * 68);// cout amelioration
			Achat_Script.TextUnlock = "L'amélioration augmente la \n capacité de stockage divins de "+Mathf.Pow( (lvlbat_TEMP+1),2)*100 ;
			Achat_Script.prixBois = cout_ame ;
			Achat_Script.prixPierre = cout_ame ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			
			Achat_Script.SpriteIconeName = "Restemple2";
			Achat_Script.textbatachat = "Construire";
			// From level 2, the temple's labels show that market level 2 is required. The last
			// language block applies the same rule to the other texts.
			if(lvl_bat >= 2 && nv_bat_marche < 2) {
				Debug.Log(  "NIV MARCHE" + nv_bat_marche );
				Achat_Script. TextTop = "Attention \n Requis :\n nv 2 marché" ; 
				Achat_Script.textbatachat = "Prérequis";
			}
			
			// At level 2 the French unlock text is replaced. For other languages the block below
			// overwrites it again.
			if(lvl_bat == 2){
				Achat_Script.TextUnlock = "stockage augmenté \n + Nouveau pouvoir transformation" ;
			}
			if(SauvegardeScript.Langue != "French"){
				Achat_Script.TextTop = "Temple" ; 
				Achat_Script.TextUnlock = "Upgrade the storage\n capacity of "+Mathf.Pow( (lvlbat_TEMP+1),2)*100 ;
				Achat_Script.textbatachat = "Build";
				if(lvl_bat >= 2 && nv_bat_marche < 2){
					Achat_Script. textbatachat = "Locked";
					Achat_Script.TextUnlock = "To unlock : Marketplace level 2.";
				}
			}

			
			Achat_Script.actualisation_des_champs() ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
		}
		// DIEU
		else if(nom_bat == "Angel"){
			// Opens no menu. It fills endurance to its maximum, grants 200 XP, sets each of the
			// four resources to its cap plus 1000 and calls AddPoint(0) on each. The house cap is
			// set to 20.
			Nombre_endurances.quantity = Nombre_endurances.quantity_max;
			Nombre_lvlxp.AddPoint(200);
			Nombre_bois.quantity = Nombre_bois.quantity_max+1000;
			Nombre_divins.quantity = Nombre_divins.quantity_max+1000;
			Nombre_pierres.quantity = Nombre_pierres.quantity_max+1000;
			Nombre_nourritures.quantity = Nombre_nourritures.quantity_max+1000;
			
			Nombre_divins.AddPoint(0) ;
			Nombre_bois.AddPoint(0)	 ;
			Nombre_pierres.AddPoint(0) ;
			Nombre_nourritures.AddPoint(0) ;
			
			Nombre_Habitants.quantity_max = 20  ;
		}

		
		else if(nom_bat == "Champble"){
			// Farm level is read from the food storage's key. Level 4 is needed before any
			// harvest.
			int lvl_farm = PlayerPrefs.GetInt("Réserve_nourritures");
			if(lvl_farm < 4){
				Menu = GameObject.Find("Info_Rien") ;
				Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
				// The English text is used only when the inspector message is exactly the known
				// French one. The method then returns.
				if(SauvegardeScript.Langue != "French" && message == "Champ de blé # requis ferme nv 4" ){message = "Wheat field # required farm level 4" ;}
				message = message.Replace("#", "\n");
				Achat_Script.TextTop = message ;
				Achat_Script.Batiments_selected = gameObject ;
				Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
				if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
				Achat_Script.actualisation_des_champs() ;
				return ;
			}



			// Day number of the last harvest, or 0 if there has never been one.
			int dayble = PlayerPrefs.GetInt("bleDay");
			// The harvest is gated on the date, counted in days since year 1.
			if(dayble == (System.DateTime.Today - System.DateTime.MinValue).Days){
				Menu = GameObject.Find("Info_Rien") ;
				Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
				message = "Le Blé pousse \n revenez demain";
				if(SauvegardeScript.Langue != "French"){message = "Wheat growing, \n come back tomorrow" ;}
				Achat_Script.TextTop = message ;
				Achat_Script.Batiments_selected = gameObject ;
				Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
				if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
				Achat_Script.actualisation_des_champs() ;
			}
			else {
				// A harvest hides every child and saves today's day number. Another click on the
				// same day then gets the growing message instead.
				foreach(Transform child in transform)
				{
					child.transform.renderer.enabled = false ; 
				}
				
				PlayerPrefs.SetInt("bleDay" , (System.DateTime.Today - System.DateTime.MinValue).Days  );
				// The int overload of Random.Range is used, so the upper end is left out. Farm
				// level 4 gives 200 to 399 food.
				int quantite_blé = UnityEngine.Random.Range((lvl_farm*50),(lvl_farm*100));
				Nombre_nourritures.AddPoint(quantite_blé);
				SpecialEffectsHelper.Instance.Animation_Enerv(transform.position,transform,"PlusNourriture",quantite_blé);
				
			}
		}
		else if(nom_bat == "rien"){
			// Shows the inspector message. Two known French messages are swapped for English ones.
			Menu = GameObject.Find("Info_Rien") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			if(SauvegardeScript.Langue != "French" && message == "Champ de blé # requis ferme nv 4" ){message = "wheat field # Coming soon" ;}
			if(SauvegardeScript.Langue != "French" && message == "Guerre # en préparation" ){message = "War # in preparation" ;}
			message = message.Replace("#", "\n");
			Achat_Script.TextTop = message ;
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
			Achat_Script.actualisation_des_champs() ;
		}
		
		else if(nom_bat == "OnlineLVL"){
			Menu = GameObject.Find("Info_Rien") ;
			// Plays the online click sound. Below XP level 6 it shows the requirement; otherwise
			// it shows the rank held in SauvegardeScript.ID_USER_LEVEL.
			SoundEffectsHelper.Instance.MakeCLIC_ONLINE();		
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			if(Nombre_lvlxp.lvl < 6){
				message = "Classement : # vous devez etes # niveau 5";
				if(SauvegardeScript.Langue != "French"){message = "Ranking : # You need to be # level 5" ;}
			}else {
			message = "*** ONLINE *** # Votre village est  # en position #"  + SauvegardeScript.ID_USER_LEVEL;
				if(SauvegardeScript.Langue != "French"){message = "*** ONLINE *** # Your village is  # in position #"  + SauvegardeScript.ID_USER_LEVEL;}
			}
			message = message.Replace("#", "\n");
			Achat_Script.TextTop = message ;
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			if(gameObject.transform.position.x > 8){Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x-2 ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;	}
			Achat_Script.actualisation_des_champs() ;
		}
		
		else if(nom_bat == "rienfeu"){
			// Deletes every saved PlayerPrefs key, including all building levels, and asks the
			// application to quit.
			PlayerPrefs.DeleteAll();
			Application.Quit();
			Menu = GameObject.Find("Info_Rien") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.TextTop = "Batiment de recherche \nRequis : \n Niveau 3 du marché "  ;
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			Achat_Script.actualisation_des_champs() ;
		}
		
		
		
		
	
		
		
		else if(nom_bat == "maison1" || nom_bat == "maison2"){
			Debug.Log("NOM_BAT CLICKOK " + nom_bat	);

			Menu = GameObject.Find("Info_Bat") ;
			Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
			Achat_Script.Batiments_selected = gameObject ;
			Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
			Achat_Script.TextTop = "Maison pour \n vos villageois" ;
			int lvlbat_TEMP = lvl_bat + 1 ;
			// Both prices are L*L*90, so 90 each for the first build and 1440 each from level 3.
			int cout_ame =  ((int) Mathf.Pow((lvlbat_TEMP),2) * 90);// cout amelioration

			Achat_Script.TextUnlock = "Nv" +lvlbat_TEMP+" = +1 villageois";
			Achat_Script.prixBois = cout_ame ;
			Achat_Script.prixPierre = cout_ame ;
			Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
			Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
			Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
			
			Achat_Script.SpriteIconeName = "maison1";
			Achat_Script.textbatachat = "Construire";
			// The three market checks run in order, and each later match overwrites the earlier
			// one. A level-4 house with market level 1 therefore shows the level-4 requirement.
			if(lvl_bat >= 2 && nv_bat_marche < 2) {
				Debug.Log(  "NIV MARCHE" + nv_bat_marche );
				Achat_Script. TextTop = "Attention \n Requis :\n nv 2 marché" ; 
				Achat_Script.textbatachat = "Prérequis";
				Achat_Script.TextUnlock = "Vous devez avoir le \n niveau 2 du batiment marché";
			}
			if(lvl_bat >= 4 && nv_bat_marche < 4) {
				Achat_Script. TextTop = "Attention \n Requis :\n nv  4 marché" ; 
				Achat_Script.textbatachat = "Prérequis";
				Achat_Script.TextUnlock = "Vous devez avoir le \n niveau 4 du batiment marché";
			}
			if(lvl_bat >= 6 && nv_bat_marche < 6) {
				Achat_Script.TextTop = "Attention \n Requis :\n nv 6 marché" ; 
				Achat_Script.textbatachat = "Prérequis";
				Achat_Script.TextUnlock = "Vous devez avoir le \n niveau 6 du batiment marché";
			}
			if(SauvegardeScript.Langue != "French"){
				Achat_Script. TextTop = "House for \n your villagers" ;
				Achat_Script.TextUnlock = "Next level\n increaces capacity by 1";
				Achat_Script.textbatachat = "Build";
				if(lvl_bat >= 2 && nv_bat_marche < 2){
					Achat_Script. textbatachat = "Locked";
					Achat_Script.TextUnlock = "To unlock : Marketplace level 2.";
				}
				if(lvl_bat >= 4 && nv_bat_marche < 4){
					Achat_Script. textbatachat = "Locked";
					Achat_Script.TextUnlock = "To unlock : Marketplace level 4.";
				}
				if(lvl_bat >= 6 && nv_bat_marche < 6){
					Achat_Script. textbatachat = "Locked";
					Achat_Script.TextUnlock = "To unlock : Marketplace level 6.";
				}
			}			
			Achat_Script.actualisation_des_champs() ;
		}
		
		
		
		else if(nom_bat == "hotel_de_ville"){
			// fleaux activé == menu special
			if(FleauxScript.Fleaux_current == "fire"){
				// During the fire event, the Menu_ressources panel's Cree_hab_sort is set to the
				// "fire" action and placed one unit above the slot. The return skips the
				// construction relabel.
				Menu = GameObject.Find("Menu_ressources") ;
				Cree_hab_sort scriptmenu = Menu.gameObject.GetComponent<Cree_hab_sort>();
				scriptmenu.NOMBAT = "MARCHE";
				scriptmenu.Batiments_selected = gameObject ;
				scriptmenu.Quelle_Action = "fire";
				scriptmenu.Nb_Hab = string.Empty;
				scriptmenu.texttop = "Batiment en feu !!";;
				scriptmenu.TextBatAchat = "Eteindre";
				if(SauvegardeScript.Langue != "French"){
					scriptmenu.texttop  = "Building on fire";
					scriptmenu.TextBatAchat = "Put out the fire";
				}
				scriptmenu.actualisation_des_champs() ;
				
				Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x , gameObject.transform.position.y+1 ,Menu.gameObject.transform.position.z) ;
				return ;
			}else{
				
				
				Debug.Log("NOM_BAT CLICKOK " + nom_bat	);
				Menu = GameObject.Find("Info_Bat") ;
				Achat_BatScript Achat_Script = Menu.gameObject.GetComponent<Achat_BatScript>();
				Achat_Script.Batiments_selected = gameObject ;
				Menu.gameObject.transform.position = new Vector3(gameObject.transform.position.x  ,gameObject.transform.position.y ,Menu.gameObject.transform.position.z) ;
				Achat_Script. TextTop = "Marché \n du village" ;
				int lvlbat_TEMP = lvl_bat + 1 ;
				// Both prices are L*L*170, so 680 each to go from level 1 to level 2.
				int cout_ame =  ((int) Mathf.Pow((lvlbat_TEMP),2) * 170);// cout amelioration
				
				Achat_Script.TextUnlock = "Niveau " +lvlbat_TEMP+" = Débloque Niveaux\n du temple et des maisons" ;
				// Next levels 2 and 3 get their own unlock text in place of the general one.
				if(lvlbat_TEMP == 2){Achat_Script.TextUnlock = "Débloque le niveau 2 \n du temple et niveau 3 des maisons.";}
				if(lvlbat_TEMP == 3){Achat_Script.TextUnlock = "Débloque le nouveau batiment \n recherche technologique." ;}
				
				Achat_Script.prixBois = cout_ame ;
				Achat_Script.prixPierre = cout_ame ;
				Achat_Script.textprixBois = "x" + Achat_Script.prixBois ;
				Achat_Script.textprixPierre = "x" + Achat_Script.prixPierre ;
				Achat_Script.textBatLvlx = string.Empty + lvl_bat ;
				
				Achat_Script.SpriteIconeName = "hotel";
				Achat_Script.textbatachat = "Construire";
				if(SauvegardeScript.Langue != "French"){
					Achat_Script. TextTop = "Marketplace" ;
					Achat_Script.TextUnlock = "Level "+lvlbat_TEMP+" = new level\n for the temple and houses";
					Achat_Script.textbatachat = "build";
					if(lvlbat_TEMP == 2){Achat_Script.TextUnlock = "Unlock level 2 of the temple \n and level 3 of the houses.";}
					if(lvlbat_TEMP == 3){Achat_Script.TextUnlock = "Unlock the new building: \n technology research.";}
				}
				Achat_Script.actualisation_des_champs() ;
			}
		}
		
	
	
		
		// Reached only by branches that didn't return. While a build is running, the button of the
		// menu just filled is relabelled and refreshed.
		if(en_construction){
			Achat_BatScript menu_description = Menu.gameObject.GetComponent<Achat_BatScript>();
			menu_description.textbatachat = "En construction";
			if(SauvegardeScript.Langue != "French"){menu_description.textbatachat = "Under construction";}
			menu_description.actualisation_des_champs() ;
		}
	}
	
	/// <summary>
	/// Starts a construction. It returns at once while one is running, so a repeat call neither
	/// makes a second label nor resets progress. Progress isn't zeroed here; completion in Update
	/// leaves it at 0.
	/// </summary>
	public void build_Accord(){
		if(en_construction){return ;}
		SoundEffectsHelper.Instance.MakeBuildingSound();
		
		
		en_construction= true ;
		
		GameObject NomPourcentageBuild = GameObject.Find("Buildpourc_text");
		// Clones Buildpourc_text at the slot and sets it to 0%. The clone's particles loop, and it
		// is placed 0.2 above the slot at z 2. Update writes the later percentages into this
		// clone.
		texte_pourcentage = Instantiate(NomPourcentageBuild, transform.position, Quaternion.identity);
				texte_pourcentage.GetComponent<TextMesh> ().text = "0%"  ;
				
				texte_pourcentage.GetComponentInChildren<ParticleSystem> ().loop = true;
				texte_pourcentage.GetComponentInChildren<ParticleSystem> ().Play();
				Vector3 temppos = new Vector3(transform.position.x ,transform.position.y+0.2f,2);
				texte_pourcentage.transform.position = temppos;
	}
}
