using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the village and plays it in real time, 50 steps a second, taking one command a line
/// on standard input (see Partie) until "quit" or the end of the input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		var partie = new Partie { TempsReel = true };
		partie.Demarrer();
		var lignes = new BlockingCollection<string>();
		var lecteur = new Thread(() =>
		{
			string ligne;
			while ((ligne = Console.ReadLine()) != null) lignes.Add(ligne);
			lignes.CompleteAdding();
		});
		lecteur.IsBackground = true;
		lecteur.Start();
		while (!PlayerLoop.quitte)
		{
			if (lignes.TryTake(out string commande)) partie.Executer(commande);
			else if (lignes.IsCompleted) break;
			else partie.Avancer(1);
		}
		PlayerPrefs.Save();
	}
}
