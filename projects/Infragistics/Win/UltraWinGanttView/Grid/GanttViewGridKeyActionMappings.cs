using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGanttView.UIElements;

namespace Infragistics.Win.UltraWinGanttView.Grid
{
    /// <summary>
    /// Specialized <see cref="KeyActionMappings"/> class for the <see cref="GanttViewGrid"/>.
    /// </summary>
    public class GanttViewGridKeyActionMappings : GridKeyActionMappings
    {
        #region Base class overrides

        /// <summary>
        /// Populates the collection with the action mappings that are shipped with the control.
        /// Overrides a protected method from the base class.
        /// </summary>
        /// <remarks>
        /// <para>The key action mappings within an UltraGridKeyActionMappings collection
        /// drive how the grid responds to keyboard events. The grid contains an object of this type,
        /// which links key events to a set of actions that the grid can take. For example, when the 
        /// user presses a key that's bound to the GridKeyAction.PageDown action, the grid performs
        /// that action. This method loads the default key action mappings that are shipped with the
        /// control. Key clearing key action mappings remain if LoadDefaultMappings is called more than
        /// once without calling clear first. If you want to clear all key action mappings before 
        /// repopulating you should simply call Clear first before calling LoadDefaultMappings.</para>
        /// </remarks>
        public override void LoadDefaultMappings()
        {
            // The shipped grid mappings are loaded first so the Gantt-specific entries below are
            // added on top of them rather than replacing them.
            base.LoadDefaultMappings();

            // Ctrl, Alt and Shift are all disallowed, so only the bare Add key expands a task; the
            // mapping is skipped while a cell is in edit mode.
            this.Add(new GanttViewGridKeyActionMapping(Keys.Add, GanttViewGridAction.ExpandTask, (long)UltraGridState.InEdit, 5368709120L, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.None));

            // Same rules as the expand mapping: bare Subtract key, never while a cell is in edit
            // mode.
            this.Add(new GanttViewGridKeyActionMapping(Keys.Subtract, GanttViewGridAction.CollapseTask, (long)UltraGridState.InEdit, 3221225472L, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.None));

            // Return commits the row only while a cell is in edit mode and no modifier is held,
            // since InEdit is the required state here rather than the disallowed one.
            this.Add(new GridKeyActionMapping(Keys.Return, UltraGridAction.CommitRow, (UltraGridState)0, UltraGridState.InEdit, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.None));

            // Show Default Context Menu
            this.Add(new GanttViewGridKeyActionMapping(Keys.F10, GanttViewGridAction.ShowDefaultContextMenu, (long)UltraGridState.InEdit, 25769803776L, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift));

            // Show Default Context Menu
            this.Add(new GanttViewGridKeyActionMapping(Keys.Apps, GanttViewGridAction.ShowDefaultContextMenu, (long)UltraGridState.InEdit, 25769803776L, SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.None));
        }

        #endregion //Base class overrides
    }

    #region GanttViewGridKeyActionMapping

    /// <summary>
    /// Specialized <see cref="KeyActionMapping"/> class for the <see cref="GanttViewGrid"/>.
    /// </summary>
    public class GanttViewGridKeyActionMapping : GridKeyActionMapping
    {
        #region Constructors

        /// <summary>
        /// Internal so that only this library builds Gantt-specific mappings; every argument is
        /// passed through to the base unchanged.
        /// </summary>
        internal GanttViewGridKeyActionMapping(
            Keys keyCode,
            GanttViewGridAction actionCode,
            long stateDisallowed,
            long stateRequired,
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired)
            : base(
                keyCode, 
                actionCode, 
                stateDisallowed, 
                stateRequired, 
                specialKeysDisallowed, 
                specialKeysRequired)
        {
        }

        #endregion Constructors

        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets the <see cref="GanttViewGridAction"/> code for this key action mapping.
        /// </summary>
        public new GanttViewGridAction ActionCode
        {
            get
            {
                // The stored base action code is cast back to the Gantt action enum, so it only
                // holds values that were supplied through the constructor.
                return (GanttViewGridAction)this.BaseActionCode; 
            }
            set 
            {
                // The action is fixed at construction; assigning it always throws.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Retrieves a bitmask of disallowed <see cref="UltraGridState"/> associated with this key action mapping.
        /// </summary>
        public new long StateDisallowed 
        {
            get { return this.BaseStateDisallowed; }
        }

        /// <summary>
        /// Retrieves a bitmask of required <see cref="UltraGridState"/> associated with this key action mapping.
        /// </summary>
        public new long StateRequired 
        {
            get { return this.BaseStateRequired; }
        }

        #endregion Public

        #endregion Properties
    }

    #endregion GanttViewGridKeyActionMapping
}
