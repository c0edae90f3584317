using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <seealso cref="AssemblyStyleInfo"/>
    public class UltraWinSpellCheckerAssemblyStyleInfo : AssemblyStyleInfo
    {
		/// <summary>
		/// Returns UI roles defined for containing assembly.
		/// </summary>
		/// <returns> Empty array of type <see cref="UIRoleDefinition"/>.</returns>
		public override UIRoleDefinition[] GetRoles()
        {
			// The spell checker defines no UI roles of its own, only the component role below.
			return new UIRoleDefinition[0];
        }

		/// <summary>
		/// Returns the resolution order for an ultra component (e.g. UltraGrid, UltraEditor) implements a specific role.
		/// </summary>
		/// <returns>An array containing one element of type <see cref="ComponentRoleDefinition"/></returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// Registered under the same role name the spell checker's role uses, so styling can
			// match them.
			ComponentRoleDefinition uSpellChecker = new ComponentRoleDefinition(UltraSpellCheckerRole.SPELLCHECKER_ROLE_NAME, typeof(UltraSpellChecker));
			uSpellChecker.RelatedRoles = new string[] { };
			uSpellChecker.CustomProperties = StyleUtils.GetCustomProperties();
			// Only the custom properties declared in StyleUtils can be styled; no standard
			// appearance properties are exposed.
			uSpellChecker.SupportedProperties = SupportedComponentProperties.CustomProperties;

			return new ComponentRoleDefinition[] { uSpellChecker };
		}
    }
}
