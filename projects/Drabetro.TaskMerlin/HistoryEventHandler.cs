/*
 * Declares the callback for history events: a sender plus HistoryEventArgs.
 */
namespace Drabetro.TaskMerlin
{
    public delegate void HistoryEventHandler(object sender, HistoryEventArgs e);
}
