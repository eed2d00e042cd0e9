/*
 * Tests the wheat field's daily harvest, camera dragging within its limits, and panels closing.
 * Also covers villagers leaving, starving or losing life, the sprite and hover looks, the
 * plug-in's warning and the warning bubble's slide. Panneau reads the first TextMesh found under
 * Info_Rien, looking at the object first and then its children, depth first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The daily wheat, the map and panels, villagers' lives, and what the player sees.</summary>
public class VieTest
{
	static string Panneau() { return Jeu.Objet("Info_Rien").GetComponentInChildren<TextMesh>().text; }

	[Fact]
	public void LeBleDonneDeLaNourritureUneFoisParJour()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			jeu.Jouer("click Champble");
			Assert.Equal("Wheat field \n required farm level 4", Panneau());

			// With Réserve_nourritures 4, the field gives between 290 and 490 food, and the day is
			// stored as the number of days since DateTime.MinValue.
			jeu.Village(("QuestID", 42), ("Réserve_nourritures", 4));
			jeu.Jouer("click Champble");
			Assert.InRange(Nombre_nourritures.quantity, 290, 490);
			Assert.Equal((DateTime.Today - DateTime.MinValue).Days, PlayerPrefs.GetInt("bleDay"));
			int nourriture = Nombre_nourritures.quantity;
			// A second tap on the same day finds bleDay equal to today and leaves the food
			// unchanged.
			jeu.Jouer("click Champble");
			Assert.Equal("Wheat growing, \n come back tomorrow", Panneau());
			Assert.Equal(nourriture, Nombre_nourritures.quantity);
		}
	}

	[Fact]
	public void LaCarteSeDeplaceDansSesLimitesEtLesPanneauxSeFerment()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			jeu.Jouer("click Kristy", "wait 1");
			Assert.Equal(-2.5f, Jeu.Objet("bouton_wood").transform.localPosition.y, 1);
			// Dragging from (400, 240) to (300, 200) moves the camera to about (2.08, 0.83), and
			// the job buttons slide from -2.5 to -4.
			jeu.Jouer("drag 400 240 300 200", "wait 1");
			Transform camera = Jeu.Objet("Camera").transform;
			Assert.Equal(2.08f, camera.position.x, 1);
			Assert.Equal(0.83f, camera.position.y, 1);
			Assert.Equal(-4f, Jeu.Objet("bouton_wood").transform.localPosition.y, 1);
			// A drag far past the edge stops the camera at its limits, 4.5 and 4.2.
			jeu.Jouer("drag 400 240 0 0");
			Assert.Equal(4.5f, camera.position.x);
			Assert.Equal(4.2f, camera.position.y);

			// Closing the shop sends Menu_Achat back to y -10 and the camera back to x 0.
			jeu.Jouer("click Bt_Shop", "click CroixMenu_Achat");
			Assert.Equal(-10, Jeu.Objet("Menu_Achat").transform.position.y);
			Assert.Equal(0, camera.position.x);

			Vector3 avant = Jeu.Objet("Drapeau").transform.position;
			// The flag is dragged 48 pixels left from its screen point; its new screen x must fall
			// within 10 pixels of that, and the drag lock must be released.
			Vector3 ecran = camera.GetComponent<Camera>().WorldToScreenPoint(avant);
			jeu.Jouer("drag " + ecran.x + " " + ecran.y + " " + (ecran.x - 48) + " " + ecran.y + " Drapeau");
			Assert.InRange(camera.GetComponent<Camera>().WorldToScreenPoint(Jeu.Objet("Drapeau").transform.position).x, ecran.x - 58, ecran.x - 38);
			Assert.Equal(0, Draganddrop.lockmoving);
		}
	}

	[Fact]
	public void UnVillageoisPartALaFinDeSaVieOuMeurtDeFaim()
	{
		using (var jeu = new Jeu())
		{
			// These two saved values make Kristy leave and Jeanne starve within 0.1 seconds; one
			// villager remains, and the key VillageoisArray:String:L:1 is removed.
			jeu.Village(("QuestID", 42), ("VillageoisArray:String:14", "60"), ("VillageoisArray:String:25", "0"));
			jeu.Jouer("wait 0.1");
			Assert.Null(Jeu.Objet("Kristy"));
			Assert.Null(Jeu.Objet("Jeanne"));
			Assert.Equal(1, Nombre_Habitants.quantity);
			Assert.False(PlayerPrefs.HasKey("VillageoisArray:String:L:1"));
			Assert.Equal("Jeanne die by starving !", WarningBulle.texto);

			// One fed from an empty store loses life.
			jeu.Village(("QuestID", 42), ("nourritures", -1));
			var herculy = Jeu.Script<ScriptVillageois>("Herculy");
			jeu.Jouer("click Herculy", "click bouton_nourritures");
			// Herculy's life falls by 4, from 100 to 96, within the wait's limit of 60.
			Assert.True(jeu.Attendre(() => herculy.vie < 100, 60));
			Assert.Equal(96, herculy.vie);

		}
		using (var jeu = new Jeu())
		{
			// One that leaves while working frees its tree.
			jeu.Village(("QuestID", 42), ("nourritures", 90), ("VillageoisArray:String:12", "500"), ("VillageoisArray:String:14", "59"));
			// Kristy works Arbre1 and takes its one free place; when she leaves 55 seconds later,
			// the place is free again.
			jeu.Jouer("click Kristy", "click bouton_wood", "wait 10");
			var arbre = Jeu.Script<ArbreScript>("Arbre1");
			Assert.Equal(0, arbre.place_dispo);
			jeu.Jouer("wait 55");
			Assert.Null(Jeu.Objet("Kristy"));
			Assert.Equal(1, arbre.place_dispo);
		}
	}

	[Fact]
	public void CeQueVoitLeJoueur()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			var corps = Jeu.Objet("Kristy").GetComponentInChildren<perso3>();
			jeu.Jouer("click Kristy", "click bouton_wood", "wait 1");
			// After one second of work the body uses the femme4 texture, with tile scale (0.143,
			// 0.25) and a y offset of 0.25.
			Assert.Equal(new Vector2(0.143f, 0.25f), corps.renderer.material.mainTextureScale);
			Assert.Equal(0.25f, corps.renderer.material.mainTextureOffset.y);
			Assert.Equal("femme4", corps.renderer.material.mainTexture.name);

			GameObject shop = Jeu.Objet("Bt_Shop");
			// Diffuser sends the mouse messages directly: entering tints the shop button, and
			// exiting sets it back to white.
			PlayerLoop.Diffuser(shop, "OnMouseEnter");
			Assert.Equal(new Color(1, 169 / 255f, 169 / 255f), shop.renderer.material.color);
			PlayerLoop.Diffuser(shop, "OnMouseExit");
			Assert.Equal(Color.white, shop.renderer.material.color);

			// Outside Android, the plug-in's example warns once a start.
			var journal = new System.IO.StringWriter();
			System.IO.TextWriter erreur = Console.Error;
			// Console.Error is swapped for a StringWriter around one Demarrer and restored in
			// finally; exactly one captured line must carry the Android warning.
			Console.SetError(journal);
			try { jeu.Demarrer(); }
			finally { Console.SetError(erreur); }
			Assert.Single(journal.ToString().Split('\n'), l => l.Contains("will only work on Real Android Device"));

			Transform bulle = Jeu.Objet("WarningBulle").transform;
			// The bubble reaches x -5.8 within 5 seconds of a message and -10.4 twenty seconds
			// later.
			WarningBulle.actualisation_info("test", Color.red);
			jeu.Jouer("wait 5");
			Assert.Equal(-5.8f, bulle.localPosition.x, 1);
			jeu.Jouer("wait 20");
			Assert.Equal(-10.4f, bulle.localPosition.x, 1);
		}
	}
}
