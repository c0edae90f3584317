/*
 * Declares the class-level license attribute for the component and the fixed list of product
 * entries it reports. A static constructor runs once. It parses the component version, derives two
 * two-digit codes from it, and builds thirty product entries. Each entry pairs a product family
 * and runtime path with a code prefix followed by one of those codes. GetLicensedWithProducts
 * hands back that same array for every instance, and the component name given to the constructor
 * goes only to the base attribute.
 */
namespace Infragistics.Shared
{
	#region UltraLicenseAttribute
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Limited to classes; AllowMultiple is left at its default of false, so a class carries at
	/// most one of these.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		/// <summary>
		/// Shared by every instance and filled exactly once by the static constructor; readonly
		/// fixes the reference, not the array's contents.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		/// <summary>
		/// Runs once, before the first instance is created or a static member is used, so the table
		/// never depends on the component name an instance carries.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// Only Major (13) and Minor (1) of this four-part version are used, and build and
			// revision are ignored. The derived number is Major*2 + Minor - 23 + 14, so 26 + 1 - 9
			// = 18. That makes versionEntry "18", and licenseCodeEntry is 18 - 3 = 15, written
			// "15". The "00" format pads to two digits, so a result of 7 would become "07".
			Version componentVersion = new Version("13.1.20131.1001");
			// Narrowed to byte for the product entries; in the default unchecked context this cast
			// keeps only the low byte.
			byte versionMajor = (byte)componentVersion.Major;
			// Minor is both added into the derived number and passed with Major to every product
			// entry.
			byte versionMinor = (byte)componentVersion.Minor;

			//		We need to be able to control the licensed for 2007.3 as well as 2007.2
			//		2007 vol 3 - 41 (=2*(2007 - 2000) - 3 + 10) 
			//		2007 vol 2 - 39 (=2*(2007 - 2000) - 2 + 10) 
			//		2005 vol 3 - 27 (=2*(2005 - 2000) - 3 + 10) 
			//		2005 vol 2 - 25 (=2*(2005 - 2000) - 2 + 10) 
			int version = versionMajor * 2 + versionMinor - 23 + 14 ;
			
			// VersionEntry is used as is when referring to 2007.2 licenses
			string versionEntry = version.ToString("00");

			// LicenseCodeEntry is checking for licensing for specific assembly version
			// so we can effectively control the lincesed
			string licenseCodeEntry = (version - 3).ToString("00");

			// Five product families are listed, each with three runtime paths (CLR2x, CLR3x,
			// CLR4x) given twice. The first three entries use the family's first prefix followed
			// by licenseCodeEntry, and the next three use a second prefix followed by
			// versionEntry. For this version the first entry's code is "52" + "15" = "5215", and
			// its twin in the second group gets "91" + "18" = "9118". Both entries for one path
			// share a GUID, and every entry passes true, ProductType.Subscription and the parsed
			// major and minor.
			products = new UltraProductInfoBase[]
				{
					// vol 3
					new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR2x", "52" + licenseCodeEntry, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR3x", "52" + licenseCodeEntry, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR4x", "52" + licenseCodeEntry, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Subscription, versionMajor, versionMinor),
					
					//		vol 2
					new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR2x", "91" + versionEntry, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR3x", "91" + versionEntry, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Ultimate",	@"Infragistics\NetAdvantage\CLR4x", "91" + versionEntry, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Subscription, versionMajor, versionMinor),

					// vol 3
					new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR2x", "53" + licenseCodeEntry, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR3x", "53" + licenseCodeEntry, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR4x", "53" + licenseCodeEntry, new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Subscription, versionMajor, versionMinor),
					
					// vol 2
					new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR2x", "92" + versionEntry, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR3x", "92" + versionEntry, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage for .NET",		@"Infragistics\NetAdvantage\Net\CLR4x", "92" + versionEntry, new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Subscription, versionMajor, versionMinor),

					// vol 3
					new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + licenseCodeEntry, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + licenseCodeEntry, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + licenseCodeEntry, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Subscription, versionMajor, versionMinor),
					
					// vol 2
					new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + versionEntry, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + versionEntry, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Select",		@"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + versionEntry, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Subscription, versionMajor, versionMinor),

					// vol 3
					new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "28" + licenseCodeEntry, new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "28" + licenseCodeEntry, new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "28" + licenseCodeEntry, new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Subscription, versionMajor, versionMinor),
					
					// vol 2
					new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "48" + versionEntry, new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "48" + versionEntry, new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage for Windows Forms",	@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "48" + versionEntry, new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Subscription, versionMajor, versionMinor),

					// vol 3
					new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + licenseCodeEntry, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + licenseCodeEntry, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "57" + licenseCodeEntry, new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Subscription, versionMajor, versionMinor),
					
					// vol 2
					new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + versionEntry, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Subscription, versionMajor, versionMinor),
					new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + versionEntry, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Subscription, versionMajor, versionMinor),
                    new UltraProductInfo("NetAdvantage Win Client",	@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "95" + versionEntry, new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Subscription, versionMajor, versionMinor)
				};
		}

		/// <summary>
		/// Initializes a new instance of the UltraLicenseAttribute class.
		/// </summary>
		/// <param name="componentName">The name of the component.</param>

		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}

		/// <summary>
		/// Returns a list of products that include the component this attribute has been assigned to.
		/// </summary>
		/// <returns>An array of UltraProductInfoBase consisting of all the products that contain the component to which this attribute has been assigned.</returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the static array itself rather than a new one, so every caller sees the same
			// thirty entries in the order built above.
			return products;
		}
	}

	#endregion
}
