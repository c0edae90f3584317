/*
 * Wraps one serializable ArrayList of rows, created empty with each instance.
 */
namespace Drabetro.TaskMerlin
{
    using System.Collections;

    [System.Serializable]
    public class DragDropItems
    {
        public ArrayList Rows = new ArrayList();
    }
}
