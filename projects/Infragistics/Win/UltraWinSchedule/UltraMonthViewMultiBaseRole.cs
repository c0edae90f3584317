using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraMonthViewMultiBase"/> role.
	/// </summary>
	public abstract class UltraMonthViewMultiBaseRole : UltraScheduleControlRoleBase
	{
		/// <summary>
		/// Creates a new instance of the <see cref="UltraMonthViewMultiBaseRole"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraWinSchedule.UltraMonthViewMultiBase"/> associated with the <see cref="UltraMonthViewMultiBaseRole"/>.</param>
        /// <param name="componentRoleName">The name of the component associated with the <see cref="UltraScheduleControlRoleBase"/>.</param>
		public UltraMonthViewMultiBaseRole(UltraMonthViewMultiBase control, string componentRoleName) : base(control, componentRoleName)
		{
			// Derived roles also rely on this to leave the properties cache disabled, so their
			// constructors need not set it.
			this.PropertiesCacheCount = 0;
		}

        /// <summary>
        /// Lets the multi-month and combo roles look up the shared month-view base roles by typed
        /// id.
        /// </summary>
        internal UIRole GetRole(MonthViewMultiBaseApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
