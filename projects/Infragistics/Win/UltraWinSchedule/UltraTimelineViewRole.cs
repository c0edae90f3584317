/*
 * Ties a timeline view control to its application-styling role. A single
 * TimelineViewRoleInfoCollection is kept in a static field and shared by every instance; it is
 * built on the first read of Roles. GetRoleNames copies that collection's names into the
 * cachedRoleNames field inherited from the base class, and GetRole turns the typed enum into the
 * int index used by the base class.
 */
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the properties of the <see cref="UltraWinSchedule.UltraTimelineView"/> role.
	/// </summary>
	public class UltraTimelineViewRole : UltraScheduleControlRoleBase
	{
		#region Member Variables

        internal static readonly string roleName = "UltraTimelineView";

        /// <summary>
        /// Stays null until Roles is first read.
        /// </summary>
        private static TimelineViewRoleInfoCollection roles = null;
		#endregion Member Variables

		public UltraTimelineViewRole(UltraTimelineView control) : base(control, roleName)
		{
			this.PropertiesCacheCount = 0;
		}


		/// <summary>
		/// Returns the <see cref="UltraTimelineView"/> that the <see cref="UltraTimelineViewRole"/> is associated with.
		/// </summary>
		public UltraTimelineView Control
		{
			get
			{
				return this.Component as UltraTimelineView;
			}
		}

        internal static TimelineViewRoleInfoCollection Roles
        {
            get
            {
                // The collection is built with the parameterless constructor, so it holds the full
                // role set rather than the timeline-only subset.
                if (roles == null)
                {
                    roles = new TimelineViewRoleInfoCollection();
                }

                return roles;
            }
        }

        protected override string[] GetRoleNames()
        {
            // The first call on an instance stores the shared names, and later calls return that
            // same array.
            if (null == this.cachedRoleNames)
                this.cachedRoleNames = UltraTimelineViewRole.Roles.RoleNames;

            return this.cachedRoleNames;
        }
        
        /// <summary>
        /// The enum value is cast to int, so the lookup relies on the enum's numbers matching the
        /// role indices of the base class.
        /// </summary>
        internal UIRole GetRole(TimelineViewApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
    }
}
