namespace Infragistics.Shared 
{
	using System;
	using System.ComponentModel;

    /// <summary>
    /// General purpose localized description attribute. Can be used on any assembly.
    /// </summary>
	[AttributeUsage( System.AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		/// <summary>
		/// Set before the lookup, so the localization runs at most once per attribute instance,
		/// even if the lookup returns an empty string.
		/// </summary>
		private bool loaded = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="description">The name of the description.</param>
        public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

        /// <summary>
        /// Returns the description for this member.
        /// </summary>
        /// <returns>The description of the member, or null if there is no description.</returns>
        public override string Description
        {
            get
            {
                // Before the first read, the base text is the resource key. After that, it is
                // replaced by the localized value.
                if (!this.loaded)
                {
                    this.loaded = true;
                    // We should not customize strings for attributes because it serves two purposes: 
                    // 1. the generated assembly info for the dynamically generated designer dll will use a default description for methods/properties
                    // 2. the help files use the description in the methods/property attributes as the subheading and the custom resource strings are invalid for the language used.
                    DescriptionValue = SR.GetUncustomizedString(null as System.Globalization.CultureInfo, base.Description);   
                }

                // When the key is missing, the lookup returns an empty string, so the description
                // becomes empty rather than staying as the key.
                return base.Description;
            }
        }
	}
}
