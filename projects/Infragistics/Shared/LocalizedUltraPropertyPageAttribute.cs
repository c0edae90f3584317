namespace Infragistics.Shared
{
	using System;

	/// <summary>
	/// A localizable PropertyPageAttribute for bringing up a customized UI.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Initializes a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The caption to show on the tab.</param>
		/// <param name="ultraPropControlType">The type of the Ultra property control.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, System.Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The caption to show on the tab.</param>
		/// <param name="ultraPropControlType">The fully qualified name of the type of the Ultra property control.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Retrieves the caption of the tab to use for this attribute instance from the resource file, if present.
		/// </summary>
		public override string TabCaption
		{
			// Unlike the description attribute this is not cached, so each read repeats the
			// resource lookup, and customized strings are always bypassed.
			get
			{
				return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
	}
}
