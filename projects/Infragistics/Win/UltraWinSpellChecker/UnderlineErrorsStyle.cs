namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Specifies how spelling errors are underlined.
    /// </summary>
    public enum UnderlineErrorsStyle
    {
        /// <summary>
        /// The style is resolved from the containing object.
        /// </summary>
        Default = 0,

        /// <summary>
        /// No underline is drawn.
        /// </summary>
        None = 1,

        /// <summary>
        /// A single straight line is drawn.
        /// </summary>
        SingleLine = 2,

        /// <summary>
        /// Two straight lines are drawn.
        /// </summary>
        DoubleLine = 3,

        /// <summary>
        /// A wavy line is drawn.
        /// </summary>
        Squiggle = 4
    }
}
