namespace Infragistics.Win.UltraWinSchedule.Printing
{
	#region DateHeaderDayNameUIElement class

	/// <summary>
	/// Element for the day name portion of the header area.
	/// </summary>
	public class DateHeaderDayNameUIElement : TextUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">A reference to the calendar date header area.</param>
		public DateHeaderDayNameUIElement( DateHeaderAreaUIElement parent )
            : base( parent, string.Empty )
		{
		}

        #region Overridden Methods

	    /// <summary>
	    /// Resolves the date header day name appearance.
	    /// </summary>
	    /// <param name="appearance">A reference to the structure to be resolved.</param>
	    /// <param name="requestedProps">The flags that define which structure properties are being resolved.</param>
	    protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
	    {
	        ((DateHeaderAreaUIElement)this.parentElement).PrintDocument.ResolveDateHeaderDayAppearance(ref appearance, ref requestedProps);
	    }

        #endregion Overridden Methods
	}
	#endregion DateHeaderDayNameUIElement class
}
