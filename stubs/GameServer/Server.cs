// Plain stand-in of the game's web server: account.php, highscore.php and contest.php answered on
// 127.0.0.1; accounts and highscore entries kept in a data file between starts.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Serves account, highscore and contest requests over HTTP on a free loopback port, from one
	/// background thread that answers each request under m_lock. Accounts and highscore entries
	/// live in the public lists; when a data file is given, Start loads them and every change
	/// rewrites the whole file as JSON. A highscore request with an email sets it on the entry with
	/// that id, one with a score adds an entry, and any other lists the ten best of a table as
	/// name;score;scorekg; triples.
	/// </summary>
	public class Server
	{
		public class Account { public string Name, Code, Stats = string.Empty; }
		public class Entry { public int Id; public string Name, Table, ContestId, Email; public double Score, ScoreKg; }
		/// <summary>What the data file holds.</summary>
		public class Data { public List<Account> Accounts; public List<Entry> Entries; }

		readonly HttpListener m_listener = new HttpListener();
		readonly object m_lock = new object();
		readonly System.Random m_random = new System.Random();
		public readonly List<Account> Accounts = new List<Account>();
		public readonly List<Entry> Entries = new List<Entry>();
		public string Url { get; private set; }
		string m_dataFile;
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Starts on a free loopback port; Url is then the address to call. The accounts and entries
		/// kept in a_dataFile are loaded and every change is written back; null keeps them in memory.
		/// </summary>
		public Server Start(string a_dataFile = null)
		{
			m_dataFile = a_dataFile;
			if (null != a_dataFile && File.Exists(a_dataFile))
			{
				Data kept = JsonSerializer.Deserialize<Data>(File.ReadAllText(a_dataFile), s_json);
				Accounts.AddRange(kept.Accounts);
				Entries.AddRange(kept.Entries);
			}
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port;
			m_listener.Prefixes.Add(Url + "/");
			m_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
			return this;
		}

		public void Stop() { m_listener.Close(); }

		void Save()
		{
			if (null == m_dataFile) return;
			Directory.CreateDirectory(Path.GetDirectoryName(m_dataFile));
			File.WriteAllText(m_dataFile, JsonSerializer.Serialize(new Data { Accounts = Accounts, Entries = Entries }, s_json));
		}

		void Serve()
		{
			while (m_listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = m_listener.GetContext(); }
				catch (Exception) { return; }
				string answer;
				lock (m_lock) { answer = Answer(Path.GetFileName(ctx.Request.Url.AbsolutePath), ctx.Request.QueryString); }
				byte[] body = Encoding.UTF8.GetBytes(answer);
				ctx.Response.ContentType = "text/plain; charset=utf-8";
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		public string Answer(string a_script, NameValueCollection a_query)
		{
			switch (a_script)
			{
				case "account.php": return AccountAnswer(a_query["name"], a_query["transfercode"], a_query["stats"]);
				case "highscore.php": return HighscoreAnswer(a_query);
				case "contest.php": return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "contests.json"));
				default: return "<html>not found</html>";
			}
		}

		string AccountAnswer(string a_name, string a_code, string a_stats)
		{
			if (null == a_name)
			{
				Account byCode = Accounts.FirstOrDefault(a => a.Code == a_code);
				return null == byCode ? "TRANSFER_FAILED" : byCode.Name + "_" + byCode.Stats;
			}
			Account account = Accounts.FirstOrDefault(a => a.Name == a_name);
			if (null == a_code)
			{
				if (null != account) return "REGISTER_FAILED";
				account = new Account { Name = a_name, Code = m_random.Next(10000000, 99999999).ToString() };
				Accounts.Add(account);
				Save();
				return account.Code;
			}
			if (null == account || account.Code != a_code) return "LOGIN_FAILED";
			if (null != a_stats)
			{
				account.Stats = a_stats;
				Save();
			}
			return "OK";
		}

		string HighscoreAnswer(NameValueCollection a_q)
		{
			string table = a_q["table"] ?? a_q["train"];
			string contestId = a_q["contestid"];
			if (null != a_q["email"])
			{
				Entry entry = Entries.FirstOrDefault(e => e.Id.ToString() == a_q["id"]);
				if (null != entry)
				{
					entry.Email = a_q["email"];
					Save();
				}
				return "OK";
			}
			if (null != a_q["score"])
			{
				Entry entry = new Entry { Id = Entries.Count + 1, Name = a_q["name"], Table = table, ContestId = contestId, Score = Number(a_q["score"]), ScoreKg = Number(a_q["scorekg"]) };
				Entries.Add(entry);
				Save();
				return null != contestId ? "please collect email " + entry.Id : "OK";
			}
			StringBuilder sb = new StringBuilder();
			foreach (Entry e in Entries.Where(e => e.Table == table && (null == contestId || e.ContestId == contestId)).OrderByDescending(e => e.Score).Take(10))
				sb.Append(e.Name + ";" + e.Score.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + e.ScoreKg.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";");
			return sb.ToString();
		}

		static double Number(string a_value)
		{
			double d;
			return double.TryParse(a_value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
		}
	}
}
