// Stand-in for the game's web server (the host updatedata.cs names), which is not rebuilt. It runs
// on this machine (HttpListener on 127.0.0.1, a free port) and keeps its players in memory:
// user_update.php stores a player's data slots (data01, data02, ...), the first update of a
// username registering its password; user_login.php answers the slots asked for
// ("data01=...&data02=...", each value escaped) when the password matches. Any other path is a file
// from the folder given to Start (the friends' pictures the sign-in service links to).
// A run points the host the code names here with WWW.hosts[host] = GameServer.Start(folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class GameServer
{
	class Player
	{
		public string password;
		public readonly Dictionary<string, string> slots = new Dictionary<string, string>();
	}

	static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	static HttpListener listener;
	static string address, files;

	/// <summary>Starts the server (once; later calls change only the folder) and returns its address,
	/// "127.0.0.1:port".</summary>
	public static string Start(string folder)
	{
		files = folder;
		if (listener != null) return address;
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener = new HttpListener();
		listener.Prefixes.Add("http://" + address + "/");
		listener.Start();
		Task.Run(async () =>
		{
			while (listener.IsListening) Answer(await listener.GetContextAsync());
		});
		return address;
	}

	static void Answer(HttpListenerContext c)
	{
		var q = c.Request.QueryString;
		string path = c.Request.Url.AbsolutePath, reply = null;
		byte[] body = null;
		c.Response.StatusCode = 200;
		lock (players)
		{
			players.TryGetValue(q["username"] ?? "", out Player p);
			if (path.EndsWith("/user_update.php"))
			{
				if (p == null) players[q["username"] ?? ""] = p = new Player { password = q["password"] };
				if (p.password != q["password"]) { c.Response.StatusCode = 403; reply = "wrong password"; }
				else
				{
					foreach (string key in q.AllKeys.Where(k => k != null && k.StartsWith("data"))) p.slots[key.Substring(4)] = q[key];
					reply = "ok";
				}
			}
			else if (path.EndsWith("/user_login.php"))
			{
				if (p == null) { c.Response.StatusCode = 404; reply = "no such user"; }
				else if (p.password != q["password"]) { c.Response.StatusCode = 403; reply = "wrong password"; }
				else reply = string.Join("&", (q["slots"] ?? "").Split(',').Select(s => "data" + s + "=" + WebUtility.UrlEncode(p.slots.TryGetValue(s, out string v) ? v : "")));
			}
			else
			{
				string file = Path.Combine(files ?? "", Uri.UnescapeDataString(path.TrimStart('/')));
				if (File.Exists(file)) body = File.ReadAllBytes(file);
				else { c.Response.StatusCode = 404; reply = "not found"; }
			}
		}
		body = body ?? Encoding.UTF8.GetBytes(reply);
		c.Response.OutputStream.Write(body, 0, body.Length);
		c.Response.Close();
	}
}
