// Stand-in for the Outlook application (the host program, which cannot run here).
namespace Drabetro.Interop.Outlook
{
	public class StandInApplication
	{
	}
}
