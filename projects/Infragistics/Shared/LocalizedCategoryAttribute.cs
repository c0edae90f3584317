namespace Infragistics.Shared
{
	using System;

	#region LocalizedCategoryAttribute class

	/// <summary>
	/// A localizable CategoryAttribute for grouping properties in a designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the LocalizedCategoryAttribute class.
		/// </summary>
		/// <param name="category">The name of the category.</param>
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// Looks up the localized name of the specified category.
		/// </summary>
		/// <param name="value">The identifer for the category to look up.</param>
		/// <returns>The localized name of the category.</returns>
		protected override string GetLocalizedString(string value)
		{
			// get the localized string value
			//
			return SR.GetUncustomizedString(null, value);
		}
	}

	#endregion LocalizedCategoryAttribute class 
}
