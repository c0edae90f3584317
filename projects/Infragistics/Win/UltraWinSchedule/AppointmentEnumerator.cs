using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
	/// Enumerator for the <see cref="AppointmentsCollection"/>.
	/// </summary>
	public class AppointmentEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Used for the full appointments collection; the selected-appointments overload below
		/// shares the same typed Current.
		/// </summary>
		internal AppointmentEnumerator( AppointmentsCollection appointments )
			: base( appointments )
		{
		}

		internal AppointmentEnumerator( SelectedAppointmentsCollection appointments )
			: base( appointments )
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the current <see cref="Appointment"/> in the enumerator.
		/// </summary>
		public Appointment Current
		{
			// Goes through the non-generic IEnumerator.Current of the base enumerator, so the cast
			// only succeeds while every item in the wrapped collection is an Appointment.
			get { return (Appointment)((IEnumerator)this).Current; }
		}
		#endregion Properties
	}
}
