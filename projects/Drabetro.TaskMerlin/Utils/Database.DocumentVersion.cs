/*
 * Reads installed component versions from the registry through the project's Registry helper and
 * compacts Jet databases through JRO. JetVersion and OutlookVersion return an empty string when
 * their lookups fail.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Drabetro.TaskMerlin.Utils
{
	class Database
	{
		internal static string DataAccessVersion
		{
			get
			{
				return Registry.Read(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\DataAccess", @"FullInstallVer");
			}
		}

		internal static string JetVersion
		{
			get
			{
				string s;

				try
				{
					s = "4.0";
					// Tries 4.0 before 3.5, each in its own try, so a failure on 4.0 still lets
					// 3.5 be checked.
					if (Registry.QA(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\Jet\" + s))
					{
						return s;
					}
				}
				catch
				{
				}

				try
				{
					s = "3.5";
					if (Registry.QA(Microsoft.Win32.Registry.LocalMachine, @"Software\Microsoft\Jet\" + s))
					{
						return s;
					}
				}
				catch
				{
				}

				return string.Empty;
			}
		}

		internal static string OutlookVersion
		{
			get
			{
				string version;
				
				try
				{
					version = Registry.Read(Microsoft.Win32.Registry.ClassesRoot, @"Outlook.Application\CurVer", "");
					// Only values 9 through 12 map to a year, so "Outlook.Application.11" gives
					// "2003"; other values return unchanged.
					switch (version)
					{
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
						default:
							break;
					}
				}
				catch
				{
					return string.Empty;
				}
				return version;
			}
		}

		internal const string FileExtension = "tmdb";
        internal const string FileFilter = "TaskMerlin Databases (*.tmdb)|*.tmdb|All Files (*.*)|*.*";

		internal static void Compact(string sourcePath, string destinationPath)
		{
			JRO.JetEngine jetEngine = new JRO.JetEngineClass();
            // The compacted copy goes to destinationPath.
            jetEngine.CompactDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sourcePath, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + destinationPath + ";Jet OLEDB:Engine Type=5");
		}

	}
}
