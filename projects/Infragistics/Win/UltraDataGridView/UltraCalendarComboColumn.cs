using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraDataGridView
{
    #region UltraCalendarComboColumn

    /// <summary>
    /// A grid column that edits dates through a drop-down calendar combo.
    /// </summary>
    [ToolboxBitmap(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraCalendarCombo.png")]
    public class UltraCalendarComboColumn : UltraTextEditorColumnBase
    {
        #region Member Variables

        /// <summary>
        /// The column keeps a private combo of its own; every appearance and behavior property
        /// below reads and writes this combo.
        /// </summary>
        private UltraCalendarCombo ultraCalendarCombo = new UltraCalendarCombo();

        /// <summary>
        /// Static keys for the column's Events list; each event is stored and raised only under its
        /// own key.
        /// </summary>
        private static readonly object	EVENT_AFTERCLOSEUP	    = new object();
        private static readonly object	EVENT_AFTERDROPDOWN	    = new object();
        private static readonly object	EVENT_BEFOREDROPDOWN	= new object();

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="UltraCalendarComboColumn"/>.
        /// </summary>
        public UltraCalendarComboColumn()
        { }

        /// <summary>
        /// Creates a new <see cref="UltraCalendarComboColumn"/> and adds it to the specified container.
        /// </summary>
        /// <param name="container">The container that holds the column.</param>
        public UltraCalendarComboColumn( IContainer container ) : base( container )
        { }

        #endregion // Constructors

        /// <summary>
        /// Called to create an embeddable editor for the purpose of serialization of
        /// the editor settings. Overridden. 
        /// </summary>
        /// <returns>An EmbeddableEditor or null</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The editor comes from the private combo, so editor settings and the column's
            // properties share the same state.
            CalendarComboEditor editor = ((IProvidesEmbeddableEditor)ultraCalendarCombo).Editor as CalendarComboEditor;
            return editor;
        }


        /// <summary>
        /// The base sets up the editor first; CalendarComboEditor reads base.Editor, so the
        /// handlers must be hooked after that.
        /// </summary>
        protected override void InitializeEditor()
        {
            base.InitializeEditor();

            // The editor's drop-down events are passed on as the column's own events, raised with
            // the column as sender.
            this.CalendarComboEditor.AfterCloseUp += new EventHandler( this.CalendarComboEditor_AfterCloseUp );
            this.CalendarComboEditor.AfterDropDown += new EventHandler( this.CalendarComboEditor_AfterDropDown );
            this.CalendarComboEditor.BeforeDropDown += new CancelEventHandler( this.CalendarComboEditor_BeforeDropDown );
        }

        #region CreateOwner
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            return new ColumnOwner( this );
        }
        #endregion // CreateOwner

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Unhooking uses new delegates with the same target and method, which .NET treats as
            // equal, so the handlers hooked in InitializeEditor are removed.
            this.CalendarComboEditor.AfterCloseUp -= new EventHandler(this.CalendarComboEditor_AfterCloseUp);
            this.CalendarComboEditor.AfterDropDown -= new EventHandler(this.CalendarComboEditor_AfterDropDown);
            this.CalendarComboEditor.BeforeDropDown -= new CancelEventHandler(this.CalendarComboEditor_BeforeDropDown);

            base.Dispose(disposing);
        }
        #endregion // Dispose

        #region InitializeFrom
        /// <summary>
        /// Copies the combo settings from another column of the same type. Sources of any other
        /// type get only the base copy.
        /// </summary>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            base.InitializeFrom(source);

            UltraCalendarComboColumn columnSource = source as UltraCalendarComboColumn;
            if (columnSource == null)
                return;

            this.BorderStyleDropDown = columnSource.BorderStyleDropDown;

            // Appearances are cloned rather than shared, so changing one column later does not
            // change the other. If the source has none set, this column's own appearance is reset.
            if (columnSource.HasDateButtonAppearance)
                this.DateButtonAppearance = columnSource.DateButtonAppearance.Clone() as Appearance;
            else if (this.HasDateButtonAppearance)
                this.ResetDateButtonAppearance();

            if ( columnSource.HasDropDownAppearance )
                this.DropDownAppearance = columnSource.DropDownAppearance.Clone() as Appearance;
            else if( this.HasDropDownAppearance )
                this.ResetDropDownAppearance();


            if (columnSource.HasDateButtonAreaAppearance)
                this.DateButtonAreaAppearance = columnSource.DateButtonAreaAppearance.Clone() as Appearance;
            else if (this.HasDateButtonAreaAppearance)
                this.ResetDateButtonAreaAppearance();

            // SpinButtonIncrement and SpinButtonIncrementValue are copied as two separate values,
            // in that order.
            this.SpinButtonIncrement = columnSource.SpinButtonIncrement;
            this.SpinButtonIncrementValue = columnSource.SpinButtonIncrementValue;
            this.SpinButtonsVisible = columnSource.SpinButtonsVisible;


        }

        #endregion //InitializeFrom

        /// <summary>
        /// Null when the base editor is not a CalendarComboEditor, which would make the event
        /// hookup throw.
        /// </summary>
        internal CalendarComboEditor CalendarComboEditor
        {
            get { return base.Editor as CalendarComboEditor; }
        }

        #region New Properties

        #region BorderStyleDropDown
        /// <summary>
        /// Returns/sets the border style for the calendar portion of the combo.
        /// </summary>      
        /// <remarks>
		/// <p class="body">
		/// Represents the border style of the dropdown window of an <see cref="CalendarComboEditor"/>.
		/// This default to the 3D look of theme.
		/// </p>
        /// <p class="body">
        /// This <b>BorderStyle</b> property will be overridden by the current UI Role only if 
        /// the Editor is in a situation of being rendered via a role.
        /// </p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_BorderStyleDropDown")]
        public UIElementBorderStyle BorderStyleDropDown
        {
            get { return this.ultraCalendarCombo.BorderStyleDropDown; }
            set
            {
                // The combo is written only when the value differs, so setting the same style does
                // nothing.
                if (value != this.ultraCalendarCombo.BorderStyleDropDown)
                    this.ultraCalendarCombo.BorderStyleDropDown = value;
            }
        }

        /// <summary>
        /// Called after the deserialization process to determine whether the property 
        /// should be persisted. Overridden.
        /// </summary>
        /// <returns>True if the property should be persisted.</returns>
        protected bool ShouldSerializeBorderStyleDropDown()
        {
            // Only a style other than Default is persisted; Default leaves the resolved style to
            // the appearance.
            return ultraCalendarCombo.BorderStyleDropDown != UIElementBorderStyle.Default;
        }

        /// <summary>
        /// Resets the BorderStyle property to its default state. 
        /// </summary>       
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderStyleDropDown()
        {
            this.BorderStyleDropDown = UIElementBorderStyle.Default;
        }

        /// <summary>
        /// Returns a value that should be used during the painting of the borders of the 
        /// combo. (read-only)
        /// </summary>
        /// <remarks>
        /// <para>Returns the <see cref="BorderStyleDropDown"/> value unless it is Default.
        /// If the <see cref="BorderStyleDropDown"/> is Default, the resolved value is based on the
        /// current appearance.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElementBorderStyle BorderStyleDropDownResolved
        {
            get { return this.ultraCalendarCombo.BorderStyleDropDownResolved; }
        }

        #endregion //BorderStyleDropDown

        #region DateButtonAppearance
        /// <summary>
        /// Returns/Sets the appearance object used to determine the formatting of the month buttons.
        /// </summary>      
        /// <remarks>
        /// <p class="body">The DateButtonAppearance property is used to determine the formatting of the month 
        /// buttons and day buttons used in the dropdown calendar of an <see cref="UltraCalendarCombo"/> or <see cref="UltraCalendarComboColumn"/>. 
        /// The boolean <see cref="HasDateButtonAppearance"/> property shows whether any of the properties of 
        /// the appearance object have been set.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_DateButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DateButtonAppearance
        {
            get { return this.ultraCalendarCombo.DateButtonAppearance; }
            set { this.ultraCalendarCombo.DateButtonAppearance = value; }
        }

        /// <summary>
        /// Returns true if DateButtonAppearance needs to be serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDateButtonAppearance
        {
            get { return this.ultraCalendarCombo.HasDateButtonAppearance; }
        }

        /// <summary>
        /// Called after the deserialization process to determine whether the property 
        /// should be persisted. Overridden.
        /// </summary>
        protected bool ShouldSerializeDateButtonAppearance()
        {
            // Both checks are needed: the appearance must exist and must hold settings of its own
            // before it is written out.
            return this.HasDateButtonAppearance && this.ultraCalendarCombo.DateButtonAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the DateButtonAppearance property to its default state.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDateButtonAppearance()
        {
            this.ultraCalendarCombo.ResetDateButtonAppearance();
        }

        #endregion //DateButtonAppearance

        #region DateButtonAreaAppearance
        /// <summary>
        /// Returns/Sets the appearance object used for the area behind the day buttons for an <see cref="UltraCalendarCombo"/>.
        /// </summary>      
        /// <remarks>
        /// <p class="body">
		/// This property is the appearance of the area in the <b>UltraCalendarCombo</b>'s <b>DateButtonArea</b> that is 
		/// behind the Day buttons.  Note that the month buttons are not affected by this appearance.
		/// </p>
        /// <p class="body">The DateButtonAreaAppearance property is used to determine the formatting of the area behind the day 
        /// buttons for an <see cref="CalendarComboEditor"/> or <see cref="UltraCalendarComboColumn"/>. 
        /// The boolean <see cref="HasDateButtonAreaAppearance"/> property shows whether any of the 
        /// properties of the appearance object have been set.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_DateButtonAreaAppearance")]
        public AppearanceBase DateButtonAreaAppearance
        {
            get { return this.ultraCalendarCombo.DateButtonAreaAppearance; }
            set { this.ultraCalendarCombo.DateButtonAreaAppearance = value; }
        }

        /// <summary>
        /// Returns true if DateButtonAreaAppearance needs to be serialized (read-only).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDateButtonAreaAppearance
        {
            get { return this.ultraCalendarCombo.HasDateButtonAreaAppearance; }
        }

        /// <summary>
        /// Called after the ISupportInitialize.EndInit has been called use to 
        /// determine if the property should be persisted. Overridden.
        /// </summary>
        protected bool ShouldSerializeDateButtonAreaAppearance()
        {
            return this.HasDateButtonAreaAppearance && this.DateButtonAreaAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the DateButtonAreaAppearance property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDateButtonAreaAppearance()
        {
            this.ultraCalendarCombo.ResetDateButtonAreaAppearance();
        }

        #endregion //DateButtonAreaAppearance

        #region DropDownAppearance
        /// <summary>
        /// Returns/Sets the appearance object used to determine the formatting of the drop down.
        /// </summary>      
        /// <remarks>
        /// <p class="body">This property is the appearance of the drop down calendar.</p>
        /// <p class="body">The DropDownAppearance property is used to determine the formatting of the drop down 
        /// calendar for a <see cref="UltraCalendarCombo"/> 
        /// or <see cref="UltraCalendarComboColumn"/>. The boolean <see cref="HasDropDownAppearance"/> property 
        /// shows whether any of the properties of the appearance object have been set.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_DropDownAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase DropDownAppearance
        {
            get { return this.ultraCalendarCombo.DropDownAppearance; }
            set { this.ultraCalendarCombo.DropDownAppearance = value; }
        }

        /// <summary>
        /// Returns true if DropDownAppearance needs to be serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDropDownAppearance
        {
            get { return this.ultraCalendarCombo.HasDropDownAppearance; }
        }

        /// <summary>
        /// Called after the deserialization process to determine whether the property 
        /// should be persisted. Overridden.
        /// </summary>
        protected bool ShouldSerializeDropDownAppearance()
        {
            return this.HasDropDownAppearance && this.ultraCalendarCombo.DropDownAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the DropDownAppearance property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownAppearance()
        {
            this.ultraCalendarCombo.ResetDropDownAppearance();
        }

        #endregion //DropDownAppearance

        #region SpinButtonIncrement
        /// <summary>
        /// Returns/sets the amount by which to increment the value of the date when the user clicks on a spin button.
        /// </summary>
        /// <remarks>
        /// <p class="body">
		/// This property specifies what <see cref="Infragistics.Win.UltraWinSchedule.SpinIncrementUnit"/> to 
		/// increment (or decrement) when the user clicks on a spin button.
		/// </p>
        /// </remarks>
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_SpinButtonIncrement")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(typeof(SpinIncrementUnit), "Days")]
        public SpinIncrementUnit SpinButtonIncrement
        {
            get { return this.ultraCalendarCombo.SpinButtonIncrement; }
            set { this.ultraCalendarCombo.SpinButtonIncrement = value; }
        }
        #endregion SpinButtonIncrement

        #region SpinButtonIncrementValue
        /// <summary>
        /// Returns/sets a value by which to increment a given <see cref="SpinButtonIncrement"/> when the user clicks on a spin button.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_SpinButtonIncrementValue")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(1)]
        public int SpinButtonIncrementValue
        {
            get { return this.ultraCalendarCombo.SpinButtonIncrementValue; }
            set { this.ultraCalendarCombo.SpinButtonIncrementValue = value; }
        }
        #endregion SpinButtonIncrementValue

        #region SpinButtonsVisible
        /// <summary>
        /// Returns/sets whether the up/down spin buttons are visible or not. Default is false.
        /// </summary>
        [LocalizedDescription("LD_UltraCalendarComboColumn_P_SpinButtonsVisible")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(false)]
        public bool SpinButtonsVisible
        {
            get { return this.ultraCalendarCombo.SpinButtonsVisible; }
            set { this.ultraCalendarCombo.SpinButtonsVisible = value; }
        }
        #endregion SpinButtonsVisible

        #endregion // New Properties

        #region EditorEvents

            #region AfterDropDown

            /// <summary>
            /// Occurs after the combo has dropped down its list.
            /// </summary>
        [LocalizedDescription("LD_UltraCalendarComboColumn_E_AfterDropDown")]
        public event EventHandler AfterDropDown
		{
			add { this.Events.AddHandler(EVENT_AFTERDROPDOWN, value); }
            remove { this.Events.RemoveHandler(EVENT_AFTERDROPDOWN, value); }
        }
        #endregion //AfterDropDown

            #region AfterCloseUp

            /// <summary>
            /// Occurs after the list in the combo has closed up.
            /// </summary>
        [LocalizedDescription("LD_UltraCalendarComboColumn_E_AfterCloseUp")]
        public event EventHandler AfterCloseUp
        {
            add { this.Events.AddHandler(EVENT_AFTERCLOSEUP, value); }
            remove { this.Events.RemoveHandler(EVENT_AFTERCLOSEUP, value); }
        }

        #endregion AfterCloseUp

            #region BeforeDropDown

            /// <summary>
            /// Occurs before the combo drops down its list.
            /// </summary>
        [LocalizedDescription("LD_UltraCalendarComboColumn_E_BeforeDropDown")]
        public event System.ComponentModel.CancelEventHandler BeforeDropDown
        {
            add { this.Events.AddHandler(EVENT_BEFOREDROPDOWN, value); }
            remove { this.Events.RemoveHandler(EVENT_BEFOREDROPDOWN, value); }
        }

        #endregion //BeforeDropDown		

            #region OnAfterCloseUp

            /// <summary>
            /// Raises the AfterCloseUp event 
            /// </summary>
            /// <param name="e">An EventArgs that contains data related to this event.</param>
            protected virtual void OnAfterCloseUp(EventArgs e)
        {
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERCLOSEUP];
            if (null != eventHandler)
                eventHandler(this, e);
        }

        #endregion //OnAfterCloseUp

            #region OnAfterDropDown

            /// <summary>
            /// Raises the AfterDropDown event 
            /// </summary>
            /// <param name="e">An EventArgs that contains data related to this event.</param>
            protected virtual void OnAfterDropDown(EventArgs e)
        {
            EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERDROPDOWN];
            if (null != eventHandler)
                eventHandler(this, e);
        }

        #endregion //OnAfterDropDown

            #region OnBeforeDropDown

            /// <summary>
            /// Raises the BeforeDropDown event
            /// </summary>
            /// <param name="e">An EventArgs that contains data related to this event.</param>
            protected virtual void OnBeforeDropDown(EventArgs e)
        {
            CancelEventHandler eventHandler = (CancelEventHandler)this.Events[EVENT_BEFOREDROPDOWN];
            if (null != eventHandler)
                eventHandler(this, e as CancelEventArgs ?? new CancelEventArgs());
        }

        #endregion //OnBeforeDropDown

            #region FireAfterCloseUp Event
            private void CalendarComboEditor_AfterCloseUp(object sender, EventArgs e )
            {
                this.OnAfterCloseUp(e);
            }
            #endregion FireAfterCloseUp Event

            #region FireAfterDropDown Event
            private void CalendarComboEditor_AfterDropDown(object sender, EventArgs e )
            {
                this.OnAfterDropDown(e);
            }
            #endregion FireAfterDropDown Event

            #region FireBeforeDropDown Event
            private void CalendarComboEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e )
            {
                // The editor's own CancelEventArgs is passed through, so a handler that cancels
                // here cancels the editor's drop-down.
                this.OnBeforeDropDown(e);
            }
            #endregion FireBeforeDropDown Event

        #endregion //EditorEvents

        #region ColumnOwner
        /// <summary>
        /// Owner of the base column.
        /// </summary>
        protected class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
        {
            #region UltraCalendarComboColumn
            /// <summary>
            /// The UltraCalendarComboColumn this owner object is bound to.            
            /// </summary>
            private UltraCalendarComboColumn UltraCalendarComboColumn
            {
                get { return this.Column as UltraCalendarComboColumn; }
            }
            #endregion //UltraCalendarComboColumn

            #region Constructor
            /// <summary>
            /// Creates an instance of ColumnOwner's.     
            /// </summary>
            /// <param name="column">The column object referenced by the ColumnOwner.</param>
            public ColumnOwner( UltraCalendarComboColumn column)
                : base( column )
            {
            }
            #endregion //Constructor
        }
        #endregion ColumnOwner
    }
    #endregion UltraCalendarComboColumn
}
