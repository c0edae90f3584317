using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
	/// Enumerator for the <see cref="AppointmentsSubsetCollection"/>.
	/// </summary>
	public class AppointmentSubsetEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Enumerates a snapshot taken after GetEnumerator refreshes the subset.
		/// </summary>
		internal AppointmentSubsetEnumerator( AppointmentsSubsetCollection AppointmentsSubset )
			: base( AppointmentsSubset )
		{
		}

		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets the current <see cref="Appointment"/> in the enumerator.
		/// </summary>
		public Appointment Current
		{
			// Casts the non-generic current item; valid because the subset holds only
			// appointments.
			get { return (Appointment)((IEnumerator)this).Current; }
		}
		#endregion Properties
	}
}
