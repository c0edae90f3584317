/*
 * Static helpers for database files: the file extension and dialog filter, installed-version
 * lookups read from the registry, and two ways to compact a Jet database. CompactAndRepair uses
 * JRO in-process, while FullCompactAndRepair runs JetComp.exe and waits for it to exit. The Jet,
 * Outlook and Access lookups swallow errors and return an empty string.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JRO;

namespace Drabetro.TaskMerlin.Utils
{
	public class Database
	{
		public const string FileExtension = "tmdb";
		/// <summary>
		/// Pairs of description and pattern separated by "|", as the WinForms file dialogs expect.
		/// </summary>
		public const string FileFilter = "TaskMerlin Databases (*.tmdb)|*.tmdb|All Files (*.*)|*.*";
		/// <summary>
		/// Has no try block, so errors from Registry.Read reach the caller.
		/// </summary>
		static public string MDACVersion
		{
			get
			{
				return Registry.Read(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\DataAccess", "FullInstallVer");
			}
		}

		/// <summary>
		/// Probes 4.0 first, then 3.5, and returns the first key that exists. Each probe swallows
		/// its own errors, so a failing 4.0 check still tries 3.5; if neither is found, the result
		/// is empty.
		/// </summary>
		static public string JetVersion
		{
			get
			{
				try
				{
					string JetVersion = "4.0";
					if (Registry.KeyExists(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\Jet\" + JetVersion))
					{
						return JetVersion;
					}
				}
				catch
				{
				}
				try
				{
					string JetVersion = "3.5";
					if (Registry.KeyExists(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\Jet\" + JetVersion))
					{
						return JetVersion;
					}
				}
				catch
				{
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Maps the CurVer ProgID to a release name. An unmatched value, such as a suffix not
		/// listed, is returned unchanged.
		/// </summary>
		static public string OutlookVersion
		{
			get
			{
				try
				{
					string version = Registry.Read(Microsoft.Win32.Registry.ClassesRoot, @"Outlook.Application\CurVer", "");
					switch(version)
					{
						case "Outlook.Application.8":
							version = "97";
							break;
						case "Outlook.Application.9":
							version = "2000";
							break;
						case "Outlook.Application.10":
							version = "2002";
							break;
						case "Outlook.Application.11":
							version = "2003";
							break;
						case "Outlook.Application.12":
							version = "2007";
							break;
						case "Outlook.Application.14":
							version = "2010";
							break;
					}
					return version;
				}
				catch
				{
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Same mapping as OutlookVersion, applied to the Access ProgID.
		/// </summary>
		static public string AccessVersion
		{
			get
			{
				try
				{
					string version = Registry.Read(Microsoft.Win32.Registry.ClassesRoot, @"Access.Application\CurVer", "");
					switch(version)
					{
						case "Access.Application.8":
							version = "97";
							break;
						case "Access.Application.9":
							version = "2000";
							break;
						case "Access.Application.10":
							version = "2002";
							break;
						case "Access.Application.11":
							version = "2003";
							break;
						case "Access.Application.12":
							version = "2007";
							break;
						case "Access.Application.14":
							version = "2010";
							break;
					}

					return version;
				}
				catch
				{
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads srcPath and writes the compacted copy to destPath; the destination connection
		/// string also sets a Jet engine type for the output.
		/// </summary>
		static public void CompactAndRepair(string srcPath, string destPath)
		{
			JetEngine jro = new JetEngineClass();
			jro.CompactDatabase(
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + srcPath, 
				"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + destPath + ";Jet OLEDB:Engine Type=5");
		}
		/// <summary>
		/// Compact and repair the database located at srcPath and save into destPath.  
		/// This assumes the the database file is not locked.
		/// </summary>
		/// <param name="srcPath">The path to the original database</param>
		/// <param name="destPath">The path to where the compacted database should be saved</param>
		static public void FullCompactAndRepair(string srcPath, string destPath)
		{
			// The tool must sit in the application's startup folder. The loop waits in 500 ms
			// steps and throws once the counter passes 10000, that is after 21 waits or about 10.5
			// s. Any failure, including a missing exe, is rethrown with the exe path.
			string exeName = System.Windows.Forms.Application.StartupPath + @"\JetComp.exe";
			try
			{
				string arguments = @"-src:""" + srcPath + @""" -dest:""" + destPath + @"""";
				Process p = System.Diagnostics.Process.Start(exeName, arguments);

				int timeout = 0;
				int timeoutIncrement = 500;
				while (!p.HasExited)
				{
					if (timeout > 10000)
					{
						throw new Exception("Timed out waiting for " + exeName + " to exit.");
					}
					timeout += timeoutIncrement;
					p.WaitForExit(timeoutIncrement);
				}
			}
			catch(Exception e)
			{
				throw new Exception("Error running the Microsoft Access database repair program: " + exeName + ". See http://support.microsoft.com/kb/273956 for more information.", e);
			}

		}
	}
}
