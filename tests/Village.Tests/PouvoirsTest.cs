/*
 * Tests the three powers bought with divine points, checks that a repeated power is not charged
 * twice, and checks that a refusal shows the sad effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The powers, and their refusals.</summary>
public class PouvoirsTest
{
	/// <summary>
	/// Sad_Object(Clone) is the name Instantiate gives to copies of Sad_Object, so this finds out
	/// whether the sad effect was spawned.
	/// </summary>
	static bool Triste() { return PlayerLoop.Objets.Any(g => g.name == "Sad_Object(Clone)"); }

	[Fact]
	public void VitesseForceEtBankai()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("divins2", 200));
			var kristy = Jeu.Script<ScriptVillageois>("Kristy");
			jeu.Jouer("click Kristy", "click bouton_spell");
			Assert.Equal("pouvoir", Jeu.Script<MenuScript>("Menu_Perso").Menu_current);
			// Speed costs 30 points (200 - 30 = 170) and sets a timer Nombre_Habitants.timer_Spell
			// seconds ahead; a second tap while it runs costs nothing.
			string sortie = jeu.Jouer("click PouvoirSpeed");
			Assert.Equal(170, Nombre_divins.quantity);
			Assert.Equal(1f, kristy.speedbonus);
			Assert.Equal(Time.time + Nombre_Habitants.timer_Spell, kristy.timer_Spell, 0);
			Assert.Contains("info_perso_menu: Kristy / 100 41 Ans / 2.5 0/10", sortie);
			jeu.Jouer("click PouvoirSpeed");
			Assert.Equal(170, Nombre_divins.quantity);

			// Force costs 40 points (170 - 40 = 130), scales Kristy to 1.3 and adds 20 to her bag.
			jeu.Jouer("click PouvoirForce");
			Assert.Equal(130, Nombre_divins.quantity);
			Assert.Equal(1.3f, kristy.transform.localScale.x);
			Assert.Equal(20, kristy.SacMaxBonus);
			jeu.Jouer("click PouvoirForce");
			Assert.Equal(130, Nombre_divins.quantity);

			// The transformation costs 99 points (130 - 99 = 31); tapping it again charges nothing
			// but shows the sad effect.
			jeu.Jouer("click Jeanne", "click bouton_spell", "click PouvoirTransformation");
			Assert.Equal(31, Nombre_divins.quantity);
			Assert.StartsWith("Bankai", Jeu.Objet("Jeanne").GetComponentInChildren<perso3>().persoRessourcesName);
			Assert.False(Triste());
			jeu.Jouer("click PouvoirTransformation");
			Assert.Equal(31, Nombre_divins.quantity);
			Assert.True(Triste());

			// The temple grows meanwhile: back on the jobs, the prayer icon slides to its slot.
			Nombre_divins.quantity_max = 400;
			jeu.Jouer("click bouton_spell", "wait 1", "click Jeanne", "wait 1");
			Assert.Equal(1.6f, Jeu.Objet("bouton_prier").transform.localPosition.x, 1);
		}
	}

	[Fact]
	public void SansAssezDePointsLeMenuDesPouvoirsNeSOuvrePas()
	{
		using (var jeu = new Jeu())
		{
			// 29 points is one short of the 30 that speed costs, so the menu stays on metier and
			// the tap is refused.
			jeu.Village(("QuestID", 42), ("divins2", 29));
			jeu.Jouer("click Kristy", "click bouton_spell");
			Assert.Equal("metier", Jeu.Script<MenuScript>("Menu_Perso").Menu_current);
			jeu.Jouer("click PouvoirSpeed");
			Assert.Equal(29, Nombre_divins.quantity);
			Assert.True(Triste());
		}
	}
}
