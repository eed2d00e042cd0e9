// Stand-in for the Unity engine, not the engine: time, input, screen, log, assets, application,
// saved preferences and web requests, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return PlayerLoop.Pas; } }
	}

	/// <summary>The pointer; the host (example/ or a test) moves it and presses its button.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		internal static bool enfonce, vientEnfonce;

		public static bool GetMouseButtonDown(int button) { return button == 0 && vientEnfonce; }
		public static bool GetMouseButton(int button) { return button == 0 && enfonce; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	/// <summary>
	/// Assets that the host registered under a path, such as prefabs. A texture or sprite with no
	/// asset is a blank placeholder named after its path: missing art is a blank placeholder.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers an asset; a GameObject leaves the live scene, as a prefab does.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) PlayerLoop.Retirer(go);
			assets[path] = asset;
		}

		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }

		public static T Load<T>(string path) where T : Object
		{
			if (assets.TryGetValue(path, out Object o) && o is T t) return t;
			if (typeof(T) == typeof(Texture) || typeof(T) == typeof(Sprite))
			{
				var blank = (T)Activator.CreateInstance(typeof(T));
				blank.name = path;
				return blank;
			}
			return null;
		}
	}

	public enum SystemLanguage { English, French }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>French when the process's language is French (LANG=fr_FR.UTF-8), else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select(Environment.GetEnvironmentVariable).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? string.Empty;
				return lang.StartsWith("fr") ? SystemLanguage.French : SystemLanguage.English;
			}
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>No browser opens here: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		public static void Quit()
		{
			PlayerLoop.quitte = true;
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key a line, so that a village survives a restart. The
	/// setting VILLAGE_PREFS names the file; the default is village.prefs in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valeurs = new Dictionary<string, object>();
		static bool modifie;

		public static string Fichier
		{
			get { return Environment.GetEnvironmentVariable("VILLAGE_PREFS") ?? "village.prefs"; }
		}

		public static int GetInt(string key) { return valeurs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return valeurs.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static bool HasKey(string key) { return valeurs.ContainsKey(key); }
		public static void SetInt(string key, int value) { valeurs[key] = value; modifie = true; }
		public static void SetString(string key, string value) { valeurs[key] = value; modifie = true; }
		public static void DeleteKey(string key) { modifie |= valeurs.Remove(key); }
		public static void DeleteAll() { valeurs.Clear(); modifie = true; }

		internal static void Charger()
		{
			valeurs.Clear();
			modifie = false;
			if (!File.Exists(Fichier)) return;
			foreach (string line in File.ReadAllLines(Fichier, Encoding.UTF8))
			{
				string[] part = line.Split('\t');
				if (part.Length != 3) continue;
				string key = Decoder(part[1]), value = Decoder(part[2]);
				valeurs[key] = part[0] == "i" ? int.Parse(value) : value;
			}
		}

		public static void Save()
		{
			if (!modifie) return;
			File.WriteAllLines(Fichier, valeurs.Select(kv => (kv.Value is int ? "i\t" : "s\t") + Coder(kv.Key) + "\t" + Coder(kv.Value.ToString())), Encoding.UTF8);
			modifie = false;
		}

		static string Coder(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Decoder(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
	}

	/// <summary>A GET of the address with .NET's HttpClient, which honours the http_proxy setting.</summary>
	public class WWW
	{
		readonly Task<string> requete;

		public WWW(string url) { requete = Telecharger(url); }

		static async Task<string> Telecharger(string url)
		{
			using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
			{
				HttpResponseMessage reponse = await client.GetAsync(url);
				reponse.EnsureSuccessStatusCode();
				return await reponse.Content.ReadAsStringAsync();
			}
		}

		public bool isDone { get { return requete.IsCompleted; } }
		public string error { get { return requete.IsFaulted ? requete.Exception.GetBaseException().Message : null; } }
		public string data { get { return requete.IsCompletedSuccessfully ? requete.Result : string.Empty; } }
	}
}
