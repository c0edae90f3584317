using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.IO;
using System.Security.Permissions;
using System.Security;

using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
    #region ControlWithActivityBase Class
    /// <summary>
	/// An abstract base class for controls that do things with appointments, holidays and notes.
	/// </summary>
    public abstract class ControlWithActivityBase : UltraScheduleControlBase
    {
        #region Private Variables
        // embeddable editor things
		//
		private UltraScheduleControlBaseEmbeddableEditorOwner	embeddableEditorOwner;

		/// <summary>
		/// AppointmentEditorResolved picks the editor in this order: this explicit editor, then the
		/// editor of AppointmentEditorComponent, then a lazily created EditorWithText.
		/// </summary>
		private EmbeddableEditorBase appointmentEditor;
		private System.ComponentModel.Component		appointmentEditorComponent;
		//
		private string								appointmentEditorComponentName;
		private EditorWithText						defaultEditor;

		/// <summary>
		/// Both cursors are loaded from embedded resources on first use and disposed in Dispose.
		/// </summary>
		private Cursor dragCursor;
		private Cursor dragPlusCursor;

        // EVENTS
        //
        private static readonly object EVENT_APPOINTMENTSDRAGGING = new object();
        private static readonly object EVENT_APPOINTMENTSRESIZING = new object( );
        private static readonly object EVENT_APPOINTMENTSDRAGDROP = new object( );
        private static readonly object EVENT_APPOINTMENTSRESIZED = new object( );
        #endregion Private Variables

        #region Abstract Methods/Properties

        #region GetIEmbeddableEditorOwnerImplementation

        /// <summary>
        /// Called once, on the first access to EmbeddableEditorOwner. The result is wrapped and
        /// cached there.
        /// </summary>
        internal abstract IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation();

        #endregion GetIEmbeddableEditorOwnerImplementation

        #region GetKeyActionMappings

        /// <summary>
        /// IsInputKey asks this for the mappings on every key it checks.
        /// </summary>
        internal abstract KeyActionMappingsBase GetKeyActionMappings();

        #endregion GetKeyActionMappings

        #region GetCurrentState

        internal abstract long GetCurrentState();

        #endregion GetCurrentState

        #endregion Abstract Methods/Properties

        #region Base Class Overrides

        #region AppointmentEditor
        /// <summary>
		/// Identifies an editor that set explicitly to override the default editor or the one used by the <see cref="AppointmentEditorComponent"/>.
		/// </summary>
		/// <remarks>
		/// When this property is not set and the <see cref="AppointmentEditorComponent"/> property is not set,
		/// then the editor used to edit an appointment's <see cref="Appointment.Subject"/> property is obtained 
		/// from the <see cref="DefaultEditorComponent"/>.
		/// </remarks>
		/// <seealso cref="AppointmentEditorComponent"/>
		/// <seealso cref="DefaultEditorComponent"/>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public EmbeddableEditorBase AppointmentEditor
        {
            get
            {
                return this.appointmentEditor;
            }
            set
            {
                // Assigning the same instance again raises no property change notification.
                if ( value != this.appointmentEditor )
                {
                    this.appointmentEditor = value;
                    this.NotifyPropChange( PropertyIds.AppointmentEditor );
                }
            }
        }
		
		/// <summary>
		/// Reset the editor to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentEditor( )
		{
			this.AppointmentEditor = null;						
		}

		/// <summary>
		/// Returns whether the property has a non-default value that should be serialized by tools.
		/// </summary>
		public bool ShouldSerializeAppointmentEditor( )
		{
			return null != this.appointmentEditor;
		}
		#endregion // AppointmentEditor
		
		#region AppointmentEditorComponent
		/// <summary>
        /// Gets or sets a reference to a component on the same form/user control/container as this control
        /// from whom the editor is obtained when edit mode is entered on the <see cref="Appointment.Subject"/> property if the <see cref="EmbeddableEditorBase"/> is null (Nothing in VB).
        /// </summary>
        /// <value>
        /// An <see cref="IProvidesEmbeddableEditor"/> implementation.
        /// </value>
		/// <remarks>
		/// <para class="noteAutoCount"><b>Note: </b>When this property is set the <see cref="AppointmentEditor"/> will be used.</para>
		/// Normally a client will not need to 
		/// provide an editor component since a <see cref="EditorWithText"/> will be provided by the control.
		/// </remarks>
		/// <seealso cref="DefaultEditorComponent"/>
		/// <seealso cref="AppointmentEditor"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_P_AppointmentEditorComponent")]
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorComponentConverter))]
		public System.ComponentModel.Component AppointmentEditorComponent
		{
			get
			{
				// If appointmentEditorComponentName is not null, set appointmentEditorComponent based on it.
				//
				if ( this.appointmentEditorComponent == null && this.appointmentEditorComponentName != null 
					&& ! this.IsInitializing && !this.Disposing && !this.IsDisposed)
				{
                    try
                    {
                        // FindForm runs under an asserted UI permission whenever
                        // Utilities.CanAssert allows it.
                        UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                        if (Utilities.CanAssert)
                            perm.Assert();
                        System.ComponentModel.Component obj = Utilities.FindContainedComponentByName(this.FindForm(), this.appointmentEditorComponentName);
                        // A component with that name that is not an IProvidesEmbeddableEditor is
                        // ignored. The name is still cleared, so a successful lookup runs only
                        // once.
                        if (obj is IProvidesEmbeddableEditor)
                        {
                            this.appointmentEditorComponent = obj;
                        }
                        // If a SecurityException is thrown, this line is never reached and the
                        // name stays set, so the next get tries the lookup again.
                        this.appointmentEditorComponentName = null;
                    }
                    catch (SecurityException)
                    {
                       
                    }
				}
				
				return appointmentEditorComponent;
			}
			set
			{
				if ( value != this.appointmentEditorComponent )
				{
                    // Null is accepted and clears the component. Any other value must provide an
                    // editor.
                    if (null != value && !(value is IProvidesEmbeddableEditor))
                    {
                        throw new ArgumentException(SR.GetString("LER_Exception_EditorComponent"));
                    }          
					   
					this.appointmentEditorComponent = value;
					// A directly assigned component replaces any name still waiting to be
					// resolved.
					this.appointmentEditorComponentName = null;

					this.NotifyPropChange( PropertyIds.AppointmentEditorComponent );
				}
			} // set
		}

		/// <summary>
		/// Reset the editor to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentEditorComponent( )
		{
			this.AppointmentEditorComponent = null;						
		}

		/// <summary>
		/// Returns whether the property has a non-default value that should be serialized by tools.
		/// </summary>
		public bool ShouldSerializeAppointmentEditorComponent( )
		{
			// This checks the field, so a name that has not been resolved yet does not count as a
			// value.
			return null != this.appointmentEditorComponent;
		}
		#endregion // AppointmentEditorComponent
		
		#region AppointmentEditorResolved
		internal EmbeddableEditorBase AppointmentEditorResolved
		{
			get
			{
				if ( this.appointmentEditor != null )
					return this.appointmentEditor;				

				// Both the setter and the name lookup store only IProvidesEmbeddableEditor
				// instances, so the as-cast here yields a provider.
				if ( this.appointmentEditorComponent != null )
				{
					IProvidesEmbeddableEditor provider = this.appointmentEditorComponent as IProvidesEmbeddableEditor;

					return provider.Editor;
				}

				// Created on first need only, and disposed in Dispose after its events are
				// unhooked.
				if ( null == this.defaultEditor )
					this.defaultEditor = new EditorWithText( );

				return this.defaultEditor;
			}
		}
		#endregion // AppointmentEditorResolved

		#region EmbeddableEditorOwner
		internal UltraScheduleControlBaseEmbeddableEditorOwner EmbeddableEditorOwner
		{
			get
			{
				// Built on first access, which calls the derived class's
				// GetIEmbeddableEditorOwnerImplementation once and reuses the wrapper.
				if ( null == this.embeddableEditorOwner )
					this.embeddableEditorOwner = new UltraScheduleControlBaseEmbeddableEditorOwner( this.GetIEmbeddableEditorOwnerImplementation( ) );

				return this.embeddableEditorOwner;
			} // get
		}
		#endregion EmbeddableEditorOwner

		
		#region DragCursor
		internal Cursor DragCursor
		{
			get
			{
				if (this.dragCursor == null)
				{
					// The resource name is resolved relative to this type's namespace. The stream
					// is closed once the Cursor has been built from it.
					Type mytype = typeof(ControlWithActivityBase);            
					System.IO.Stream cursorStream = mytype.Module.Assembly.GetManifestResourceStream(mytype, "DRAGMOVE.CUR");            
					this.dragCursor = new System.Windows.Forms.Cursor(cursorStream);
					cursorStream.Close();
				}
				return this.dragCursor;
			}
		}
		#endregion // DragCursor

		#region DragPlusCursor
		internal Cursor DragPlusCursor
		{
			get
			{
				if (this.dragPlusCursor == null)
				{
					// Same loading rule as DragCursor, with the copy cursor resource.
					Type mytype = typeof(ControlWithActivityBase);            
					System.IO.Stream cursorStream = mytype.Module.Assembly.GetManifestResourceStream(mytype, "DragMovePlus.cur");            
					this.dragPlusCursor = new System.Windows.Forms.Cursor(cursorStream);
					cursorStream.Close();
				}
				return this.dragPlusCursor;
			}
		}
		#endregion // DragPlusCursor

		#endregion Base Class Overrides

        #region Methods/Properties/Events

        #region Events
		/// <summary>
        /// Event fired when appointments are being dragged.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This event is fired continuously while appointments are being dragged.
        /// </para>
        /// </remarks>		
		[LocalizedDescription("LD_ControlWithActivityBase_E_AppointmentsDragging")]
        public event AppointmentsDraggingHandler	AppointmentsDragging
        {
            add
            {
                this.Events.AddHandler(EVENT_APPOINTMENTSDRAGGING, value);
            }
            remove
            {
                this.Events.RemoveHandler(EVENT_APPOINTMENTSDRAGGING, value);
            }
        }

        /// <summary>
        /// Event fired when an appointment is being resized.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This event is fired continously while an appointment is being resized.
        /// </para>
        /// </remarks>		
		[LocalizedDescription("LD_ControlWithActivityBase_E_AppointmentResizing")]
        public event AppointmentResizingHandler	AppointmentResizing
        {
            add
            {
				this.Events.AddHandler(EVENT_APPOINTMENTSRESIZING, value);
            }
            remove
            {
				this.Events.RemoveHandler(EVENT_APPOINTMENTSRESIZING, value);
            }
        }

        /// <summary>
        /// Event fired when a drag and drop and move/copy operation has completed.
        /// </summary>
		[LocalizedDescription("LD_ControlWithActivityBase_E_AppointmentsDragDrop")]
        public event AppointmentsDragDropHandler	AppointmentsDragDrop
        {
            add
            {
				this.Events.AddHandler(EVENT_APPOINTMENTSDRAGDROP, value);
            }
            remove
            {
				this.Events.RemoveHandler(EVENT_APPOINTMENTSDRAGDROP, value);
            }
        }

        /// <summary>
        /// Event fired when an appointment has been resized.
        /// </summary>
		[LocalizedDescription("LD_ControlWithActivityBase_E_AppointmentResized")]
        public event AppointmentResizedHandler	AppointmentResized
        {
            add
            {
				this.Events.AddHandler(EVENT_APPOINTMENTSRESIZED, value);
            }
            remove
            {
				this.Events.RemoveHandler(EVENT_APPOINTMENTSRESIZED, value);
            }
        }
        #endregion // Events

        #region FireEvent
        internal void FireEvent(ControlWithActivityBaseEventIds eventId, EventArgs eventArgs)
        {
            // Ids not listed here are ignored. An args object of the wrong type reaches the
            // handler as null because of the as-cast.
            switch (eventId)
            {
                case ControlWithActivityBaseEventIds.AppointmentsDragging:
                            OnAppointmentsDragging(eventArgs as AppointmentsDraggingEventArgs);
                            break;				
                case ControlWithActivityBaseEventIds.AppointmentResizing:
                            OnAppointmentResizing(eventArgs as AppointmentResizingEventArgs);
                            break;
                case ControlWithActivityBaseEventIds.AppointmentsDragDrop:
                            OnAppointmentsDragDrop(eventArgs as AppointmentsDragDropEventArgs);
                            break;
				case ControlWithActivityBaseEventIds.AppointmentResized:
                            OnAppointmentResized(eventArgs as AppointmentResizedEventArgs);
                            break;
            }
        }
        #endregion // FireEvent	
 		
        #region Fire Events

        #region OnAppointmentsDragging
        /// <summary>
        /// Invokes the delegates registered with the <see cref="AppointmentsDragging"/>
        /// </summary>
        /// <param name="e">An <see cref="AppointmentsDraggingEventArgs"/> that contains the event data.</param>
        protected virtual void OnAppointmentsDragging(AppointmentsDraggingEventArgs e)
        {
            // The delegate is read into a local, so the null check and the call use the same
            // instance.
            AppointmentsDraggingHandler eventDelegate = (AppointmentsDraggingHandler)this.Events[EVENT_APPOINTMENTSDRAGGING];
            if (null != eventDelegate)
            {
                eventDelegate(this,	 e );
            }
        }
        #endregion OnAppointmentsDragging	

        #region OnAppointmentResizing

        /// <summary>
        /// Invokes the delegates registered with the <see cref="AppointmentResizing"/>
        /// </summary>
        /// <param name="e">An <see cref="AppointmentResizingEventArgs"/> that contains the event data.</param>
        protected virtual void OnAppointmentResizing(AppointmentResizingEventArgs e)
        {
            AppointmentResizingHandler eventDelegate = (AppointmentResizingHandler)this.Events[EVENT_APPOINTMENTSRESIZING];
            if (null != eventDelegate)
            {
                eventDelegate(this, e);
            }
        }
        #endregion OnAppointmentResizing	

        #region OnAppointmentsDragDrop

        /// <summary>
        /// Invokes the delegates registered with the <see cref="AppointmentsDragDrop"/>
        /// </summary>
        /// <param name="e">An <see cref="AppointmentsDragDropEventArgs"/> that contains the event data.</param>
        protected virtual void OnAppointmentsDragDrop(AppointmentsDragDropEventArgs e)
        {
            AppointmentsDragDropHandler eventDelegate = (AppointmentsDragDropHandler)this.Events[EVENT_APPOINTMENTSDRAGDROP];
            if (null != eventDelegate)
            {
                eventDelegate(this, e);
            }
        }
        #endregion OnAppointmentsDragDrop

        #region OnAppointmentResized

        /// <summary>
        /// Invokes the delegates registered with the <see cref="AppointmentResized"/>
        /// </summary>
        /// <param name="e">An <see cref="AppointmentResizedEventArgs"/> that contains the event data.</param>
        protected virtual void OnAppointmentResized(AppointmentResizedEventArgs e)
        {
            AppointmentResizedHandler eventDelegate = (AppointmentResizedHandler)this.Events[EVENT_APPOINTMENTSRESIZED];
            if (null != eventDelegate)
            {
                eventDelegate(this, e);
            }
        }

        #endregion OnAppointmentResized	
		
        #endregion Fire Events	
               
        #region DateTimeFromPoint

        /// <summary>
        /// Returns the DateTime represented by the date/time element encompassing the specified coordinates.
        /// </summary>
        /// <param name="point">The specified coordinates.</param>
        /// <returns>The DateTime represented by the date/time element encompassing the specified coordinates. Null if the point coordinates aren't over a DateElement.</returns>
        /// <seealso cref="DateElementFromPoint"/>
        /// <seealso cref="OwnerFromPoint"/>		
		public virtual DateTime? DateTimeFromPoint(Point point)
        {
			// Stays null when no element is hit or the hit element has no DateTime context.
			DateTime? dateTime = null;
			UIElement element = this.DateElementFromPoint(point);
			if (element != null)
			{
				object context = element.GetContext(typeof(DateTime));
				dateTime = (context != null ? new DateTime?((DateTime)context) : null);
			}

			return dateTime;
        }
		
		
		/// <summary>
		/// Returns the date/time element encompassing the specified coordinates.
		/// </summary>
		/// <param name="point">The specified coordinates.</param>
		/// <returns>The element whose context is a DateTime at the specified coordinates. Null if the point coordinates aren't over such an element.</returns>
		/// <seealso cref="DateTimeFromPoint"/>
		/// <seealso cref="OwnerFromPoint"/>		
        internal virtual UIElement DateElementFromPoint(Point point)
        {
			return this.ElementFromPointHelper( point, typeof( DateTime ) );
		}


		/// <summary>
        /// Gets the owner represented by item at specified coordinates.
		/// </summary>
        /// <param name="point">The specified coordinates.</param>
		/// <returns>The <see cref="Owner"/> object instance represented by the item at specified coordinates. Null if the point coordinates aren't over an item that represents an <see cref="Owner"/>.</returns>
		/// <seealso cref="DateTimeFromPoint"/>
		/// <seealso cref="DateElementFromPoint"/>
		public Owner OwnerFromPoint( Point point )
		{
			UIElement foundElement = this.ElementFromPointHelper( point, typeof( Owner ) );

			if ( null == foundElement )
				return null;

			return foundElement.GetContext(typeof(Owner)) as Owner;
		}   

		/// <summary>
		/// Starts at the deepest element under the point and walks up the Parent chain. It returns
		/// the first element whose context is the requested type or a subclass of it, or null when
		/// the chain ends. For example, a hit on the text inside a day element returns that day
		/// element when the text itself has no DateTime context.
		/// </summary>
		private UIElement ElementFromPointHelper( Point point, Type typeOfContext )
		{
			UIElement element = this.ControlUIElement;
			UIElement foundElement = null != element ? element.ElementFromPoint( point ) : null;
			while ( null != foundElement )
			{
				object context = foundElement.GetContext( typeOfContext );
				// The type test needs an exact match or a derived class. IsSubclassOf is false for
				// interfaces, so an interface type never matches here.
				if ( null != context 
					&& ( context.GetType() == typeOfContext || context.GetType().IsSubclassOf( typeOfContext ) )
					)
					return foundElement;

				foundElement = foundElement.Parent;
			}

			return null;
		}
		#endregion // DateTimeFromPoint	

		#region SelectOnAppointmentResizingHelper

		internal void SelectOnAppointmentResizingHelper( Appointment appointment, 
			AppointmentResizeSelectionAction selectionAction )
		{
			SelectedAppointmentsCollection selectedAppts = this.CalendarInfo.SelectedAppointments;
			// PreserveExistingSelection and any other value leave the selection unchanged.
			switch ( selectionAction )
			{
				case AppointmentResizeSelectionAction.ClearExistingSelection:
					selectedAppts.Clear( );
					break;				
				case AppointmentResizeSelectionAction.SelectOnlyThisAppointment:					
					selectedAppts.AddHelper( new Appointment[] { appointment }, true );
					break;
			}
		}

		#endregion SelectOnAppointmentResizingHelper

		#region EnterEditMode

		internal bool EnterEditMode( Appointment appointment, Type appointmentElementType )
		{
			UIElement scheduleUIElement = this.ControlUIElement;

			if ( null != scheduleUIElement && null != appointmentElementType )
			{
				// The child elements are rebuilt first so that the appointment's element exists
				// before it is searched for.
				scheduleUIElement.DirtyChildElements( false );
				scheduleUIElement.VerifyChildElements( );

				UIElement appointmentUIElement = scheduleUIElement.GetDescendant( appointmentElementType, appointment );

				EmbeddableUIElementBase embeddableElement = null != appointmentUIElement
					? appointmentUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase
					: null;

				if ( null != embeddableElement )
				{
					// Precondition: the derived control implements IEmbeddableEditorOwner;
					// otherwise owner is null here.
					IEmbeddableEditorOwner owner = this as IEmbeddableEditorOwner;
					owner.EnterEditModeOnActivity( appointment, embeddableElement );
					// Entering edit mode may not take effect, so the result is read back from the
					// owner.
					return owner.IsActivityInEditMode( appointment );
				}
			}

			return false;
		}

		#endregion EnterEditMode

		#region IsInputKey

		/// <summary>
		/// Determines whether the control should process the key.
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns>True if the key should be handled by this control; false otherwise.</returns>
		/// <remarks>
		/// <p class="body">This method is called to determine if the passed in keystroke should be processed by this control for navigation to other controls contained on the form. If this method returns true, the ProcessDialogKey method is called to process special keys, and the key then raises the KeyDown or KeyUp event. If this method returns false, the system processes the key and does not raise the KeyDown or KeyUp events.</p>
		/// <p class="body">In order to delegate certain keyboard actions to other controls, it is necessary to return false when certain keys are pressed. Only the keys returned in ControlWithActivityBase.IsInputKey are available to process on the control.</p>
		/// </remarks>
		protected override bool IsInputKey(Keys keyData)
		{
			// Have to do this otherwise control never gets focus.
			if ( ! this.ContainsFocus )
				return false;
				
			// Keys mapped for the current state count as input keys, so they reach KeyDown instead
			// of dialog navigation.
			KeyActionMappingsBase mappings = this.GetKeyActionMappings();

			if (mappings.IsKeyMapped(keyData, this.GetCurrentState()))
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion // IsInputKey

		#region Dispose

		/// <summary>
		/// Disposes the control.
		/// </summary>
		/// <param name="disposing">A boolean flag indicating if its okay to dispose managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Each editor is unhooked before it is disposed, so no handler points into a
				// disposed editor.
				if ( null != this.defaultEditor )
				{
					this.HookEditorEvents( this.defaultEditor, true );
					this.defaultEditor.Dispose( );
					this.defaultEditor = null;
				}
				
				if (this.appointmentEditorComponent != null)
				{
					// An assigned editor component is not this control's own (it lives on the form,
					// which disposes it), so it is only unhooked from here, not disposed.
					IProvidesEmbeddableEditor p = this.appointmentEditorComponent as IProvidesEmbeddableEditor;
					this.HookEditorEvents( p.Editor, true );

					this.appointmentEditorComponent = null;
				}
				
				if ( null != this.appointmentEditor )
				{
					this.HookEditorEvents( this.appointmentEditor, true );
					( (IDisposable)this.appointmentEditor ).Dispose( );

					this.appointmentEditor = null;
				}
				
				if ( this.dragCursor != null )
				{
					this.dragCursor.Dispose( );

					this.dragCursor = null;
				}

				if ( this.dragPlusCursor != null )
				{
					this.dragPlusCursor.Dispose( );

					this.dragPlusCursor = null;
				}
			}
			
			// The base class is disposed whether or not disposing is true.
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region HookEditorEvents

		/// <summary>
		/// Hooks the editor events.
		/// </summary>
		/// <param name="editor">The editor object.</param>
		/// <param name="unhook">Unhook event or not.</param>
		internal virtual void HookEditorEvents( EmbeddableEditorBase editor, bool unhook )
		{

		}

		#endregion HookEditorEvents

        #endregion Methods/Properties

        #region ActivitySortComparer class

        /// <summary>
        /// Ordering rules, applied in turn: notes after everything else; on the same start day,
        /// multi-day appointments before single-day ones; earlier start; longer duration; all-day
        /// first; subject; then holiday, appointment, note.
        /// </summary>
        internal class ActivitySortComparer : IComparer, System.Collections.Generic.IComparer<ActivityBase>
        {
            #region Compare

            public static int Compare( object obj1, object obj2 )
            {
			    // Objects of none of the three kinds keep MinValue dates and an empty subject.
			    DateTime date1 = DateTime.MinValue;
			    DateTime date2 = DateTime.MinValue;
			    DateTime endDate1 = DateTime.MinValue;
			    DateTime endDate2 = DateTime.MinValue;
			    string subject1 = string.Empty;
			    string subject2 = string.Empty;
			    bool allDay1 = false;
			    bool allDay2 = false;

			    Appointment app1 = obj1 as Appointment;
			    Appointment app2 = obj2 as Appointment;
			    Holiday hol1 = obj1 as Holiday;
			    Holiday hol2 = obj2 as Holiday;			
                Note note1 = obj1 as Note;
                Note note2 = obj2 as Note;


			    TimeSpan duration1 = TimeSpan.Zero;
			    TimeSpan duration2 = TimeSpan.Zero;

			    if ( null != app1 )
			    {
				    date1 = app1.StartDateTime;
				    endDate1 = app1.EndDateTime;
				    subject1 = app1.Subject;
				    allDay1 = app1.AllDayEvent;
			    }            
			    else if ( null != hol1 )
			    {
				    date1 = hol1.StartDate;
				    // A holiday runs NumberOfDays whole days from its start; two days from the 5th
				    // at 00:00 end on the 7th at 00:00.
				    endDate1 = hol1.StartDate.AddDays( hol1.NumberOfDays );
				    subject1 = hol1.Name;
				    allDay1 = true;
				
			    }
                else if ( note1 != null )
                {
                    DateTime date = note1.Date;
                    date1 = date.Date;
                    // A note covers its own day, 00:00 to 23:59 (1439 = 24*60 - 1 minutes), so it
                    // sorts like an all-day item for that date.
                    endDate1 = date1.AddMinutes(1439);
                    subject1 = note1.Description;
				    allDay1 = true;
                }            

			    if (  null != app2 )
			    {
				    date2 = app2.StartDateTime;
				    endDate2 = app2.EndDateTime;
				    subject2 = app2.Subject;
				    allDay2 = app2.AllDayEvent;
			    }            
			    else if ( null != hol2 )
			    {
				    date2 = hol2.StartDate;
				    endDate2 = hol2.StartDate.AddDays( hol2.NumberOfDays );
				    subject2 = hol2.Name;
				    allDay2 = true;

			    }
                else if ( note2 != null )
                {
                    DateTime date = note2.Date;
                    date2 = date.Date;
                    endDate2 = date2.AddMinutes(1439);
                    subject2 = note2.Description;
				    allDay2 = true;
                }            

			    duration1 = endDate1.Subtract( date1 );
			    duration2 = endDate2.Subtract( date2 );

                // notes are historically displayed last
                if (note1 == null && note2 != null)
                    return -1;
                if (note2 == null && note1 != null)
                    return 1;


			    // If they start on the same day and they are appointments then the
			    // multi-day appointments should come before the normal appointments.
			    //
			    if ( date1.Date == date2.Date && null != app1 && null != app2 )
			    {
				    if ( app1.IsMultiDay && ! app2.IsMultiDay )
					    return -1;

				    if ( ! app1.IsMultiDay && app2.IsMultiDay )
					    return 1;
			    }


                if (date1 < date2)
                    return -1;
                if (date1 > date2)
                    return 1;

                // Same start time
                if (duration1 > duration2)
                    return -1;
                if (duration1 < duration2)
                    return 1;

			    // For an equal start and duration, all-day items come before the others.
			    if ( allDay1 && ! allDay2 )
				    return -1;

			    if ( allDay2 && ! allDay1 )
				    return 1;

                // Same duration

			
			    if (  date1 < date2)
                    return -1;
                if ( date1 > date2)
                    return 1;

			    // Compare the subjects lexicographically.
			    //
			    if ( subject1 != subject2 )
				    return subject1.CompareTo( subject2 );


			    // The final tie-break by kind puts holidays first, then appointments, then notes.
			    if ( hol1 != null && hol2 == null )
				    return -1;           
			    if ( hol1 == null && hol2 != null )
				    return 1;           

			    if ( app1 != null && app2 == null )
				    return -1;           
			    if ( app1 == null && app2 != null )
				    return 1;           

			    if ( note1 != null && note2 == null )
				    return -1;           
			    if ( note1 == null && note2 != null )
				    return 1;           

                // Same start and end time and same allday event attribute (so appointment or a
			    // multi-day appointment) and the same subject, and same class types (appointment,
			    // holiday, or note).
                return 0;
            }
        
            #endregion Compare

            #region Interface Methods

		    /// <summary>
		    /// Both interface forms share the static Compare, so sorting through either one gives
		    /// the same order.
		    /// </summary>
		    int IComparer.Compare(object x, object y)
		    {
			    return Compare(x, y);
		    }

		    int IComparer<ActivityBase>.Compare(ActivityBase x, ActivityBase y)
		    {
			    return Compare(x, y);
		    }
		    #endregion Interface Methods
        }

        #endregion ActivitySortComparer class
    }
    #endregion // ControlWithActivityBase Class
}
