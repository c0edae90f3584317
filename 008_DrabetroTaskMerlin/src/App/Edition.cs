namespace Drabetro.TaskMerlin.App
{
    /// <summary>
    /// TaskMerlin Editions
    /// </summary>
    /// <remarks>Arranged this way so numbering is maintained</remarks>
    internal enum Edition : int
    {
        /// <summary>
        /// The explicit values keep each edition's number fixed.
        /// </summary>
        Free = 0,
        Standard = 1,
        Professional = 2,
        Business = 3,
        Enterprise = 4,
        Site = 5
    };
}
