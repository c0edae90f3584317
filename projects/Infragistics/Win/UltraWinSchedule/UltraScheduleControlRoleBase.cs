using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents an <see cref="AppStyling.UltraControlRole"/> associated with an <see cref="UltraScheduleControlBase"/>.
	/// </summary>
	public abstract class UltraScheduleControlRoleBase : Infragistics.Win.AppStyling.UltraControlRole
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="UltraScheduleControlRoleBase"/> class.
		/// </summary>
		/// <param name="control">The <see cref="UltraScheduleControlBase"/> associated with the <see cref="UltraScheduleControlRoleBase"/>.</param>
		/// <param name="componentRoleName">The name of the component associated with the <see cref="UltraScheduleControlRoleBase"/>.</param>
		internal UltraScheduleControlRoleBase(UltraScheduleControlBase control, string componentRoleName) : base(control, componentRoleName)
		{
			// Disables the properties cache for the role; derived constructors set it again.
			this.PropertiesCacheCount = 0;
		}
		#endregion Constructor

		/// <summary>
		/// Runs the base handling first, then lets the schedule control react to the new style.
		/// </summary>
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();
			// The component is assumed to be an UltraScheduleControlBase; any other component
			// makes this cast null and the call below throws.
			UltraScheduleControlBase control = this.Component as UltraScheduleControlBase;
			control.OnApplicationStyleChanged();
		}

		/// <summary>
		/// Filled lazily by each derived role's GetRoleNames and reused on later calls for the same
		/// role instance.
		/// </summary>
		protected string[] cachedRoleNames;

        internal UIRole GetRole(ScheduleControlBaseApplicationStylingRole roleId)
        {
            return base.GetRole((int)roleId);
        }
	}
}
