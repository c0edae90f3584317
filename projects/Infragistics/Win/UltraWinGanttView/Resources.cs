using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Represents a class that can create or load Infragistics CLR resource strings.
    /// </summary>
    public class Resources
    {
        private Resources()
        {
        }

        /// <summary>
        /// Provides a centralized means of loading, and customizing localized strings that are used
        /// throughout the Infragistics .NET product line.
        /// </summary>
        /// <remarks>Allows you to customize the strings used by UltraWinGanttView.</remarks>
        public static ResourceCustomizer Customizer
        {
            // Returns the shared customizer, so customizations made here apply to every string the
            // assembly loads.
            get { return ResourceCustomizerLocator.Customizer; }
        }

        /// <summary>
        /// Returns a localized object using the ResourceManager returned by the GetResourceManager method.
        /// </summary>
        /// <param name="name">The name to lookup in the resource file.</param>
        /// <param name="args">The arguments used to format the resource string.</param>
        public static string GetString(string name, params object[] args)
        {
            return SR.GetString(name, args);
        }

        /// <summary>
        /// Returns a localized object using the ResourceManager returned by the GetResourceManager method using 
        /// the Infragistics default culture.
        /// </summary>
        /// <param name="name">The name to lookup in the resource file.</param>
        public static string GetString(string name)
        {
            return SR.GetString(name);
        }

        /// <summary>
        /// Returns a localized object using the ResourceManager returned by the GetResourceManager method using 
        /// the Infragistics default culture.
        /// </summary>
        /// <param name="name">The name to lookup in the resource file.</param>
        public static object GetObject(string name)
        {
            return SR.GetObject(name);
        }
    }    

}
