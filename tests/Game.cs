using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;

/// <summary>
/// Runs the start (dotnet 002_Smaa.dll) as a player would: arguments, then device commands on
/// standard input; returns all that it printed.
/// </summary>
static class Game
{
	public static string Run(string a_args, params string[] a_commands) { return Run(null, a_args, null, a_commands); }

	public static string Run(string a_args, Func<string, string> a_server, params string[] a_commands) { return Run(null, a_args, a_server, a_commands); }

	/// <summary>
	/// a_config is the run's XDG_CONFIG_HOME, where the prefs and the server's data are kept; null
	/// gives the run a fresh, empty one. a_server is called with the server stand-in's address before
	/// the commands are sent; what it returns replaces $1 in the commands.
	/// </summary>
	public static string Run(string a_config, string a_args, Func<string, string> a_server, string[] a_commands)
	{
		string config = a_config ?? Directory.CreateTempSubdirectory("config").FullName;
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "002_Smaa.dll") + " " + a_args)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
			WorkingDirectory = Path.GetTempPath()
		};
		psi.Environment["XDG_CONFIG_HOME"] = config;
		try
		{
			using (Process p = Process.Start(psi))
			{
				string first = p.StandardOutput.ReadLine();
				string value = null == a_server ? string.Empty : a_server(first.Substring("[server] ".Length));
				p.StandardInput.WriteLine(string.Join("\n", a_commands).Replace("$1", value));
				p.StandardInput.WriteLine("quit");
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit(60000);
				return first + "\n" + output;
			}
		}
		finally
		{
			if (null == a_config) Directory.Delete(config, true);
		}
	}

	public static string Get(string a_url)
	{
		using (HttpClient client = new HttpClient()) return client.GetStringAsync(a_url).Result;
	}

	/// <summary>The last screen the run printed.</summary>
	public static string LastScreen(string a_output) { return a_output.Substring(a_output.LastIndexOf("== screen", StringComparison.Ordinal)); }
}
