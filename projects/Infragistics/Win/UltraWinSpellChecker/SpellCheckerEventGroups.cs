using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// SpellCheckerEventGroups enumeration
    /// </summary>
    public enum SpellCheckerEventGroups
    {
        #region Generated Code

        /// <summary>
        /// Gets/Sets boolean that indicates whether all events of the ValidationEventSource are enabled.
        /// </summary>
        AllEvents = 0,

        /// <summary>
        /// Gets/Sets boolean that indicates whether all ErrorEvents of the ValidationEventSource are enabled.
        /// </summary>
        ErrorEvents,

        #endregion //Generated Code
    }
}
