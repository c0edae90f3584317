using System.Resources;
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Resource manager for localizing error message strings and graphics.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Disallow instantiation 
        /// </summary>
        private Resources()
        {
        }

        /// <summary>
        /// Returns a ResourceCustomizer object which will allow customization of all Localized Resources for the framework in use.
        /// </summary>
        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            get
            {
                return ResourceCustomizerLocator.Customizer;
            }
        }

        /// <summary>
        /// Returns the localized string for the specified resource name, formatted with the supplied arguments.
        /// </summary>
        /// <param name="name">Resource string name</param>
        /// <param name="args">Formatting arguments to be used with String.Format(..)</param>
        public static string GetString(string name, params object[] args)
        {
            // All lookups delegate to Shared.SR, so customizations made through Customizer affect
            // these strings too.
            return Shared.SR.GetString(name, args);
        }

        /// <summary>
        /// Same as GetString( string name, object[] args ) but for messages which do not have parameters. 
        /// </summary>
        /// <param name="name">resource key name</param>
        public static string GetString(string name)
        {
            return Shared.SR.GetString(name);
        }

        /// <summary>
        /// Returns the localized resource object for the specified resource name.
        /// </summary>
        public static object GetObject(string name)
        {
            // Goes through the same lookup as the strings, for non-string resources such as
            // images.
            return Shared.SR.GetObject(name);
        }
    }
}
