using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a container type class that exposes notifications
	/// for property values, type converter, and default instance
	/// changes.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
    public sealed class UltraTimelineViewScrollBarLook : Infragistics.Win.UltraWinScrollBar.ScrollBarLook
	{
		#region Constructors

        /// <summary>
        /// Initializes a new UltraTimelineViewScrollBarLook instance.
        /// </summary>
        /// <param name="appearances">AppearancesCollection object.</param>
        public UltraTimelineViewScrollBarLook(AppearancesCollection appearances)
			: base( appearances )
		{
		}
		#endregion // Constructors
	}
}
