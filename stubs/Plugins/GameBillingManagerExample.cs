// Stand-in for the billing service, not the service: the store answers unpaid and no coins are
// given. Only a test's own call to AnswerPaid makes it answer paid; a paid purchase then credits
// the coins that call names, as a completed purchase does.
using System;

public class GameBillingManagerExample
{
	static int piecesPayees;

	public static void init()
	{
		Console.WriteLine("store: connected");
	}

	public static void purchase(string productId)
	{
		if (piecesPayees <= 0)
		{
			Console.WriteLine("purchase: " + productId + " was not paid");
			return;
		}
		int coins = piecesPayees;
		piecesPayees = 0;
		Console.WriteLine("purchase: " + productId + " paid");
		GameDataExample.AddCoins(coins);
	}

	/// <summary>For tests only: the next purchase is paid and credits these coins.</summary>
	public static void AnswerPaid(int coins)
	{
		piecesPayees = coins;
	}
}
