/*
 * Drives one villager: each physics step it ages and may remove the villager, puts it back at the
 * rest spot when it leaves the square from -15 to 15, walks it along its facing, and runs a
 * harvest tick that moves resources from a work site into its bag. Entering a matching trigger
 * collider is what starts work: the villager takes a free place, stops and plays a tool animation.
 * goto_direction ends work, can give the place back, caps the bag, sets the next destination and
 * turns the villager around. Clicks open the job menu, Utilisation_Pouvoir applies powers, and the
 * child perso3 gets the facing and moving flags.
 */
using UnityEngine;

public class ScriptVillageois : MonoBehaviour {
	
	public float speed = 1f;
	public Vector2 direction = new Vector2(-1,0);
	public GameObject hache;
	/// <summary>
	/// 1 lets FixedUpdate walk the villager each step; 0 holds it in place while working, resting
	/// or dying.
	/// </summary>
	public int moveactif =1;
	/// <summary>
	/// Current task, empty when idle; a harvest branch runs only when it and lieu_direction name
	/// the same site, and goto_direction clears it.
	/// </summary>
	private string action =string.Empty;

	public string nom ="Unknown";
	private CharacterController controller;

	/// <summary>
	/// Static, so one value is shared by every villager.
	/// </summary>
	public static GameObject villageois_selected;
	private Animator anim;

	
	
	/// <summary>
	/// Countdown in physics steps to the next harvest tick. It starts at 30 so the first tick comes
	/// sooner, then resets to vitesserecolte; since it fires below zero, a reset to 50 means 51
	/// steps between ticks.
	/// </summary>
	private int vitesserecolte_temp=30;
	public int vitesserecolte=50;
	/// <summary>
	/// Bag contents; capacity is SacMax plus SacMaxBonus, and a harvest tick sends the villager to
	/// the town hall once Sac goes past it.
	/// </summary>
	public int Sac=0;
	public int SacMax=10;
	public int SacMaxBonus=0;
	/// <summary>
	/// Raised by one in each once-a-minute pass of FixedUpdate.
	/// </summary>
	public int age=20;
	public int ageMax=60;
	public int vie=100;
	/// <summary>
	/// Save slot key; it also picks the villager's place in the rest row.
	/// </summary>
	public int id_save;
	public string metier ="repos";
	public string lieu_direction ="fontaine";
	public string directionString = "droite";
	/// <summary>
	/// Game time at which a speed or force power ends; it is checked only in OnTriggerEnter2D.
	/// </summary>
	public float timer_Spell = 1.5f;
	private GameObject actionobject;
	/// <summary>
	/// Camera x plus y recorded at mouse down, compared at mouse up to tell a click from a drag.
	/// </summary>
	private float movingcam;
	public float speedbonus =0f;
	public float animSpeed =1f;
	public GameObject hand;

	void Awake() {
		// Needs an object named Personnages in the scene, since its transform is read at once.
		transform.parent = GameObject.Find ("Personnages").transform;
	}

	void Start () {
		// Life expectancy comes from the shared Nombre_Habitants value, replacing the inspector
		// default.
		ageMax = Nombre_Habitants.EsperanceVie;


		animator =GetComponent<Animator>();

		
		// The sprite starts facing down and still; the moveactif check below turns walking back
		// on.
		GetComponentInChildren<perso3>().directionAnim="bas";
		GetComponentInChildren<perso3>().moving=false;

		// Tool animator; Rien is played whenever no task is active.
		hacheanim= hache.GetComponent<Animator>();

		hacheanim.Play("Rien");
		if (moveactif == 1) {
			GetComponentInChildren<perso3>().moving=true;
		}
		hoteldeville_pos = GameObject.Find("hotel_de_ville");
		

	}

	/// <summary>
	/// Next game time for the save and aging pass; starting at 0 makes the first FixedUpdate run it
	/// at once, then every 60 seconds.
	/// </summary>
	private float LIFETIME;
	
