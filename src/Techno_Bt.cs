/*
 * Shows and sells one research upgrade, keeping its level in PlayerPrefs under id_Recherche. A
 * research button (BoutonValide false) draws its level, cost and point balance at start and opens
 * the shared ZoneValidation panel when clicked. A validation button (BoutonValide true) either
 * closes that panel or, when GameObject_for_bt_IdRecherche is set, copies that button's id and
 * buys the next level. A purchase spends technology points, saves the level, then calls
 * actualisation_info, which hides the panel and rebuilds the matching static stat from the saved
 * level.
 */
using UnityEngine;

public class Techno_Bt : MonoBehaviour {

	public string id_Recherche; // ID Pour enregistrement PlayerPrefs id0 id1 id2 ect
	public GameObject TEXT_COUT;
	public GameObject TEXT_NV;
	public GameObject SoldePtsTechno;
	public bool BoutonValide = false;
	public GameObject ZoneValidation;
	private int niveau_actuel;
	public GameObject GameObject_for_bt_IdRecherche;
	public int niveau_max = 3;
	public int Coef_prix = 1;

	// Use this for initialization
	void Start () {
		// Only research buttons refresh at start; a validation button gets its id_Recherche copied
		// from the referenced button when clicked.
		if(BoutonValide == false)
		{
		  actualisation_info();
		}
	}

	/// <summary>
	/// Redraws the labels and recomputes the stat for id_Recherche from the saved level, so calling
	/// it again after a level change keeps display and stats in step.
	/// </summary>
	public void actualisation_info(){
		Debug.Log(Application.systemLanguage.ToString() + "LA LANGUE MERDE ?" + SauvegardeScript.Langue);
		// PlayerPrefs.GetInt gives 0 for a missing key, so a research never bought reads as level
		// 0.
		niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
	
		// Sur l'affichage on recupere l'information
		TEXT_NV.GetComponent<TextMesh>().text = "Niveau : " + niveau_actuel + "/" + niveau_max;
		// The French label is written first and overwritten here when the system language is not
		// French.
		if(Application.systemLanguage.ToString() != "French")
		{
		   TEXT_NV.GetComponent<TextMesh>().text = "Level : " + niveau_actuel + "/" + niveau_max;
		}

		// Met le niveau max
		if(niveau_actuel == niveau_max)
		{
		  // At the top level the "n/max" label is replaced by a Max label; this check reads
		  // SauvegardeScript.Langue rather than the system language, and leaves French when Langue
		  // is empty.
		  TEXT_NV.GetComponent<TextMesh>().text = "Niveau : Max";
		  if(SauvegardeScript.Langue != "French" && SauvegardeScript.Langue != string.Empty)
		  {
		     TEXT_NV.GetComponent<TextMesh>().text = "Level Max ";
		  }
		}

		// Le cout du bouton, si rien d'achete cout minimal, augmente a chaque lvl up suite formule de calcul
		int cout = (niveau_actuel + 1) * 2 * Coef_prix;
		// Cost of the next level is (level + 1) * 2 * Coef_prix: with Coef_prix 1, level 0 costs 2
		// and level 2 costs 6.
		TEXT_COUT.GetComponent<TextMesh>().text = "X" + cout;
		SoldePtsTechno.GetComponent<TextMesh>().text = "X" + Nombre_lvlxp.Pts_techno;

		// Desactive le menu de validation.
		ZoneValidation.GetComponent<SpriteRenderer>().enabled = false;
		// Hiding the panel on every refresh closes the confirmation after a purchase as well as at
		// start.
		foreach(Transform CHENFANT in ZoneValidation.transform)
		{
			if(CHENFANT.tag == "TEXT")
			{
				CHENFANT.GetComponent<MeshRenderer>().enabled = false;
			}
			if(CHENFANT.name == "boutonmetier")
			{
				CHENFANT.GetComponent<SpriteRenderer>().enabled = false;
				CHENFANT.GetComponent<Collider2D>().enabled = false;
			}
		}
		if(id_Recherche == "id0")
		{
			// Stats are rebuilt from the saved level on every refresh, with 10 a friend as at the
			// start, e.g. level 2 with one friend gives 100 + 2*20 + 10 = 150 energy.
			Nombre_endurances.quantity_max = 100 + niveau_actuel *20 + PlayerPrefs.GetInt("ID_USER_PARTENAIRE") *10;
			if(Application.systemLanguage.ToString() != "French")
			{
				foreach (Transform child in transform)
			   {
					if(child.name == "text1")
					     child.GetComponent<TextMesh>().text = "Improves the max";
					if(child.name == "text2")
					     child.GetComponent<TextMesh>().text = "energy level :";
					if(child.name == "text3")
					     child.GetComponent<TextMesh>().text = "Cost : ";
			   }
			}
		}
		if(id_Recherche == "id1")
		{
		   // Bag size grows by 5 a level: level 2 gives 10 + 10 = 20.
		   Nombre_Habitants.SacMax = 10 + niveau_actuel * 5;
			if(Application.systemLanguage.ToString() != "French")
			{
				foreach (Transform child in transform)
				{
					if(child.name == "text1")
						child.GetComponent<TextMesh>().text = "Improves the new";
					if(child.name == "text2")
						child.GetComponent<TextMesh>().text = "villager strength :";
					if(child.name == "text3")
						child.GetComponent<TextMesh>().text = "Cost : ";
				}
			}
		}
		if(id_Recherche == "id2")
		{
			// Speed grows by 0.2 a level: level 3 gives 1.6.
			Nombre_Habitants.Vitesse = 1f + (niveau_actuel*0.2f);
			if(Application.systemLanguage.ToString() != "French")
			{
				foreach (Transform child in transform)
				{
					if(child.name == "text1")
						child.GetComponent<TextMesh>().text = "Improves the new";
					if(child.name == "text2")
						child.GetComponent<TextMesh>().text = "villager speed up :";
					if(child.name == "text3")
						child.GetComponent<TextMesh>().text = "Cost : ";
				}
			}
		}
		if(id_Recherche == "id3")
		{
			// The stat equals the level itself, so level 0 adds no extra resources.
			Nombre_Habitants.Nb_ressources_add_4 = 0 + niveau_actuel;
			if(SauvegardeScript.Langue != "French" && SauvegardeScript.Langue != string.Empty)
			{
				foreach (Transform child in transform)
				{
					if(child.name == "text1")
						child.GetComponent<TextMesh>().text = "Create new ressource for";
					if(child.name == "text2")
						child.GetComponent<TextMesh>().text = "wood, stone and fish";
					if(child.name == "text3")
						child.GetComponent<TextMesh>().text = "Cost : ";
				}
			}
		}
		if(id_Recherche == "id4")
		{
			 // Lifetime grows by 5 a level: level 3 gives 75.
			 Nombre_Habitants.EsperanceVie = 60 + 5 *niveau_actuel;
			if(Application.systemLanguage.ToString() != "French")
			{
				foreach (Transform child in transform)
				{
					if(child.name == "text1")
						child.GetComponent<TextMesh>().text = "Improves lifetime";
					if(child.name == "text2")
						child.GetComponent<TextMesh>().text = "of villager :";
					if(child.name == "text3")
						child.GetComponent<TextMesh>().text = "Cost : ";
				}
			}
		}
	}

