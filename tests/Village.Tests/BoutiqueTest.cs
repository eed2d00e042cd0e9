/*
 * Tests the shop, the online account and friends, the rating popup and interstitial ads. Each test
 * seeds a village through Jeu.Village with key/value pairs and drives it with text commands such
 * as click, answer and wait. It then checks the text those commands return and the static game
 * state afterwards.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The shop, the online account, the rating popup and the ads.</summary>
public class BoutiqueTest
{
	[Fact]
	public void LaBoutiqueNeDonneRienSansPaiement()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			string sortie = jeu.Jouer("click Bt_Shop");
			Assert.Equal(-6, Jeu.Objet("Camera").transform.position.x);
			Assert.Contains("Goldtext: : 0", sortie);
			Assert.Contains("purchase: coins_bonus was not paid", jeu.Jouer("click PAYLVL1"));
			// With no coins these three purchases change nothing: energy and divine points keep
			// their starting 100 and 20, and no fourth Player-tagged object appears.
			jeu.Jouer("click EndurancePlus", "click DivinsPlus", "click Angel2");
			Assert.Equal(100, Nombre_endurances.quantity);
			Assert.Equal(20, Nombre_divins.quantity);
			Assert.Equal(3, PlayerLoop.Objets.Count(g => g.tag == "Player"));
			Assert.Contains("purchase: small_coins_bag2 was not paid", jeu.Jouer("click BoutonAddCoins"));
		}
	}

	[Fact]
	public void AvecUnPaiementLesPiecesAchetentEnergieDivinsEtAnge()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("endurances", 10));
			jeu.Jouer("click Bt_Shop");
			// The next purchase is answered as paid with 20 coins, which the coin and total texts
			// then show.
			GameBillingManagerExample.AnswerPaid(20);
			string sortie = jeu.Jouer("click PAYLVL2");
			Assert.Contains("Goldtext: : 20", sortie);
			Assert.Contains("TotalCoins: Total Coins: 20", sortie);
			// The 20 coins pay for all three items: energy 10 + 100 = 110, divine points 20 + 100
			// = 120, and a Super Angel; the coins fall back to 0.
			jeu.Jouer("click EndurancePlus", "click DivinsPlus", "click Angel2");
			Assert.Equal(110, Nombre_endurances.quantity);
			Assert.Equal(120, Nombre_divins.quantity);
			Assert.NotNull(Jeu.Objet("Super Angel"));
			Assert.Equal(0, GameDataExample.coins);
		}
	}

	/// <summary>The server answers in real time: the game is stepped on the wall clock until it has.</summary>
	static bool Reponse(Jeu jeu, System.Func<bool> condition)
	{
		// Checks the condition before each step, so Seconde runs at most ten times; the final
		// check decides the result even when the tenth step satisfied it.
		for (int i = 0; i < 10 && !condition(); i++) jeu.Seconde();
		return condition();
	}

	[Fact]
	public void LeCompteEnLigneEtLesAmis()
	{
		var serveur = new Serveur();
		serveur.Demarrer(0);
		// HttpClient.DefaultProxy is process-wide, so the game's requests and the friend's client
		// below all go through this local Serveur; the finally block resets it to a proxy with no
		// address so that later tests do not use it.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + serveur.Port);
		try
		{
			using (var jeu = new Jeu())
			{
				jeu.Demarrer();
				// Waits for the account id that the server hands out on first start.
				Assert.True(Reponse(jeu, () => SauvegardeScript.ID_USER != 0));
				int id = SauvegardeScript.ID_USER;
				// Takes the single output line that begins with open:, keeps what follows its
				// first u=, and trims it; that link must carry this user's id and end with the Add
				// action.
				string lien = jeu.Jouer("click Amis", "answer YES").Split('\n').Single(l => l.StartsWith("open: ")).Split("u=", 2)[1].Trim();
				Assert.Contains("iduser=" + id + "&", lien);
				Assert.EndsWith("action=Add", lien);
				// A second client fetches the link as the friend would, and the server must answer
				// OK.
				using (var ami = new HttpClient()) Assert.Equal("OK", ami.GetStringAsync(lien).Result);
				jeu.Jouer("click Kristy");
				jeu.Quitter();
				// After quitting and restarting, the same id returns, the friend shows as 1/5, and
				// energy reaches 120 with a maximum of 110.
				string sortie = jeu.Demarrer();
				Assert.True(Reponse(jeu, () => Nombre_endurances.quantity == 120));
				Assert.Equal(id, SauvegardeScript.ID_USER);
				Assert.Equal("1/5 friends", Jeu.Objet("TextAmi5").GetComponent<TextMesh>().text);
				Assert.Equal(110, Nombre_endurances.quantity_max);
				jeu.Quitter();
				// A third start must reach the user level 1 from the server and keep the same
				// energy values.
				jeu.Demarrer();
				Assert.True(Reponse(jeu, () => SauvegardeScript.ID_USER_LEVEL == 1));
				Assert.Equal(120, Nombre_endurances.quantity);
				Assert.Equal(110, Nombre_endurances.quantity_max);

				// The ranking shows from level 6 on.
				jeu.Jouer("click OnlineLVL");
				Assert.Contains("level 5", Jeu.Objet("Info_Rien").GetComponentInChildren<TextMesh>().text);
				// Setting the level directly skips earning XP; the same tap then shows a position
				// instead of the level notice.
				Nombre_lvlxp.lvl = 6;
				jeu.Jouer("click OnlineLVL");
				Assert.Contains("in position \n1", Jeu.Objet("Info_Rien").GetComponentInChildren<TextMesh>().text);
			}
		}
		finally { HttpClient.DefaultProxy = new WebProxy(); }
	}

	[Fact]
	public void SansServeurLeJeuContinue()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			// A hundred steps with no server set up: the id stays 0 and nothing is logged in
			// Erreurs.
			jeu.Etapes(100);
			Assert.Equal(0, SauvegardeScript.ID_USER);
			Assert.Empty(jeu.Erreurs);
		}
	}

	[Fact]
	public void NoterLeJeu()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42));
			// The popup opens on a tap, and the RATED answer comes back as a message line.
			Assert.Contains("rate popup: Rate Us", jeu.Jouer("click Noter"));
			Assert.Contains("message: Result: RATED button pressed", jeu.Jouer("answer RATED"));
		}
	}

	[Fact]
	public void UnePubSAfficheAUneEnergieDe25SaufSansPub()
	{
		using (var jeu = new Jeu())
		{
			jeu.Village(("QuestID", 42), ("endurances", 26));
			// Energy drops from 26 to 25 during the job, and the output then reports an
			// interstitial.
			string sortie = jeu.Jouer("click Kristy", "click bouton_wood", "wait 25");
			Assert.Equal(25, Nombre_endurances.quantity);
			Assert.Contains("ad: an interstitial would show", sortie);
			// Reseeding with NoPub 1 sends the same path through with no ad line at all.
			jeu.Village(("QuestID", 42), ("endurances", 26), ("NoPub", 1));
			Assert.DoesNotContain("ad:", jeu.Jouer("click Kristy", "click bouton_wood", "wait 25"));
		}
	}
}
