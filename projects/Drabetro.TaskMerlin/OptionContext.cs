using Drabetro.TaskMerlin.Cpts;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Option context - used to indicate which edit panel to focus on when file options launched
    /// </summary>
    internal enum OptionContext : int
    {
        /// <summary>
        /// Selects which options panel receives focus when the options are opened.
        /// </summary>
        None = 0,
        EditItem = 1,		// Include item edit options
        EditFilter = 2,		// Include layer filter options
        ShowDetails = 3,
        Dismiss = 4,
        EditUser = 5,
        EditSettings = 6,
        Login = 7,		// The logged-in user's own options, with the Windows user and database pages
        EMail = 8
    }
}
