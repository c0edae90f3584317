using System;

namespace Drabetro.TaskMerlin.Cpts.Item
{
    #region EventHandling

    /// <summary>
    /// Handler for a timestamp change of an ItemCpt.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="instant">The <see cref="System.DateTime"/> instance containing the instant.</param>
    internal delegate void TimestampChangedHandler(object sender, System.DateTime instant);
    #endregion
}
