namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// A localizable DescriptionAttribute for describing properties and events in a component.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		// Don't always search and pull out the description. Search for it only the 
		// first time it's requested. Then cache it.
		//
		private bool loaded = false;

		/// <summary>
		/// Initializes a new instance of the LocalizedDescriptionAttribute class.
		/// </summary>
		/// <param name="description">The description of the property.</param>
		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		/// <summary>
		/// Retrieves the description for the property from the resource file, if present.
		/// </summary>
		public override string Description
		{
			// The first read swaps the key passed to the constructor for its looked-up text, and
			// later reads return the cached result.
			get
			{
				// Don't always search and pull out the description. Search for it only the 
				// first time it's requested. Then cache it.
				//
                if (!loaded)
				{
					// Set before the lookup, so a lookup that throws is not retried on later
					// reads.
					loaded = true;
					DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}

				return base.Description;
			}
		}
	}
}
