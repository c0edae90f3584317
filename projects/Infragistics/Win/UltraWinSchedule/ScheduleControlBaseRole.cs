namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A design-time class which determines which roles are exposed for the ScheduleControlBase class.
	/// </summary>
	// Role classes can't implement IScopedApplicationStylingRoleProvider interface because the control
	// that consumes them won't necessarily be scoped. Role providers, in this case the Roles property, 
	// can only be part of a scoped element. If the Roles property was exposed on a control that can have
	// a scoped parent, the control couldn't determine the Roles to return because we don't find out about
	// parents until constructor-time and the roles are needed at design-time.
	internal class ScheduleControlBaseRole
	{
		#region Member Variables

		/// <summary>
		/// Lazily created, shared by all controls; the check is not synchronized, so concurrent
		/// first access may build more than one instance.
		/// </summary>
		private static ScheduleControlBaseRoleInfoCollection roles;

		#endregion  //Member Variables

		#region Roles

		internal static ScheduleControlBaseRoleInfoCollection Roles
		{
			get
			{
				// Built on first use so design-time role queries work without a control instance.
				if ( roles == null )
				{
					roles = new ScheduleControlBaseRoleInfoCollection();
				}

				return roles;
			}
		}

		#endregion Roles
	}
}
