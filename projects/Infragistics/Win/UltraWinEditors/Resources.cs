/*
 * Gives the editors namespace static resource lookups. GetString and GetObject forward to the
 * shared SR class, and Customizer returns the one static instance held by
 * ResourceCustomizerLocator, so every caller gets the same customizer.
 */
namespace Infragistics.Win.UltraWinEditors
{
    public class Resources
    {
        private Resources()
        {
        }

        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            get
            {
                return ResourceCustomizerLocator.Customizer;
            }
        }

        public static string GetString(string name)
        {
            return Infragistics.Shared.SR.GetString(name);
        }

        public static object GetObject(string name)
        {
            return Infragistics.Shared.SR.GetObject(name);
        }

        public static string GetString(string name, params object[] args)
        {
            return Infragistics.Shared.SR.GetString(name, args);
        }
    }
}
