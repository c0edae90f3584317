using System;
using System.Reflection;
using System.Drawing;
using System.IO;

using Drabetro.TaskMerlin.Utils;
	
namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Static product identity: name, versions, links and icons.
	/// </summary>
	internal class Product
	{
		public const ApplicationID ID = ApplicationID.TaskMerlin;

		[System.Runtime.InteropServices.DllImport("Drabetro.Oceanview.dll", EntryPoint="OceanviewVersion")] 
		internal static extern void OceanviewVersion(out int major, out int minor, out int build, out int revision);

		static bool isBeta = false;
		internal static bool IsBeta { get { return isBeta; } set { isBeta = value; } }

		static bool isEvaluation = false;
		internal static bool IsEvaluation { get { return isEvaluation; } set { isEvaluation = value; } }	

		internal static string Name { get { return "TaskMerlin"; } }

		/// <summary>
		/// This is the version of the executing assembly, not of any other loaded library.
		/// </summary>
		internal static System.Version Version { get { return Assembly.GetExecutingAssembly().GetName().Version; } }
		internal static string MajorVersion { get { return Version.Major.ToString(); } }
		internal static string ShortVersion
		{
			get
			{
				System.Version version = Version;
				string s = "V" + version.Major.ToString() + "." + version.Minor.ToString();
				if (IsBeta)
					return s + " Beta";
				else
					return s;
			}
		}
		internal static string DisplayVersion
		{
			get
			{
				string s = "V" + Version.ToString();
				if (LicenseChecker.BX)
				{
					s += " i";
				}

				if (IsBeta)
					return s + " Beta";
				else
					return s;
			}
		}
		internal static string RiverviewVersion
		{
			get
			{
				System.Version v = Assembly.GetAssembly(typeof(Drabetro.Riverview.ComboBoxMenu)).GetName().Version;
				return v.ToString();
			}
		}
		internal static string OceanviewVersionText
		{
			get
			{
				int major;
				int minor;
				int build;
				int revision;

				// This calls the native export. It throws if the DLL or the entry point cannot be
				// found when this property is first read.
				OceanviewVersion(out major, out minor, out build, out revision);
				return major.ToString() + "." + minor.ToString() + "." + build.ToString() + "." + revision.ToString();
			}
		}
		internal static string CptControlVersion
		{
			get
			{
				System.Version v = Assembly.GetAssembly(typeof(CptControl)).GetName().Version;
				return v.ToString();
			}
		}
		internal static string CptCoreVersion
		{
			get
			{
				System.Version v = Assembly.GetAssembly(typeof(Cpt)).GetName().Version;
				return v.ToString();
			}
		}
		internal static string CalendarVersion
		{
			get
			{
				System.Version v = Assembly.GetAssembly(typeof(System.Windows.Forms.Calendar.Calendar)).GetName().Version;
				return v.ToString();
			}
		}
		internal static string KryptonVersion
		{
			get
			{
				System.Version v = Assembly.GetAssembly(typeof(ComponentFactory.Krypton.Workspace.KryptonWorkspace)).GetName().Version;
				return v.ToString();
			}
		}
		/// <summary>
		/// The build date comes from the assembly file's last write time, not from when it was
		/// compiled.
		/// </summary>
		internal static DateTime BuildDate { get { return new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime; } }
  
		internal static string Company { get { return "Drabetro, LLC"; } }
		internal static string Copyright { get { return "Copyright " + System.Convert.ToChar(169) + " 2005-2012 " + Company; } }
		internal static string Website { get { return "www.tasks-app.example"; } }
		internal static string BaseUrl { get { return "http://www.tasks-app.example"; } }
		internal static string OrderUrl { get { return BaseUrl + "/order.aspx"; } }
		internal static string ContactUrl { get { return BaseUrl + "/contact.aspx"; } }
	
		internal static Icon AppIcon { get { return Resources.Application.Application.App; } }
		/// <summary>
		/// Builds an icon of size by size, taking the closest image the multi-size icon holds.
		/// </summary>
		internal static Icon Icon(int size) { return new Icon(AppIcon, size, size); }
		internal static Image Image(int size) { return Drawing.IconToAlphaBitmap(new Icon(Resources.Application.Application.App, size, size)); }
	
	}
}
