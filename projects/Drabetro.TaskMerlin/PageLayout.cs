namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Page measurements used while printing.
	/// </summary>
    internal struct PageLayout
	{
        // Height of one line
        public float LineHeight;

        // Height of an item row
        public float RowHeight;

        // Page edges
        public float Left;
        /// <summary>
        /// Edges are in the page's scaled coordinates during PrintPageContent.
        /// </summary>
        public float Right;
        public float Top;
        public float Bottom;
	}
}
