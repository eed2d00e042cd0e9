// Stand-in for the game's online account server, not the server: a small program on 127.0.0.1
// that takes requests in proxy form (http_proxy=http://127.0.0.1:PORT) and keeps its accounts in
// memory while it runs.
//   /account.php?iduser=0             creates an account and answers its new id
//   /account.php?iduser=N&LVL=L       records N's level; answers "friends&position"
//   any page with iduser=N&...&action=Add, the invitation that a friend accepts: one friend more for N
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class Serveur
{
	readonly Dictionary<int, int> niveaux = new Dictionary<int, int>();
	readonly Dictionary<int, int> amis = new Dictionary<int, int>();
	TcpListener ecoute;

	public int Port { get { return ((IPEndPoint)ecoute.LocalEndpoint).Port; } }

	public static void Main(string[] args)
	{
		var serveur = new Serveur();
		serveur.Demarrer(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("village server on 127.0.0.1:" + serveur.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Listens on 127.0.0.1 (port 0: any free one) and answers in the background.</summary>
	public void Demarrer(int port)
	{
		ecoute = new TcpListener(IPAddress.Loopback, port);
		ecoute.Start();
		new Thread(() =>
		{
			while (true)
			{
				TcpClient client = ecoute.AcceptTcpClient();
				new Thread(() => Servir(client)) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
	}

	void Servir(TcpClient client)
	{
		using (client)
		using (NetworkStream flux = client.GetStream())
		{
			var lecteur = new StreamReader(flux, Encoding.ASCII);
			string[] requete = (lecteur.ReadLine() ?? string.Empty).Split(' ');
			while (!string.IsNullOrEmpty(lecteur.ReadLine())) { }
			string reponse = requete.Length > 1 ? Repondre(requete[1]) : null;
			string entete = reponse == null ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n" : "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + Encoding.UTF8.GetByteCount(reponse) + "\r\n";
			byte[] octets = Encoding.UTF8.GetBytes(entete + "Connection: close\r\n\r\n" + reponse);
			flux.Write(octets, 0, octets.Length);
		}
	}

	/// <summary>The answer to a request target, absolute (proxy form) or not; null when none.</summary>
	public string Repondre(string cible)
	{
		var uri = new Uri(cible.StartsWith("/") ? "http://localhost" + cible : cible);
		var query = uri.Query.TrimStart('?').Split('&').Select(p => p.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
		if (!query.TryGetValue("iduser", out string texte) || !int.TryParse(texte, out int id)) return null;
		lock (niveaux)
		{
			if (query.TryGetValue("action", out string action) && action == "Add")
			{
				if (!niveaux.ContainsKey(id)) return null;
				amis[id] = Amis(id) + 1;
				return "OK";
			}
			if (!uri.AbsolutePath.EndsWith("/account.php")) return null;
			if (id == 0)
			{
				id = niveaux.Keys.DefaultIfEmpty(0).Max() + 1;
				niveaux[id] = 1;
				return id.ToString();
			}
			niveaux[id] = query.TryGetValue("LVL", out string lvl) && int.TryParse(lvl, out int niveau) ? niveau : 1;
			int position = 1 + niveaux.Values.Count(n => n > niveaux[id]);
			return Amis(id) + "&" + position;
		}
	}

	int Amis(int id) { return amis.TryGetValue(id, out int n) ? n : 0; }
}
