/*
 * Holds an empty static hook that takes an explorer controller and returns immediately.
 */
namespace Drabetro.TaskMerlin.API
{
    internal class ApiCallbacks
    {
        #region Interface to API //===========================================
        internal static void HandleEvent(ExplorerController controller)
        {
        }
		#endregion
    }
}
