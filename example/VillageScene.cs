/*
 * Construire is the builder given to PlayerLoop.Charger. It creates every object through the
 * helpers at the end: Objet places an object, Sprite adds a SpriteRenderer, Texte adds a TextMesh
 * with a MeshRenderer, and Boite adds a BoxCollider2D. Script fields are wired to the objects that
 * were just made. Later steps look objects up by name with GameObject.Find, so the fleaux lookup
 * and the arrow targets at the end depend on every named object already existing.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The village scene, built in code as the engine would load it: the objects that the scripts
/// look up, with the scripts on them and the values that their code implies. The prefabs are
/// registered with Resources and kept out of the live scene. Objects are made in the order in
/// which their Start must run: the helpers and the quest first, then the save, the research, the
/// resources and the buildings.
/// </summary>
public static class VillageScene
{
	public static void Construire()
	{
		Prefabs();

		// The camera is the only object at z -10. Its transform becomes ecran, the parent of every
		// on-screen element, so HUD positions are relative to the view.
		GameObject camera = Objet("Camera", 0, 0, null, z: -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MoveCam>();
		Transform ecran = camera.transform;

		var sons = Objet("SoundEffectsHelper", 0, 0).AddComponent<SoundEffectsHelper>();
		// Reflection gives each public AudioClip field its own clip, named after the field, so no
		// sound field is left null.
		foreach (FieldInfo f in typeof(SoundEffectsHelper).GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sons, new AudioClip { name = f.Name });
		}
		var effets = Objet("SpecialEffectsHelper", 0, 0).AddComponent<SpecialEffectsHelper>();
		foreach (FieldInfo f in typeof(SpecialEffectsHelper).GetFields())
		{
			// Each public ParticleSystem field gets a prefab registered as "Effets/" plus the
			// field name, with the particle system on it.
			if (f.FieldType == typeof(ParticleSystem)) f.SetValue(effets, Prefab(f.Name).AddComponent<ParticleSystem>());
		}
		// The Transform fields are not matched by the loop above, so they are set here by hand.
		effets.PrefabEclair = Prefab("PrefabEclair").transform;
		effets.PrefabFaim = Prefab("PrefabFaim").transform;
		GameObject enerv = Prefab("PrefabEnerv");
		enerv.AddComponent<Animator>();
		// The bubbles are sprites: a building that shows its children hides and shows them too.
		foreach (Transform prefab in new[] { effets.PrefabEclair, effets.PrefabFaim, enerv.transform }) prefab.gameObject.AddComponent<SpriteRenderer>();
		// The bubble text sits 0.3 above the centre inside the PrefabEnerv prefab, so every copy
		// carries its own text.
		Texte("bulle", 0, 0.3f, enerv.transform);
		effets.PrefabEnerv = enerv.transform;

		GameObject bulle = Objet("WarningBulle", -10.4f, 3.5f, ecran);
		bulle.AddComponent<WarningBulle>();
		Texte("WarningInfo", 0, 0, bulle.transform);

		// The quest panel: a tap on its icon slides the angel's text in and out.
		GameObject angel = Sprite("AngelInfo", -1, -1, ecran);
		GameObject icone = Sprite("IconeQuest", 7.5f, -3.8f, ecran);
		// The quest icon has a collider so that it can be tapped; the angel panel has none.
		Boite(icone, 1, 1);
		var quete = icone.AddComponent<Quest_bt_script>();
		quete.textQuest1 = Texte("textQuest1", 0, 0, angel.transform);
		quete.AngelInfo = angel;
		quete.IconeQuest = icone;
		Texte("NumQuest", 0, 0.6f, icone.transform);

		// The counters.
		Compteur<Nombre_bois>(ecran, -6, 4.5f);
		Compteur<Nombre_pierres>(ecran, -4, 4.5f);
		Compteur<Nombre_nourritures>(ecran, -2, 4.5f);
		// Compteur returns the counter object, so the quest keeps the divine-points counter it
		// needs.
		quete.ZonePtsDivins = Compteur<Nombre_divins>(ecran, 0, 4.5f);
		Compteur<Nombre_endurances>(ecran, 2, 4.5f);
		Compteur<Nombre_Habitants>(ecran, 4, 4.5f);
		// Of all the counters, only the level counter gets a box, so only it reacts to taps.
		Boite(Compteur<Nombre_lvlxp>(ecran, 6, 4.5f), 1, 0.5f);
		Texte("EnergieText", 2, 4.1f, ecran, "Energie");
		GameObject shop = Sprite("Bt_Shop", 7.5f, 3.5f, ecran);
		shop.AddComponent<Animator>();
		Boite(shop, 1, 1);
		// Nom_GameObject_Menu must match a panel name that Panneaux creates later, here
		// "Menu_Achat".
		shop.AddComponent<LancerUnMenu>().Nom_GameObject_Menu = "Menu_Achat";
		shop.AddComponent<ColorBouton>();
		Texte("TextMagasin", 0, -0.6f, shop.transform, "Magasin");
		GameObject nouveau = Texte("AddNewVillagois", -7.5f, 3.5f, ecran);
		Boite(nouveau, 1.2f, 0.8f);
		nouveau.AddComponent<LancerUnMenu>().Nom_GameObject_Menu = "Menu_NewVillageois";
		nouveau.AddComponent<ColorBouton>();
		Texte("AddNewVillagoisBTTEXT", 0, -0.5f, nouveau.transform, "Ajouter");
		GameObject amis = Sprite("Amis", -7.5f, 2.3f, ecran);
		Boite(amis, 1, 1);
		amis.AddComponent<LancerUnMenu>().Nom_GameObject_Menu = "Friends";
		Texte("TextAmi5", 0, -0.6f, amis.transform);
		GameObject vote = Sprite("Noter", -7.5f, 1.1f, ecran);
		Boite(vote, 1, 1);
		vote.AddComponent<LancerUnMenu>().Nom_GameObject_Menu = "Votez";
		GameObject pub = Sprite("PubEnergie", -7.5f, -0.1f, ecran);
		Texte("PUBTXT", 0, 0.3f, pub.transform, "PUB");
		Texte("FreeEnergy", 0, -0.3f, pub.transform, "Energie gratuite");

		// The template of a building's progress, which build_Accord copies.
		GameObject progres = Texte("Buildpourc_text", 0, -5, null);
		Objet("etincelles", 0, 0, progres.transform).AddComponent<ParticleSystem>();

		// No reference is kept here, so the plague object is found again by name once the
		// buildings exist.
		Objet("EVENT_FLEAUX", -0.5f, 1.5f).AddComponent<FleauxScript>();
		Objet("AndroidNative", 0, 0).AddComponent<AndroidNativeExampleBase>();

		MenuPerso(ecran);
		Panneaux(ecran);

		var sauvegarde = Objet("Sauvegarde", 0, 0);
		Objet("Personnages", 0, 0);
		GameObject repos = Sprite("repos", 8, -0.35f);
		// The offset raises the rest area's 1 x 1.6 box by 0.3 above the sprite's centre.
		Boite(repos, 1, 1.6f).offset = new Vector2(0, 0.3f);
		repos.AddComponent<ZoneReposScript>();
		Objet("AllStuff2_13", 9, -0.35f);
		// The save script is added only after the rest area has its script.
		sauvegarde.AddComponent<SauvegardeScript>();

		// The research panel, then the resources, then the buildings, in the Start order that the
		// class summary gives.
		Technologie(ecran);
		Ressources();
		Batiments();

		// GameObject.Find returns null for a missing name, so this line depends on EVENT_FLEAUX
		// having been created above.
		FleauxScript fleaux = GameObject.Find("EVENT_FLEAUX").GetComponent<FleauxScript>();
		fleaux.FleauN1 = Objet("Pluie", 0, 3);
		fleaux.FleauN1.AddComponent<ParticleEmitter>();
		// The cold effect is parented to the plague object and placed at z 30 relative to it.
		fleaux.FleauN3 = Objet("Froid", 15, 0, fleaux.transform, z: 30);
		fleaux.FleauN2 = Prefab("Feu");
		fleaux.FleauN4 = Prefab("Neige");
		fleaux.FleauN5 = Prefab("Chauves_souris");

		GameObject drapeau = Sprite("Drapeau", 9, 1.5f);
		// The flag's drag script needs the camera to convert screen points to world points.
		drapeau.AddComponent<Draganddrop>().cam = camera.GetComponent<Camera>();

		// Each target comes from GameObject.Find, so every name must exist by now; a missing one
		// throws on .transform. This is why the arrow is wired last.
		var fleche = Sprite("fleche", 0, 0).AddComponent<flecheScript>();
		fleche.target = repos.transform;
		fleche.target1 = Cible("bouton_pierres");
		fleche.target3 = Cible("bouton_wood");
		fleche.target5 = Cible("bouton_nourritures");
		fleche.target6 = Cible("maison1");
		fleche.target7 = Cible("AddNewVillagois");
		fleche.target8 = Cible("Menu_NewVillageois");
		fleche.target11 = Cible("bouton_spell");
		fleche.target12 = Cible("PouvoirSpeed");
		fleche.target13 = Cible("PouvoirForce");
		fleche.target14 = Cible("Temple");
		// target and target15 both point to the rest area.
		fleche.target15 = repos.transform;
		fleche.target16 = Cible("Arbre0");
		fleche.target17 = Cible("Réserve_pierres");
		fleche.target18 = Cible("maison2");
		fleche.target19 = Cible("Réserve_bois");
		fleche.target20 = Cible("Réserve_nourritures");
		fleche.target24 = Cible("hotel_de_ville");
		fleche.target36 = Cible("PouvoirTransformation");
		fleche.fin = Cible("IconeQuest");
	}

	/// <summary>The villager "PersoGEN": ScriptVillageois, its tool, its glow and its sprite sheet.</summary>
	static void Prefabs()
	{
		GameObject perso = new GameObject("PersoGEN");
		// The villager prefab is tagged "Player", and its own sprite starts disabled.
		perso.tag = "Player";
		perso.AddComponent<SpriteRenderer>().enabled = false;
		perso.AddComponent<Animator>();
		Boite(perso, 0.4f, 0.8f);
		var script = perso.AddComponent<ScriptVillageois>();
		// The tool sits 0.2 to the right of the villager and has its own animator and sprite.
		script.hache = Objet("hache", 0.2f, 0, perso.transform);
		script.hache.AddComponent<Animator>();
		script.hache.AddComponent<SpriteRenderer>();
		GameObject corps = Objet("corps", 0, 0, perso.transform);
		corps.AddComponent<MeshRenderer>();
		corps.AddComponent<perso3>();
		// Unlike the effects registered by Prefab, the villager is registered without the
		// "Effets/" prefix.
		Resources.Register("PersoGEN", perso);
	}

	static GameObject Prefab(string nom)
	{
		GameObject go = new GameObject(nom);
		// Every effect prefab is registered under "Effets/" plus its name.
		Resources.Register("Effets/" + nom, go);
		return go;
	}

	/// <summary>The villager's menu: its text and the job and power icons.</summary>
	static void MenuPerso(Transform ecran)
	{
		// The villager menu follows the camera and sits at z 10 relative to it.
		GameObject menu = Objet("Menu_Perso", 0, 0, ecran, z: 10);
		menu.AddComponent<MenuScript>();
		Texte("info_perso_menu", -6, -3.5f, menu.transform);
		Icone("bouton_wood", "bois", menu.transform);
		Icone("bouton_pierres", "pierres", menu.transform);
		Icone("bouton_nourritures", "poissons", menu.transform);
		Icone("bouton_prier", "prier", menu.transform);
		GameObject pouvoirs = Objet("pouvoir_bt", 0, 0, menu.transform);
		Icone("bouton_spell", "pouvoir", pouvoirs.transform);
		Texte("forceprix1", 2.6f, -4, pouvoirs.transform);
		Icone("PouvoirSpeed", "SPEEDUP", menu.transform);
		// forceprix0 is a child of the PouvoirForce icon, 0.4 below it. forceprix1 hangs from
		// pouvoir_bt instead.
		Texte("forceprix0", 0, -0.4f, Icone("PouvoirForce", "STRONGUP", menu.transform).transform);
		Icone("PouvoirTransformation", "BANKAI", menu.transform);
	}

	static GameObject Icone(string nom, string metier, Transform menu)
	{
		// All icons share one local spot (2.6, -4) in the menu and overlap there; metier_bouton
		// tells the jobs apart.
		GameObject icone = Sprite(nom, 2.6f, -4, menu);
		Boite(icone, 0.8f, 0.8f);
		icone.AddComponent<BoutonScriptMenu>().metier_bouton = metier;
		return icone;
	}

	/// <summary>The panels, hidden at y = -10 until a script moves them to the view.</summary>
	static void Panneaux(Transform ecran)
	{
		// true gives the panel a 2 x 1 box, so a tap on it reaches its script.
		GameObject nouveau = Panneau("Menu_NewVillageois", true);
		var creer = nouveau.AddComponent<Cree_hab_sort>();
		creer.Quelle_Action = "NewHabitant";
		creer.typeduprix = "nourritures";
		Texte("TextPrixNourritureNewHab", 0, 0, nouveau.transform);
		Texte("TextBatAchat", 0, -0.5f, nouveau.transform, "Créer");

		GameObject ressources = Panneau("Menu_ressources", true);
		var restaurer = ressources.AddComponent<Cree_hab_sort>();
		// Restoring a resource costs 100 of the "divins" price type.
		restaurer.prix = 100;
		restaurer.typeduprix = "divins";
		Texte("texttop", 0, 0.8f, ressources.transform);
		Texte("Nb_Hab", 0, 0, ressources.transform);
		// "TextBatAchat" and "Nb_Hab" recur under different panels, so a text is told apart only
		// by its parent.
		Texte("TextBatAchat", 0, -0.5f, ressources.transform);
		Texte("Nb_Hab", 0, 0.4f, nouveau.transform);

		GameObject bat = Panneau("Info_Bat", true);
		bat.AddComponent<Achat_BatScript>();
		foreach (string nom in new[] { "texttop", "textunlock", "TextPrixBois", "TextPrixPierre", "TextLvlBat", "TextBatAchat" }) Texte(nom, 0, 0, bat.transform);
		Sprite("iconeBAT", -1, 0, bat.transform);
		Sprite("boutton1", 0, -0.8f, bat.transform);

		// An information panel only: it has no collider, so a tap on it buys nothing.
		GameObject rien = Panneau("Info_Rien", false);
		rien.AddComponent<Achat_BatScript>();
		Texte("texttop", 0, 0, rien.transform);

		GameObject niveau = Panneau("Info_lvl", false);
		foreach (string nom in new[] { "textlvl", "textxp", "textgem", "textInfolvl1", "textInfolvl2" }) Texte(nom, 0, 0, niveau.transform);

		// The shop, where the Menu_Achat button moves the view.
		GameObject achat = Objet("Menu_Achat", -6, -10);
		// Only the shop's cross has center_camera set; the panel crosses leave the view where it
		// is.
		Croix(achat, true);
		Texte("Goldtext", 1, 1, achat.transform);
		Texte("TextMagasin1", 0, 1.5f, achat.transform, "Magasin");
		Texte("PUBTXT1", -2, 1.5f, achat.transform, "PUB");
		Texte("PUBTXT2", 2, 1.5f, achat.transform, "PUB");
		Texte("FreeEnergy2", 0, -1.5f, achat.transform, "Energie gratuite");
		Texte("EnergieText2", -2, -1, achat.transform, "Energie");
		// x moves up by one after each button, so the six buttons sit at local x -3 to 2.
		float x = -3;
		foreach (string action in new[] { "PAYLVL1", "PAYLVL2", "PAYLVL3", "EndurancePlus", "DivinsPlus", "Angel2" })
		{
			GameObject bouton = Sprite(action, x++, 0, achat.transform);
			Boite(bouton, 0.8f, 0.8f);
			bouton.AddComponent<LancerUnMenu>().Nom_GameObject_Menu = action;
		}
		var exemple = achat.AddComponent<GamePlayExample>();
		exemple.coinsLable = Texte("TotalCoins", 0, 0.6f, achat.transform).AddComponent<SA_Label>();
		exemple.boostLabel = Texte("Boost", 0, -0.6f, achat.transform).AddComponent<SA_Label>();
		// Both preview buttons sit on the shop at y -1, x 3 and 4, and call the named method on
		// the GamePlayExample.
		exemple.initBoundButtons = new[] { PreviewButton("AddCoins", exemple, 3), PreviewButton("Boost", exemple, 4) };
	}

	static DefaultPreviewButton PreviewButton(string methode, GamePlayExample exemple, float x)
	{
		GameObject go = Sprite("Bouton" + methode, x, -1, exemple.transform);
		Boite(go, 0.8f, 0.8f);
		var bouton = go.AddComponent<DefaultPreviewButton>();
		bouton.target = exemple;
		bouton.method = methode;
		return bouton;
	}

	static GameObject Panneau(string nom, bool touchable)
	{
		// Every panel starts at (0, -10) with no parent, outside the view.
		GameObject panneau = Sprite(nom, 0, -10);
		if (touchable) Boite(panneau, 2, 1);
		Croix(panneau, false);
		return panneau;
	}

	static void Croix(GameObject panneau, bool recentrer)
	{
		// The close cross is a child of the panel, at (1.5, 1), and is named "Croix" plus the
		// panel's name.
		GameObject croix = Sprite("Croix" + panneau.name, 1.5f, 1, panneau.transform);
		Boite(croix, 0.4f, 0.4f);
		croix.AddComponent<LacroixScript>().center_camera = recentrer;
	}

	/// <summary>
	/// The research panel: five researches on two pages, each with its validation zone, whose
	/// yes button confirms that research and whose "Text4" is the no button.
	/// </summary>
	static void Technologie(Transform ecran)
	{
		GameObject panneau = Sprite("Info_technologie", 0, -10);
		Croix(panneau, false);
		GameObject solde = Texte("PtsTechno", 0, 1.8f, panneau.transform);
		Texte("RechercheT", 0, 2.3f, panneau.transform, "Recherche technologique");
		Texte("RechercheT2", 0, 4.6f, ecran, "Recherche technologique");
		var boutons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// i % 3 puts buttons 1 to 3 at x -2, 0 and 2, then buttons 4 and 5 back at -2 and 0.
			// The two pages therefore share positions.
			GameObject bouton = Sprite("bouton_tech" + (i + 1), -2 + (i % 3) * 2, 0.5f, panneau.transform);
			Boite(bouton, 1.6f, 1.6f);
			foreach (string nom in new[] { "text1", "text2", "text3" }) Texte(nom, 0, 0, bouton.transform);
			GameObject zone = Sprite("Validation" + (i + 1), 0, -1.2f, panneau.transform);
			var recherche = bouton.AddComponent<Techno_Bt>();
			// Ids run "id0" to "id4"; ArbreScript reads the "id3" key, which belongs to the fourth
			// button.
			recherche.id_Recherche = "id" + i;
			recherche.TEXT_COUT = Texte("cout", 0, -0.3f, bouton.transform);
			recherche.TEXT_NV = Texte("niveau", 0, -0.6f, bouton.transform);
			recherche.SoldePtsTechno = solde;
			recherche.ZoneValidation = zone;
			// Text1 to Text4 go at local x -1.5, -0.5, 0.5 and 1.5 in the zone, all tagged "TEXT".
			for (int t = 1; t <= 4; t++) Texte("Text" + t, t - 2.5f, 0, zone.transform).tag = "TEXT";
			GameObject oui = Sprite("boutonmetier", -1, 0, zone.transform);
			Boite(oui, 0.8f, 0.8f);
			var valider = oui.AddComponent<Techno_Bt>();
			valider.BoutonValide = true;
			// The yes button points back to its research button and shares that button's cost and
			// level texts.
			valider.GameObject_for_bt_IdRecherche = bouton;
			valider.TEXT_COUT = recherche.TEXT_COUT;
			valider.TEXT_NV = recherche.TEXT_NV;
			valider.SoldePtsTechno = solde;
			valider.ZoneValidation = zone;
			GameObject non = null;
			// Text4 was created by the loop above, so non is found; the loop keeps the last child
			// with that name.
			foreach (Transform t in zone.transform) if (t.name == "Text4") non = t.gameObject;
			Boite(non, 0.8f, 0.8f);
			// The no button is a Techno_Bt with BoutonValide set but no research button attached.
			var refuser = non.AddComponent<Techno_Bt>();
			refuser.BoutonValide = true;
			refuser.ZoneValidation = zone;
			boutons[i] = bouton;
		}
		var suivant = Sprite("bt_next", 3, -0.5f, panneau.transform);
		var precedent = Sprite("bt_previous", -3, -0.5f, panneau.transform);
		foreach (GameObject go in new[] { suivant, precedent })
		{
			Boite(go, 0.6f, 0.6f);
			var page = go.AddComponent<bt_next_techno>();
			// Both page buttons get the same five research buttons and differ only in page: +1 for
			// next and -1 for previous.
			page.page = go == suivant ? 1 : -1;
			page.OBJ_BT_NEXT = suivant;
			page.OBJ_BT_PREVIOUS = precedent;
			page.TECHNO1 = boutons[0];
			page.TECHNO2 = boutons[1];
			page.TECHNO3 = boutons[2];
			page.TECHNO4 = boutons[3];
			page.TECHNO5 = boutons[4];
		}
	}

	/// <summary>
	/// On the walking line: fishing spots left of the town hall (x below 0.6), trees, stones and
	/// the prayer place right of it, the rest area right of those. A resource's first collider
	/// restores it (off until it is empty), its second is where villagers work.
	/// </summary>
	static void Ressources()
	{
		Ressource<PoissonScript>("poissons1", -2, "poissons", "POIS1", true);
		Ressource<PoissonScript>("poissons2", -3, "poissons", "POIS2", true);
		// The third spot of each kind (POIS5, A3, P4) starts hidden, with its work box disabled.
		Ressource<PoissonScript>("poissons4", -4, "poissons", "POIS5", false);
		Ressource<ArbreScript>("Arbre0", 1.5f, "Arbres", "A0", true);
		Ressource<ArbreScript>("Arbre1", 2.2f, "Arbres", "A1", true);
		Ressource<ArbreScript>("Arbre3", 2.9f, "Arbres", "A3", false);
		Ressource<PierreScript>("pierres1", 3.8f, "pierres", "P1", true);
		Ressource<PierreScript>("pierres2", 4.5f, "pierres", "P2", true);
		Ressource<PierreScript>("pierres4", 5.2f, "pierres", "P4", false);
		// The prayer place is a tall 0.5 x 2 box to the right of the stones.
		GameObject prier = Sprite("prier", 6.2f, 0);
		Boite(prier, 0.5f, 2);
		prier.AddComponent<JobPlace>();
		GameObject metier = Sprite("ZoneBois", 1.8f, 1.2f);
		metier.AddComponent<MetierBois>();
		metier.AddComponent<hacheBois>();
	}

	static void Ressource<T>(string nom, float x, string tag, string id, bool visible) where T : MonoBehaviour
	{
		GameObject go = Sprite(nom, x, 0);
		go.tag = tag;
		go.renderer.enabled = visible;
		// Only the fishing spots get an animator.
		if (typeof(T) == typeof(PoissonScript)) go.AddComponent<Animator>();
		// The first box is the 0.4 x 0.5 restore box, raised 0.6. The second is the 0.5 x 2 work
		// box, enabled only for visible spots.
		Boite(go, 0.4f, 0.5f).offset = new Vector2(0, 0.6f);
		Boite(go, 0.5f, 2).enabled = visible;
		// The "restaurer" child sits 0.8 above the resource.
		Sprite("restaurer", 0, 0.8f, go.transform);
		T script = go.AddComponent<T>();
		// The id is set through reflection. A T without a public IdNomRessources field makes
		// GetField return null, and this line throws.
		typeof(T).GetField("IdNomRessources").SetValue(script, id);
	}

	/// <summary>One slot for each building, above the walking line; the market is the town hall where villagers deliver.</summary>
	static void Batiments()
	{
		// The town hall keeps the 1.2 x 1.2 box from Batiment, resized here to 1 x 2.
		GameObject marche = Batiment("hotel_de_ville", "hotel_de_ville", -0.5f, 0).gameObject;
		marche.AddComponent<Animator>();
		marche.AddComponent<HotelVilleScript>();
		marche.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
		Batiment("maison1", "maison1", -4, 2.5f);
		Batiment("maison2", "maison2", -2.5f, 2.5f);
		Batiment("Réserve_nourritures", "Réserve_nourritures", -6, 2.5f);
		Batiment("Réserve_bois", "Réserve_bois", 2, 2.5f);
		Batiment("Réserve_pierres", "Réserve_pierres", 4, 2.5f);
		Batiment("Temple", "Temple", 6, 2.5f);
		Batiment("Recherche", "Recherche", 0.5f, 4);
		Batiment("Champble", "Champble", -6, 4).message = "Champ de blé # requis ferme nv 4";
		Batiment("rien", "rien", 8, 4).message = "Guerre # en préparation";
		Batiment("OnlineLVL", "OnlineLVL", 9.5f, 2.5f);
		Batiment("rienfeu", "rienfeu", 10, 4);
		// The god building: no child carries its name, since the quest looks for the villager "Angel".
		Batiment("Dieu", "Angel", 11, 4);
	}

	static Zone_BatimentsScript Batiment(string nom, string nom_bat, float x, float y)
	{
		GameObject go = Objet(nom, x, y);
		Boite(go, 1.2f, 1.2f);
		// The child sprite takes the building's name, so "Dieu" with nom_bat "Angel" gets no such
		// child.
		if (nom_bat != "Angel") Sprite(nom_bat, 0, 0, go.transform);
		// Eight level sprites, lvl1 to lvl8, run from local x -0.4 to 0.3 at y -0.5.
		for (int i = 1; i <= 8; i++) Sprite("lvl" + i, -0.5f + i * 0.1f, -0.5f, go.transform);
		var zone = go.AddComponent<Zone_BatimentsScript>();
		zone.nom_bat = nom_bat;
		return zone;
	}

	static GameObject Compteur<T>(Transform ecran, float x, float y) where T : MonoBehaviour
	{
		// The counter object is named after its script type, so Nombre_bois lives on an object
		// called "Nombre_bois".
		GameObject go = Texte(typeof(T).Name, x, y, ecran);
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// GameObject.Find gives null for a missing name, and .transform then throws.
	/// </summary>
	static Transform Cible(string nom) { return GameObject.Find(nom).transform; }

	static GameObject Objet(string nom, float x, float y, Transform parent = null, float z = 0)
	{
		GameObject go = new GameObject(nom);
		// The parent is set before localPosition, so x, y and z are relative to the parent when
		// there is one.
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Sprite(string nom, float x, float y, Transform parent = null)
	{
		GameObject go = Objet(nom, x, y, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Texte(string nom, float x, float y, Transform parent, string texte = "")
	{
		GameObject go = Objet(nom, x, y, parent);
		// Text defaults to an empty string; a MeshRenderer is always added, so Partie can hide or
		// show it.
		go.AddComponent<TextMesh>().text = texte;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	static BoxCollider2D Boite(GameObject go, float largeur, float hauteur)
	{
		var boite = go.AddComponent<BoxCollider2D>();
		boite.size = new Vector2(largeur, hauteur);
		return boite;
	}
}
