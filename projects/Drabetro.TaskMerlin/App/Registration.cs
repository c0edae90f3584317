/*
 * Reads a product registration record: the edition from its serial, a serial's first three
 * characters, a fixed licence-page path for any edition, and the install time as a DateTime.
 */
using System;

using System.Windows.Forms;


using ProductLib = Drabetro.ProductLib;

namespace Drabetro.TaskMerlin.App
{
	internal partial class Registration
	{
		internal static Edition GetProductType(ProductLib.TMReg registration)
		{
			return EditionHelper.EditionFromSerial(registration.Registration.PSerial);
		}

		internal static string GetSerialPrefix(Edition product)
		{
			string ret = EditionHelper.SerialFromEdition(product);
			if(ret.Length > 3)
				return ret.Substring(0,3);
			
			return ret;
		}

		internal static string GetSerialPrefix(ProductLib.TMReg registration)
		{
			string ps = registration.Registration.PSerial;
			if(ps.Length >= 3)
				return ps.Substring(0,3);
			else
				return ps;
		}

		internal static string GetEulaPath(Edition product)
		{
			return "WebHelp\\License\\Eula_TaskMerlin.htm";
		}

		internal static DateTime GetInstallDate(ProductLib.TMReg registration)
		{
			// Installed is scaled by TicksPerSecond, so 60 gives 600,000,000 ticks, one minute
			// past year one.
			long timeBinary = registration.Version.Installed * TimeSpan.TicksPerSecond;
			try
			{
				return new DateTime(timeBinary);
			}
			catch
			{
				// Tick counts outside DateTime's range make the constructor throw, and this path
				// yields DateTime.MinValue.
				DateTime l = DateTime.MinValue;
				return new DateTime(l.Ticks);
			}
		}
	}
}
