namespace Infragistics.Win.UltraWinSchedule
{
	using System;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule.DayView;
	using System.Windows.Forms;
	using System.Drawing;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Shared;

	#region InPlaceApptEditManager Class
	/// <summary>
	/// Used to manage the in-place editing of appointments.
	/// </summary>
	internal class InPlaceApptEditManager
	{
		private UltraDayView		dayView;

		// The appointment being edited.
		private Appointment			appointment;

		// In a grouped calendar view, an appointment will appear in more than one column, so the
		// appointment date is also stored here.
		private DateTime			appointmentDate;

		// Used to restore the position of the caret upon entering edit mode.
		private bool				restoreLastCaretPosition;

		// Timer delays entering edit mode to allow double-clicking.
        // The timer is created lazily by the EditorDelayTimer property.
        private System.Windows.Forms.Timer editorDelayTimer;
		private bool				isExitingEditMode;

		internal InPlaceApptEditManager(UltraDayView dayView)
		{
			this.dayView = dayView;
		}


		#region Properties

		internal bool EditInProgress
		{
			get
			{
                return this.dayView.EditorInfoProvider.IsInEditMode;				
            }
		}

        internal bool EditIsPending
        {
            get
            {
                // Reading this creates the timer on first use; a pending edit is simply a running
                // delay timer.
                return this.EditorDelayTimer.Enabled;
            }
        }


		internal Appointment Appointment
		{
			get { return this.appointment; }
		}


		internal System.DateTime AppointmentDate
		{
			get { return this.appointmentDate; }
		}

        // The timer is created in a lazy fashion.
        //
        private System.Windows.Forms.Timer EditorDelayTimer
        {
            get
            {
                if ( null == this.editorDelayTimer )
                {
                    this.editorDelayTimer = Utilities.CreateTimer();
                    this.editorDelayTimer.Enabled = false;
                    this.editorDelayTimer.Tick += new System.EventHandler (this.EditorDelayExpired);
                }

                return this.editorDelayTimer;
            }
        }
		#endregion		

		#region Methods

		#region Public

        internal void StartEdit( Appointment appt, DateTime date, bool restoreLastCaretPosition )
        {
            this.StartEdit( appt, date, restoreLastCaretPosition, true );
        }

		internal void StartEdit( Appointment appt, DateTime date, bool restoreLastCaretPosition, bool delayEnterEditMode )
		{
			this.StartEdit( appt, date, restoreLastCaretPosition, delayEnterEditMode, true );
		}

		internal void StartEdit( Appointment appt, DateTime date, bool restoreLastCaretPosition, bool delayEnterEditMode, bool byMouse )
		{
			if ( appt == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_83") );

			if ( byMouse )
			{
				// Mouse-started edits use only the date part, so the time of the click does not
				// affect the element lookup.
				date = date.Date;

				// In the office 2007 view style, only the activity that received the
				// mouse down (or the click-to-add appointment) enters edit mode.
				//
				if (this.dayView.ViewStyleResolved == ViewStyle.Office2007 &&
					this.dayView.LastSelectedActivityToReceiveMouseDown != appt &&
					appt != this.dayView.clickToAddAppointment )
				{
					return;
				}
			}

			// If the appointment is already in the edit mode, then return.
			//
			if ( this.dayView.EditorInfoProvider.IsActivityInEditMode( appt ) )
				return;

			// Don't enter into edit mode for locked appointments.
			//
			if (appt.LockedResolved)
				return;

			// Fire an event telling that the appointment is being edited to allow
			// the developer a chance to cancel
			CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appt);
			// The event fires before any selection or UI change, so cancelling it leaves the view
			// as it was.
			this.dayView.FireEvent( DayViewEventIds.BeforeAppointmentEdited, e );

			if (e.Cancel)
				return;

			// Since mouse actions can trigger this method, we need to clear selections.
            //
			if ( null != this.dayView.AutoCreatedAppointment )
			{
				this.dayView.ClearSelections( false, true, false, false, false );

				if ( this.dayView.DisplayAppointmentInAllDayEventArea( this.dayView.AutoCreatedAppointment ) )
				{
					this.dayView.AllDayEventManager.Dirty();
				}

				this.dayView.UIElement.DirtyChildElements();
				this.dayView.UIElement.VerifyChildElements(true);                
			}

			if (this.dayView.clickToAddAppointment == appt)
			{
				this.dayView.ClearSelections(false, true, false, false, false);
				appt.Selected = true;

				UIElement element = this.dayView.UIElement;
				Owner owner = appt.Owner;

				object[] param = { date, owner };

				// determine the column so we can refetch its children 
				DayUIElement day = element == null ? null : element.GetDescendant(typeof(DayUIElement), param) as DayUIElement;

				if (null == day)
					day = element == null ? null : element.GetDescendant(typeof(DayUIElement), date) as DayUIElement;


				if (null != day)
				{
					day.DirtyChildElements();
					day.VerifyChildElements(true);
				}		
			}
			UIElement uiElement = this.dayView.GetUIElementFromAppointment( appt, date );

			if ( null == uiElement )
			{
				
				// A click-to-add appointment with no visible element is dropped here, so a later
				// lookup does not find one that cannot be edited.
				if (appt == this.dayView.clickToAddAppointment )
				{
					this.dayView.clickToAddAppointment = null;
				}
				
				return;
			}

			EmbeddableUIElementBase embeddableElement = uiElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null == embeddableElement )
				return;
						
			
			// Cancel the timer
			if (this.EditorDelayTimer.Enabled)
				this.EditorDelayTimer.Enabled = false;