	void FixedUpdate () {

		if (LIFETIME < Time.time)
		{
			SauvegardeScript.SaveGameObject_Hab(gameObject);
					age++;
			LIFETIME = Time.time + 60;		
			// Under 30 health the villager's speed is set to 0.6.
			if (vie <30){
				speed=0.6f;
			}
			// Death by starvation (vie under 1) or by an age past the shared life expectancy. The
			// French message is always posted; in any other language an English one follows it.
			if (vie <1 || age > Nombre_Habitants.EsperanceVie){
						 if(vie <1){
							WarningBulle.actualisation_info(nom +" est mort de faim !",Color.white);
							if(SauvegardeScript.Langue !="French"){
								WarningBulle.actualisation_info(nom +" die by starving !",Color.white);
							}
						} else {
							WarningBulle.actualisation_info(nom +" est parti\n dans un autre monde !",Color.black);
							if(SauvegardeScript.Langue !="French"){
								WarningBulle.actualisation_info(nom +" has gone \nto another world!",Color.white);
							}
						}
						// With placedispo 1, goto_direction gives back the place held at the
						// current work site before the villager is removed; the save it makes is
						// deleted just after by supprimerSave.
						goto_direction(metier,1);
						Vector3 ame = new Vector3(transform.position.x, transform.position.y,0.5f);
						SpecialEffectsHelper.Instance.F_Dead_ame(ame);

						moveactif=0;
						action=string.Empty;
						GetComponentInChildren<perso3>().moving=false;
						SauvegardeScript.supprimerSave(id_save);
						Nombre_Habitants.SubPoint(1,nom);
						// Returning right after the destroy keeps the rest of FixedUpdate from
						// touching the removed object.
						DestroyImmediate(gameObject);
						return;
						
			}
		}
		//Déplacé à l'autre endroit du trou noir
		if( gameObject.transform.position.x > 15 || gameObject.transform.position.x < -15 ||gameObject.transform.position.y >15 || gameObject.transform.position.y < -15) {
			gameObject.transform.position = GameObject.Find("repos").transform.position;

						// The x offset matches the first rest row: id_save 4 gives repos.x - 0.4 +
						// 2.0, so repos.x + 1.6.
						float valueX = GameObject.Find("repos").transform.position.x -0.4f + (id_save*0.5f);
						float valueY = GameObject.Find("repos").transform.position.y;
						float valueZ =GameObject.Find("repos").transform.position.z;
						transform.position = new Vector3(valueX, valueY, valueZ);
			
			
			// The villager is left still and resting, so it must be sent again with goto_direction
			// before it moves.
			moveactif=0;
					GetComponentInChildren<perso3>().moving=false;
			lieu_direction ="repos";
			metier="repos";
			directionString="droite";
		}
	 	if (moveactif==1){
				
				// Each walking step moves the villager along directionString, which changes
				// through goto_direction or the reset above.
				animation_direction(directionString);

				
				// action becomes repos when the rest trigger is entered, which also sets
				// stop_in_x; once x passes that mark the villager is clamped onto it.
				if (action == "repos" && lieu_direction == "repos"){


					if (stop_in_x < transform.position.x){
						transform.position = new Vector3(stop_in_x, transform.position.y, transform.position.z);
									// Later rows sit higher and further back. For id_save above 25
									// both blocks run, adding 0.6 in y and 3 in z in total.
									if (id_save>14){
									float endY = transform.position.y + 0.2f;
									float endZ = transform.position.z + 1f;
									transform.position = new Vector3(stop_in_x, endY, endZ);
									}
									if (id_save>25){
									float endY = transform.position.y + 0.4f;
									float endZ = transform.position.z + 2f;
									transform.position = new Vector3(stop_in_x, endY, endZ);
									}
						// Clearing action and moveactif stops both walking and the harvest tick,
						// and facing down shows the resting sprite.
						action = string.Empty;
						moveactif=0;
						GetComponentInChildren<perso3>().moving=false;
						GetComponentInChildren<perso3>().directionAnim="bas";
						SauvegardeScript.SaveGameObject_Hab(gameObject);
					}
				}
				
			}
		// Runs whenever a task is set; a tick does work only when action and lieu_direction name
		// the same site.
		if (action != string.Empty){
				vitesserecolte_temp--;
				if (vitesserecolte_temp < 0 ){
			 		vitesserecolte_temp = vitesserecolte;
					// Harvest per tick is speed cut to an int, at least 1: speed 2.4 gives 2, and
					// 0.6 gives 0, which is raised to 1.
					int vitessetotalrecolte = (1*(int)speed);
					if (vitessetotalrecolte ==0){
						vitessetotalrecolte =1;
					}
					if (action == "Arbres" && lieu_direction == "bois"){
						hacheanim.Play("hachen");

						ArbreScript script_anim = actionobject.GetComponent<ArbreScript>();
						// An empty tree frees this villager's place and sends it back toward bois
						// to look for another tree.
						if(script_anim.ressources_dispo <1){

							script_anim.place_dispo++;
							script_anim.animation_arbre();
							
							goto_direction("bois",0);
							action =string.Empty;
						} else {
							script_anim.animation_arbre();
							script_anim.SubPoint(vitessetotalrecolte);
							Sac+=vitessetotalrecolte;
							// A full bag frees the place and heads for hoteldeville;
							// goto_direction trims Sac to the capacity, so with capacity 10 a bag
							// at 11 becomes 10.
							if (Sac > SacMax+SacMaxBonus){
								script_anim.place_dispo++;
								goto_direction("hoteldeville",0);
							}
						}

					} else if (action == "pierres" && lieu_direction =="pierres"){
						hacheanim.Play("pioche");
						
						PierreScript script_anim = actionobject.GetComponent<PierreScript>();
						if(script_anim.ressources_dispo <1){
							
							script_anim.place_dispo++;
							script_anim.animation_verif();
							goto_direction("pierres",0);
						} else {
							script_anim.animation_verif();
							script_anim.SubPoint(vitessetotalrecolte);
							Sac+=vitessetotalrecolte;
							//stone
							Vector3 vectTemp = new Vector3(transform.position.x, transform.position.y +0.8f,0.5f);
							// Stone hit effect shown just above the villager.
							SpecialEffectsHelper.Instance.HitStone(vectTemp);
							if (Sac > SacMax+SacMaxBonus){
								script_anim.place_dispo++;
								goto_direction("hoteldeville",0);
							}
						}
						
					} else if (action == "poissons" && lieu_direction =="poissons"){
						hacheanim.Play("Canne_a_peche");
						
						PoissonScript script_anim = actionobject.GetComponent<PoissonScript>();
						if(script_anim.ressources_dispo <1){
							
							script_anim.place_dispo++;
							script_anim.animation_verif();
							goto_direction("poissons",0);
						} else {
							script_anim.animation_verif();
							script_anim.SubPoint(vitessetotalrecolte);
							Sac+=vitessetotalrecolte;
							if (Sac > SacMax+SacMaxBonus){
								script_anim.place_dispo++;
								goto_direction("hoteldeville",0);
							}
						}
						
					} else if (action == "prier" && lieu_direction =="prier"){
						
						JobPlace script_anim = actionobject.GetComponent<JobPlace>();
						// Prayer takes nothing from the site: the effect shows on the tick when
						// the bag is empty, and Sac grows by the tick amount until full.
						if (Sac ==0	){
							Vector3 vectTemps = new Vector3(transform.position.x, transform.position.y ,0.5f);
							SpecialEffectsHelper.Instance.JobDivinsF(vectTemps);
						}
						Sac+=vitessetotalrecolte;
							if (Sac > SacMax +SacMaxBonus){
								script_anim.place_dispo++;
								goto_direction("hoteldeville",0);
							}
					}
			}
		}
	}
			
