using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraMonthViewMulti"/> role.
	/// </summary>
	public class UltraMonthViewMultiRole : UltraMonthViewMultiBaseRole
	{
		#region Member Variables
        /// <summary>
        /// Component role name under which the multi-month view is registered with the styling
        /// framework.
        /// </summary>
        internal static readonly string roleName = "UltraMonthViewMulti";

        /// <summary>
        /// Shared by every multi-month role and created on first access through Roles.
        /// </summary>
        private static MonthViewMultiRoleInfoCollection roles = null;
		#endregion Member Variables

		#region Constructor
        /// <summary>
        /// Creates an instance of the <see cref="UltraMonthViewMultiRole"/> class.
        /// </summary>
        /// <param name="control">The <see cref="UltraMonthViewMulti"/> associated with the <see cref="UltraMonthViewMultiRole"/>.</param>
		public UltraMonthViewMultiRole(UltraMonthViewMulti control) : base(control, UltraMonthViewMultiRole.roleName){ }

		#endregion Constructor

		/// <summary>
		/// Returns the <see cref="UltraMonthViewMulti"/> that the <see cref="UltraMonthViewMultiRole"/> is associated with.
		/// </summary>
		public UltraMonthViewMulti Control
		{
			get
			{
				return this.Component as UltraMonthViewMulti;
			}
		}

        /// <summary>
        /// Lazily created without locking; concurrent first access may build more than one
        /// collection, and the last assignment wins.
        /// </summary>
        internal static MonthViewMultiRoleInfoCollection Roles
        {
            get
            {
                if (roles == null)
                {
                    roles = new MonthViewMultiRoleInfoCollection();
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
                cachedRoleNames = UltraMonthViewMultiRole.Roles.RoleNames;
            }

            return cachedRoleNames;
        }

        /// <summary>
        /// Typed overload that passes the enum value through as the integer role id.
        /// </summary>
        internal UIRole GetRole(MonthViewMultiApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
