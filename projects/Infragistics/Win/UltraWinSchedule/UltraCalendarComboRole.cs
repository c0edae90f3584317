using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraCalendarCombo"/> role.
	/// </summary>
	public class UltraCalendarComboRole : UltraMonthViewMultiBaseRole
	{
		#region Member Properties
        /// <summary>
        /// Component role name under which the calendar combo is registered with the styling
        /// framework.
        /// </summary>
        static internal readonly string roleName = "UltraCalendarCombo";

        /// <summary>
        /// Shared by every combo role and created on first access through Roles.
        /// </summary>
        private static CalendarComboRoleInfoCollection roles = null;
		#endregion Member Properties

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraCalendarComboRole"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraCalendarCombo"/> associated with the <see cref="UltraCalendarComboRole"/>.</param>
		public UltraCalendarComboRole(UltraCalendarCombo control) : base(control, roleName) {}
		#endregion Constructor

		/// <summary>
		/// Returns the <see cref="UltraCalendarCombo"/> that the <see cref="UltraCalendarComboRole"/> is associated with.
		/// </summary>
		public UltraCalendarCombo Control
		{
			get
			{
				return this.Component as UltraCalendarCombo;
			}
		}

        /// <summary>
        /// Lazily created without locking; concurrent first access may build more than one
        /// collection, and the last assignment wins.
        /// </summary>
        internal static CalendarComboRoleInfoCollection Roles
        {
            get
            {
                if (roles == null)
                {
                    roles = new CalendarComboRoleInfoCollection();
                }

                return roles;
            }
        }

        /// <summary>
        /// The names are fetched once per role instance; later calls return the same cached array
        /// of the combo's own roles.
        /// </summary>
        protected override string[] GetRoleNames()
        {

            if (null == cachedRoleNames)
            {
                cachedRoleNames = UltraCalendarComboRole.Roles.RoleNames;
            }

            return cachedRoleNames;
        }
        /// <summary>
        /// Typed overload that passes the enum value through as the integer role id.
        /// </summary>
        internal UIRole GetRole(CalendarComboApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
