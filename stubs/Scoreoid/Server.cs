// Stand-in for the Scoreoid leaderboard web service: a small working replacement, an HTTP server
// on 127.0.0.1. It takes the form fields the game posts to createPlayer, createScore, getPlayer and
// getLeaderboards, keeps players and their best scores in memory and answers XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace Scoreoid
{
	public sealed class Server
	{
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, int> best = new Dictionary<string, int>();

		/// <summary>The base address of the API, such as http://127.0.0.1:PORT/v1/.</summary>
		public string Url { get; }

		/// <summary>Starts on a free loopback port.</summary>
		public Server()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/v1/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				var form = HttpUtility.ParseQueryString(body);
				XElement answer;
				lock (best) answer = Answer(context.Request.Url.Segments.Last(), form["username"], form["score"]);
				byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(new XDeclaration("1.0", "UTF-8", null), answer).ToString());
				context.Response.ContentType = "text/xml";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		XElement Answer(string method, string username, string score)
		{
			int.TryParse(score, out int points);
			switch (method)
			{
				case "createPlayer":
					if (string.IsNullOrEmpty(username)) return new XElement("error", "The username is missing");
					if (best.ContainsKey(username)) return new XElement("error", "A player with that username already exists");
					best[username] = points;
					return new XElement("success", "The player has been created");
				case "createScore":
					if (string.IsNullOrEmpty(username)) return new XElement("error", "The username is missing");
					best[username] = best.TryGetValue(username, out int old) ? Math.Max(old, points) : points;
					return new XElement("success", "The score has been saved");
				case "getPlayer":
					if (username == null || !best.ContainsKey(username)) return new XElement("error", "Player not found");
					return new XElement("player", new XAttribute("username", username), new XAttribute("best_score", best[username]));
				case "getLeaderboards":
					// Best first: each player with its best score.
					return new XElement("scores", best.OrderByDescending(p => p.Value).Select(p =>
						new XElement("player", new XAttribute("username", p.Key), new XElement("score", new XAttribute("score", p.Value)))));
				default:
					return new XElement("error", "Unknown method " + method);
			}
		}
	}
}
