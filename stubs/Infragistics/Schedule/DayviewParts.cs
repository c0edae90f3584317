// Members that files of the dayview share call on types other stand-ins hold, grouped by type (here, not under Parts/,
// because the real project leaves the Schedule stand-ins out until part 004 builds).
namespace Infragistics.Win.UltraWinSchedule
{
	public abstract partial class UltraMonthViewMultiBase
	{
		// The version the cached day appearances were resolved at: any property change of the control makes it new.
		internal int AppearanceCacheVersionNumber { get { return this.PropChangeVersion; } }
	}
}
