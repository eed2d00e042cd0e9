/*
 * Runs a numbered tutorial quest panel. A static counter holds the current step and is saved under
 * the PlayerPrefs key "QuestID". Each frame, Update compares that counter with the step last shown
 * (IdQuest). When they differ, it saves the counter, updates the step number label and fills the
 * quest TextMesh with the French or English text. When an earlier step was already shown, it also
 * plays completion effects and slides the AngelInfo panel into view. Several steps also change
 * game state, such as spawning helper villagers, starting plague events or granting divine points.
 * The panel slides with SmoothDamp toward a target x, can be toggled by a click and hides itself
 * after a 20 second timer.
 */
using System;
using UnityEngine;

public class Quest_bt_script : MonoBehaviour
{
	/// <summary>
	/// Object whose TextMesh receives the finished quest text at the end of both text methods.
	/// </summary>
	public GameObject textQuest1;

	/// <summary>
	/// Working buffer for the quest text. A step outside 0 to 42 matches no branch, so the previous
	/// contents (null before the first assignment) are written out again.
	/// </summary>
	private string text_temp_quest;

	/// <summary>
	/// Panel slid along local x: it is hidden when moving toward x = 10 and shown when moving
	/// toward x = -1, while its y and z are kept.
	/// </summary>
	public GameObject AngelInfo;

	/// <summary>
	/// Destination passed to SmoothDamp each frame while backIn is not empty.
	/// </summary>
	private Vector3 target;

	public GameObject IconeQuest;

	public GameObject ZonePtsDivins;

	/// <summary>
	/// Approximate time SmoothDamp takes to reach the target, in seconds.
	/// </summary>
	public float smoothTime = 0.3f;

	/// <summary>
	/// Deadline for hiding the panel automatically. Zero means no hide is pending, and Update
	/// checks for this before acting.
	/// </summary>
	private float TIME_AFFICHE;

	/// <summary>
	/// Step last rendered. The starting value -1 never equals a valid step, so the first Update
	/// always renders the text, and the -1 check there skips the completion effects for that first
	/// render.
	/// </summary>
	private int IdQuest = -1;

	/// <summary>
	/// Panel position captured in Start. Step 10 reuses its y and z to place the panel off to the
	/// right.
	/// </summary>
	private Vector3 myposOK;

	/// <summary>
	/// Slide state: "Affiche" while moving in, "Cache" while moving out, and empty when the panel
	/// should stay still. Update only calls SmoothDamp while this is not empty.
	/// </summary>
	private string backIn = string.Empty;

	/// <summary>
	/// SmoothDamp updates this by ref, so it must keep its value between frames for the motion to
	/// stay smooth.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	/// <summary>
	/// Static, so NextQuest can advance it without a reference to any instance. Start overwrites it
	/// with the saved value.
	/// </summary>
	public static int Quest_current = 0;

	/// <summary>
	/// Only increments the counter. The panel reacts in the next Update, which sees that the
	/// counter no longer matches IdQuest. Two calls in one frame therefore skip a step's text and
	/// side effects.
	/// </summary>
	public static void NextQuest()
	{
		Debug.Log("NEXT QUEST VALIDE");
		Quest_bt_script.Quest_current++;
	}

