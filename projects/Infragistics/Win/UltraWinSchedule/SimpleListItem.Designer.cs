#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Design;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region SimpleListItem

	/// <summary>
	/// List item for combos list in the recurrence dialog.
	/// </summary>
    internal class SimpleListItem
    {
        #region Member Vars

        private object dataValue;
        private string displayString = string.Empty;

        #endregion // Member Vars

        #region Constrcutor

		/// <summary>
		/// Creates a list item.
		/// </summary>
		/// <param name="displayString"></param>
		/// <param name="dataValue"></param>
        internal SimpleListItem( string displayString, object dataValue )
        {
            this.displayString = displayString;
            this.dataValue = dataValue;
        }

        #endregion // Constrcutor

        #region Properties

        internal string DisplayString
        {
            get { return this.displayString; }
        }


        internal object DataValue
        {
            get { return this.dataValue; }
        }

        #endregion // Properties

        #region ToString

        public override string ToString()
        {
            return this.DisplayString;
        }

        #endregion // ToString
    }

	#endregion // SimpleListItem
}
