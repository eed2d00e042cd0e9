/*
 * Tests restoring an exhausted tree or stone with divine points, and tests the plagues: fire
 * eating wood, rain raising food use, and a plague called when energy crosses 50.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Restoring a resource, and the plagues.</summary>
public class RessourcesTest
{
	[Fact]
	public void UneRessourceEpuiseeSeRestaureContreDesPointsDivins()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("P1", 0), ("A1", 0), ("divins2", 150));
			var pierre = Jeu.Script<PierreScript>("pierres1");
			Assert.True(pierre.collider2D.enabled);
			// Seeded with P1 0, the stone pierres1 has nothing left, and its panel reads 0/500.
			string menu = jeu.Jouer("click pierres1");
			Assert.Contains("Nb_Hab: 0/500", menu);
			Assert.Contains("texttop: Status of stone :", menu);
			// Restoring costs 100 divine points (150 - 100 = 50), refills 500, and turns the
			// stone's collider off.
			jeu.Jouer("click Menu_ressources");
			Assert.Equal(500, pierre.ressources_dispo);
			Assert.Equal(50, Nombre_divins.quantity);
			Assert.False(pierre.collider2D.enabled);

			// Too few points: nothing is paid and the tree stays dead.
			jeu.Jouer("click Arbre1");
			Assert.Equal("Status of tree :", Jeu.Texte("Menu_ressources", "texttop"));
			jeu.Jouer("click Menu_ressources");
			Assert.Equal(0, Jeu.Script<ArbreScript>("Arbre1").ressources_dispo);
			Assert.Equal(50, Nombre_divins.quantity);
		}
	}

	[Fact]
	public void LeFeuBruleLeBoisJusquACeQuOnLEteigne()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 24), ("bois", 500), ("divins2", 150));
			// QuestID 24 opens on a fire, and one second of it burns between 50 and 100 of the 500
			// wood.
			Assert.Equal("fire", FleauxScript.Fleaux_current);
			jeu.Seconde();
			Assert.InRange(Nombre_bois.quantity, 400, 450);
			Assert.Contains("texttop: Building on fire", jeu.Jouer("click hotel_de_ville"));
			// Putting the fire out through the panel costs 100 points and moves the quest to 25.
			jeu.Jouer("click Menu_ressources");
			jeu.Seconde();
			Assert.Equal(string.Empty, FleauxScript.Fleaux_current);
			Assert.Equal(50, Nombre_divins.quantity);
			Assert.Equal(25, Quest_bt_script.Quest_current);
		}
	}

	[Fact]
	public void LaPluieAugmenteLaConsommationPendantUneMinute()
	{
		using (var jeu = new Jeu())
		{
			// At QuestID 20, rain raises food use to 7; 61 seconds and one more step end it and
			// bring the use back to 4.
			jeu.Village(("QuestID", 20), ("lvl", 3));
			Assert.Equal("pluie", FleauxScript.Fleaux_current);
			Assert.Equal(7, Nombre_Habitants.ConsommationNourriture);
			jeu.Jouer("wait 61");
			jeu.Seconde();
			Assert.Equal(string.Empty, FleauxScript.Fleaux_current);
			Assert.Equal(4, Nombre_Habitants.ConsommationNourriture);
		}
	}

	[Fact]
	public void ApresLaQuete31UneEnergieDe50AppelleUnFleau()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("endurances", 51));
			// One crossing of 50 need not call a plague, so energy is reset to 51 and lowered by
			// 1, up to 30 times.
			for (int i = 0; i < 30 && string.IsNullOrEmpty(FleauxScript.Fleaux_current); i++)
			{
				Nombre_endurances.quantity = 51;
				Nombre_endurances.SubPoint(1);
			}
			Assert.Contains(FleauxScript.Fleaux_current, new[] { "froid", "pluie", "fire", "chauve" });
		}
	}
}
