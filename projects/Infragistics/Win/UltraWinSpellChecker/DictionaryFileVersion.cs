using System;
namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// An enumeration of all known dictionary file version formats.
    /// </summary>
    internal enum DictionaryFileVersion
    {
        /// <summary>
        /// Indicates a standard file version (usually indicates an error).
        /// </summary>
        Standard,

        /// <summary>
        /// Used to specify the Version 1.2 dhyphen/duplicate format.
        /// </summary>
        vOneDotTwo,

        /// <summary>
        /// Used to specify the 2.0 format from Word when "norev" compression is specified.
        /// </summary>
        vTwoDotZeroNorev,

        /// <summary>
        /// Used to specify that the version format could not be determined.
        /// </summary>
        Indeterminate
    }
}
