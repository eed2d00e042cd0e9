/*
 * Runs the selected villager's menu. change_metier receives the string a BoutonScriptMenu sends on
 * click, and either assigns a job or spends divine points on a power. Affiche_menu_metier and
 * Affiche_pouvoirSpell raise and lower the job icons and the power icons through each icon's
 * placement_icone. Menu_current records which set is up, "metier" or "pouvoir", and decides which
 * way Affiche_pouvoirSpell switches. Resource counts, quest progress and language are read, and
 * changed, through static members of other classes. Desactive_icone is static and is also called
 * from MoveCam.
 */
using System;
using UnityEngine;
using System.Linq;

public class MenuScript : MonoBehaviour {
	
	/// <summary>
	/// The villager that every branch of change_metier and Affiche_menu_metier acts on; it must be
	/// assigned before either runs.
	/// </summary>
	public ScriptVillageois villageois;
	public Animator animator2;
	private GameObject menu_current;
	public static GameObject villageois_current;
	/// <summary>
	/// Either "metier" or "pouvoir"; Affiche_menu_metier sets it and Affiche_pouvoirSpell flips it.
	/// </summary>
	public string Menu_current = "metier";
	private BoutonScriptMenu Boutonscript;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// The argument is either a job ("bois", "pierres", "poissons", "prier") or a menu action
	/// ("pouvoir", "SPEEDUP", "BANKAI", "STRONGUP"). With no endurance left, nothing is applied at
	/// all.
	/// </summary>
	public void change_metier(string boispierrenourriture){
		// With no endurance, the shop button's Animator runs at double speed, Animation_Enerv is
		// given "ZZZ" 0.9 above the villager, and one of four messages is shown.
		if(Nombre_endurances.quantity<1){
			
			GameObject.Find("Bt_Shop").GetComponent<Animator>().speed=2f;
			Vector3 pos = new Vector3(villageois.transform.position.x,villageois.transform.position.y+0.9f,0.5F);
			SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,"ZZZ",0);
			
			// Random.Range with ints excludes the upper bound, so hazard is 1 to 4 and exactly one
			// message in each language block matches.
			int hazard = UnityEngine.Random.Range(1, 5);
			if (hazard ==1 ){
				WarningBulle.actualisation_info("Les villageois sont fatigués\n revenez plus tard :)", Color.blue);
			}
			if (hazard ==2 ){
				WarningBulle.actualisation_info("Tu as besoin d'énergie,\ndemande à tes amis,\n rendez-vous au magasin.", Color.blue);
			}
			if (hazard ==3 ){
				WarningBulle.actualisation_info("Tu gagnes 1 unité d'énergie \n toutes les 5 minutes, \nou tu peux en acheter au magasin.", Color.blue);
			}
			if (hazard ==4 ){
				WarningBulle.actualisation_info("Les villageois ont besoin de repos.\nReviens plus tard\n ou ressource-les au magasin.", Color.blue);
			}
			
			// The English text is set after the French one, so it replaces it whenever Langue is
			// not "French".
			if(SauvegardeScript.Langue!="French"){
				if (hazard ==1 ){
					WarningBulle.actualisation_info("Your villagers are tired.\nCome back later :)", Color.blue);
				}
				if (hazard ==2 ){
					WarningBulle.actualisation_info("You need more energy,\nask your friends for some\n at the shop.", Color.blue);
				}
				if (hazard ==3 ){
					WarningBulle.actualisation_info("You win 1 energy unit\n every 5 minutes, \nor you can buy more at the shop.", Color.blue);
				}
				if (hazard ==4 ){
					WarningBulle.actualisation_info("The villagers need to rest.\nCome back later or visit the shop.", Color.blue);
				}
			}
		}else{
			if(boispierrenourriture=="pouvoir"){
				SoundEffectsHelper.Instance.MakeClicSound();
				// Opening the powers menu needs more than 29 divine points, the price of the
				// cheapest power checked here; going back to the jobs needs none.
				if(Nombre_divins.quantity>29 || Menu_current=="pouvoir"){
					// Quest 11 advances on either switch, to the powers or back.
					if(Quest_bt_script.Quest_current==11){
						Quest_bt_script.NextQuest();
					}
					Affiche_pouvoirSpell();
				}
			}else if(boispierrenourriture=="SPEEDUP"){
				// Quest 12 advances on every press, whether or not the boost is bought.
				if(Quest_bt_script.Quest_current==12){
					Quest_bt_script.NextQuest();
				}
				Debug.Log("villageois.transform.localScale.x"+villageois.transform.localScale.x);
				// While speedbonus is positive or the villager's x scale is exactly 1.1, no points
				// are spent and only Animation_Enerv plays.
				if(villageois.speedbonus>0 || villageois.transform.localScale.x==1.1F){
					
					Vector3 pos = new Vector3(villageois.transform.position.x,villageois.transform.position.y+0.9f,0.5F);
					SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,null ,0);
					
				}else
					if(Nombre_divins.quantity>=30){
					SoundEffectsHelper.Instance.MakeBoostSound();
					Nombre_divins.SubPoint(30);
					villageois.Utilisation_Pouvoir("speed");
				}else{
					// Too few points: Sad appears 0.2 above this menu's object rather than above
					// the villager.
					Vector3 pos = new Vector3(transform.position.x,transform.position.y+0.2f,0.5F);
					SpecialEffectsHelper.Instance.Sad(pos);
				}
			}else if(boispierrenourriture=="BANKAI"){
				if(Quest_bt_script.Quest_current==36){
					Quest_bt_script.NextQuest();
				}
				// Costs 99 points; quest 36 has already advanced above, whatever the outcome.
				if(Nombre_divins.quantity>=99){
					SoundEffectsHelper.Instance.MakeBoostSound();
					Nombre_divins.SubPoint(99);
					villageois.Utilisation_Pouvoir("BANKAI");
				}else{
					Vector3 pos = new Vector3(transform.position.x,transform.position.y+0.2f,0.5F);
					SpecialEffectsHelper.Instance.Sad(pos);
				}
			}else
				if(boispierrenourriture=="STRONGUP"){
				if(Quest_bt_script.Quest_current==13){
					Quest_bt_script.NextQuest();
				}
				// A villager whose x scale is above 1 pays nothing and gets Animation_Enerv, not
				// attached to its transform; otherwise the price comes from
				// Nombre_Habitants.PrixSpellForce.
				if(villageois.transform.localScale.x>1){
					Vector3 pos = new Vector3(villageois.transform.position.x,villageois.transform.position.y+0.9f,0.5F);
					SpecialEffectsHelper.Instance.Animation_Enerv(pos,null,null,0);
				}else
					if(Nombre_divins.quantity>=Nombre_Habitants.PrixSpellForce){
					SoundEffectsHelper.Instance.MakeBoostSound();
					Nombre_divins.SubPoint(Nombre_Habitants.PrixSpellForce);
					villageois.Utilisation_Pouvoir("force");
				}else{
					Vector3 pos = new Vector3(transform.position.x,transform.position.y+0.2f,0.5F);
					SpecialEffectsHelper.Instance.Sad(pos);
				}
			}else{
				
				Vector3 pos = new Vector3(villageois.transform.position.x,villageois.transform.position.y+0.9f,0.5F);
				
				// A store above its maximum only plays Animation_Enerv: the job is still assigned
				// below, so choosing "bois" with wood above quantity_max still sets metier to
				// "bois".
				if(boispierrenourriture=="bois"){
					if(Nombre_bois.quantity>Nombre_bois.quantity_max){
						SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,null ,0);
					}
				}
				if(boispierrenourriture=="pierres"){
					if(Nombre_pierres.quantity>Nombre_pierres.quantity_max){
						SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,null ,0);
					}
				}
				if(boispierrenourriture=="poissons"){
					if(Nombre_nourritures.quantity>Nombre_nourritures.quantity_max){
						SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,null ,0);
					}
				}
				if(boispierrenourriture=="prier"){
					if(Nombre_divins.quantity>Nombre_divins.quantity_max){
						SpecialEffectsHelper.Instance.Animation_Enerv(pos,villageois.transform,null ,0);
					}
				}
				
				
				// The carried load is emptied before the job changes, then goto_direction gets the
				// same job string and Desactive_icone lowers every icon.
				villageois.Sac=0;
				villageois.metier=boispierrenourriture;
				villageois.goto_direction(boispierrenourriture,1);
				Desactive_icone();
				Debug.Log("METIER"+villageois.metier);
				// Job sound, with the click for "prier" or any other string.
				if(villageois.metier=="bois"){
					SoundEffectsHelper.Instance.MakeboisSound();
				}else if(villageois.metier=="pierres"){
					SoundEffectsHelper.Instance.MakePierreSound();
				}else if(villageois.metier=="poissons"){
					SoundEffectsHelper.Instance.MakefishSound();
				}else{
					SoundEffectsHelper.Instance.MakeClicSound();
				}
				// The voice follows the model name: "f" is tested first, so a name holding both
				// letters plays the female voice, and a name with neither plays none.
				if(villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("f")){
					SoundEffectsHelper.Instance.MakeSonFemme();
				}else if(villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("m")){
					SoundEffectsHelper.Instance.MakeSonHomme();
				}
				
				// Quests 1, 3, 5 and 9 advance on any job, quest 15 only on "prier".
				if(Quest_bt_script.Quest_current==1 || Quest_bt_script.Quest_current==3 ||  Quest_bt_script.Quest_current==5 ||  Quest_bt_script.Quest_current==9){
					Quest_bt_script.NextQuest();
				}
				if(Quest_bt_script.Quest_current==15){
					if(boispierrenourriture=="prier"){
						Quest_bt_script.NextQuest();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Raises the job set: wood, stone and food icons to slots 1 to 3, prayer to slot 4 only once
	/// Nombre_divins.quantity_max is above 199, the spell button to the top row at its own x, and
	/// the power icons down. Icons already in their slot dip and rise again, since placement_icone
	/// treats a repeated slot that way.
	/// </summary>
	public void Affiche_menu_metier(){
		Menu_current="metier";
		Debug.Log(villageois.GetComponentInChildren<perso3>().persoRessourcesName+"IDPERSO"+villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("f"));
		if(villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("f")){
			SoundEffectsHelper.Instance.MakeSonFemme();
		}else if(villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("B")){
			SoundEffectsHelper.Instance.MakeSonFemme();
		}else if(villageois.GetComponentInChildren<perso3>().persoRessourcesName.Contains("m")){
			SoundEffectsHelper.Instance.MakeSonHomme();
		}else{
			SoundEffectsHelper.Instance.MakeClicSound();
		}
		if(villageois.metier=="bois"){
			SoundEffectsHelper.Instance.MakeboisSound();
		}else if(villageois.metier=="pierres"){
			SoundEffectsHelper.Instance.MakePierreSound();
		}else if(villageois.metier=="poissons"){
			SoundEffectsHelper.Instance.MakefishSound();
		}else{
			SoundEffectsHelper.Instance.MakeClicSound();
		}
		GameObject tmp = GameObject.Find("info_perso_menu");
		// Shows nom, then vie and age followed by " Ans", then speed+speedbonus and the load as
		// Sac over SacMax+SacMaxBonus, e.g. "3/10".
		tmp.GetComponent<TextMesh>().text="    "+villageois.nom+"\n   "+villageois.vie+"      "+villageois.age+ " Ans \n   "+(villageois.speed+villageois.speedbonus)+"        "+villageois.Sac+"/"+(villageois.SacMax+villageois.SacMaxBonus);
		Debug.Log("MENUSCRIPT INFO VILLAGEOIS"+villageois.name);
		
		deplace_icone(GameObject.Find("bouton_wood"),1);
		deplace_icone(GameObject.Find("bouton_pierres"),2);
		deplace_icone(GameObject.Find("bouton_nourritures"),3);
		if(Nombre_divins.quantity_max>199){
			deplace_icone(GameObject.Find("bouton_prier"),4);
		}
		deplace_icone(GameObject.Find("bouton_spell"),-1);
		
		
		deplace_icone(GameObject.Find("PouvoirSpeed"),0);
		deplace_icone(GameObject.Find("PouvoirForce"),0);
		// The transformation icon is shown in Affiche_pouvoirSpell, and hidden here, from quest
		// 35 on.
		if(Quest_bt_script.Quest_current>=35){
			deplace_icone(GameObject.Find("PouvoirTransformation"),0);
		}
	}
	
	/// <summary>
	/// Switches between the two icon sets according to Menu_current. Both sets rise with -1, which
	/// keeps each icon's x: a wood icon hidden from slot 1 at x = -1.4 comes back at (-1.4, -2.5).
	/// The prayer icon moves only when quantity_max is above 199, and the spell button is not
	/// moved.
	/// </summary>
	public void Affiche_pouvoirSpell(){
		SoundEffectsHelper.Instance.MakeClicSound();
		if(Menu_current=="metier"){
			Menu_current="pouvoir";
			deplace_icone(GameObject.Find("PouvoirSpeed"),-1);
			deplace_icone(GameObject.Find("PouvoirForce"),-1);
			if(Quest_bt_script.Quest_current>=35){
				deplace_icone(GameObject.Find("PouvoirTransformation"),-1);
			}
			deplace_icone(GameObject.Find("bouton_wood"),0);
			deplace_icone(GameObject.Find("bouton_nourritures"),0);
			deplace_icone(GameObject.Find("bouton_pierres"),0);
			if(Nombre_divins.quantity_max>199){
				deplace_icone(GameObject.Find("bouton_prier"),0);
			}
		}else{
			Menu_current="metier";
			deplace_icone(GameObject.Find("PouvoirSpeed"),0);
			deplace_icone(GameObject.Find("PouvoirForce"),0);
			if(Quest_bt_script.Quest_current>=35){
				deplace_icone(GameObject.Find("PouvoirTransformation"),0);
			}
			deplace_icone(GameObject.Find("bouton_wood"),-1);
			deplace_icone(GameObject.Find("bouton_nourritures"),-1);
			deplace_icone(GameObject.Find("bouton_pierres"),-1);
			if(Nombre_divins.quantity_max>199){
				deplace_icone(GameObject.Find("bouton_prier"),-1);
			}
		}
		Debug.Log("INFO Menu_current : "+Menu_current);
	}
	
	/// <summary>
	/// A missing object is skipped, but a found one must carry a BoutonScriptMenu.
	/// </summary>
	private void deplace_icone(GameObject obj,int pos){
		if(obj!=null){
			BoutonScriptMenu scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
			scriptbouton.placement_icone(pos);
		}
	}
	
	/// <summary>
	/// Lowers all eight icons with placement_icone(0); each named object must exist with a
	/// BoutonScriptMenu, as Find's result is used without a check. An icon already down is only
	/// re-targeted at the hidden row.
	/// </summary>
	public static void Desactive_icone(){
		GameObject obj;
		obj =  GameObject.Find("bouton_wood");
		BoutonScriptMenu scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("bouton_pierres");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("bouton_nourritures");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("bouton_spell");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("bouton_prier");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		
		obj =  GameObject.Find("PouvoirSpeed");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("PouvoirForce");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
		obj =  GameObject.Find("PouvoirTransformation");
		scriptbouton =  ((BoutonScriptMenu)obj.gameObject.GetComponent(typeof(BoutonScriptMenu)));
		scriptbouton.placement_icone(0);
	}
	// Update is called once per frame
	void Update () {
	}
	
}