	/// <summary>
	/// Hides the panel and disables the "boutonmetier" collider as well as its sprite, so the
	/// hidden button cannot take clicks.
	/// </summary>
	public void desactive_validation(){
		ZoneValidation.GetComponent<SpriteRenderer>().enabled = false;
		foreach(Transform CHENFANT in ZoneValidation.transform)
		{
			if(CHENFANT.tag == "TEXT")
			{
				CHENFANT.GetComponent<MeshRenderer>().enabled = false;
			}
			if(CHENFANT.name == "boutonmetier")
			{
				CHENFANT.GetComponent<SpriteRenderer>().enabled = false;
				CHENFANT.GetComponent<Collider2D>().enabled = false;
			}
		}
	}

	void OnMouseUp(){
		SoundEffectsHelper.Instance.MakeClicSound();

		/// Techno utiliser reserver pour les Deux boutons valider et precedent
		if(this.renderer.enabled == false) // Compatibilte Multitouch
		   return;

		// A validation button with no referenced research button acts as the cancel button and
		// only closes the panel.
		if(BoutonValide == true)
		{
           if(GameObject_for_bt_IdRecherche == null)
		   {
				// Desactive le menu de validation.
				ZoneValidation.GetComponent<SpriteRenderer>().enabled = false;
				foreach(Transform CHENFANT in ZoneValidation.transform)
				{
					if(CHENFANT.tag == "TEXT")
					{
						CHENFANT.GetComponent<MeshRenderer>().enabled = false;
					}
					if(CHENFANT.name == "boutonmetier")
					{
						CHENFANT.GetComponent<SpriteRenderer>().enabled = false;
						CHENFANT.GetComponent<Collider2D>().enabled = false;
					}
				}
		   }
		   else
		   {
			    // Overwriting this button's own id makes the later actualisation_info work on that
			    // research, but it redraws with this object's text fields and Coef_prix.
			    id_Recherche = GameObject_for_bt_IdRecherche.GetComponent<Techno_Bt>().id_Recherche; // Recupere id technologie en cour.
			    niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
			    // The cost is computed once from the saved level, before the per-id checks; with
			    // Coef_prix 1 and level 1 it is 4.
			    int cout = (niveau_actuel + 1) * 2 * Coef_prix;
			    Debug.Log("VALIDATION POUVOIR " + id_Recherche);

				// Recherche niveau vitalite, + 20, ajoute en prefs vers script endurance
		        if(id_Recherche == "id0")
		        {
					niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
					// A purchase needs both enough points and a level below niveau_max; otherwise
					// the sad effect plays and nothing is saved or spent.
					if(Nombre_lvlxp.Pts_techno >= cout && niveau_actuel < niveau_max)
					{
					    Nombre_lvlxp.SubPointTechno(cout);
					    SpecialEffectsHelper.Instance.Star(new Vector3(transform.position.x, transform.position.y, transform.position.z));
						// The level is saved before actualisation_info, which rereads it from
						// PlayerPrefs to rebuild the stat.
						PlayerPrefs.SetInt(id_Recherche, niveau_actuel+1); // Renvoi les nouvelles info pour ce bouton
						// MAJ sauvegarde mais affichage non actif
						actualisation_info();
						// MAJ du nouvelle max endurance
						Nombre_endurances.AddPoint(20);
						SoundEffectsHelper.Instance.MakeBuildingSoundfini();
					}
					else
					{
						Vector3 positiontransform = new Vector3(transform.position.x, transform.position.y, transform.position.z);
						SpecialEffectsHelper.Instance.Sad(positiontransform);
					}
				}
				// Recherche niveau SAC, + 5, ajouter en prefs
				if(id_Recherche == "id1")
				{
					niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
					if(Nombre_lvlxp.Pts_techno >= cout && niveau_actuel < niveau_max)
					{
					    Nombre_lvlxp.SubPointTechno(cout);
					    SpecialEffectsHelper.Instance.Star(new Vector3(transform.position.x, transform.position.y, transform.position.z));
						PlayerPrefs.SetInt(id_Recherche, niveau_actuel+1); // Renvoi les nouvelles info pour ce bouton
						// MAJ sauvegarde mais affichage non actif
						actualisation_info();
						SoundEffectsHelper.Instance.MakeBuildingSoundfini();
					}
					else
					{
						Vector3 positiontransform = new Vector3(transform.position.x, transform.position.y, transform.position.z);
						SpecialEffectsHelper.Instance.Sad(positiontransform);
					}
				}
				// Rehcerche sur marche, + 20%, sera utiliser dans deplacement habitant, le jour c'est declenche
				if(id_Recherche == "id2")
				{
					niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
					if(Nombre_lvlxp.Pts_techno >= cout && niveau_actuel < niveau_max)
					{
					    Nombre_lvlxp.SubPointTechno(cout);
					    SpecialEffectsHelper.Instance.Star(new Vector3(transform.position.x, transform.position.y, transform.position.z));
						PlayerPrefs.SetInt(id_Recherche, niveau_actuel+1); // Renvoi les nouvelles info pour ce bouton
						// MAJ sauvegarde mais affichage non actif
						actualisation_info();
						SoundEffectsHelper.Instance.MakeBuildingSoundfini();
					}
					else
					{
						Vector3 positiontransform = new Vector3(transform.position.x, transform.position.y, transform.position.z);
						SpecialEffectsHelper.Instance.Sad(positiontransform);
					}
				}
				// Recherche habitants workers arbres, pierres et poissons
				if(id_Recherche == "id3")
				{
					niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
					if(Nombre_lvlxp.Pts_techno >= cout && niveau_actuel < niveau_max)
					{
						// The new level is kept here because it selects which resource node is
						// created below.
						int auto_ref = niveau_actuel + 1;
					    Nombre_lvlxp.SubPointTechno(cout);
					    SpecialEffectsHelper.Instance.Star(new Vector3(transform.position.x, transform.position.y, transform.position.z));
						PlayerPrefs.SetInt(id_Recherche, niveau_actuel+1); // Renvoi les nouvelles info pour ce bouton
						// MAJ sauvegarde mais affichage non actif
						actualisation_info();
						// The stat is set here as well as inside actualisation_info, from the
						// level kept above.
						Nombre_Habitants.Nb_ressources_add_4 = auto_ref;
						// Each level unlocks one node: level 1 the tree "Arbre3", level 2
						// "pierres4", level 3 "poissons4"; a scene object with that name must
						// exist or the access to its transform fails.
						if(auto_ref == 1)
						{
                            // Recherche
							GameObject RESSOURCE;
							Vector3 RessourcePosition;
						    RESSOURCE = GameObject.Find("Arbre3");
						    // The effects spawn half a unit back on x and z from the node.
						    RessourcePosition = new Vector3(RESSOURCE.transform.position.x-0.5f, RESSOURCE.transform.position.y, RESSOURCE.transform.position.z - 0.5f);
							SpecialEffectsHelper.Instance.Spawn_hab_Fon(RessourcePosition);
							SpecialEffectsHelper.Instance.F_LightEffect(RessourcePosition,null);
                            // Appel resetarbre
							ArbreScript monscript = RESSOURCE.gameObject.GetComponent<ArbreScript>();
							// The node is reset through its own script so it becomes a usable
							// resource.
							monscript.NewArbre();

						}
						if(auto_ref == 2)
						{
							// Recherche
							GameObject RESSOURCE;
							Vector3 RessourcePosition;
							// Same steps as the tree case, for the stone node and PierreScript.
							RESSOURCE = GameObject.Find("pierres4");
						    RessourcePosition = new Vector3(RESSOURCE.transform.position.x-0.5f, RESSOURCE.transform.position.y, RESSOURCE.transform.position.z - 0.5f);
							SpecialEffectsHelper.Instance.Spawn_hab_Fon(RessourcePosition);
							SpecialEffectsHelper.Instance.F_LightEffect(RessourcePosition,null);
							PierreScript monscript = RESSOURCE.gameObject.GetComponent<PierreScript>();
							monscript.NewRESSOURCE();

						}
						if(auto_ref == 3)
						{
							// Recherche
							GameObject RESSOURCE;
							Vector3 RessourcePosition;
						    // Same steps again, for the fish node and PoissonScript.
						    RESSOURCE = GameObject.Find("poissons4");
						    RessourcePosition = new Vector3(RESSOURCE.transform.position.x-0.5f, RESSOURCE.transform.position.y, RESSOURCE.transform.position.z - 0.5f);
							SpecialEffectsHelper.Instance.Spawn_hab_Fon(RessourcePosition);
							SpecialEffectsHelper.Instance.F_LightEffect(RessourcePosition,null);
							PoissonScript monscript = RESSOURCE.gameObject.GetComponent<PoissonScript>();
							monscript.NewRESSOURCE();

						}
						// The completion sound plays for every level bought here, including levels
						// with no matching node.
						SoundEffectsHelper.Instance.MakeBuildingSoundfini();
					}
					else
					{
						Vector3 positiontransform = new Vector3(transform.position.x, transform.position.y, transform.position.z);
						SpecialEffectsHelper.Instance.Sad(positiontransform);
					}
				}
				// Recherche Espérance de vie habitant plus 5 ans de vie
				if(id_Recherche == "id4")
				{
					niveau_actuel = PlayerPrefs.GetInt(id_Recherche);
					if(Nombre_lvlxp.Pts_techno >= cout && niveau_actuel < niveau_max)
					{
					    Nombre_lvlxp.SubPointTechno(cout);
					    SpecialEffectsHelper.Instance.Star(new Vector3(transform.position.x, transform.position.y, transform.position.z));
						PlayerPrefs.SetInt(id_Recherche, niveau_actuel+1); // Renvoi les nouvelles info pour ce bouton
						// MAJ sauvegarde mais affichage non actif
						actualisation_info();
						SoundEffectsHelper.Instance.MakeBuildingSoundfini();
					}
					else
					{
						Vector3 positiontransform = new Vector3(transform.position.x, transform.position.y, transform.position.z);
						SpecialEffectsHelper.Instance.Sad(positiontransform);
					}
				}
			}
		}
		else
		{
		    // Remise en place de la zone grace a GameObject passe en parametres
			ZoneValidation.GetComponent<SpriteRenderer>().enabled = true;
			// Opening the panel is the reverse of the hiding loop: the panel sprite, the
			// TEXT-tagged children and the "boutonmetier" sprite and collider are all turned back
			// on.
			foreach(Transform CHENFANT in ZoneValidation.transform)
			{
			    Debug.Log("CLIC INFO NOM VALIDE : " + CHENFANT.name);
				if(CHENFANT.tag == "TEXT")
				{
					CHENFANT.GetComponent<MeshRenderer>().enabled = true;
				}
				// The panel's children use capitalised names Text1 to Text4, unlike this button's
				// own text1 to text3; French labels are left as set in the scene.
				if(Application.systemLanguage.ToString() != "French")
				{
					if(CHENFANT.name == "Text1")
				     CHENFANT.GetComponent<TextMesh>().text = "the research";
					if(CHENFANT.name == "Text2")
				     CHENFANT.GetComponent<TextMesh>().text = "Yes";
					if(CHENFANT.name == "Text3")
				     CHENFANT.GetComponent<TextMesh>().text = "Launch";
					if(CHENFANT.name == "Text4")
				     CHENFANT.GetComponent<TextMesh>().text = "No";
				}
				if(CHENFANT.name == "boutonmetier")
				{
				    CHENFANT.GetComponent<SpriteRenderer>().enabled = true;
				    CHENFANT.GetComponent<Collider2D>().enabled = true;
				}
			} 
		}
	}
}
