using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Enumerator used to enumerate the VisibleDays in the VisibleDaysCollection.
	/// </summary>
	public class VisibleDayEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the VisibleDayEnumerator class with the specified VisibleDaysCollection.
		/// </summary>
		/// <param name="VisibleDays">The VisibleDaysCollection to enumerate.</param>
        internal VisibleDayEnumerator(VisibleDaysCollection VisibleDays)
            : base(VisibleDays)
        {

		}

		/// <summary>
		/// Returns the current VisibleDay
		/// </summary>
		public VisibleDay Current
		{
            // Casts the base enumerator's current item; the collection holds only VisibleDay
            // objects.
            get { return (VisibleDay)(((System.Collections.IEnumerator)this).Current); }
		}
	}
}
