using System;

namespace Drabetro.ProductLib
{
	/// <summary>
	/// The license file's contents: the registration the license check wrote (LicenseChecker
	/// SaveOptions and the evaluation keys) and the date of installation (seconds since 1 January
	/// 0001).
	/// </summary>
	[Serializable()]
	public class TMReg
	{
		public RegistrationInfo Registration = new RegistrationInfo();
		public VersionInfo Version = new VersionInfo();
	}

	[Serializable()]
	public class RegistrationInfo
	{
		public string Name = string.Empty;
		public string Organization = string.Empty;
		public string PSerial = string.Empty;
		public string VSerial = string.Empty;
		public string Count = string.Empty;
		public long Acquired;
		public string Tag = string.Empty;
		public string RegKeyChecksum = string.Empty;
		public string RegChecksum = string.Empty;
	}

	[Serializable()]
	public class VersionInfo
	{
		public long Installed;
	}
}
