using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Enumerator over a variances collection whose Current is typed as Appointment.
	/// </summary>
	public class VariancesEnumerator : DisposableObjectEnumeratorBase
	{
		internal VariancesEnumerator( VariancesCollection variances ) : base( variances )
		{
		}

		/// <summary>
		/// Type-safe version of <b>Current</b>.
		/// </summary>
		/// <value>The type-safe form of the <b>Current</b> element in the collection.</value>
		public Appointment Current { get { return ( Appointment )( ( System.Collections.IEnumerator )this ).Current; } }
	}
}
