/*
 * Runs the game from typed commands. Demarrer loads the scene and runs five loop steps. Each
 * Executer call acts through PlayerLoop, runs five more steps, then prints only the TextMesh texts
 * that differ from the last print. The affiches dictionary is the only state carried between
 * prints. It is rebuilt from the shown texts each time, so a text that was hidden and is shown
 * again with the same words is printed again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A game: the village scene loaded in the engine stand-in's player loop, and the player's
/// commands. After each command, every text that changed on screen is printed as "NAME: text".
/// In real time the loop runs 50 steps a second; otherwise (tests) it steps without waiting.
/// </summary>
public class Partie
{
	/// <summary>
	/// When true, Avancer paces the steps against the stopwatch; when false, steps run back to
	/// back.
	/// </summary>
	public bool TempsReel;
	readonly Stopwatch horloge = Stopwatch.StartNew();
	/// <summary>
	/// Stopwatch time in milliseconds at which the next real-time step is due.
	/// </summary>
	long prochain;
	Dictionary<TextMesh, string> affiches = new Dictionary<TextMesh, string>();

	public void Demarrer()
	{
		PlayerLoop.Charger(VillageScene.Construire);
		Avancer(5);
		Afficher();
	}

	public void Avancer(int etapes)
	{
		for (int i = 0; i < etapes && !PlayerLoop.quitte; i++)
		{
			if (TempsReel)
			{
				// Each step is due 20 ms after the previous one, but never earlier than now, so a
				// late loop does not rush through missed steps. For example, with prochain 100 and
				// 90 ms elapsed, the step is due at 120 and the loop sleeps 30 ms.
				prochain = Math.Max(prochain + 20, horloge.ElapsedMilliseconds);
				long reste = prochain - horloge.ElapsedMilliseconds;
				if (reste > 0) System.Threading.Thread.Sleep((int)reste);
			}
			PlayerLoop.Etape();
		}
	}

	public void Executer(string ligne)
	{
		string[] mots = ligne.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (mots.Length == 0) return;
		// The name is always the last word, so "click NAME" and "drag X0 Y0 X1 Y1 NAME" both take
		// it; a one-word command gets null.
		string nom = mots.Length > 1 ? mots[mots.Length - 1] : null;
		switch (mots[0])
		{
			case "click":
				if (!PlayerLoop.Toucher(Cible(nom))) Console.WriteLine("nothing to tap: " + nom);
				break;
			case "drag":
				float[] p = mots.Skip(1).Take(4).Select(m => float.Parse(m, CultureInfo.InvariantCulture)).ToArray();
				// The target is passed only when a sixth word is present; the four coordinates
				// must parse, or the command throws.
				PlayerLoop.Glisser(new Vector3(p[0], p[1]), new Vector3(p[2], p[3]), mots.Length > 5 ? Cible(nom) : null);
				break;
			case "wait":
				// Seconds are divided by PlayerLoop.Pas and rounded with Math.Round's default
				// to-even rule to give a whole number of steps.
				Avancer((int)Math.Round(float.Parse(mots[1], CultureInfo.InvariantCulture) / PlayerLoop.Pas));
				break;
			case "show":
				GameObject go = Cible(nom);
				Console.WriteLine(go == null ? "no object: " + nom : Decrire(go));
				break;
			case "answer":
				// The result name is matched without regard to case; an unknown name makes
				// Enum.Parse throw.
				if (!AndroidDialog.Answer((AndroidDialogResult)Enum.Parse(typeof(AndroidDialogResult), mots[1], true))) Console.WriteLine("no dialog is open");
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("commands: click NAME, drag X0 Y0 X1 Y1 [NAME], wait SECONDS, show NAME, answer RESULT, quit");
				break;
		}
		Avancer(5);
		Afficher();
	}

	/// <summary>What the player would tap under that name: a shown one that takes taps first.</summary>
	static GameObject Cible(string nom)
	{
		var tous = PlayerLoop.Objets.Where(g => g.name == nom).ToList();
		// Preference order: a shown object that takes taps, then any object that takes taps, then
		// the first object with the name, then null.
		return tous.FirstOrDefault(g => PlayerLoop.Touchable(g) && Montre(g)) ?? tous.FirstOrDefault(PlayerLoop.Touchable) ?? tous.FirstOrDefault();
	}

	static bool Montre(GameObject go) { return go.renderer == null || go.renderer.enabled; }

	static string Decrire(GameObject go)
	{
		// The object counts as shown if it has no renderer at all, or if any renderer on itself or
		// on a direct child is enabled.
		bool montre = go.GetComponentInChildren<Renderer>() == null || go.GetComponents<Renderer>().Concat(go.transform.Cast<Transform>().SelectMany(t => t.GetComponents<Renderer>())).Any(r => r.enabled);
		string s = go.name + " at " + go.transform.position + (montre ? ", shown" : ", hidden");
		TextMesh texte = go.GetComponent<TextMesh>();
		if (texte != null) s += ", text \"" + Ligne(texte.text) + "\" in " + texte.color;
		// Text objects also carry a MeshRenderer, so the material colour is printed only for
		// objects without text.
		if (go.renderer != null && texte == null) s += ", colour " + go.renderer.material.color;
		Animator animator = go.GetComponent<Animator>();
		if (animator != null) s += ", animator \"" + animator.state + "\" at speed " + animator.speed.ToString(CultureInfo.InvariantCulture);
		return s;
	}

	/// <summary>A null text (the energy timer before its first second) prints as nothing.</summary>
	static string Ligne(string texte)
	{
		// Each line is trimmed, its runs of spaces are collapsed, empty lines are dropped, and the
		// rest are joined, so "  a \n\n b   c" prints as "a / b c".
		return string.Join(" / ", (texte ?? string.Empty).Split('\n').Select(l => Regex.Replace(l.Trim(), @"\s+", " ")).Where(l => l.Length > 0));
	}

	void Afficher()
	{
		var maintenant = new Dictionary<TextMesh, string>();
		foreach (GameObject go in PlayerLoop.Objets)
		{
			TextMesh texte = go.GetComponent<TextMesh>();
			if (texte == null || !Montre(go)) continue;
			maintenant[texte] = Ligne(texte.text);
			// A text that was not shown at the last print is compared against an empty string, so
			// it is printed unless it is itself empty.
			if ((affiches.TryGetValue(texte, out string avant) ? avant : string.Empty) != maintenant[texte]) Console.WriteLine(go.name + ": " + maintenant[texte]);
		}
		affiches = maintenant;
	}
}
