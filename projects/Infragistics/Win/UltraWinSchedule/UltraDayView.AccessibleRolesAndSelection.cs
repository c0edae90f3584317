namespace Infragistics.Win.UltraWinSchedule
{ 
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Windows.Forms;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;

    using Infragistics.Shared;
    using Infragistics.Win;    
    using Infragistics.Win.UltraWinSchedule.DayView;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinToolbars;
  

	/// <summary>
    /// Represents a Windows Forms UltraDayView control.
	/// </summary>
    /// <example>
    /// <para class="body">
    /// The following example creates a new Appointment and adds it to the Appointments collection of UltraDayView. The StartDateTime,
    /// Subject and Location properties of the new Appointment instance are set before it is added to the Appointments collection:
    /// </para>
    /// <para class="code">
    /// [Visual Basic]
    /// Dim newAppt As New Infragistics.Win.UltraWinSchedule.Appointment()
    /// With newAppt
    /// .StartDateTime = Today.AddHours(8)
    /// .EndDateTime = .StartDateTime.AddHours(2)
    /// .Subject = "Mary's baby shower"
    /// .Location = "Brown's Room"
    /// End With
    /// UltraDayView1.Appointments.Add(newAppt)
    /// </para>
    /// <para class="code">
    /// [C#]
    /// Infragistics.Win.UltraWinSchedule.Appointment newAppt = new Infragistics.Win.UltraWinSchedule.Appointment();
    /// newAppt.StartDateTime = DateTime.Today.AddHours(8);
    /// newAppt.EndDateTime = newAppt.StartDateTime.AddHours(2);
    /// newAppt.Subject = "Mary's baby shower";
    /// newAppt.Location = "Brown's Room";
    /// UltraDayView1.Appointments.Add(newAppt);
    /// </para>
    /// </example>
    public partial class UltraDayView : ControlWithActivityBase,
										IUltraLicensedComponent, 
										ISelectionManager, 
										ISilentTextBoxOwner, 										
										IEmbeddableEditorOwner,
										IValidatorClient	
    {
        /// <summary>
        /// Provides accessibility information for the <see cref="UltraDayView"/> control.
        /// </summary>
        internal partial class DayViewAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            #region AccessibleRole constants.

            /// <summary>
            /// Time slots and appointments report as cells, while day columns, groups and all-day
            /// day areas report as groupings that contain them.
            /// </summary>
            internal static readonly AccessibleRole AccessibleRole_TimeSlotUIElement = AccessibleRole.Cell;
            internal static readonly AccessibleRole AccessibleRole_AppointmentUIElement = AccessibleRole.Cell;
            internal static readonly AccessibleRole AccessibleRole_AllDayEventAreaDayUIElement = AccessibleRole.Grouping;
            internal static readonly AccessibleRole AccessibleRole_DayUIElement = AccessibleRole.Grouping;
            internal static readonly AccessibleRole AccessibleRole_GroupColumnHeaderUIElementBase = AccessibleRole.ColumnHeader;
            internal static readonly AccessibleRole AccessibleRole_GroupUIElement = AccessibleRole.Grouping;
            internal static readonly AccessibleRole AccessibleRole_Office2007MoreItemsIndicatorUIElement = AccessibleRole.Indicator;

            #endregion // AccessibleRole constants.
            
            #region ProcessSelection

            /// <summary>
			/// Based on the specified arguments, selects an item in a given ISelectionManager.
			/// </summary>
			/// <param name="selectionManager">The <see cref="ISelectionManager"/> whose selection is updated.</param>
			/// <param name="selectableItem">The selectable item that is to be updated.</param>
			/// <param name="flags">The <see cref="AccessibleSelection"/> enum that specifies what operation is to take place on the item.</param>
			internal static void ProcessSelection(ISelectionManager selectionManager, Shared.ISelectableItem selectableItem, AccessibleSelection flags)
			{
				// The selection manager may be null (e.g. at design time), in which
				// case we'll just skip our processing.
                if (selectionManager == null || selectableItem == null)
					return;

				// A call with no flags set leaves selection and pivot untouched.
				if (AccessibleSelection.None == flags)
					return;

				// determine what we should do with the selections.
				bool extendSelection = 0 != (flags & AccessibleSelection.ExtendSelection);

                // For time slots and days, AddSelection is treated as an extended selection.
                if (selectableItem is SelectableTimeSlot || selectableItem is VisibleDay)
				{
					// For these items an add is widened into a range from the pivot, so adding a
					// slot or day never selects just one cell.
					extendSelection = extendSelection || 0 != ( flags & AccessibleSelection.AddSelection );
				}

				bool takeSelection = 0 != (flags & AccessibleSelection.TakeSelection);
				bool takeFocus = 0 != (flags & AccessibleSelection.TakeFocus);
				bool removeSelection = 0 != (flags & AccessibleSelection.RemoveSelection);
				
				// Taking the selection replaces it, so any extend or add request is dropped and
				// the item is handled alone.
				if (takeSelection)
					extendSelection = false;

				// The pivot is set before the range call below, so a range extended in the same
				// call is measured from this item.
				if ( takeFocus )
					selectionManager.SetPivotItem( selectableItem, extendSelection );

				if (takeSelection)
				{
					if (removeSelection)
						selectionManager.UnselectItem(selectableItem, true);
					else
						selectionManager.SelectItem(selectableItem, true);
				}
				else if (extendSelection)
				{
					// Ranges run from the current pivot to this item; the false argument is passed
					// through as given.
					if (removeSelection)
						selectionManager.UnselectRange( selectableItem, false );
					else
						selectionManager.SelectRange( selectableItem, false );
				}
				else if (removeSelection)
					selectionManager.UnselectItem(selectableItem, false);
				else if (0 != (flags & AccessibleSelection.AddSelection))
					selectionManager.SelectItem(selectableItem, false);
			}

			#endregion //ProcessSelection
        }

    }
}
