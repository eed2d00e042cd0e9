/*
 * Checks a fresh start: with no saved values, Demarrer opens a new story with the first quest
 * text, three idle villagers and the default stocks. Under a French locale the same texts come out
 * in French.
 */
using UnityEngine;
using Xunit;

public class NouvelleHistoireTest
{
	[Fact]
	public void UnNouveauVillageCommenceAvecTroisVillageoisAuRepos()
	{
		using (var jeu = new Jeu())
		{
			string sortie = jeu.Demarrer();
			Assert.Contains("WarningInfo: New Story", sortie);
			Assert.Contains("textQuest1: Hello Master,", sortie);
			foreach (string ligne in new[] { "Nombre_Habitants: 3/3", "Nombre_bois: 80/100", "Nombre_pierres: 80/100", "Nombre_nourritures: 90/100", "Nombre_divins: 20/100", "Nombre_endurances: 100/100", "Nombre_lvlxp: 1", "EnergieText: Energy" })
				Assert.Contains(ligne, sortie);
			foreach (string nom in new[] { "Kristy", "Jeanne", "Herculy" })
				Assert.Equal(0, Jeu.Script<ScriptVillageois>(nom).moveactif);
			Assert.Empty(PlayerLoop.Erreurs);
		}
	}

	[Fact]
	public void EnFrancaisLesTextesSontFrancais()
	{
		// The string passed to Jeu chooses the locale that the texts follow.
		using (var jeu = new Jeu("fr_FR.UTF-8"))
		{
			string sortie = jeu.Demarrer();
			Assert.Contains("WarningInfo: Nouvelle histoire", sortie);
			Assert.Contains("textQuest1: Bonjour Maitre,", sortie);
			Assert.Contains("TextAmi5: 0/5 amis", sortie);
			Assert.Contains("EnergieText: Energie\n", sortie);
		}
	}
}
