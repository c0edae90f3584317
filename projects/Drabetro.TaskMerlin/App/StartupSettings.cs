using System;
using Microsoft.Win32;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The command-line switches that MainApp.ShowCommandLineHelp describes (/cfg: /reg: /db:
	/// /compact /clearlocks /edit: /?), read once from the program's command line, and the
	/// Windows "Run" entry that starts TaskMerlin on login.
	/// </summary>
	internal class StartupSettings
	{
		private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
		private const string RunValue = "TaskMerlin";
		private static string cfg = string.Empty;
		private static string reg = string.Empty;
		private static string db = string.Empty;
		private static string edit = string.Empty;
		private static bool help;
		private static bool compact;
		private static bool compactQuiet;
		private static bool clearLocks;
		private static bool parsed;

		/// <summary>/reg:&lt;filename&gt; - the license file</summary>
		internal static string Ax { get { Load(); return reg; } }
		/// <summary>/cfg:&lt;filename&gt; - the configuration file</summary>
		internal static string ConfigFile { get { Load(); return cfg; } }
		internal static string Database { get { Load(); return db; } }
		internal static string EditItem { get { Load(); return edit; } }
		/// <summary>/? - show the command-line help</summary>
		internal static bool ShowHelp { get { Load(); return help; } }
		/// <summary>/compact - compact the database and close</summary>
		internal static bool Compact { get { Load(); return compact; } }
		/// <summary>/clearlocks - clear the database locks and close</summary>
		internal static bool ClearLocks { get { Load(); return clearLocks; } }
		/// <summary>"/compact:quiet" - compact without the success message</summary>
		internal static bool CompactQuiet { get { Load(); return compactQuiet; } }

		private static void Load()
		{
			if (parsed) return;
			string[] args = Environment.GetCommandLineArgs();
			string[] switches = new string[Math.Max(0, args.Length - 1)];
			Array.Copy(args, 1, switches, 0, switches.Length);
			Parse(switches);
		}

		/// <summary>
		/// Reads the switches (case does not matter); anything else on the line is ignored.
		/// </summary>
		internal static void Parse(string[] args)
		{
			cfg = reg = db = edit = string.Empty;
			help = compact = compactQuiet = clearLocks = false;
			foreach (string arg in args)
			{
				string a = arg.Trim();
				string lower = a.ToLowerInvariant();
				if (lower == "/?") help = true;
				else if (lower == "/clearlocks") clearLocks = true;
				else if (lower == "/compact") compact = true;
				else if (lower.StartsWith("/compact:")) { compact = true; compactQuiet = Value(a) == "quiet"; }
				else if (lower.StartsWith("/cfg:")) cfg = Value(a);
				else if (lower.StartsWith("/reg:")) reg = Value(a);
				else if (lower.StartsWith("/db:")) db = Value(a);
				else if (lower.StartsWith("/edit:")) edit = Value(a);
			}
			parsed = true;
		}

		private static string Value(string arg)
		{
			return arg.Substring(arg.IndexOf(':') + 1).Trim().Trim('"');
		}

		internal static string ExecutablePath { get { return System.Windows.Forms.Application.ExecutablePath; } }

		internal static string StartOnLoginArguments { get { return string.Empty; } }

		internal static string FormatStartCommand(string executable, string arguments, string extra)
		{
			string command = "\"" + executable + "\"";
			if (arguments != string.Empty) command += " " + arguments;
			if (extra != string.Empty) command += " " + extra;
			return command;
		}

		/// <summary>
		/// Writes the Run entry, or removes it when the command is empty.
		/// </summary>
		internal static void SetStartOnLogin(string command)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
			{
				if (command == string.Empty)
					key.DeleteValue(RunValue, false);
				else
					key.SetValue(RunValue, command);
			}
		}

		internal static string GetRunKeyValue()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
			{
				if (key == null) return string.Empty;
				object value = key.GetValue(RunValue);
				return value == null ? string.Empty : value.ToString();
			}
		}
	}
}