	/// <summary>
	/// Saves, gives back the place at the current site when placedispo is 1, stops the tool
	/// animation, caps Sac, and sets the new destination unless it is rien. Facing right turns left
	/// only when x is past 0.6, facing left turns right only when x is under 0.6, and up and down
	/// always swap, so a villager facing right at x 0.2 keeps facing right.
	/// </summary>
	public void goto_direction(string lieu_directionTEMP,int placedispo=0){
		SauvegardeScript.SaveGameObject_Hab(gameObject);

		// Only the branch matching the current task and destination gives a place back, through
		// actionobject, the site taken in OnTriggerEnter2D.
		if (placedispo ==1){
			if (action == "prier" && lieu_direction =="prier"){
				JobPlace script_anim = actionobject.GetComponent<JobPlace>();
				script_anim.place_dispo++;
			} else if (action == "poissons" && lieu_direction =="poissons"){
				
				PoissonScript script_anim = actionobject.GetComponent<PoissonScript>();
				script_anim.place_dispo++;
			} else if (action == "pierres" && lieu_direction =="pierres"){
				
				PierreScript script_anim = actionobject.GetComponent<PierreScript>();
				script_anim.place_dispo++;
			} else if (action == "Arbres" && lieu_direction =="bois"){
				ArbreScript script_anim = actionobject.GetComponent<ArbreScript>();
				
				script_anim.place_dispo++;
			}
		}

		hacheanim.Play("Rien");
		if (Sac > SacMax+SacMaxBonus){
			Sac=SacMax+SacMaxBonus;
		}
		action = string.Empty;
		if (lieu_directionTEMP!="rien"){
			lieu_direction = lieu_directionTEMP;
		}

		if (0.6f < transform.position.x && directionString == "droite"){
			directionString="gauche";
		} else if (0.6f > transform.position.x && directionString == "gauche"){
			directionString="droite";
		} else if (directionString == "haut"){
			directionString="bas";
		} else if (directionString =="bas"){
			directionString="haut";
		}
		// Walking is turned on even when the destination does not change.
		moveactif=1;
		GetComponentInChildren<perso3>().directionAnim=directionString;
		GetComponentInChildren<perso3>().moving=true;
	}

	
	/// <summary>
	/// Work starts only when the collider matches lieu_direction: rest and prayer sites match by
	/// object name; trees, stones and fish match by tag. A site with no free place, or with no
	/// stock for the three resource sites, is skipped. When the shared stock counter is above its
	/// maximum, the villager is switched to resting instead.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) {
		//trigger fontaine/puit
		if (coll.name == "repos" && lieu_direction =="repos"){
			SauvegardeScript.SaveGameObject_Hab(gameObject);
			action = coll.name;
			// Three rest rows with slots 0.5 apart: id_save 0 stops at repos.x - 0.4, id_save 15
			// starts the second row at repos.x + 0.4, and id_save 26 starts the third at repos.x +
			// 1.1. FixedUpdate also raises the later rows.
			stop_in_x = GameObject.Find("repos").transform.position.x -0.4f + (id_save*0.5f);
								if (id_save > 14){
									stop_in_x = GameObject.Find("repos").transform.position.x +0.4f + ((id_save-15)*0.5f);
								}
								if (id_save > 25){
									stop_in_x = GameObject.Find("repos").transform.position.x +1.1f + ((id_save-26)*0.5f);
								}

		}
	
