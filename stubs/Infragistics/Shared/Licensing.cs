// Stand-in for the licence types of the missing Infragistics.Shared core, declaring what the fragments call.
// UltraLicenseProvider issues no licence, so LicenseManager.Validate throws LicenseException for every
// component that names it, as it does on a machine without a licence. There is no key and no way around it.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	public abstract class UltraLicense : License
	{
	}

	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		protected UltraLicenseBaseAttribute(string componentName)
		{
		}

		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}

	public enum ProductType
	{
		Subscription,
	}

	public abstract class UltraProductInfoBase
	{
	}

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string productName, string registryPath, string licenseCode, Guid productGuid, bool isSubscription, ProductType productType, byte versionMajor, byte versionMinor)
		{
		}
	}

	// The version the design-time assembly names carry (as 003's AssemblyRef.Design).
	internal static class AssemblyVersion
	{
		public const string Version = "13.1";
		public const string VersionWithPublicKeyToken = "13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
