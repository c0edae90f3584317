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
        Site = 5,
        /// <summary>
        /// Editions of the serial prefixes (EditionHelper) under the names the licence code uses:
        /// TME is the (Personal) Evaluation, TMF the Professional (Full) Evaluation, TMS the
        /// Personal Edition (PE) and TMN the purchased Professional Edition (Standard keys).
        /// </summary>
        NONE = -1,
        TME = 6,
        Evaluation = TME,
        Personal = TME,
        FullEvaluation = Professional,
        TMP = 7,
        TMS = 8,
        PE = TMS,
        TMN = Standard
    };
}