		//If arbre
		if(coll.tag=="Arbres" && lieu_direction =="bois"){
			SauvegardeScript.SaveGameObject_Hab(gameObject);

			ArbreScript script_anim = coll.gameObject.GetComponent<ArbreScript>();
			if (script_anim.place_dispo < 1){
				return;
			}
			if (script_anim.ressources_dispo <1){
				return;
			}
			// With the wood store over its maximum the villager rests; lieu_direction repos no
			// longer matches bois, so later tree triggers are skipped.
			if (Nombre_bois.quantity > Nombre_bois.quantity_max){

				lieu_direction ="repos";
				metier = "repos";
				return;
			}
			if (script_anim !=null){
				action = coll.tag;
				actionobject = coll.gameObject;
				// Taking a place lowers place_dispo; the harvest tick or goto_direction gives it
				// back.
				script_anim.place_dispo--;

				
				
				
				
				// Nudges the villager by a small frame-scaled offset built from the tree's x and
				// the facing y before it stops.
				Vector3 pos = new Vector3(script_anim.transform.position.x-1,direction.y+1,0f);
				pos *= Time.deltaTime;
				transform.Translate(pos);
				moveactif=0;
				
				
				GetComponentInChildren<perso3>().directionAnim="haut";
				GetComponentInChildren<perso3>().moving=false;

				// The tool animation plays at the villager's walking speed.
				hacheanim.speed=speed;
				hacheanim.Play("hachen");
			}

		}
	
		if(coll.tag=="pierres" && lieu_direction =="pierres"){
			SauvegardeScript.SaveGameObject_Hab(gameObject);
			PierreScript script_anim = coll.gameObject.GetComponent<PierreScript>();
			if (script_anim.place_dispo < 1){
				return;
			}
			if (script_anim.ressources_dispo <1){
				return;
			}
			if (Nombre_pierres.quantity > Nombre_pierres.quantity_max){
				
				lieu_direction ="repos";
				metier = "repos";
				return;
			}
				//Enleve une place
				script_anim.place_dispo--;
				action = coll.tag;
				actionobject = coll.gameObject;
				//Enlève la possibilité au villageois de bouger tant qu'il est occupé
				moveactif=0;
				GetComponentInChildren<perso3>().directionAnim="haut";
				GetComponentInChildren<perso3>().moving=false;
				hacheanim.speed=speed;
				hacheanim.Play("pioche");
			
		}
	