	/// <summary>
	/// Arms the 20 second auto-hide, loads the saved step, and records the panel's starting
	/// position before anything moves it.
	/// </summary>
	private void Start()
	{
		this.TIME_AFFICHE = Time.time + 20f;
		// PlayerPrefs.GetInt returns 0 when the key is absent, so a new player starts at step 0.
		Quest_bt_script.Quest_current = PlayerPrefs.GetInt("QuestID");
		this.myposOK = this.AngelInfo.transform.localPosition;
		// For saved progress beyond step 30, sets BonusSpellForce to 20 as step 31 does, and
		// starts the panel sliding out with the auto-hide disabled (TIME_AFFICHE 0).
		if (Quest_bt_script.Quest_current > 30)
		{
			Nombre_Habitants.BonusSpellForce = 20;
			this.target = new Vector3(10f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
			this.backIn = "Cache";
			this.TIME_AFFICHE = 0f;
		}
	}

	/// <summary>
	/// Sets the French text for the step in IdQuest and runs that step's side effects, then writes
	/// the text to textQuest1. Update calls it just after setting IdQuest, so it runs once per
	/// change and also on the first frame after loading. Loading a save at a step with side effects
	/// repeats them; for example, step 16 resets the tree again.
	/// </summary>
	public void update_text_quest()
	{
		if (this.IdQuest == 0)
		{
			this.text_temp_quest = "Bonjour Maitre, \n Donne un metier aux villageois. \n Touche le villageois \nsous la flèche jaune.";
		}
		else if (this.IdQuest == 1)
		{
			this.text_temp_quest = "Trés bien,\n récolte de la pierre \n cette ressources te permettera\n de construire ton village.";
		}
		else if (this.IdQuest == 2)
		{
			this.text_temp_quest = "Facile non ?\n Clique sur le villageois,\n pour choisir un nouveau métier. \n ";
		}
		else if (this.IdQuest == 3)
		{
			this.text_temp_quest = "Cette fois-ci,\n il sera bucheron.\n Tu pourras changer \n son metier plus tard. \n ";
		}
		else if (this.IdQuest == 4)
		{
			this.text_temp_quest = "Choisis ce villageois ,\n Regarde ses statistiques\n en bas a gauche,\n il est fort \n mais pas très rapide. \n ";
		}
		else if (this.IdQuest == 5)
		{
			this.text_temp_quest = "La nourriture est très importante,\n récolte du poisson \n cela permet de nourrir \n tes villageois.";
		}
		else if (this.IdQuest == 6)
		{
			this.text_temp_quest = "Déplace la carte pour\nte placer sur la zone indiquée.\nClique et construis la tente.\nVérifie que tu as assez \n de ressources.\n";
		}
		else if (this.IdQuest == 7)
		{
			this.text_temp_quest = "Bravo ,\n Une fois la tente finie.Tu peux \n avoir un nouveau villageois. \nClique sur ce bouton pour créer\n un villageois.";
		}
		else if (this.IdQuest == 8)
		{
			this.text_temp_quest = "Tu as assez de nourriture ,\n pour accueillir un nouveau \n villageois. \nClique sur ce bouton \n";
		}
		else if (this.IdQuest == 9)
		{
			this.text_temp_quest = "Trouve le nouveau villageois ,\n dans la zone de repos \n et donne-lui un metier. \n \n";
		}
		else if (this.IdQuest == 10)
		{
			this.text_temp_quest = "Tu gagnes des points divins.\n Utilise-les pour donner \n des pouvoir aux villageois. \n Clique sur celui-la";
			// Sets the divine points directly to 80, then calls AddPoint with 0.
			Nombre_divins.quantity = 80;
			Nombre_divins.AddPoint(0);
			SpecialEffectsHelper.Instance.F_LightEffect(this.ZonePtsDivins.transform.position, this.ZonePtsDivins.transform);
			// Overrides the slide that Update prepared. The panel jumps to x = 10 with its
			// original y and z, then slides in toward -1.
			this.backIn = "Affiche";
			this.AngelInfo.transform.localPosition = new Vector3(10f, this.myposOK.y, this.myposOK.z);
			this.target = new Vector3(-1f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
		}
		else if (this.IdQuest == 11)
		{
			this.text_temp_quest = "Clique sur l'icone pouvoir ,\nelle te permet de basculer sur \n la liste des pouvoirs disponibles. \n \n";
		}
		else if (this.IdQuest == 12)
		{
			// The spell duration is concatenated once, when the step is entered. The text does not
			// follow later changes to timer_Spell.
			this.text_temp_quest = "Le pouvoir de vitesse :\n améliore la vitesse et la récolte.  \n Clique dessus.\n(Durée du pouvoir " + Nombre_Habitants.timer_Spell + "Sec )  \n";
		}
		else if (this.IdQuest == 13)
		{
			this.text_temp_quest = "Mon pouvoir préféré!!\n Transforme un villageois\n en géant ! \n Cela lui permet de récolter plus.";
		}
		else if (this.IdQuest == 14)
		{
			this.text_temp_quest = "Accumule des points divins\n grâce à la prière ! \n Pour cela il faut construire: \n Le temple \n";
		}
		else if (this.IdQuest == 15)
		{
			this.text_temp_quest = "Bien joué!\n En suite, tu auras\n besoin de mon aide.\n Retrouve-moi en zone de repos,\n et donne-moi le metier prière";
			// The name lookup spawns the helper only when no object named "Angel" exists. Reaching
			// this step again, for example after a reload, does not create a duplicate.
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 20, 2f, 52, 100, 0f, 0f, "repos", 0, 0);
			}
		}
		else if (this.IdQuest == 16)
		{
			this.text_temp_quest = "Oh, non ! Il n'y a ,\n plus de ressources sur cet arbre \n mais grace à ma magie nous  \n allons le faire renaitre ! Clique \ndessus et restaure-le";
			// Needs a scene object named "Arbre0" that carries an ArbreScript. Setting
			// ressources_dispo to -1 and replaying its animation puts the tree into the depleted
			// state the player must restore.
			GameObject arbre = GameObject.Find("Arbre0");
			ArbreScript arbreScript = arbre.gameObject.GetComponent<ArbreScript>();
			arbreScript.ressources_dispo = -1;
			arbreScript.animation_arbre();
			SpecialEffectsHelper.Instance.F_LightEffect(this.ZonePtsDivins.transform.position, this.ZonePtsDivins.transform);
			Nombre_divins.AddPoint(90);
			// Whatever AddPoint leaves, the total is capped at 150 afterwards. For example, a
			// reading of 190 becomes 150.
			if (Nombre_divins.quantity > 150)
			{
				Nombre_divins.quantity = 150;
			}
		}
		else if (this.IdQuest == 17)
		{
			this.text_temp_quest = "Construis le batiment \n de stockage de pierre, \n il permet d'augmenter \n la quantité maximium \n de pierre";
		}
		else if (this.IdQuest == 18)
		{
			this.text_temp_quest = "Construis la 2eme tente \n pour pouvoir créer, \n un nouveau villageois \n qui t'aidera pour \n la récolte";
		}
		else if (this.IdQuest == 19)
		{
			this.text_temp_quest = "Bravo, \n augmente le stockage maximum, \n de bois. \n Facile, non ? \n ";
		}
		else if (this.IdQuest == 20)
		{
			this.text_temp_quest = "Nous avons besoin, d'un  \n meilleur stock de nourriture. \n La pluie augmente la  \nconsommation de nourriture\n des villageois. \n ";
			// Needs a scene object named "EVENT_FLEAUX" with a FleauxScript. The string picks the
			// event: "pluie" here and "fire" at step 24.
			GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
			FleauxScript fleauxScript = FLEAUX.gameObject.GetComponent<FleauxScript>();
			fleauxScript.active_Fleau("pluie");
		}
		else if (this.IdQuest == 21)
		{
			this.text_temp_quest = "Nous avons assez de capacité de  \nstockage pour avoir la \n 1ere maison niveau 2. \n Construis la maison.  \nEt n'oublie pas de créer\n un villageois. \n ";
		}
		else if (this.IdQuest == 22)
		{
			this.text_temp_quest = "Chef, Oui chef !!  \n Encore du travail ?!. \n Allez Hop on construit\n la 2eme maison.  \nEt n'oublie pas de créer\n un villageois. \n ";
		}
		else if (this.IdQuest == 23)
		{
			this.text_temp_quest = "Je sens arriver un fléau , \n prépare toi en accumulant , \n 100 points divins. \n  \n ";
		}
		else if (this.IdQuest == 24)
		{
			this.text_temp_quest = "Oh, non ! Il y a le feu \n au marché,\n le bois part en fumée. \n Vite, clique dessus \npour l'éteindre ! \n \n ";
			GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
			FleauxScript fleauxScript = FLEAUX.gameObject.GetComponent<FleauxScript>();
			fleauxScript.active_Fleau("fire");
		}
		else if (this.IdQuest == 25)
		{
			this.text_temp_quest = "Oh God , \n ce feu a consommé presque tout \n notre bois. Il nous en faut plus. \n Récolte 350 bois.  \n ";
		}
		else if (this.IdQuest == 26)
		{
			this.text_temp_quest = "Ton village va très bien.\n Mais j'aime qu'on prie pour moi, \n Obtiens 350 points divin.  \n Et je reviens pour t'aider. ";
		}
		else if (this.IdQuest == 27)
		{
			// Same single spawn guard as step 15. The "Angel" helper is spawned here before the
			// text is set.
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 20, 2f, 51, 100, 0f, 0f, "repos", 0, 0);
			}
			this.text_temp_quest = "Comme tu peux voir, \n les prochains niveaux des maisons \n demandent d'améliorer le marché. \n Mais avant : \n améliore le batiment de bois.  \n ";
		}
		else if (this.IdQuest == 28)
		{
			this.text_temp_quest = "On continue notre progression \n vers un grand village. \n Améliore le batiment de \n stockage de pierre.  \n ";
		}
		else if (this.IdQuest == 29)
		{
			this.text_temp_quest = "Tout ces villageois ont besoin \n de plus de nourriture. \n Obtiens 500 de nourriture. \n Peut-etre une amélioration de la \n ferme sera nécessaire.";
		}
		else if (this.IdQuest == 30)
		{
			this.text_temp_quest = "Je travaille sur \n un nouveau pouvoir, \n mais j'ai besoin d'une plus \n grande capacité de stockage. \n Améliore le temple .";
			// The gift line is appended only when the "Esprit" is actually spawned. When one
			// already exists, the player sees the text without it.
			if (GameObject.Find("Esprit") == null)
			{
				Nombre_Habitants.New_Villageois("Esprit", "Esprit", 30, 2f, 30, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\n***Je te donne un Esprit \n pour t'aider !***";
			}
		}
		else if (this.IdQuest == 31)
		{
			this.text_temp_quest = "J'ai amélioré ton pouvoir\n de force de 10.\n Mets à jour le Marché, \n il debloquera \n les niveaux suivants des  \n maisons et du temple.";
			// The price is 20 plus the bonus, so 20 + 20 = 40, and both price labels then show
			// "-40". Both "forceprix0" and "forceprix1" must exist in the scene.
			Nombre_Habitants.BonusSpellForce = 20;
			Nombre_Habitants.PrixSpellForce = 20 + Nombre_Habitants.BonusSpellForce;
			GameObject.Find("forceprix1").GetComponent<TextMesh>().text = "-" + Nombre_Habitants.PrixSpellForce;
			GameObject.Find("forceprix0").GetComponent<TextMesh>().text = "-" + Nombre_Habitants.PrixSpellForce;
		}
		else if (this.IdQuest == 32)
		{
			this.text_temp_quest = "Et voilà ! Les prochains  \n niveaux des maisons sont \n débloqués. \n Construis le niveau 3 de  \n cette maison.";
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 40, 1f, 41, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\n*** Je viens pour t'aider \n et je suis encore plus forte ! *** ";
			}
		}
		else if (this.IdQuest == 33)
		{
			this.text_temp_quest = "Continue avec cette maison : \n construis le niveau 3.";
			// The gift is given only when the player holds fewer than 100 points. Step 34 uses the
			// same threshold but grants 150.
			if (Nombre_divins.quantity < 100)
			{
				Nombre_divins.AddPoint(100);
				this.text_temp_quest += "\n*** Petit cadeau : des points \n divins pour les pouvoirs !***";
			}
		}
		else if (this.IdQuest == 34)
		{
			this.text_temp_quest = "Je te conseille d'améliorer\n le batiment de bois. \n Ca sera très utile pour \ntes prochaines constructions";
			if (Nombre_divins.quantity < 100)
			{
				Nombre_divins.AddPoint(150);
				this.text_temp_quest += "\n***Petit cadeau : des points \n divins pour les pouvoirs !***";
			}
		}
		else if (this.IdQuest == 35)
		{
			this.text_temp_quest = "Et maintenant, \n pour débloquer le nouveau \n pouvoir Transformation, \n construis le temple niveau 3.  \n";
		}
		else if (this.IdQuest == 36)
		{
			this.text_temp_quest = "Le nouveau pouvoir : \n BANKAI est pret !\n Transforme un villageois en \n Super héros. Attention :\n le résultat est très variable.  \n";
		}
		else if (this.IdQuest == 37)
		{
			this.text_temp_quest = "Dorénavant, la flèche \n d'aide n'apparaitra plus !\n Et oui, tu es un pro maintenant !\n Mission: améliore \nle stock de pierre.";
		}
		else if (this.IdQuest == 38)
		{
			this.text_temp_quest = "La mission, si tu l'acceptes, \n jeune dieu,\n est d'avoir 10 villageois.\n (Améliore peut-etre une maison).";
			if (GameObject.Find("Esprit") == null)
			{
				Nombre_Habitants.New_Villageois("Esprit", "Esprit", 50, 1f, 40, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\nJe te donne un Esprit Rare \n pour t'aider  !";
			}
		}
		else if (this.IdQuest == 39)
		{
			this.text_temp_quest = "Le batiment de recherche, \n m'interesse beaucoup !\n Mais avant :\n Améliore le marché.";
		}
		else if (this.IdQuest == 40)
		{
			this.text_temp_quest = "Construis\n le batiment de recherche, \nil te permet de faire beaucoup\n d'améliorations dans ton village \n (énergie,force,vitesse...)";
		}
		else if (this.IdQuest == 41)
		{
			this.text_temp_quest = "Maintenant, fais une recherche. \n Choisis celle que tu veux,\n mais je pense que\n l'énergie et la force \n seront trés bénéfiques pour  \nla prosperité de ton village.";
		}
		else if (this.IdQuest == 42)
		{
			// Range with int arguments excludes the maximum, so hazard is 1, 2 or 3, and exactly
			// one closing message is picked.
			int hazard = UnityEngine.Random.Range(1, 4);
			if (hazard == 1)
			{
				this.text_temp_quest = "Maintenat que tu as les bases\n de la gestion,\n je te laisse continuer\n à agrandir ton village. \nEssaie d'avoir + de 15 villageois.";
			}
			if (hazard == 2)
			{
				this.text_temp_quest = "Il n'y plus de quetes\n pour le moment. \nEncourage Celtic Village\n, en notant le jeu sur\n Google Play.";
			}
			if (hazard == 3)
			{
				this.text_temp_quest = "Merci d'avoir joué \n à Celtic Village II. \nBeaucoup des mises à jour \n arrivent prochainement !\nSi tu aimes, note le jeu.";
			}
		}
		// Both text methods end by pushing the buffer to the TextMesh, so every path updates the
		// display.
		this.textQuest1.GetComponent<TextMesh>().text = this.text_temp_quest;
	}

	/// <summary>
	/// English version of update_text_quest. It has the same step numbers and the same side
	/// effects, spawn calls and numbers, so a change to one step must be made in both methods.
	/// Update picks between them with SauvegardeScript.Langue.
	/// </summary>
	public void update_text_quest_en()
	{
		if (this.IdQuest == 0)
		{
			this.text_temp_quest = "Hello Master, \n Choose a job for the villagers  \n Touch the villager \n under the yellow arrow..";
		}
		else if (this.IdQuest == 1)
		{
			this.text_temp_quest = "Very well. \n Now harvest some stone \n as this resource helps \n build your village.";
		}
		else if (this.IdQuest == 2)
		{
			this.text_temp_quest = "Easy, isn't it? \n Click on the next villager, \n to choose a new profession.";
		}
		else if (this.IdQuest == 3)
		{
			this.text_temp_quest = "This time, \n it will be a lumberjack. \n You can change \n their job later on.";
		}
		else if (this.IdQuest == 4)
		{
			this.text_temp_quest = "Choose this villager: \n Look at his statistics \n on bottom left corner, \n he is strong \n but not very fast.";
		}
		else if (this.IdQuest == 5)
		{
			this.text_temp_quest = "Food is very important, \n send him fishing, \n this ressource will feed \n your villagers.";
		}
		else if (this.IdQuest == 6)
		{
			this.text_temp_quest = "Moves the map, \n to the indicated spot. \n Click to build the tent.\nCheck that you have \n enough ressources";
		}
		else if (this.IdQuest == 7)
		{
			this.text_temp_quest = "Good job! \n Once the tent is finished, \n you can add a new villager.\nClick on this button \n to welcome a new villager";
		}
		else if (this.IdQuest == 8)
		{
			this.text_temp_quest = "You have enough food \n to accommodate a new \n villager. \nClick on this button.";
		}
		else if (this.IdQuest == 9)
		{
			this.text_temp_quest = "Find the new villager \n in the rest area \nand give him a profession";
		}
		else if (this.IdQuest == 10)
		{
			this.text_temp_quest = "You win some divine points.\n Use them to give new powers\n to the villagers. \n Choose this villager: ";
			Nombre_divins.quantity = 80;
			Nombre_divins.AddPoint(0);
			SpecialEffectsHelper.Instance.F_LightEffect(this.ZonePtsDivins.transform.position, this.ZonePtsDivins.transform);
			this.backIn = "Affiche";
			this.AngelInfo.transform.localPosition = new Vector3(10f, this.myposOK.y, this.myposOK.z);
			this.target = new Vector3(-1f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
		}
		else if (this.IdQuest == 11)
		{
			this.text_temp_quest = "Click on the icon power, \nit allows you to switch to \n the list of powers available.";
		}
		else if (this.IdQuest == 12)
		{
			this.text_temp_quest = "Speed Power: \n improves the walking and\n harvest speed. Click on it.\n (Duration of power: " + Nombre_Habitants.timer_Spell + "Sec)";
		}
		else if (this.IdQuest == 13)
		{
			this.text_temp_quest = "My favorite power!! \nTurns a villager into a giant.\n This allows him to harvest more.";
		}
		else if (this.IdQuest == 14)
		{
			this.text_temp_quest = "Win divine points \n with prayer. \n This requires you to build: \n The temple";
		}
		else if (this.IdQuest == 15)
		{
			this.text_temp_quest = "Well done! \nNow, you'll need my help.\n Find me in the rest area,\n and send me pray";
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 20, 2f, 52, 100, 0f, 0f, "repos", 0, 0);
			}
		}
		else if (this.IdQuest == 16)
		{
			this.text_temp_quest = "Oh no! There are no more\n resources for this tree;\n but thanks to my magic \nwe can replenish it.\n Click to restore it!";
			GameObject arbre = GameObject.Find("Arbre0");
			ArbreScript arbreScript = arbre.gameObject.GetComponent<ArbreScript>();
			arbreScript.ressources_dispo = -1;
			arbreScript.animation_arbre();
			SpecialEffectsHelper.Instance.F_LightEffect(this.ZonePtsDivins.transform.position, this.ZonePtsDivins.transform);
			Nombre_divins.AddPoint(90);
			if (Nombre_divins.quantity > 150)
			{
				Nombre_divins.quantity = 150;
			}
		}
		else if (this.IdQuest == 17)
		{
			this.text_temp_quest = "Build the stone storage area.\n It increases \n the storage quantity ";
		}
		else if (this.IdQuest == 18)
		{
			this.text_temp_quest = "Build the 2nd tent \n in order to add \n a new villager \n who will help harvest.";
		}
		else if (this.IdQuest == 19)
		{
			this.text_temp_quest = "Nice! \n Now, increase the wood storage. \n Easy, right?";
		}
		else if (this.IdQuest == 20)
		{
			this.text_temp_quest = "We need a \n larger food stock.\n The rain increases \nthe villagers' food consumption.";
			GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
			FleauxScript fleauxScript = FLEAUX.gameObject.GetComponent<FleauxScript>();
			fleauxScript.active_Fleau("pluie");
		}
		else if (this.IdQuest == 21)
		{
			this.text_temp_quest = "We have enough storage\nto improve our homes.\n Build a House \n and do not forget to add \n a new villager.";
		}
		else if (this.IdQuest == 22)
		{
			this.text_temp_quest = "Continue with the 2nd house.\nAnd do not forget to add \n a new villager.";
		}
		else if (this.IdQuest == 23)
		{
			this.text_temp_quest = "I feel a great plague\n approaching!\n Get ready by accumulating \n 100 divine points.";
		}
		else if (this.IdQuest == 24)
		{
			this.text_temp_quest = "Oh no! There is a fire \n in the Marketplace.\n All the wood is in smoke. \nQuick, click on it \n to extinguish";
			GameObject FLEAUX = GameObject.Find("EVENT_FLEAUX");
			FleauxScript fleauxScript = FLEAUX.gameObject.GetComponent<FleauxScript>();
			fleauxScript.active_Fleau("fire");
		}
		else if (this.IdQuest == 25)
		{
			this.text_temp_quest = "Oh God, \n this fire has consumed\n almost all our wood.\n Harvest 350 Wood";
		}
		else if (this.IdQuest == 26)
		{
			this.text_temp_quest = "Your town is fine. \n But I enjoy the prayers. \n Get 350 divine points \n And I'll come back to help you";
		}
		else if (this.IdQuest == 27)
		{
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 20, 2f, 51, 100, 0f, 0f, "repos", 0, 0);
			}
			this.text_temp_quest = "As you can see, \n the next house level \n requires to improve the market. \n Start with the wood storage";
		}
		else if (this.IdQuest == 28)
		{
			this.text_temp_quest = "We continue our progress\n to a prosperus village.\n Improve the stone storage";
		}
		else if (this.IdQuest == 29)
		{
			this.text_temp_quest = "All the villagers need \n more food.\n Get 500 food. \nImprove the farm if necessary";
		}
		else if (this.IdQuest == 30)
		{
			this.text_temp_quest = "I'm working on \n a new power, \n but I need more \n storage capacity.\n Improve the temple.";
			if (GameObject.Find("Esprit") == null)
			{
				Nombre_Habitants.New_Villageois("Esprit", "Esprit", 30, 2f, 30, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\n *Gift : a spirit in your village*";
			}
		}
		else if (this.IdQuest == 31)
		{
			this.text_temp_quest = "I have improved your \nStrengh power by 10. \n Update the Market, \n it will unlock \n the next levels for \n the houses and the temple.";
			Nombre_Habitants.BonusSpellForce = 20;
			Nombre_Habitants.PrixSpellForce = 20 + Nombre_Habitants.BonusSpellForce;
			GameObject.Find("forceprix1").GetComponent<TextMesh>().text = "-" + Nombre_Habitants.PrixSpellForce;
			GameObject.Find("forceprix0").GetComponent<TextMesh>().text = "-" + Nombre_Habitants.PrixSpellForce;
		}
		else if (this.IdQuest == 32)
		{
			this.text_temp_quest = "The new house levels are \n unlocked. \n Build Level 3 \n for this house.";
			if (GameObject.Find("Angel") == null)
			{
				Nombre_Habitants.New_Villageois("Angel", "Bonus2", 40, 1f, 41, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\n *** I come to help you ***!";
			}
		}
		else if (this.IdQuest == 33)
		{
			this.text_temp_quest = "Continue upgrading the houses: \n build the Level 3 for this one";
			if (Nombre_divins.quantity < 100)
			{
				Nombre_divins.AddPoint(100);
				this.text_temp_quest += "\n *** A small gift: divine points \n for the spells ***!";
			}
		}
		else if (this.IdQuest == 34)
		{
			this.text_temp_quest = "I encourage you to upgrade\n the wood storage. \n It will be very useful\n fot the furture constructions.";
			if (Nombre_divins.quantity < 100)
			{
				Nombre_divins.AddPoint(150);
				this.text_temp_quest += "\n *** A small gift: divine points \n for the spells ***!";
			}
		}
		else if (this.IdQuest == 35)
		{
			this.text_temp_quest = "Now, \n to unlock the new \n Transformation spell, \n build the level 3 temple.";
		}
		else if (this.IdQuest == 36)
		{
			this.text_temp_quest = "The new spell is ready:\n Bankai transforms a villager \n into a Superhero.\n Warning: \n the outcome may vary";
		}
		else if (this.IdQuest == 37)
		{
			this.text_temp_quest = "From now on,\n the help arrow disappears. \n Oh yes, you're a pro now. \n Mission: improve\nthe stone storage!";
		}
		else if (this.IdQuest == 38)
		{
			this.text_temp_quest = "The mission, should you accept it, \n young god, \n is to have 10 villagers\n (Improve a house, if necessary)";
			if (GameObject.Find("Esprit") == null)
			{
				Nombre_Habitants.New_Villageois("Esprit", "Esprit", 50, 1f, 40, 100, 0f, 0f, "repos", 0, 0);
				this.text_temp_quest += "\nI give you a Rare Spirit \n to help you!";
			}
		}
		else if (this.IdQuest == 39)
		{
			this.text_temp_quest = "The research building \nshould be your next priority.\n But before, \n improve the marketplace";
		}
		else if (this.IdQuest == 40)
		{
			this.text_temp_quest = "Build \n the research building. \nIt allows you to do many \n improvements in your village\n (energy, strength, speed ...)";
		}
		else if (this.IdQuest == 41)
		{
			this.text_temp_quest = "Well done! \n Now start a search! \n Choose the one you want,but \ni think that energy and strength\n will be very beneficial to \nthe prosperity of your village.";
		}
		else if (this.IdQuest == 42)
		{
			int hazard = UnityEngine.Random.Range(1, 4);
			if (hazard == 1)
			{
				this.text_temp_quest = "Now you have the \nbasics of management, \n I let you continue \n expanding your village. \nTry to have over 15 villagers.";
			}
			if (hazard == 2)
			{
				this.text_temp_quest = "There are no more quests \n available at present. \nEncourage Celtic Village II\n by rating the game\n on Google Play";
			}
			if (hazard == 3)
			{
				this.text_temp_quest = "Thank you for playing \n Celtic Village II!\n New updates \n coming soon. \nIf you enjoyed,\n please rate the game!";
			}
		}
		this.textQuest1.GetComponent<TextMesh>().text = this.text_temp_quest;
	}

	/// <summary>
	/// Unity calls this when the object's collider is clicked. Above x 8 the panel counts as hidden
	/// and slides in. Below x 3 it counts as shown and slides out. Between 3 and 8, for example at
	/// x 5 mid-slide, the click only plays the sound.
	/// </summary>
	public void OnMouseDown()
	{
		SoundEffectsHelper.Instance.MakeClicSound();
		Debug.Log("localPosition X" + this.AngelInfo.transform.localPosition.x);
		if (this.AngelInfo.transform.localPosition.x > 8f)
		{
			this.target = new Vector3(-1f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
			this.backIn = "Affiche";
		}
		else if (this.AngelInfo.transform.localPosition.x < 3f)
		{
			this.target = new Vector3(10f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
			this.backIn = "Cache";
		}
	}

	/// <summary>
	/// Runs three parts in order each frame: the auto-hide timer, the slide motion, and the check
	/// for a new quest step.
	/// </summary>
	private void Update()
	{
		// The non-zero check and the reset to 0 make the hide fire once per deadline. Start and
		// step changes re-arm it with Time.time + 20.
		if (this.TIME_AFFICHE < Time.time && this.TIME_AFFICHE != 0f)
		{
			this.target = new Vector3(10f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
			this.backIn = "Cache";
			this.TIME_AFFICHE = 0f;
		}
		if (this.backIn != string.Empty)
		{
			// Moves the panel a fraction of the way toward target each frame while a slide is
			// active.
			this.AngelInfo.transform.localPosition = Vector3.SmoothDamp(this.AngelInfo.transform.localPosition, this.target, ref this.velocity, this.smoothTime);
			// Hiding ends once x passes 9, one unit short of the target 10. Clearing backIn stops
			// the SmoothDamp calls, so the panel rests there.
			if (this.AngelInfo.transform.localPosition.x > 9f && this.backIn == "Cache")
			{
				Debug.Log(this.AngelInfo.transform.localPosition.x + "Mouvement 1 Angel" + this.backIn);
				this.backIn = string.Empty;
			}
			else if (this.AngelInfo.transform.localPosition.x < -1f && this.backIn == "Affiche")
			{
				Debug.Log(this.AngelInfo.transform.localPosition.x + "Mouvement 2 Angel" + this.backIn);
				this.backIn = string.Empty;
			}
		}
		// A mismatch means NextQuest ran, or this is the first frame since IdQuest started at -1.
		if (Quest_bt_script.Quest_current != this.IdQuest)
		{
			if (this.IdQuest != -1)
			{
				// Restarts the 20 second auto-hide and aims the panel at the shown position.
				this.TIME_AFFICHE = Time.time + 20f;
				this.target = new Vector3(-1f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
				Debug.Log("POS X " + this.AngelInfo.transform.localPosition.x + "BAKCKCK IN " + this.backIn);
				// When the panel is already at or left of x 0, it is moved 1 to the right so it
				// slides back in. For example, -1 becomes 0 and then returns toward -1.
				if (this.AngelInfo.transform.localPosition.x <= 0f)
				{
					this.AngelInfo.transform.localPosition = new Vector3(this.AngelInfo.transform.localPosition.x + 1f, this.AngelInfo.transform.localPosition.y, this.AngelInfo.transform.localPosition.z);
				}
				this.backIn = "Affiche";
				// Completion effect at the quest icon plus a sound. The -1 check above keeps these
				// from playing on the first render after loading.
				SpecialEffectsHelper.Instance.F_QUESTOK(this.IconeQuest.transform.position);
				SoundEffectsHelper.Instance.MakeQuestOKSound();
			}
			// Concatenating with the empty string turns the step number into its decimal text for
			// the "NumQuest" label.
			GameObject.Find("NumQuest").GetComponent<TextMesh>().text = string.Empty + Quest_bt_script.Quest_current;
			// The new step is saved as soon as it is detected, before its text and side effects
			// run.
			PlayerPrefs.SetInt("QuestID", Quest_bt_script.Quest_current);
			// Must be set before the text method is called, because both text methods branch on
			// IdQuest, not on Quest_current.
			this.IdQuest = Quest_bt_script.Quest_current;
			// Any language value other than "French" gets the English texts.
			if (SauvegardeScript.Langue != "French")
			{
				this.update_text_quest_en();
			}
			else
			{
				this.update_text_quest();
			}
		}
	}
}
