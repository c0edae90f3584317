// Stand-in for the missing UltraWinGrid types part 006 uses (the grid GanttViewGrid subclasses), with the members
// part 006 calls.
namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
	}
}
