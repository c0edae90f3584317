using System.Resources;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Provides access to string. All string properties return the default value. The ResourceCustomizer.ResourceSetting
    /// property may be set to load the properties of another strongly typed resource class.
    /// </summary>
	public class Resources
	{
		/// <summary>
		/// The private constructor prevents instances; all members are static.
		/// </summary>
		private Resources()
		{
		}

		/// <summary>
		/// Returns the <see cref="ResourceCustomizer"/>
		/// </summary>
		public static ResourceCustomizer Customizer { get { return ResourceCustomizerLocator.Customizer; } }

        /// <summary>
        /// Returns the value of the string specified by the parameter <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the string resource to return.</param>
        /// <param name="args">Optional arguments to the string resource. The string resource may include formatting characters that will be filled by the arguments.</param>
		public static string GetString( string name, params object[] args)
		{
			// Forwards to SR so every lookup goes through one resource source; args fill format
			// placeholders in the stored string.
			return SR.GetString( name, args );
		}

        /// <summary>
        /// Returns the value of the string specified by the parameter <paramref name="name"/> without formatting.
        /// </summary>
        /// <param name="name">The name of the string resource to return.</param>
		public static string GetString( string name )
		{
			// Returns the raw resource without applying any formatting arguments.
			return SR.GetString( name );
		}

        /// <summary>
        /// Returns the value of the resource (of unspecified type) specified by the parameter <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the resource to return.</param>
		public static object GetObject( string name )
		{
			// The result is untyped, so callers must cast it to the expected resource type.
			return SR.GetObject( name );
		}
	}
}

// A little trick to avoid FxCop issues
internal class ResourceCustomizerLocator
{
	public ResourceCustomizerLocator() { }

	/// <summary>
	/// One shared customizer is created once at type load, so every caller of Resources.Customizer
	/// gets the same instance and the same overrides.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
