/*
 * Tests the tutorial: quests move on when the asked action is done, quest 16 waits for a restored
 * tree, and quest 15 brings the angel and its sliding panel.
 */
using UnityEngine;
using Xunit;

/// <summary>The tutorial's quests, their texts, their side effects and the arrow.</summary>
public class TutorielTest
{
	[Fact]
	public void LesQuetesAvancentSurLesActionsDemandees()
	{
		using (var jeu = new Jeu("fr_FR.UTF-8"))
		{
			jeu.Demarrer();
			// In French, each villager tapped and each job given moves the quest on; after the
			// three jobs the quest is 6, and it is saved as QuestID.
			Assert.Contains("textQuest1: Trés bien,", jeu.Jouer("click Kristy"));
			jeu.Jouer("click bouton_pierres", "click Jeanne", "click bouton_wood");
			Assert.Contains("textQuest1: La nourriture est très importante,", jeu.Jouer("click Herculy"));
			jeu.Jouer("click bouton_nourritures");
			Assert.Equal(6, Quest_bt_script.Quest_current);
			Assert.Equal(6, PlayerPrefs.GetInt("QuestID"));
			var fleche = Jeu.Objet("fleche").transform;
			// Attendre steps until the arrow is within 0.1 of maison1 in x, with 5 as its limit.
			Assert.True(jeu.Attendre(() => Mathf.Abs(fleche.position.x - Jeu.Objet("maison1").transform.position.x) < 0.1f, 5));
		}
	}

	[Fact]
	public void LaQuete16AvanceQuandLArbreEstRestaure()
	{
		using (var jeu = new Jeu())
		{
			string sortie = jeu.Village(("QuestID", 16), ("divins2", 20));
			Assert.Contains("Click to restore it!", sortie);
			// Arbre0 starts empty at this quest, and restoring it moves the player on to the stone
			// storage quest.
			Assert.Equal(0, Jeu.Script<ArbreScript>("Arbre0").ressources_dispo);
			Assert.Equal(110, Nombre_divins.quantity);
			jeu.Jouer("click Arbre0");
			Assert.Contains("textQuest1: Build the stone storage area.", jeu.Jouer("click Menu_ressources"));
			Assert.Equal(500, Jeu.Script<ArbreScript>("Arbre0").ressources_dispo);
		}
	}

	[Fact]
	public void LaQuete15AmeneLAngeEtLePanneauGlisse()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 15));
			Assert.NotNull(Jeu.Objet("Angel"));
			Transform panneau = Jeu.Objet("AngelInfo").transform;
			// After 21 seconds the panel has slid past x 8, and IconeQuest brings it back below 0
			// within 2 seconds.
			jeu.Jouer("wait 21");
			Assert.True(panneau.localPosition.x > 8);
			jeu.Jouer("click IconeQuest", "wait 2");
			Assert.True(panneau.localPosition.x < 0);
		}
	}
}
