using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Continuing a village, and giving a villager a job.</summary>
public class VillageoisTest
{
	[Fact]
	public void UnVillageoisRecolteLaPierreEtLivreALaMairie()
	{
		using (var jeu = new Jeu())
		{
			jeu.Demarrer();
			string menu = jeu.Jouer("click Kristy");
			Assert.Contains("info_perso_menu: Kristy / 100 41 Ans / 1.5 0/10", menu);
			Assert.Contains("NumQuest: 1", menu);
			jeu.Jouer("click bouton_pierres");
			var kristy = Jeu.Script<ScriptVillageois>("Kristy");
			Assert.Equal("pierres", kristy.metier);
			Assert.True(jeu.Attendre(() => Nombre_pierres.quantity > 80, 40));
			Assert.Equal(90, Nombre_pierres.quantity);
			Assert.Equal(86, Nombre_nourritures.quantity);
			Assert.Equal(99, Nombre_endurances.quantity);
			Assert.Equal(1, Nombre_lvlxp.xp);
			Assert.Equal(489, Jeu.Script<PierreScript>("pierres2").ressources_dispo);
			// Back to the stone for the next bag.
			Assert.True(jeu.Attendre(() => kristy.Sac > 0, 20));
			Assert.Empty(PlayerLoop.Erreurs);
		}
	}

	[Fact]
	public void ChaqueMetierLivreSaRessource()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("divins2", 20));
			jeu.Jouer("click Kristy", "click bouton_wood", "click Jeanne", "click bouton_nourritures");
			Nombre_divins.quantity_max = 300;
			jeu.Jouer("click Herculy", "click bouton_prier");
			Assert.True(jeu.Attendre(() => Nombre_bois.quantity > 80 && Nombre_nourritures.quantity > 90 - 12 && Nombre_divins.quantity > 20, 60));
			Assert.Equal("gauche", Jeu.Script<ScriptVillageois>("Jeanne").directionString);
		}
	}

	[Fact]
	public void LesRefus()
	{
		using (var jeu = new Jeu())
		{
			// With no energy the job is not given, and a tired-villagers notice shows.
			jeu.Village(("QuestID", 42), ("endurances", 0));
			string sortie = jeu.Jouer("click Kristy", "click bouton_wood");
			Assert.Equal("repos", Jeu.Script<ScriptVillageois>("Kristy").metier);
			Assert.Matches("WarningInfo: (Your villagers are tired|You need more energy|You win 1 energy|The villagers need to rest)", sortie);

			// A full store sends the villager to rest instead of working.
			jeu.Village(("QuestID", 42), ("endurances", 100), ("bois", 101));
			jeu.Jouer("click Kristy", "click bouton_wood");
			var kristy = Jeu.Script<ScriptVillageois>("Kristy");
			Assert.True(jeu.Attendre(() => kristy.metier == "repos", 10));
			Assert.True(jeu.Attendre(() => kristy.moveactif == 0, 30));
			Assert.Equal(101, Nombre_bois.quantity);

			// A full food store: the fisher frowns (and the store sends him to rest at the spot).
			jeu.Village(("QuestID", 42), ("bois", 80), ("nourritures", 101));
			jeu.Jouer("click Jeanne", "click bouton_nourritures");
			Assert.Contains(Jeu.Objet("Jeanne").transform.Cast<Transform>(), t => t.name == "PrefabEnerv(Clone)");

			// A used-up resource is left for another: Kristy passes the empty stone for the next one.
			jeu.Village(("QuestID", 42), ("bois", 80), ("P2", 0));
			jeu.Jouer("click Kristy", "click bouton_pierres");
			Assert.True(jeu.Attendre(() => Jeu.Script<PierreScript>("pierres1").ressources_dispo < 500, 30));
			Assert.Equal(0, Jeu.Script<PierreScript>("pierres2").ressources_dispo);
		}
	}

	[Fact]
	public void UnVillageContinueApresUnRedemarrage()
	{
		using (var jeu = new Jeu())
		{
			jeu.Demarrer();
			jeu.Jouer("click Kristy", "click bouton_wood", "wait 5", "click Nombre_lvlxp");
			Vector3 place = Jeu.Objet("Kristy").transform.position;
			jeu.Quitter();
			PlayerPrefs.SetInt("endurances", 50);
			PlayerPrefs.SetInt("maison1", 1);
			PlayerPrefs.SetInt("id2", 1);
			PlayerPrefs.SetString("sysString", System.DateTime.Now.AddMinutes(-11).ToBinary().ToString());
			PlayerPrefs.Save();
			string sortie = jeu.Demarrer();
			var kristy = Jeu.Script<ScriptVillageois>("Kristy");
			Assert.Equal("bois", kristy.metier);
			Assert.InRange(kristy.transform.position.x, place.x - 0.5f, place.x + 0.5f);
			Assert.Equal(new[] { "Herculy", "Jeanne", "Kristy" }, PlayerLoop.Objets.Where(g => g.tag == "Player").Select(g => g.name).OrderBy(n => n));
			Assert.Contains("NumQuest: 2", sortie);
			Assert.Equal(52, Nombre_endurances.quantity);
			Assert.Equal(4, Nombre_Habitants.quantity_max);
			Assert.Equal(1.2f, Nombre_Habitants.Vitesse, 3);

			// A villager in slot 11 keeps its name when the one in slot 1 saves.
			jeu.Quitter();
			SauvegardeScript.SaveStringArray("11", new[] { "Paul", "male1", "10", "1", "30", "100", "3", "-0.35", "repos", "0", "11" });
			PlayerPrefs.Save();
			jeu.Demarrer();
			jeu.Jouer("click Kristy", "click bouton_pierres");
			jeu.Quitter();
			jeu.Demarrer();
			Assert.NotNull(Jeu.Objet("Paul"));
		}
	}
}
