namespace Infragistics.Shared 
{
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// Class used to specify an additional property page that should be
	/// displayed for the designer component at design-time. Since this
	/// is an assembly-level attribute it can be defined multiple times
	/// to add multiple pages to the designer.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tabCaption">Caption to display on the tab</param>
		/// <param name="ultraPropControlType">UltraPropertyControl type that
		/// is used for the property page</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, System.Type ultraPropControlType) : base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tabCaption">Caption to display on the tab</param>
		/// <param name="ultraPropControlType">Assembly-qualified name of the
		/// ultra property control type</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Gets the caption of the tab.
		/// </summary>
		public override string TabCaption
		{
			// Read again on every access. The stored base caption is the resource key and is never
			// overwritten.
			get 
			{
				// Uncustomized, so the caption comes only from the resource files and the
				// customizer cannot change it.
				return Infragistics.Shared.SR.GetUncustomizedString( null as System.Globalization.CultureInfo, base.TabCaption );
			} 
		}
	}
}