			// Exit the current edit first, so we can be sure that nothing is happening
			// to the appointments we are selecting for editing.
			if ( this.EditInProgress )
				this.EndCurrentEdit( true, true );

			// Save the current data for our pass to later functionality, to be done after the delay.
			this.appointment = appt;
			this.appointmentDate = date;
			this.restoreLastCaretPosition = restoreLastCaretPosition;

			if ( delayEnterEditMode )
			{
				// Start our delay timer.
				this.EditorDelayTimer.Interval = 400;
				this.EditorDelayTimer.Enabled = true;
			}
			else
			{
				// Enter edit mode immediately.
				//
				this.EditorDelayTimer.Enabled = false;
				this.EnterEditMode( );
			}			
		}

		internal void EndCurrentEdit( bool forceExit, bool commitChanges )
		{
			// Prevent recursion.
			if ( this.isExitingEditMode )
				return;

			this.isExitingEditMode = true;
			try
			{
				// Reroute.  We handle our own edit management.
				this.dayView.EditorInfoProvider.ExitEditMode( forceExit, commitChanges );
			}
			finally
			{
				this.isExitingEditMode = false;
			}
		}

		
		internal void OnDispose()
		{
			if ( null != this.editorDelayTimer )
			{
				this.editorDelayTimer.Enabled = false;
				this.editorDelayTimer.Tick -= new System.EventHandler( this.EditorDelayExpired );
				this.editorDelayTimer.Dispose( );
			}
		}
		#endregion //Public

		#region Private

		private void EditorDelayExpired(object source, EventArgs e)
		{
			// A tick that arrives after the timer has been disabled, for example by a later
			// StartEdit, is ignored.
			if ( !this.EditorDelayTimer.Enabled )
				return;

			// Turn off the timer
            this.EditorDelayTimer.Enabled = false;				

			this.EnterEditMode( );
		}

		private void EnterEditMode( )
		{
			// Don't do anything if we're not sure
			// which appointment was double/clicked
			//
			if ( this.dayView.DoubleClickReceived )
			{
				// The flag is consumed here, so only one pending edit is suppressed for each
				// double-click.
				this.dayView.DoubleClickReceived = false;
				return;
			}

			if ( null == this.dayView.UIElement )
				return;

			// Get the UIElement that we are editing
			UIElement uiElement = this.dayView.GetUIElementFromAppointment( this.appointment, this.appointmentDate );

			if ( null == uiElement )
				return;

			EmbeddableUIElementBase embeddableElement = uiElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null == embeddableElement )
				return;

			
			// Enter edit mode
			this.dayView.EditorInfoProvider.EnterEditModeOnActivity( this.Appointment, embeddableElement );
			
		}

		/// <summary>
		/// Reduces the font size of the specified appearance until its text fits within the specified editor.
		/// </summary>
		internal void EnsureFontFitsInEditor( ref AppearanceData appear, EmbeddableUIElementBase embeddableElement )
		{
			if ( embeddableElement == null )
				return;

			bool ok = false;

			// The size drops 1 point at a time while the "Wy" sample is taller than the editor.
			// Sizes below 8 points are not checked, so a 7.5 pt font is left as is even if it is
			// still too tall.
			while( appear.FontData.SizeInPoints >= 8 && !ok )
			{
				if ( this.dayView.MeasureString( appear, null, "Wy" ).Height > embeddableElement.RectInsideBorders.Height )
					appear.FontData.SizeInPoints -= 1;
				else
					ok = true;
			}
		}

		private FontStyle FontStyleFromAppearance( AppearanceData appear )
		{
			FontStyle style = FontStyle.Regular;

			if ( appear.FontData.Bold == DefaultableBoolean.True )
				style |= FontStyle.Bold;

			if ( appear.FontData.Italic == DefaultableBoolean.True )
				style |= FontStyle.Italic;

			if ( appear.FontData.Underline == DefaultableBoolean.True )
				style |= FontStyle.Underline;

			if ( appear.FontData.Strikeout == DefaultableBoolean.True )
				style |= FontStyle.Strikeout;

			return style;
		}
		#endregion // Private

		#endregion Methods
	}
	#endregion // InPlaceApptEditManager Class
}
