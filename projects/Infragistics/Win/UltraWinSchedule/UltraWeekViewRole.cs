using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraWeekView"/> role.
	/// </summary>
	public class UltraWeekViewRole : UltraScheduleControlRoleBase
	{

		#region Member Variables
        /// <summary>
        /// Component role name under which the week view is registered with the styling framework.
        /// </summary>
        internal static readonly string roleName = "UltraWeekView";

        /// <summary>
        /// Shared by every week view role and created on first access through Roles.
        /// </summary>
        private static WeekViewRoleInfoCollection roles = null;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraWeekViewRole"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraWeekView"/> associated with the <see cref="UltraWeekViewRole"/>.</param>
		public UltraWeekViewRole(UltraWeekView control) : base(control, UltraWeekViewRole.roleName)
		{
			this.PropertiesCacheCount = 0;
		}
		#endregion Constructor

		/// <summary>
		/// Returns the <see cref="UltraWeekView"/> that the <see cref="UltraWeekViewRole"/> is associated with.
		/// </summary>
		public UltraWeekView Control
		{
			get
			{
				return this.Component as UltraWeekView;
			}
		}

        /// <summary>
        /// Lazily created without locking; concurrent first access may build more than one
        /// collection, and the last assignment wins.
        /// </summary>
        internal static WeekViewRoleInfoCollection Roles
        {
            get
            {
                if (roles == null)
                {
                    roles = new WeekViewRoleInfoCollection();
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
                cachedRoleNames = UltraWeekViewRole.Roles.RoleNames;
            }

            return cachedRoleNames;
        }

        /// <summary>
        /// Typed overload that passes the enum value through as the integer role id.
        /// </summary>
        internal UIRole GetRole(WeekViewApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
