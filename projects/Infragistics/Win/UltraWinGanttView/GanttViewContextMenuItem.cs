using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Storage;
using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabControl.Resources;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinSchedule.Editors;


namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// Represents an actionable item in the context menu.
	/// </summary>
	public class GanttViewContextMenuItem : IGMenuItem
	{
        /// <summary>
        /// Only this assembly creates items, one for each action value other than None.
        /// </summary>
        internal GanttViewContextMenuItem(GanttViewContextMenuAction action)
            : base()
		{
			this.action = action;
		}

        private GanttViewContextMenuAction action;

		/// <summary>
		/// Returns the <see cref="GanttViewContextMenuAction"/> enum value specifying the item represented by the menu item instance.
		/// </summary>
		public GanttViewContextMenuAction Action
		{
			get
			{
				return this.action;
			}
		}

		/// <summary>
		/// Gets the key which identifies this item.
		/// </summary>
		/// <value>Returns a string representation of the <see cref="Action"/> property.</value>
		public string Key
		{
			get
			{
				// The key is the enum name, so renaming an action value changes its key.
				return this.action.ToString();
			}
		}	
	}
}
