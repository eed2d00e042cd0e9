/*
 * Tests building a house and levelling it, and the refusals for lack of resources, market level,
 * friends or top level. Also covers a villager bought for food and the god building with the reset
 * after it. Each test seeds a village through Jeu.Village and taps objects by name with Jeu.Jouer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Building and upgrading, new villagers, the reset and the god building.</summary>
public class ConstructionTest
{
	[Fact]
	public void UneMaisonSeConstruitEtAugmenteLaPopulation()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("bois", 500), ("pierres", 500));
			jeu.Jouer("click maison1");
			Assert.Equal("House for \n your villagers", Jeu.Texte("Info_Bat", "texttop"));
			Assert.Equal("x90", Jeu.Texte("Info_Bat", "TextPrixBois"));
			Assert.Equal("0", Jeu.Texte("Info_Bat", "TextLvlBat"));
			// Building costs 90 wood and 90 stone, so 500 - 90 = 410 of each, and the output shows
			// a progress percentage.
			string sortie = jeu.Jouer("click Info_Bat");
			Assert.Equal(410, Nombre_bois.quantity);
			Assert.Equal(410, Nombre_pierres.quantity);
			Assert.Contains("%", sortie);
			// After 15 seconds the house is at level 1: the population cap is 4, 20 XP is gained,
			// and maison1 = 1 is saved.
			jeu.Jouer("wait 15");
			Assert.Equal(1, Jeu.Script<Zone_BatimentsScript>("maison1").lvl_bat);
			Assert.Equal(4, Nombre_Habitants.quantity_max);
			Assert.Equal(20, Nombre_lvlxp.xp);
			Assert.Equal("Construction \n completed !", WarningBulle.texto);
			Assert.Equal(1, PlayerPrefs.GetInt("maison1"));
		}
	}

	[Fact]
	public void LesRefusDeConstruction()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			// The default 80 wood is below the price of 90, so nothing is spent and both price
			// texts turn red.
			jeu.Jouer("click maison1", "click Info_Bat");
			Assert.Equal(80, Nombre_bois.quantity);
			foreach (Transform t in Jeu.Objet("Info_Bat").transform)
				if (t.name == "TextPrixBois" || t.name == "TextPrixPierre") Assert.Equal(Color.red, t.GetComponent<TextMesh>().color);

			// The market's level does not allow the next level: the panel ignores taps.
			jeu.Village(("QuestID", 42), ("bois", 5000), ("pierres", 5000), ("maison1", 2));
			jeu.Jouer("click maison1");
			Assert.Equal("Locked", Jeu.Texte("Info_Bat", "TextBatAchat"));
			Assert.Contains("nothing to tap", jeu.Jouer("click Info_Bat"));

			// The last level needs five friends; the top level is the end.
			jeu.Village(("QuestID", 42), ("maison1", 6));
			jeu.Jouer("click maison1");
			Assert.Contains("You need 5 friends", Jeu.Texte("Info_Rien", "texttop"));
			jeu.Village(("QuestID", 42), ("maison1", 7));
			jeu.Jouer("click maison1");
			Assert.Contains("maximum level", Jeu.Texte("Info_Rien", "texttop"));
		}
	}

	[Fact]
	public void UnNouveauVillageoisArriveContreDeLaNourriture()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("maison1", 1));
			// The villager costs 27 food: 90 - 27 = 63, the population goes from 3 to 4, and 6 XP
			// is gained.
			string prix = jeu.Jouer("click AddNewVillagois");
			Assert.Contains("TextPrixNourritureNewHab: x27", prix);
			// A new villager starts with the village's maximum health.
			Nombre_Habitants.VieMax = 120;
			string sortie = jeu.Jouer("click Menu_NewVillageois");
			Assert.Contains(PlayerLoop.Objets, g => g.tag == "Player" && g.GetComponent<ScriptVillageois>().vie == 120);
			Assert.Equal(63, Nombre_nourritures.quantity);
			Assert.Equal(4, Nombre_Habitants.quantity);
			Assert.Equal(6, Nombre_lvlxp.xp);
			Assert.Contains("WarningInfo: Welcome to", sortie);
			Assert.Equal(4, PlayerLoop.Objets.Count(g => g.tag == "Player"));

			// At the cap: a sad effect and nothing paid.
			jeu.Jouer("click AddNewVillagois", "click Menu_NewVillageois");
			// A house at level 1 caps the population at 4, so the second purchase leaves the food
			// at 63.
			Assert.Equal(63, Nombre_nourritures.quantity);
			Assert.Contains(PlayerLoop.Objets, g => g.name == "Sad_Object(Clone)");
		}
	}

	[Fact]
	public void LeBatimentDivinEtLaRemiseAZero()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("endurances", 10));
			// The god building fills energy to its maximum and sets wood to 1100, the population
			// cap to 20 and the level to 2.
			jeu.Jouer("click Dieu");
			Assert.Equal(Nombre_endurances.quantity_max, Nombre_endurances.quantity);
			Assert.Equal(1100, Nombre_bois.quantity);
			Assert.Equal(20, Nombre_Habitants.quantity_max);
			Assert.Equal(2, Nombre_lvlxp.lvl);

			// rienfeu quits the game and deletes QuestID, so the next Demarrer begins a new story.
			jeu.Jouer("click rienfeu");
			Assert.True(PlayerLoop.quitte);
			Assert.False(PlayerPrefs.HasKey("QuestID"));
			Assert.Contains("WarningInfo: New Story", jeu.Demarrer());
		}
	}
}
