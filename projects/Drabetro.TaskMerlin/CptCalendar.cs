/*
 * Wraps an RCalendar control so that its calendar items act as views of Cpt objects: each item's
 * Tag holds its Cpt, and the control's Tag points back to this wrapper. Initialize subscribes to
 * the control's item and click events and attaches a layer, and Terminate undoes both, so the two
 * calls must be paired. Item selections raised by the control become CptSelected notifications,
 * and the date type of the last selected item is kept so that later Select and Edit calls pick the
 * same item of that Cpt. Selection can be read and written as Cpt lists or as IDs resolved through
 * the attached layer.
 */
using System;
using Drabetro.TaskMerlin.Images;
using System.Windows.Forms.Calendar;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Drabetro.Riverview;
using CalendarControl = System.Windows.Forms.Calendar.Calendar;

namespace Drabetro.TaskMerlin
{
    public abstract class CptCalendar : CptControl
    {
        public RCalendar Calendar;

        protected CptLayer _Layer;

        #region DateType management

        /// <summary>
        /// Each of these six properties tests or toggles one flag through DisplayDateTypes, so a
        /// setter reads the whole mask and writes it back; for example, with a mask of Start|Due,
        /// setting DisplayDateTypes_Due to false writes Start alone.
        /// </summary>
        public bool DisplayDateTypes_StartEnd
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.StartEnd) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.StartEnd) : (DisplayDateTypes & ~CalendarControl.DateFlag.StartEnd); }
        }
        public bool DisplayDateTypes_Start
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.Start) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.Start) : (DisplayDateTypes & ~CalendarControl.DateFlag.Start); }
        }
        public bool DisplayDateTypes_End
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.End) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.End) : (DisplayDateTypes & ~CalendarControl.DateFlag.End); }
        }
        public bool DisplayDateTypes_Due
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.Due) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.Due) : (DisplayDateTypes & ~CalendarControl.DateFlag.Due); }
        }
        public bool DisplayDateTypes_Notify
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.Notify) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.Notify) : (DisplayDateTypes & ~CalendarControl.DateFlag.Notify); }
        }
        public bool DisplayDateTypes_Reminder
        {
            get { return (DisplayDateTypes & CalendarControl.DateFlag.Reminder) != 0; }
            set { DisplayDateTypes = value ? (DisplayDateTypes | CalendarControl.DateFlag.Reminder) : (DisplayDateTypes & ~CalendarControl.DateFlag.Reminder); }
        }
        public event EventHandler DisplayDateTypesChanged;
        /// <summary>
        /// In this class the getter reports all six flags and the setter stores nothing: it only
        /// raises DisplayDateTypesChanged, so an override decides what the mask keeps.
        /// </summary>
        public virtual CalendarControl.DateFlag DisplayDateTypes
        {
            get { return CalendarControl.DateFlag.Due | CalendarControl.DateFlag.End | CalendarControl.DateFlag.Notify | CalendarControl.DateFlag.Reminder | CalendarControl.DateFlag.Start | CalendarControl.DateFlag.StartEnd; }
            set { if (DisplayDateTypesChanged != null) DisplayDateTypesChanged(this, EventArgs.Empty); }
        }

        public CalendarControl.DateFlag CreateDateType = CalendarControl.DateFlag.StartEnd;

        #endregion

        /// <summary>
        /// The Tag link lets code holding only the control reach this wrapper.
        /// </summary>
        internal CptCalendar(RCalendar calendar)
        {
            Calendar = calendar;
            Calendar.Tag = this;
        }

        public virtual void Initialize(ItemCptLayer layer)
        {
            // These handlers stay attached until Terminate removes them.
            Calendar.ItemCreating += new CalendarControl.CalendarItemCancelEventHandler(Calendar_ItemCreating);
            Calendar.ItemDoubleClick += new CalendarControl.CalendarItemEventHandler(Calendar_ItemDoubleClick);
            Calendar.ItemSelected += new CalendarControl.CalendarItemEventHandler(Calendar_ItemSelected);
            Calendar.Click += new EventHandler(Calendar_Click);
            // Throws if a layer is already attached, so Initialize must not run twice without a
            // Terminate in between.
            AttachLayer(layer);
        }

        public virtual void Terminate()
        {
            DetachLayer();
            // Removing a freshly created delegate works because delegates compare equal when their
            // target and method match.
            Calendar.ItemCreating -= new CalendarControl.CalendarItemCancelEventHandler(Calendar_ItemCreating);
            Calendar.ItemDoubleClick -= new CalendarControl.CalendarItemEventHandler(Calendar_ItemDoubleClick);
            Calendar.ItemSelected -= new CalendarControl.CalendarItemEventHandler(Calendar_ItemSelected);
            Calendar.Click -= new EventHandler(Calendar_Click);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Drops both directions of the control link; later members that touch Calendar
                // will then fail on the null reference.
                Calendar.Tag = null;
                Calendar = null;
            }

            base.Dispose(disposing);
        }

        public CptLayer Layer
        {
            get { return _Layer; }
        }

        /// <summary>
        /// Reads the Cpt from the item's Tag and maps a null item to null; an item whose Tag holds
        /// something other than a Cpt makes the cast throw.
        /// </summary>
        public Cpt Cpt(CalendarItem item)
        {
            if (item != null)
                return ((Cpt)item.Tag);
            else
                return (Cpt)null;
        }
        public CalendarItem FindCalendarItem(Cpt cpt)
        {
            return FindCalendarItem(cpt, DisplayDateTypes);
        }
        /// <summary>
        /// Returns the first item in Calendar.Items whose Tag is this Cpt and whose DateType lies
        /// within mask e. For an item of type Start and e = Start|End, Start &amp; (Start|End)
        /// equals Start, so it matches; an item of type Due gives 0, so it is skipped.
        /// </summary>
        private CalendarItem FindCalendarItem(Cpt cpt, CalendarControl.DateFlag e)
        {
            CalendarItem r = null;
            foreach (CalendarItem item in Calendar.Items)
            {
                if ((Cpt)item.Tag == cpt && ((item.DateType & e) == item.DateType))
                {
                    r = item; break;
                }
            }
            return r;
        }
        public Cpt GetCptAtCursor()
        {
            // The cursor position is in screen coordinates and has to be converted to the
            // control's client space before the hit test.
            Point p = Calendar.PointToClient(Cursor.Position);
            CalendarItem item = Calendar.ItemAt(p);
            Cpt cpt = Cpt(item);
            return cpt;
        }

        public event CptEventHandler CptDoubleClick;
        public event CptEventHandler CptSelected;

        /// <summary>
        /// When set, NotifyCptSelected raises nothing, which also silences the notifications sent
        /// by Select, Refresh and Calendar_Click.
        /// </summary>
        public bool IgnoreCptSelectedEvent;

        protected void NotifyCptSelected(Cpt cpt)
        {
            if (IgnoreCptSelectedEvent) return;
            if (CptSelected != null)
                CptSelected(this, new CptEventArgs(cpt));
        }

        void Calendar_ItemCreating(object sender,CalendarItemCancelEventArgs e)
        {
            Cpt cpt = ((Cpt)e.Item.Tag);
        }

        void Calendar_ItemDoubleClick(object sender,CalendarItemEventArgs e)
        {
            // Double-clicks on no item, or on an item without a Cpt, are ignored.
            if (e.Item == null) return;
            Cpt cpt = ((Cpt)e.Item.Tag);
            if (cpt == null) return;
            if (CptDoubleClick != null) CptDoubleClick(this, new CptEventArgs(cpt));
        }

        /// <summary>
        /// A Cpt may be shown by several items that differ in DateType, so the last selected item's
        /// type is kept to find the matching one again.
        /// </summary>
        CalendarControl.DateFlag selectedDateItemDateType;
        Cpt selectedDateItemCpt;
        CalendarItem selectedDateItem;

        void Calendar_ItemSelected(object sender, CalendarItemEventArgs e)
        {
            Cpt cpt = ((Cpt)e.Item.Tag);
            selectedDateItem = e.Item;
            selectedDateItemCpt = cpt;
            selectedDateItemDateType = e.Item.DateType;
            NotifyCptSelected(cpt);
        }

        /// <summary>
        /// Returns null until an item has been selected; after that it keeps returning the last
        /// selected item's date, because ClearSelection does not reset selectedDateItem.
        /// </summary>
        public DateTime? GetSelectedDate()
        {
            if (selectedDateItem == null)
                return null;
            return selectedDateItem.Date;
        }

        void Calendar_Click(object sender, EventArgs e)
        {
            IEnumerable<CalendarItem> selectedItems = Calendar.GetSelectedItems();
            IList Items = selectedItems as List<CalendarItem>;
            int itemsCount = (Items.Count);
            // A click that leaves nothing selected is reported as a selection of null.
            if (itemsCount == 0)
                NotifyCptSelected((Cpt)null);
        }

        void AttachLayer(CptLayer layer)
        {
            if (Layer != null) throw new Exception("Layer already present");
            _Layer = layer;
            OnAttachLayer();
        }
        protected virtual void OnAttachLayer() { }
        protected virtual void OnDetachLayer() { }
        void DetachLayer()
        {
            // Does nothing when no layer is attached; the finally block clears _Layer even if
            // OnDetachLayer throws, so a later Initialize can attach again.
            if (Layer == null) return;
            try
            {
                OnDetachLayer();
            }
            finally
            {
                _Layer = null;
            }
        }

        internal bool HasLayer { get { return Layer != null; } }

        public virtual void Refresh()
        {
            try
            {
                // The selection is captured as Cpts, the ViewEnd setter is run again with its
                // unchanged value, and the selection is then reapplied by Cpt through Select,
                // which searches the items present afterwards.
                CptList selection = SelectedCpts;
                Calendar.ViewEnd = Calendar.ViewEnd;
                SelectedCpts = selection;
                NotifyCptSelected(null);
            }
            catch (Exception e)
            {
                // Failures are reported as a warning through the layer's status message instead of
                // being thrown.
                Layer.StatusMessage((Cpt)null, "Calendar refresh failed: " + e.Message, Images.Index.MessageType.Warning);
            }
        }
        public void ClearSelection()
        {
            // Goes through the SelectedCpts setter, so the control's selected items are not
            // cleared when IgnoreSelectedCpts is true.
            SelectedCpts = null;
            Calendar.SetSelectionRange(null, null);
        }
        public Cpt GetSelectedCpt()
        {
            CptList l = (SelectedCpts);
            // Returns the first Cpt in the order GetSelectedItems yields, or null when nothing is
            // selected.
            if (l.Count == 0) return null;
            return l[0]; 
        }

        public bool IgnoreSelectedCpts;

        public CptList SelectedCpts
        {
            get
            {
                IEnumerable<CalendarItem> selectedItems = Calendar.GetSelectedItems();
                CptList selectedCpts = new CptList();
                // Adds one entry per selected item, so a Cpt with two selected items appears
                // twice, and an item without a Tag adds null.
                foreach (CalendarItem item in selectedItems)
                    selectedCpts.Add(((Cpt)item.Tag));
                return selectedCpts;
            }
            set
            {
                if (IgnoreSelectedCpts) return;
                Calendar.ClearSelectedItems();
                // Each Select call may raise CptSelected, once for every Cpt that is found.
                if (value != null) foreach (Cpt cpt in value) Select(cpt);
            }
        }
        public List<int> SelectedIDs
        {
            get
            {
                IEnumerable<CalendarItem> selectedItems = Calendar.GetSelectedItems();
                List<int> selectedids = new List<int>();
                Cpt cpt;
                foreach (CalendarItem item in selectedItems)
                {
                    cpt = ((Cpt)item.Tag);
                    // Items without a Cpt are skipped here, unlike in SelectedCpts.
                    if (cpt != null) selectedids.Add(cpt.ID);
                }
                return selectedids;
            }
            set
            {
                // This setter does not check IgnoreSelectedCpts, and IDs that the layer cannot
                // resolve are skipped.
                Calendar.ClearSelectedItems();
                if (value != null)
                {
                    Cpt cpt;
                    foreach (int id in value)
                    {
                        cpt = Layer.FindCptByID(id);
                        if (cpt != null)
                            Select(cpt);
                    }
                }
            }
        }

        public void Select(Cpt cpt)
        {
            CalendarItem citem;
            // For the Cpt that was selected last, only an item of the remembered date type is
            // accepted; for any other Cpt, an item of any type within DisplayDateTypes is
            // accepted.
            if (cpt == selectedDateItemCpt)
                citem = FindCalendarItem(cpt, selectedDateItemDateType);
            else
                citem = FindCalendarItem(cpt);
            if (citem != null)
            {
                citem.SetSelected(true);
                NotifyCptSelected(cpt);
            }
        }
        public void Edit(Cpt cpt)
        {
            // Returns without acting when an item is already in edit mode.
            if (Calendar.EditModeItem != null) return;
            CalendarItem citem;
            if (cpt == selectedDateItemCpt)
                citem = FindCalendarItem(cpt, selectedDateItemDateType);
            else
                citem = FindCalendarItem(cpt);
            if (citem != null)
                Calendar.ActivateEditMode(citem, true);
        }
        public void EndEdit(bool cancel)
        {
            // Finalizes only when an item is in edit mode; cancel is passed straight to the
            // control.
            if (IsEditing)
                Calendar.FinalizeEditMode(cancel);
        }
        public bool IsEditing
        {
            get { return (Calendar.EditModeItem != null); }
        }
    }

    // ------------------------------------------------------------------------

    public abstract class DBCptCalendar : CptCalendar
    {
        /// <summary>
        /// These members hide the base versions and cast their results to the DB types, so a call
        /// made through a CptCalendar reference gets the base type, and a Tag or layer of another
        /// type makes the cast throw.
        /// </summary>
        internal DBCptCalendar(RCalendar Calendar) : base(Calendar) { }
        public DBCptLayer Layer
        {
            get { return (DBCptLayer)_Layer; }
        }
        public DBCpt Cpt(CalendarItem item)
        {
            return (DBCpt)base.Cpt(item);
        }
        public DBCpt GetSelectedCpt()
        {
            return (DBCpt)base.GetSelectedCpt();
        }
        public DBCpt GetCptAtCursor()
        {
            return (DBCpt)base.GetCptAtCursor();
        }
    }
}
