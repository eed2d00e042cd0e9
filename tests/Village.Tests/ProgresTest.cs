/*
 * Tests energy coming back over time, research bought with research points, the market level that
 * research needs, and levelling up from XP.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Energy, research, level and XP.</summary>
public class ProgresTest
{
	[Fact]
	public void LEnergieRevientToutesLesCinqMinutes()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("endurances", 0));
			jeu.Seconde();
			// With 0 energy the counter shows the time left as minutes and seconds, beginning 4:5
			// or 4:6.
			Assert.Matches("^4:[56][0-9]$", Jeu.Objet("Nombre_endurances").GetComponent<TextMesh>().text);
			// Moving the saved time stamp, kept in DateTime.ToBinary form, five minutes back makes
			// the next second give back one point.
			PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-5).ToBinary().ToString());
			jeu.Seconde();
			Assert.Equal(1, Nombre_endurances.quantity);

			// A level-up under 75 energy gives 25.
			Nombre_lvlxp.AddPoint(Nombre_lvlxp.xpnext + 1);
			// AddPoint(xpnext + 1) is sure to level up once, and 1 + 25 = 26.
			Assert.Equal(26, Nombre_endurances.quantity);
		}
	}

	[Fact]
	public void UneRechercheSePaieEnPointsDeRecherche()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("Recherche", 1), ("hotel_de_ville", 3), ("Pts_techno", 3));
			jeu.Jouer("click Recherche");
			Assert.Equal("Level : 0/3", Jeu.Texte("bouton_tech1", "niveau"));
			Assert.Equal("X3", Jeu.Objet("PtsTechno").GetComponent<TextMesh>().text);
			// The first research at level 1 costs 2 points (3 - 2 = 1), is saved as id0 = 1, and
			// raises maximum energy to 120.
			jeu.Jouer("click bouton_tech1");
			Assert.True(Jeu.Objet("boutonmetier").collider2D.enabled);
			jeu.Jouer("click boutonmetier");
			Assert.Equal(1, PlayerPrefs.GetInt("id0"));
			Assert.Equal(1, Nombre_lvlxp.Pts_techno);
			Assert.Equal(120, Nombre_endurances.quantity_max);
			Assert.Equal("Level : 1/3", Jeu.Texte("bouton_tech1", "niveau"));

			// Too few points for the next level: nothing changes.
			jeu.Jouer("click bouton_tech1", "click boutonmetier");
			Assert.Equal(1, PlayerPrefs.GetInt("id0"));
			jeu.Jouer("click Text4");
			Assert.False(Jeu.Objet("Validation1").renderer.enabled);

			// The next page holds the fourth research: a new stone.
			PlayerPrefs.SetInt("id3", 1);
			Nombre_lvlxp.Pts_techno = 4;
			jeu.Jouer("click bt_next", "click bouton_tech4", "click boutonmetier");
			Assert.Equal(2, PlayerPrefs.GetInt("id3"));
			Assert.True(Jeu.Objet("pierres4").renderer.enabled);

			// Each research counts its bonus once, and the hidden first page takes no taps.
			Nombre_lvlxp.Pts_techno = 6;
			jeu.Jouer("click bouton_tech5", "click boutonmetier");
			// Research 5 sets life expectancy to 65; bouton_tech2 is on the previous page and
			// cannot be tapped until bt_previous shows it.
			Assert.Equal(65, Nombre_Habitants.EsperanceVie);
			Assert.Contains("nothing to tap: bouton_tech2", jeu.Jouer("click bouton_tech2"));
			jeu.Jouer("click bt_previous", "click bouton_tech2", "click boutonmetier", "click bouton_tech3", "click boutonmetier");
			Assert.Equal(15, Nombre_Habitants.SacMax);
			Assert.Equal(1.2f, Nombre_Habitants.Vitesse, 3);
		}
	}

	[Fact]
	public void LaRechercheDemandeLeMarcheNiveau3()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("bois", 9000), ("pierres", 9000));
			jeu.Jouer("click Recherche");
			// Without a market at level 3 the research building shows Locked, and its panel stays
			// off screen at y -10.
			Assert.Equal("Locked", Jeu.Texte("Info_Bat", "TextBatAchat"));
			Assert.Equal(-10, Jeu.Objet("Info_technologie").transform.position.y);
		}
	}

	[Fact]
	public void LeNiveauMonteAvecLXP()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("xp", 100));
			// From 100 XP, 102 is still level 1; 103 reaches level 2 with 1 XP carried over and a
			// next threshold of 108.
			Nombre_lvlxp.AddPoint(2);
			Assert.Equal(1, Nombre_lvlxp.lvl);
			Nombre_lvlxp.AddPoint(1);
			Assert.Equal(2, Nombre_lvlxp.lvl);
			Assert.Equal(1, Nombre_lvlxp.xp);
			Assert.Equal(108, Nombre_lvlxp.xpnext);
			// Tapping the level counter prints the level, the XP and the research points.
			string sortie = jeu.Jouer("click Nombre_lvlxp");
			Assert.Contains("textlvl: level : 2", sortie);
			Assert.Contains("textxp: Exp : 1 / 108", sortie);
			Assert.Contains("textgem: pts of research : 1", sortie);
		}
	}
}
