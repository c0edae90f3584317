/*
 * Caches one day element's resolved appearance and tells when it must be resolved again. The
 * cached data becomes stale when any of the six inputs passed to Initialize changes, or when the
 * control's AppearanceCacheVersionNumber has moved on since the data was stored. Callers check
 * IsDirty, resolve the appearance and assign it to AppearanceData, which records the current
 * version, and then merge it with MergeAppearance.
 */
using System;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class DayUIElementAppearanceCache
    {
		#region Private Members

        private UltraMonthViewMultiBase control = null;
		private DateTime date = System.DateTime.MinValue;
		private bool isSelected = false;
		private bool isActive = false;
        private bool isTrailing = false;
        private bool isAlternate = false;
		private bool hasActivity = false;
		/// <summary>
		/// Starts at Int32.MinValue, so a new cache reads as dirty unless the control's version
		/// number is also that value.
		/// </summary>
		private Int32 versionNumber = Int32.MinValue;
		private AppearanceData resolvedAppearanceData;

		#endregion // Private Members

		#region Constructor

		internal DayUIElementAppearanceCache( UltraMonthViewMultiBase control, DateTime date, bool isActive, bool isSelected, bool hasActivity, bool isTrailing, bool isAlternate )
		{
            this.control = control;
			this.Initialize( date, isActive, isSelected, hasActivity, isTrailing, isAlternate );
		}

		#endregion // Constructor

		#region Initialize
		internal void Initialize( DateTime date, bool isActive, bool isSelected, bool hasActivity, bool isTrailing, bool isAlternate )
		{
            // Only an actual change of inputs invalidates the cache; calling Initialize again with
            // the same values keeps the cached appearance.
            bool slotLocationHasChanged = this.date != date ||
				this.isSelected != isSelected ||
				this.isActive != isActive ||
                this.isTrailing != isTrailing ||
                this.isAlternate != isAlternate ||
				this.hasActivity != hasActivity;

            if ( slotLocationHasChanged )
			{
				this.date = date;
				this.isSelected = isSelected;
				this.isActive = isActive;
                this.isTrailing = isTrailing;
                this.isAlternate = isAlternate;
				this.hasActivity = hasActivity;
                // Resetting the version makes IsDirty return true on the next check, again unless
                // the control's number is Int32.MinValue.
                this.versionNumber = int.MinValue;
			}
		}
		#endregion // Initialize

		#region IsDirty
		internal bool IsDirty
		{
			get
			{
				return (this.versionNumber != this.control.AppearanceCacheVersionNumber);
			}
		}
		#endregion // IsDirty

		#region AppearanceData
		internal AppearanceData AppearanceData
		{
			get
			{
				return this.resolvedAppearanceData;
			}
			set
			{
                this.resolvedAppearanceData = value;
				this.versionNumber = this.control.AppearanceCacheVersionNumber;
			}
		}
		#endregion // AppearanceData		

        #region MergeAppearance

        internal void MergeAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Fills appearance from the cached data for the requested properties. It does not
            // check IsDirty itself.
            AppearanceData.Merge(ref appearance, ref this.resolvedAppearanceData, ref requestedProps);
        }

        #endregion //MergeAppearance
    }
}
