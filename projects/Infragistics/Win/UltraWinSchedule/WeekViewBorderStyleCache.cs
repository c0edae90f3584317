namespace Infragistics.Win.UltraWinSchedule 
{
	/// <summary>
	/// Caches the resolved border styles for the week view.
	/// </summary>
	internal class WeekViewBorderStyleCache : UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache
	{
		/// <summary>
		/// Holds the resolved day header border style; Default means it has not been resolved since
		/// the last Reset.
		/// </summary>
		public UIElementBorderStyle borderStyleDayHeader;
		public DefaultableBoolean isBorderStyleDayHeaderSet;

		/// <summary>
		/// Resets the cached border style values.
		/// </summary>
		/// <remarks>
		/// Call this method to reset the cached values based on certain conditions (like different use
		/// of themes etc...)
		/// </remarks>
		public override void Reset()
		{
			base.Reset();

			// Both fields go back to Default together so the next lookup resolves them again.
			this.borderStyleDayHeader = UIElementBorderStyle.Default;
			this.isBorderStyleDayHeaderSet = DefaultableBoolean.Default;
		}

	}

}
