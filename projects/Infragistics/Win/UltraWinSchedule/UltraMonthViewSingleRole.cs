using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraMonthViewSingle"/> role.
	/// </summary>
	public class UltraMonthViewSingleRole : UltraScheduleControlRoleBase
	{
        #region Member Variables
        /// <summary>
        /// Component role name under which the single month view is registered with the styling
        /// framework.
        /// </summary>
        internal static readonly string roleName = "UltraMonthViewSingle";

        /// <summary>
        /// Shared by every single month view role and created on first access through Roles.
        /// </summary>
        private static MonthViewSingleRoleInfoCollection roles = null;
        #endregion Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraMonthViewSingleRole"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraMonthViewSingle"/> associated with the <see cref="UltraMonthViewSingleRole"/>.</param>
		public UltraMonthViewSingleRole(UltraMonthViewSingle control) : base(control, UltraMonthViewSingleRole.roleName)
		{
			this.PropertiesCacheCount = 0;
		}
		#endregion Constructor

		/// <summary>
		/// Returns the <see cref="UltraMonthViewSingle"/> that the <see cref="UltraMonthViewSingleRole"/> is associated with.
		/// </summary>
		public UltraMonthViewSingle Control
		{
			get
			{
				return this.Component as UltraMonthViewSingle;
			}
		}

        /// <summary>
        /// Lazily created without locking; concurrent first access may build the collection twice,
        /// keeping whichever is assigned last.
        /// </summary>
        internal static MonthViewSingleRoleInfoCollection Roles
        {
            get
            {
                if (roles == null)
                {
                    roles = new MonthViewSingleRoleInfoCollection();
                }

                return roles;
            }
        }

        /// <summary>
        /// The names are fetched once per role instance; later calls return the same cached array.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (null == cachedRoleNames)
            {
                cachedRoleNames = UltraMonthViewSingleRole.Roles.RoleNames;
            }

            return cachedRoleNames;
        }

        /// <summary>
        /// Typed overload that passes the enum value through as the integer role id.
        /// </summary>
        internal UIRole GetRole(MonthViewSingleApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
