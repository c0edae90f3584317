// warning CS1591: Missing XML comment for publicly visible type or member ''
#pragma warning disable 1591

namespace Infragistics.Shared
{
	using System;

    using System.ComponentModel.Design;

    using System.Reflection;
    using System.Reflection.Emit;

    using Infragistics.Shared.Serialization;

	/// <summary>
	/// A class-level license attribute whose only addition to its base is a fixed list of product
	/// entries, which GetLicensedWithProducts returns.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		/// <summary>
		/// The static constructor fills this array once, and GetLicensedWithProducts returns it by
		/// reference, so every attribute instance shares the same array.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		/// <summary>
		/// Runs once, before the type is first used. It derives two two-digit suffixes from a fixed
		/// version string and builds the product table from them.
		/// </summary>
		static UltraLicenseAttribute(  )
		{
			// The version is parsed from a literal rather than read from the loaded assembly, so
			// the suffixes depend only on this text.
			System.Version assemblyVersion = new System.Version( "13.1.20131.1001" );
			// Major and minor are narrowed to byte to match the last two UltraProductInfo
			// arguments; the values here, 13 and 1, both fit.
			byte major = (byte)assemblyVersion.Major, minor = (byte)assemblyVersion.Minor;

			// Worked example: 13 * 2 + 1 - 23 + 14 = 18. Each step up in minor adds 1 to the
			// result, and each step up in major adds 2.
			int minYear = major * 2 + minor - 23 + 14;
			// The "00" format pads to at least two digits: 18 gives "18", 7 would give "07", and a
			// result of 100 or more would give three digits.
			string shortMinYear = minYear.ToString("00");

            // This is always three less than minYear; with the values above, 18 - 3 = 15, which
            // formats as "15".
            int shortYear = minYear - 3;
            string staticShortMinYear = shortYear.ToString("00");

			// The table holds thirty entries in ten triples. Each triple repeats one name and code
			// across three paths ending CLR2x, CLR3x and CLR4x, each with its own Guid. Each
			// product name appears in two triples: one whose code is a two-digit prefix plus
			// staticShortMinYear (for example "52" + "15" = "5215") and one with another prefix
			// plus shortMinYear ("91" + "18" = "9118"). Every entry passes true,
			// ProductType.Undefined and the same major and minor.
			products = new UltraProductInfoBase[] {
				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR2x", "52" + staticShortMinYear, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR3x", "52" + staticShortMinYear, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR4x", "52" + staticShortMinYear, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR2x", "91" + shortMinYear, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR3x", "91" + shortMinYear, new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Ultimate", "Infragistics\\NetAdvantage\\CLR4x", "91" + shortMinYear, new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "53" + staticShortMinYear, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "53" + staticShortMinYear, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR4x", "53" + staticShortMinYear, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Undefined, major, minor ),
                
				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "92" + shortMinYear, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "92" + shortMinYear, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR4x", "92" + shortMinYear, new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "54" + staticShortMinYear, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "54" + staticShortMinYear, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x", "54" + staticShortMinYear, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Undefined, major, minor ),
                
				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "93" + shortMinYear, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "93" + shortMinYear, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Select",   "Infragistics\\NetAdvantage\\Net\\Full\\CLR4x", "93" + shortMinYear, new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x", "28" + staticShortMinYear, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x", "28" + staticShortMinYear, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x", "28" + staticShortMinYear, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR2x", "48" + shortMinYear, new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR3x", "48" + shortMinYear, new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage for Windows Forms", "Infragistics\\NetAdvantage\\Net\\Self\\WinForms\\CLR4x", "48" + shortMinYear, new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, ProductType.Undefined, major, minor ),

                new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "57" + staticShortMinYear, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "57" + staticShortMinYear, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x", "57" + staticShortMinYear, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Undefined, major, minor ),

				new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "95" + shortMinYear, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "95" + shortMinYear, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Undefined, major, minor ),
				new UltraProductInfo( "NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR4x", "95" + shortMinYear, new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, ProductType.Undefined, major, minor ),
			};
		}

		/// <summary>
		/// The constructor is internal, so only code in this assembly can apply the attribute with
		/// a component name; the name is passed to the base unchanged.
		/// </summary>
		internal UltraLicenseAttribute( string componentName )
			: base( componentName )
		{
		}

        /// <summary>
        /// Does no work per call: it returns the static array filled by the static constructor, the
        /// same instance every time.
        /// </summary>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            return products;
        }
	}
}
