using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the README's start command starts it, on its own save file, stepped without
/// waiting. Each command returns what the game printed for it.
/// </summary>
public sealed class Jeu : IDisposable
{
	public readonly string Sauvegarde;
	readonly TextWriter sortie = Console.Out;
	Partie partie;

	public Jeu(string langue = "en_US.UTF-8", string sauvegarde = null)
	{
		Sauvegarde = sauvegarde ?? Path.GetTempFileName();
		if (sauvegarde == null) File.Delete(Sauvegarde);
		Environment.SetEnvironmentVariable("LANG", langue);
		// The process's own culture follows its language, as .NET's does at start.
		CultureInfo.CurrentCulture = new CultureInfo(langue.Substring(0, 5).Replace('_', '-'));
		Environment.SetEnvironmentVariable("VILLAGE_PREFS", Sauvegarde);
	}

	static Dictionary<FieldInfo, object> initiales;
	readonly List<Exception> erreurs = new List<Exception>();

	/// <summary>A new process: the game's statics start again from their initial values.</summary>
	public string Demarrer()
	{
		var champs = typeof(SauvegardeScript).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly);
		if (initiales == null) initiales = champs.ToDictionary(f => f, f => f.GetValue(null));
		foreach (var champ in initiales) champ.Key.SetValue(null, champ.Value);
		erreurs.AddRange(PlayerLoop.Erreurs);
		partie = new Partie();
		return Capturer(() => partie.Demarrer());
	}

	/// <summary>
	/// A village reached by playing a new story, then changed in its save file as a test needs,
	/// and started again on it.
	/// </summary>
	public string Village(params (string cle, object valeur)[] valeurs)
	{
		Demarrer();
		Quitter();
		foreach (var v in valeurs)
		{
			if (v.valeur is int i) PlayerPrefs.SetInt(v.cle, i);
			else PlayerPrefs.SetString(v.cle, (string)v.valeur);
		}
		PlayerPrefs.Save();
		return Demarrer();
	}

	/// <summary>Steps until the condition holds, at most the given game seconds.</summary>
	public bool Attendre(Func<bool> condition, float secondes)
	{
		for (int i = 0; i < secondes / PlayerLoop.Pas; i++)
		{
			if (condition()) return true;
			Etapes(1);
		}
		return condition();
	}

	/// <summary>About one second of the wall clock, stepped in real time, for the code that reads it.</summary>
	public void Seconde()
	{
		partie.TempsReel = true;
		Etapes(55);
		partie.TempsReel = false;
	}

	public string Jouer(params string[] commandes)
	{
		return Capturer(() => { foreach (string c in commandes) partie.Executer(c); });
	}

	public void Etapes(int n) { Capturer(() => partie.Avancer(n)); }

	public string Quitter()
	{
		string s = Jouer("quit");
		PlayerPrefs.Save();
		return s;
	}

	string Capturer(Action action)
	{
		var capture = new StringWriter();
		Console.SetOut(capture);
		try { action(); }
		finally { Console.SetOut(sortie); }
		return capture.ToString();
	}

	public static GameObject Objet(string nom) { return GameObject.Find(nom); }

	/// <summary>The text of the child of that name.</summary>
	public static string Texte(string parent, string enfant)
	{
		return Objet(parent).transform.Cast<Transform>().First(t => t.name == enfant).GetComponent<TextMesh>().text;
	}

	public static T Script<T>(string nom) { return GameObject.Find(nom).GetComponent<T>(); }

	/// <summary>What the game's scripts threw in this test's games.</summary>
	public List<Exception> Erreurs { get { return erreurs.Concat(PlayerLoop.Erreurs).ToList(); } }

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("LANG", "C.UTF-8");
		File.Delete(Sauvegarde);
		// Whatever the job, no script may have thrown.
		Assert.Empty(Erreurs);
	}
}