		if(coll.tag=="poissons" && lieu_direction =="poissons"){
			SauvegardeScript.SaveGameObject_Hab(gameObject);
			PoissonScript script_anim = coll.gameObject.GetComponent<PoissonScript>();
			if (script_anim.place_dispo < 1){
				return;
			}
			if (script_anim.ressources_dispo <1){
				return;
			}
			if (Nombre_nourritures.quantity > Nombre_nourritures.quantity_max){
				
				lieu_direction ="repos";
				metier = "repos";
				return;
			}
				//Enleve une place
				script_anim.place_dispo--;
				
				action = coll.tag;
				actionobject = coll.gameObject;
				//Enlève la possibilité au villageois de bouger tant qu'il est occupé
				moveactif=0;
				GetComponentInChildren<perso3>().directionAnim="bas";
				GetComponentInChildren<perso3>().moving=false;
				hacheanim.speed=speed;
				hacheanim.Play("Canne_a_peche");
			
		}
		if (coll.name == "prier" && lieu_direction =="prier"){
			SauvegardeScript.SaveGameObject_Hab(gameObject);
			JobPlace script_anim = coll.gameObject.GetComponent<JobPlace>();
			
			if (script_anim.place_dispo < 1 ){
				return;
			}
			
			// Prayer checks only free places and the shared counter, not site stock.
			if (Nombre_divins.quantity > Nombre_divins.quantity_max){
				
				lieu_direction ="repos";
				metier = "repos";
				return;
			}
			
			script_anim.place_dispo--;
			action = coll.name;
			actionobject = coll.gameObject;
			//Enlève la possibilité au villageois de bouger tant qu'il est occupé
				
			
			moveactif=0;
			GetComponentInChildren<perso3>().directionAnim="haut";
			GetComponentInChildren<perso3>().moving=false;
			
			
		}
	
