namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The license key calls of the license dialogs; the checks are LicenseChecker's.
	/// </summary>
	internal class IR
	{
		internal static bool bjo(AppOptions options, string name, string organization, string key, bool save)
		{
			return LicenseChecker.CheckRegistration(options, name, organization, key, save);
		}

		internal static bool bjn(string key)
		{
			return LicenseChecker.IsValidLicense(key);
		}
	}
}
