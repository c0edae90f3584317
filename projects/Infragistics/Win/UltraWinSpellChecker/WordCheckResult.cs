using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Contains the results from a spell check of a <see cref="UltraSpellChecker.CheckWord(string)"/> method.
    /// </summary>
    /// <see cref="UltraSpellChecker.CheckWord(string)"/>
    [DebuggerDisplay("SpelledCorrectly = {spelledCorrectly}")]
    public class WordCheckResult
    {
        #region Member Variables

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool spelledCorrectly;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Error spellingError;

        #endregion // Member Variables

        #region  Constructors / Destructor

        /// <summary>
        /// Initializes a <see cref="WordCheckResult"/> instance.
        /// </summary>
        /// <param name="spelledCorrectly"></param>
        /// <param name="spellingError"></param>
        public WordCheckResult(bool spelledCorrectly, Error spellingError)
        {
            // Both values are stored as given, with no check that they agree. Nothing here changes
            // them afterwards.
            this.spelledCorrectly = spelledCorrectly;
            this.spellingError = spellingError;
        }

        #endregion  // Constructors / Destructor

        #region Properties

        /// <summary>
        /// Returns true if the specified string is spelled correctly.
        /// </summary>
        public bool SpelledCorrectly
        {
            get { return this.spelledCorrectly; }
        }

        /// <summary>
        /// Contains the information about the closest matches to the word being checked if it is not spelled correctly. 
        /// </summary>
        public Error SpellingError
        {
            // Returns whatever the constructor received, possibly null. Nothing here requires an
            // error to be present when SpelledCorrectly is true.
            get { return this.spellingError; }
        }

        #endregion // Properties

    }

}