		// Powers that have run out are cleared only here, on a trigger entry after timer_Spell:
		// the renderer is hidden, both bonuses are zeroed and the scale goes back to 1.
		if (Time.time > timer_Spell){
		if (SacMaxBonus !=0 || speedbonus !=0){
				Debug.Log("DEMONSTRUCATIOn");
				renderer.enabled =false;
				speedbonus =0f;
				SacMaxBonus =0;
				transform.localScale= new Vector3(1.0f,1.0f,transform.localScale.z);
		}
		}
	}
	/// <summary>
	/// speed adds 1 to movement speed, and force adds Nombre_Habitants.BonusSpellForce to bag
	/// capacity with a 1.3 scale; both last until timer_Spell. BANKAI rerolls SacMax and speed with
	/// no time limit and picks one of nine skins, Bankai0 to Bankai8. The info panel is refreshed
	/// for any value of pouvoir.
	/// </summary>
	public void Utilisation_Pouvoir(string pouvoir){
		if (pouvoir == "speed"){
				speedbonus =1f;
				timer_Spell = Time.time+ Nombre_Habitants.timer_Spell;
			Vector3 TRANSFFF = new Vector3(transform.position.x, transform.position.y-0.2f,transform.position.z-0.1f);
			SpecialEffectsHelper.Instance.Animation_eclair(TRANSFFF);
				renderer.enabled =true;
		} else if (pouvoir == "force"){
					timer_Spell = Time.time+ Nombre_Habitants.timer_Spell;
					Vector3 TRANSFFF = new Vector3(transform.position.x, transform.position.y-0.2f,transform.position.z-0.1f);
					SpecialEffectsHelper.Instance.Animation_eclair(TRANSFFF);
			
			//Change Apparence
			transform.localScale= new Vector3(1.3f,1.3f,transform.localScale.z);
			SacMaxBonus =	Nombre_Habitants.BonusSpellForce;
		} else if (pouvoir == "BANKAI"){
			//BANKAI !!
			Vector3 TRANSFFF = new Vector3(transform.position.x, transform.position.y-0.2f,transform.position.z-0.1f);
			SpecialEffectsHelper.Instance.Animation_eclair(TRANSFFF);
		//random habitant amélioré
			SacMax = Random.Range(Nombre_Habitants.SacMax-1, Nombre_Habitants.SacMax+20);
			float temp = Random.Range(Nombre_Habitants.Vitesse-0.4f, Nombre_Habitants.Vitesse+1.5f);
			// Rounds to one decimal: 1.37 becomes 1.4.
			temp = Mathf.Round(temp*10.0f)/10.0f;
			speed = temp;
			int idtemp = Random.Range(0,9);
			GetComponentInChildren<perso3>().change_apparence("Bankai"+idtemp);
			transform.localScale= new Vector3(1.1f,1.1f,transform.localScale.z);
		}
		GameObject txtinfo = GameObject.Find("info_perso_menu");
		
		// Panel shows name, health, age, total speed with the bonus, and bag fill over total
		// capacity.
		txtinfo.GetComponent<TextMesh>().text ="    "+nom+"\n   "+vie+"      "+ age +" Ans \n   "+(speed+speedbonus) +"        "+ Sac +"/"+(SacMax+SacMaxBonus);
	}

	void OnMouseDown() {
		
		GameObject mapcam = GameObject.Find("Camera");
		movingcam = (mapcam.transform.localPosition.x +mapcam.transform.localPosition.y);
	}

	void OnMouseUp() {
		
		GameObject mapcam = GameObject.Find("Camera");
		float camTemp = (mapcam.transform.localPosition.x +mapcam.transform.localPosition.y);
		float diff = Mathf.Abs(camTemp - movingcam);
		Debug.Log(movingcam+" CLICK MAP " + camTemp +"==DIFF"+diff);
		// A camera move over 0.3 in x plus y between press and release counts as a drag, not a
		// selection.
		if (diff >0.3){
			return;
		}
			// Clicking a villager completes quest steps 0, 2, 4 and 10.
			if (Quest_bt_script.Quest_current == 0 ||
				Quest_bt_script.Quest_current == 2 ||
		   		Quest_bt_script.Quest_current == 4 ||
		  		Quest_bt_script.Quest_current == 10){
				Quest_bt_script.NextQuest();
			}





			hand = GameObject.Find("Menu_Perso");
				MenuScript mainscript = hand.gameObject.GetComponent<MenuScript>();


				// The menu keeps this villager so the chosen job applies to it.
				mainscript.villageois = this;
				mainscript.Affiche_menu_metier();
	}

	/// <summary>
	/// Sets facing, then moves one step's distance: speed plus speedbonus per second, or a fixed
	/// 0.5 plus speedbonus while the froid scourge is active. Called from FixedUpdate, where
	/// Time.deltaTime is the fixed step; speed 1 with bonus 1 at a 0.02 step moves 0.04 units. An
	/// unknown orientation keeps the last direction.
	/// </summary>
	public void animation_direction(string orientation){
		
		
		GetComponentInChildren<perso3>().directionAnim=orientation;
		
		
		if (orientation == "bas"){
			direction = new Vector2(0,-1);
		}
		if (orientation == "gauche"){
			direction = new Vector2(-1,0);
		}
		if (orientation == "haut"){
			direction = new Vector2(0,1);
		}
		if (orientation == "droite"){
			direction = new Vector2(1,0);
		}

		if (FleauxScript.Fleaux_current == "froid" ){

			Vector3 dir = new Vector3((0.5f + speedbonus)*direction.x,(0.5f + speedbonus)*direction.y,0f);
			dir *= Time.deltaTime;
			transform.Translate(dir);
		} else {
			Vector3 dir = new Vector3((speed + speedbonus)*direction.x,(speed + speedbonus)*direction.y,0f);
			dir *= Time.deltaTime;
			transform.Translate(dir);

		}
	
	}
	public Animator animator;
	/// <summary>
	/// Tool animator, taken from hache in Start.
	/// </summary>
	public Animator hacheanim;
	/// <summary>
	/// x mark where the walk to the rest row ends, set by the rest trigger.
	/// </summary>
	private float stop_in_x;
	public GameObject hoteldeville_pos;
}
