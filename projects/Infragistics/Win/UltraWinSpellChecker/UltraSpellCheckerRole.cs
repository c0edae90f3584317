namespace Infragistics.Win.UltraWinSpellChecker
{
	using Infragistics.Win.AppStyling;
	using System.ComponentModel;

	/// <summary>
	/// Role for styling the spell check component.
	/// </summary>
	public class UltraSpellCheckerRole : ComponentRole
	{
		/// <summary>
		/// The name the styling definitions and this role must share; the assembly style info
		/// registers the component under it.
		/// </summary>
		internal const string SPELLCHECKER_ROLE_NAME = "UltraSpellChecker";

		private UltraSpellChecker spellChecker;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="spellChecker">Parent spellcheck control.</param>
		public UltraSpellCheckerRole(UltraSpellChecker spellChecker)
			: base(spellChecker, SPELLCHECKER_ROLE_NAME)
		{
			this.spellChecker = spellChecker;

			// As this is the only role for this component, the cache count can 
			// be equal to the property count.
			{
				// One cache slot per custom property; LastValue + 1 gives the count, which is 2
				// with the current enum.
				this.PropertiesCacheCount = (int)StyleUtils.CustomProperty.LastValue + 1;
			}
		}

		/// <summary>
		/// Gets the spell checker owning this role.
		/// </summary>
		public UltraSpellChecker SpellChecker
		{
			get { return this.spellChecker; }
		}

		/// <summary>
		/// Gets the child role names.
		/// </summary>
		/// <returns>Empty array.</returns>
		protected override string[] GetRoleNames()
		{
			// No child roles
			return new string[] { };
		}

		/// <summary>
		/// Notifies the spell checker that the role properties have changed so it can dirty the style vals.
		/// </summary>
		protected override void OnStyleChanged()
		{
			// Style changes must reach the spell checker so its cached style values are dirtied
			// and resolved again.
			this.spellChecker.DirtyStylableElements();
		}

		/// <summary>
		/// Gets the synchronization object.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get
			{
				// Style notifications are marshalled through the control that contains the spell
				// checker.
				return this.spellChecker.ContainingControl;
			}
		}
	}
}
