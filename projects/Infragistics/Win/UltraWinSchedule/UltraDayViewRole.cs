using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraDayView"/> role.
	/// </summary>
	public class UltraDayViewRole : UltraScheduleControlRoleBase
	{
		#region Member Variables
        /// <summary>
        /// Component role name under which the day view is registered with the styling framework.
        /// </summary>
        internal static readonly string roleName = "UltraDayView";

        /// <summary>
        /// Shared by every day view role; created on first access through Roles.
        /// </summary>
        private static DayViewRoleInfoCollection roles = null;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraDayViewRole"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraDayView"/> associated with the <see cref="UltraDayViewRole"/>.</param>
		public UltraDayViewRole(UltraDayView control) : base(control, UltraDayViewRole.roleName)
		{
			this.PropertiesCacheCount = 0;
		}
		#endregion Constructor

		/// <summary>
		/// Returns the <see cref="UltraDayView"/> that the <see cref="UltraDayViewRole"/> is associated with.
		/// </summary>
		public UltraDayView Control
		{
			get
			{
				return this.Component as UltraDayView;
			}
		}

        /// <summary>
        /// Lazily created without locking, so concurrent first access may build more than one
        /// collection, and the last one assigned is kept.
        /// </summary>
        internal static DayViewRoleInfoCollection Roles
        {
            get
            {
                if (roles == null)
                {
                    roles = new DayViewRoleInfoCollection();
                }

                return roles;
            }
        }

        /// <summary>
        /// Looked up once per role instance and then returned from the cache.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (null == cachedRoleNames)
            {
                cachedRoleNames = UltraDayViewRole.Roles.RoleNames;
            }

            return cachedRoleNames;
        }


        /// <summary>
        /// Typed overload that passes the enum value through as the integer role id.
        /// </summary>
        internal UIRole GetRole(DayViewApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
