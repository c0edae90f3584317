// Members of the day view's own classes that the UltraWinSchedule fragments call but none of their files holds, written from their callers.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraDayView
	{
		internal const AppearancePropFlags APPEARANCE_DATA_FONT = AppearancePropFlags.FontData;

		// Every look but the classic (standard) one draws flat headers with solid single-line borders.
		internal bool UseFlatModeResolved { get { return this.ViewStyleResolved != ViewStyle.Standard; } }
	}
}

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	public partial class AllDayEventUIElement
	{
		internal const AppearancePropFlags VALID_APPEARANCE_PROPERTIES = AppearancePropFlags.AllRenderAndCursor;
	}
}
