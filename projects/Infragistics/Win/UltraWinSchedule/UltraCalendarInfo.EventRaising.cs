/*
 * Raises the calendar component's events, keeps track of the active day, and exposes several
 * configuration properties. Each protected virtual On* method raises one event through the same
 * guarded steps: it checks for handlers, asks EventManager whether the event may fire, and marks
 * the event in progress around the handler call. The internal Fire* methods are the entry points
 * other code in the assembly uses to reach those On* methods. ActiveDay is created lazily from
 * today and replaced by a selectable day when disabled; its setter brackets the change with before
 * and after events. DateSettings and the two data-binding objects are created on first access and
 * all report property changes through one shared handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraCalendarInfo Class
	/// <summary>
	/// A component used for the logical structure of an UltraCalendarLook control.
	/// </summary>
	public partial class UltraCalendarInfo : System.ComponentModel.Component, IUltraLicensedComponent, System.Configuration.IPersistComponentSettings
		, IProvideCustomColumns, IUltraComponent
	{
		#region OnBeforeInvokeAppointmentAction

		/// <summary>
		/// Same steps as every On* raiser here: return early when there are no subscribers or
		/// EventManager blocks this event id; otherwise increment its in-progress count, call the
		/// handlers with this component as sender, and decrement the count in a finally block.
		/// </summary>
		protected virtual void OnBeforeInvokeAppointmentAction( CancelableAppointmentEventArgs e )
		{
			// Returning before any EventManager call means an event with no subscribers never
			// changes its in-progress count.
			if ( this.BeforeInvokeAppointmentAction == null )
				return;

			// When EventManager refuses the event, the handlers are skipped and e is returned
			// exactly as the caller built it.
			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeInvokeAppointmentAction ) )
				return;

			// The increment comes before the try, so the decrement in finally always pairs with
			// it. If a handler throws, the count is still restored and the exception reaches the
			// caller.
			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeInvokeAppointmentAction );

			try
			{
				// The caller passed e in and still holds the same instance, so any change a
				// handler makes to the cancelable args is visible to the caller once this returns.
				this.BeforeInvokeAppointmentAction( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeInvokeAppointmentAction );
			}
		}

		#endregion // OnBeforeInvokeAppointmentAction

		#region OnAfterInvokeAppointmentAction

		/// <summary>
		/// The after-counterpart of OnBeforeInvokeAppointmentAction. Its args are not cancelable,
		/// and it is guarded under its own event id, so blocking one of the pair does not block the
		/// other.
		/// </summary>
		protected virtual void OnAfterInvokeAppointmentAction( AppointmentEventArgs e )
		{
			if ( this.AfterInvokeAppointmentAction == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterInvokeAppointmentAction ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterInvokeAppointmentAction );

			try
			{
				this.AfterInvokeAppointmentAction( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterInvokeAppointmentAction );
			}
		}

		#endregion // OnAfterInvokeAppointmentAction 

		#region OnBeforeSelectedNotesChange

		/// <summary>
		/// Raises BeforeSelectedNotesChange with args the caller built. A handler's edits to e
		/// remain on the caller's instance after the handlers run.
		/// </summary>
		protected virtual void OnBeforeSelectedNotesChange( BeforeSelectedNotesEventArgs e )
		{
			if ( this.BeforeSelectedNotesChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedNotesChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedNotesChange );

			try
			{
				this.BeforeSelectedNotesChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedNotesChange );
			}
		}

		#endregion // OnBeforeSelectedNotesChange

		#region OnAfterSelectedNotesChange

		/// <summary>
		/// Carries only plain EventArgs, so handlers get no data beyond the sender. It uses the
		/// same handler check, EventManager gate and in-progress bracketing as the before-event.
		/// </summary>
		protected virtual void OnAfterSelectedNotesChange( EventArgs e )
		{
			if ( this.AfterSelectedNotesChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedNotesChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedNotesChange );

			try
			{
				this.AfterSelectedNotesChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedNotesChange );
			}
		}

		#endregion // OnAfterSelectedNotesChange 

		#region OnBeforeSelectedHolidaysChange

		/// <summary>
		/// Holiday-selection counterpart of OnBeforeSelectedNotesChange, gated under its own event
		/// id.
		/// </summary>
		protected virtual void OnBeforeSelectedHolidaysChange( BeforeSelectedHolidaysEventArgs e )
		{
			if ( this.BeforeSelectedHolidaysChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedHolidaysChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange );

			try
			{
				this.BeforeSelectedHolidaysChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedHolidaysChange );
			}
		}

		#endregion // OnBeforeSelectedHolidaysChange

		#region OnAfterSelectedHolidaysChange

		/// <summary>
		/// After-notification for holiday selection. It is raised only when handlers exist and
		/// EventManager allows AfterSelectedHolidaysChange.
		/// </summary>
		protected virtual void OnAfterSelectedHolidaysChange( EventArgs e )
		{
			if ( this.AfterSelectedHolidaysChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedHolidaysChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedHolidaysChange );

			try
			{
				this.AfterSelectedHolidaysChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedHolidaysChange );
			}
		}

		#endregion // OnAfterSelectedHolidaysChange 

		#region OnBeforeSelectedAppointmentsChange

		/// <summary>
		/// Raises BeforeSelectedAppointmentsChange. Its in-progress count is separate from the
		/// notes and holiday selection events, so these can be gated independently.
		/// </summary>
		protected virtual void OnBeforeSelectedAppointmentsChange( BeforeSelectedAppointmentsEventArgs e )
		{
			if ( this.BeforeSelectedAppointmentsChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedAppointmentsChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange );

			try
			{
				this.BeforeSelectedAppointmentsChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedAppointmentsChange );
			}
		}

		#endregion // OnBeforeSelectedAppointmentsChange

		#region OnAfterSelectedAppointmentsChange

		/// <summary>
		/// After-notification for appointment selection, raised with plain EventArgs.
		/// </summary>
		protected virtual void OnAfterSelectedAppointmentsChange( EventArgs e )
		{
			if ( this.AfterSelectedAppointmentsChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedAppointmentsChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedAppointmentsChange );

			try
			{
				this.AfterSelectedAppointmentsChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedAppointmentsChange );
			}
		}

		#endregion // OnAfterSelectedAppointmentsChange

		#region OnBeforeAppointmentAdded

		/// <summary>
		/// Raises BeforeAppointmentAdded with cancelable args. If nothing is subscribed or the
		/// event is blocked, e stays untouched, so whatever cancel state the caller created it with
		/// is what the caller reads.
		/// </summary>
		protected virtual void OnBeforeAppointmentAdded( CancelableAppointmentEventArgs e )
		{
			if ( this.BeforeAppointmentAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeAppointmentAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeAppointmentAdded );

			try
			{
				this.BeforeAppointmentAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeAppointmentAdded );
			}
		}

		#endregion // OnBeforeAppointmentAdded

		#region OnAfterAppointmentAdded

		/// <summary>
		/// After-notification for an added appointment. Unlike the removal counterpart, it passes
		/// the appointment in its args.
		/// </summary>
		protected virtual void OnAfterAppointmentAdded( AppointmentEventArgs e )
		{
			if ( this.AfterAppointmentAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterAppointmentAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterAppointmentAdded );

			try
			{
				this.AfterAppointmentAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterAppointmentAdded );
			}
		}

		#endregion // OnAfterAppointmentAdded

		#region OnBeforeAppointmentRemoved

		/// <summary>
		/// Reads and invokes the beforeAppointmentRemoved delegate field directly instead of an
		/// event member. The guard steps are otherwise identical.
		/// </summary>
		protected virtual void OnBeforeAppointmentRemoved( CancelableAppointmentEventArgs e )
		{
			if ( this.beforeAppointmentRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeAppointmentRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeAppointmentRemoved );

			try
			{
				this.beforeAppointmentRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeAppointmentRemoved );
			}
		}

		#endregion // OnBeforeAppointmentRemoved

		#region OnAfterAppointmentRemoved

		/// <summary>
		/// After-notification for appointment removal. It uses the afterAppointmentRemoved delegate
		/// field and passes only plain EventArgs.
		/// </summary>
		protected virtual void OnAfterAppointmentRemoved( EventArgs e )
		{
			if ( this.afterAppointmentRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterAppointmentRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterAppointmentRemoved );

			try
			{
				this.afterAppointmentRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterAppointmentRemoved );
			}
		}

		#endregion // OnAfterAppointmentRemoved 

		#region OnBeforeNoteAdded

		/// <summary>
		/// Raises BeforeNoteAdded through the beforeNoteAdded delegate field. Its cancelable args
		/// are shared with the caller.
		/// </summary>
		protected virtual void OnBeforeNoteAdded( CancelableNoteEventArgs e )
		{
			if ( this.beforeNoteAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeNoteAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeNoteAdded );

			try
			{
				this.beforeNoteAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeNoteAdded );
			}
		}

		#endregion // OnBeforeNoteAdded

		#region OnAfterNoteAdded

		/// <summary>
		/// After-notification for an added note. The note travels in NoteEventArgs.
		/// </summary>
		protected virtual void OnAfterNoteAdded( NoteEventArgs e )
		{
			if ( this.afterNoteAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterNoteAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterNoteAdded );

			try
			{
				this.afterNoteAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterNoteAdded );
			}
		}

		#endregion // OnAfterNoteAdded

		#region OnBeforeNoteRemoved

		/// <summary>
		/// Raises BeforeNoteRemoved with cancelable note args, under its own event id.
		/// </summary>
		protected virtual void OnBeforeNoteRemoved( CancelableNoteEventArgs e )
		{
			if ( this.beforeNoteRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeNoteRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeNoteRemoved );

			try
			{
				this.beforeNoteRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeNoteRemoved );
			}
		}

		#endregion // OnBeforeNoteRemoved

		#region OnAfterNoteRemoved

		/// <summary>
		/// After-notification for note removal with plain EventArgs.
		/// </summary>
		protected virtual void OnAfterNoteRemoved( EventArgs e )
		{
			if ( this.afterNoteRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterNoteRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterNoteRemoved );

			try
			{
				this.afterNoteRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterNoteRemoved );
			}
		}

		#endregion // OnAfterNoteRemoved 

		#region OnBeforeHolidayAdded

		/// <summary>
		/// Raises BeforeHolidayAdded through the beforeHolidayAdded delegate field.
		/// </summary>
		protected virtual void OnBeforeHolidayAdded( CancelableHolidayEventArgs e )
		{
			if ( this.beforeHolidayAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeHolidayAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeHolidayAdded );

			try
			{
				this.beforeHolidayAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeHolidayAdded );
			}
		}

		#endregion // OnBeforeHolidayAdded

		#region OnAfterHolidayAdded

		/// <summary>
		/// After-notification for an added holiday. The holiday travels in HolidayEventArgs.
		/// </summary>
		protected virtual void OnAfterHolidayAdded( HolidayEventArgs e )
		{
			if ( this.afterHolidayAdded == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterHolidayAdded ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterHolidayAdded );

			try
			{
				this.afterHolidayAdded( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterHolidayAdded );
			}
		}

		#endregion // OnAfterHolidayAdded

		#region OnBeforeHolidayRemoved

		/// <summary>
		/// Raises BeforeHolidayRemoved with cancelable holiday args.
		/// </summary>
		protected virtual void OnBeforeHolidayRemoved( CancelableHolidayEventArgs e )
		{
			if ( this.beforeHolidayRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeHolidayRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeHolidayRemoved );

			try
			{
				this.beforeHolidayRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeHolidayRemoved );
			}
		}

		#endregion // OnBeforeHolidayRemoved

		#region OnAfterHolidayRemoved

		/// <summary>
		/// After-notification for holiday removal with plain EventArgs.
		/// </summary>
		protected virtual void OnAfterHolidayRemoved( EventArgs e )
		{
			if ( this.afterHolidayRemoved == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterHolidayRemoved ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterHolidayRemoved );

			try
			{
				this.afterHolidayRemoved( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterHolidayRemoved );
			}
		}

		#endregion // OnAfterHolidayRemoved 

		#region OnBeforeSelectedDateRangeChange

		/// <summary>
		/// Raises BeforeSelectedDateRangeChange. FireBeforeAlternateSelectedDateRangeChange uses
		/// the same args type but a different raiser.
		/// </summary>
		protected virtual void OnBeforeSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
		{
			if ( this.beforeSelectedDateRangeChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeSelectedDateRangeChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange );

			try
			{
				this.beforeSelectedDateRangeChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeSelectedDateRangeChange );
			}
		}

		#endregion // OnBeforeSelectedDateRangeChange

		#region OnAfterSelectedDateRangeChange

		/// <summary>
		/// After-notification for a selected date range change, under its own event id.
		/// </summary>
		protected virtual void OnAfterSelectedDateRangeChange( EventArgs e )
		{
			if ( this.afterSelectedDateRangeChange == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterSelectedDateRangeChange ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterSelectedDateRangeChange );

			try
			{
				this.afterSelectedDateRangeChange( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterSelectedDateRangeChange );
			}
		}

		#endregion // OnAfterSelectedDateRangeChange 

		#region OnValidateAppointment

		/// <summary>
		/// Raises ValidateAppointment through the event member. Whatever handlers write into e
		/// stays on the caller's args object.
		/// </summary>
		protected virtual void OnValidateAppointment( ValidateAppointmentEventArgs e )
		{
			if ( this.ValidateAppointment == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.ValidateAppointment ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.ValidateAppointment );

			try
			{
				this.ValidateAppointment( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.ValidateAppointment );
			}
		}

		#endregion // OnValidateAppointment

		#region OnBeforeRecurringAppointmentDeleted
		/// <summary>
		/// Raises the BeforeRecurringAppointmentDeleted event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnBeforeRecurringAppointmentDeleted( BeforeRecurringAppointmentDeletedEventArgs e )
		{
			// Unlike most raisers in this file, this one validates its argument first. A null e
			// throws even when nobody is subscribed, because the check runs before the handler
			// test.
			if ( null == e )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_59" ), Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_69" ) );

			// After the null-argument check, the usual steps follow: handler test, EventManager
			// gate, then the bracketed handler call.
			if ( null == this.beforeRecurringAppointmentDeleted )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted );

			try
			{
				this.beforeRecurringAppointmentDeleted( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.BeforeRecurringAppointmentDeleted );
			}
		}
		#endregion // OnBeforeRecurringAppointmentDeleted

		#region OnAfterRecurringAppointmentDeleted
		/// <summary>
		/// Raises the AfterRecurringAppointmentDeleted event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnAfterRecurringAppointmentDeleted( AfterRecurringAppointmentDeletedEventArgs e ) 
		{
			// The same null check as the before-event, again placed ahead of the subscriber test,
			// so a null e always throws.
			if ( null == e )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_59" ), Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_69" ) );

			if ( null == this.afterRecurringAppointmentDeleted )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AfterRecurringAppointmentDeleted ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AfterRecurringAppointmentDeleted );

			try
			{
				this.afterRecurringAppointmentDeleted( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AfterRecurringAppointmentDeleted );
			}
		} 
		#endregion // OnAfterRecurringAppointmentDeleted

		#region OnValidateAppointmentRecurrence
		/// <summary>
		/// Raises the ValidateAppointmentRecurrence event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnValidateAppointmentRecurrence( ValidateAppointmentRecurrenceEventArgs e )
		{
			// This raiser does not validate e, so a null argument is passed straight to the
			// handlers.
			if ( null == this.validateAppointmentRecurrence )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.ValidateAppointmentRecurrence ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.ValidateAppointmentRecurrence );

			try
			{
				this.validateAppointmentRecurrence( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.ValidateAppointmentRecurrence );
			}
		} 
		#endregion // OnValidateAppointmentRecurrence

		#region ActiveDay
		/// <summary>
		/// Returns or sets the active day.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Day ActiveDay 
		{
			get 
			{
				// The first read with no active day assigns the selectable day closest to today,
				// searching before, on or after it. Later reads return that cached Day until it is
				// reset or replaced.
				if ( null == this.activeDay )
					this.activeDay = this.GetClosestSelectableDay( DateTime.Today, ClosestDayToReturn.BeforeOnOrAfter );

				return this.activeDay; 
			}
			set
			{
				// The comparison uses the activeDay field, not the lazy getter. Assigning null
				// while no day is cached is therefore a silent no-op rather than an exception.
				if ( this.activeDay != value )
				{
					// A null value that differs from the current day is rejected before any event
					// is raised.
					if ( null == value )
						throw new System.ArgumentNullException( );

					// A disabled day is swapped for the nearest selectable day around its date.
					// The before-event and the stored value both use the replacement, not the day
					// the caller passed.
					if ( null != value && ! value.EnabledResolved )
						value = this.GetClosestSelectableDay( value.Date, ClosestDayToReturn.BeforeOnOrAfter );

					BeforeActiveDayChangedEventArgs e = new BeforeActiveDayChangedEventArgs( value );

					// Handlers may veto the change. The field is written only after they have run,
					// so during the before-event the old day is still active.
					this.OnBeforeActiveDayChanged( e );

					if ( ! e.Cancel )
					{
						// Order matters: store the day first, then announce the property change,
						// then raise the after-event. Handlers of the later steps therefore see
						// the new ActiveDay.
						this.activeDay = value;
						this.FireCalendarInfoChangedEventHelper( null, PropertyIds.ActiveDay );
                        AfterActiveDayChangedEventArgs eArgs = new AfterActiveDayChangedEventArgs(value);
                        this.OnAfterActiveDayChanged(eArgs);
					}
				} 
			}
		}

		/// <summary>
		/// Resets the <see cref="ActiveDay"/> back to its default value which is today's Day. <seealso cref="ActiveDay"/>
		/// <seealso cref="UltraCalendarInfo.ShouldSerializeActiveDay"/>
		/// <seealso cref="UltraCalendarInfo.ResetActiveDay"/>
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetActiveDay( )
		{
			// Clearing the field makes the next ActiveDay read recompute the day from today. No
			// before or after active-day events are raised here, only the property-change
			// notification.
			this.activeDay = null;
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.ActiveDay );
		}

		/// <summary>
		/// Verifies that the active date is within the <see cref="MinDate"/> and <see cref="MaxDate"/> range.
		/// </summary>
		private void VerifyActiveDay( )
		{
			// With no cached day there is nothing to clamp, and skipping the getter avoids
			// creating one as a side effect.
			if ( null != this.activeDay ) 
			{
				// Get the date
				DateTime newActiveDate = this.ActiveDay.Date;

				// Clamps the date into range. For example, with MinDate at the 10th and the active
				// day on the 5th, the search starts at the 10th and moves forward. A date beyond
				// MaxDate is searched from MaxDate backward. The helper writes its result into
				// newActiveDate by ref, and its return value is not used.
				if ( newActiveDate  < this.MinDate )
					this.GetClosestSelectableDate( this.MinDate, ClosestDayToReturn.OnOrAfter, ref newActiveDate );
				else if ( newActiveDate > this.MaxDate )
					this.GetClosestSelectableDate( this.MaxDate, ClosestDayToReturn.OnOrBefore, ref newActiveDate );

				// The change goes through the ActiveDay setter, so it still raises the before and
				// after events, and a handler cancelling it leaves the out-of-range day active.
				if ( newActiveDate != this.ActiveDay.Date )
					this.ActiveDay = this.GetDay( newActiveDate, true );
			}
		}

		/// <summary>
		/// Checks whether the date is in the day boundaries of the active day.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		internal bool IsDateActive( System.DateTime date )
		{
			// Only the date parts are compared, so any time of day on the active date matches.
			// Reading the field rather than the property means this returns false without creating
			// a default day.
			return this.activeDay != null && 
				this.activeDay.Date == date.Date;
		}

		/// <summary>
		/// Sets the <see cref="ActiveDay"/> to the specified date if its within the <see cref="MinDate"/> and the <see cref="MaxDate"/> range.
		/// </summary>
		/// <param name="date">Date to activate</param>
		public bool ActivateDay( System.DateTime date )
		{
			// Returns true at once when the date already matches, without raising any events.
			if ( this.activeDay != null && this.activeDay.Date == date.Date )
				return true;
			else
			{
				Day day = this.GetDay( date, true );
				this.ActiveDay = day;
				// Reports whether the requested Day object is now active. This is false when a
				// handler cancelled the change, or when the day was disabled and the setter stored
				// a different selectable day instead.
				return this.activeDay == day;
			}
		}

		#region YearHash
		internal System.Collections.Hashtable YearHash
		{
			get
			{
				// The table is created on first access with an initial capacity of 20 and grows as
				// entries are added.
				if ( this.yearHash == null )
					this.yearHash = new System.Collections.Hashtable( 20 );

				return this.yearHash;
			}
		}
		#endregion YearHash

		#region WeekVersion
		internal int WeekVersion
		{
			get
			{
				// Exposes the weekVersion counter read-only. Nothing in this file changes its
				// value.
				return this.weekVersion;
			}
		}
		#endregion WeekVersion

		#endregion ActiveDay

		#region DialogOwner

		/// <summary>
		/// The owner of the Reminder and Appointment Dialogs.
		/// </summary>
		/// <remarks>
		/// If null, the <see cref="UltraCalendarInfo"/> will search up the
		/// trees of its associated <see cref="UltraCalendarLook.ParentForControl">parent controls</see>
		/// until it finds a Form.
		/// </remarks>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.Windows.Forms.Form DialogOwner
		{
			// A plain field pass-through. Setting it raises no change notification.
			get	{ return this.dialogOwner;}
			set	{ this.dialogOwner = value;}
		}
		#endregion DialogOwner

		#region SpellCheckerForActivityDescription

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_SpellCheckerForActivityDescription") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( null ) ]
		/// <summary>
		/// Returns or sets the spell checker to use for spell checking appoitnment description (activity) text.
		/// If this property is set, override's the <see cref="UltraSpellChecker"/>
		/// property of the <see cref="UltraCalendarLook"/>. If this property is null,
		/// the <see cref="UltraCalendarLook"/>'s <see cref="UltraCalendarLook.UltraSpellChecker"/>
		/// property is used.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property is useful if some other properties exposed by the <see cref="UltraSpellChecker"/>
		/// are need to be set differently for appointment subject and decription spell checking.
		/// </para>
		/// </remarks>
		public IUltraSpellChecker SpellCheckerForActivityDescription
		{
			get
			{
				// A plain field pass-through with no change notification and no push to any
				// existing dialog.
				return this.spellCheckerForActivityDescription;
			}
			set	
			{
				this.spellCheckerForActivityDescription = value;
			}
		}

		#endregion // SpellCheckerForActivityDescription

		#region SpellCheckerForAppointmentSubject

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_SpellCheckerForAppointmentSubject") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue( null ) ]
		/// <summary>
		/// Returns or sets the spell checker to use for spell checking appointment subject text.
		/// If this property is set, override's the <see cref="UltraSpellChecker"/>
		/// property of the <see cref="UltraCalendarLook"/>. If this property is null,
		/// the <see cref="UltraCalendarLook"/>'s <see cref="UltraCalendarLook.UltraSpellChecker"/>
		/// property is used.
		/// </summary>
		public IUltraSpellChecker SpellCheckerForAppointmentSubject
		{
			get
			{
				// Like SpellCheckerForActivityDescription, this only stores the reference.
				return this.spellCheckerForAppointmentSubject;
			}
			set	
			{
				this.spellCheckerForAppointmentSubject = value;
			}
		}

		#endregion // SpellCheckerForAppointmentSubject

		#region StyleSetName

		/// <summary>
		/// Returns or sets the StyleSetName used to defines styles for the InformationDialog
		/// </summary>
        [ LocalizedDescription("LD_P_StyleSetName") ]
		[ DefaultValue("") ]
		[ LocalizedCategory("LC_Appearance") ]
		public string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}

			set
			{
				// Work happens only on an actual change. Null is stored as given here, unlike
				// StyleLibraryName, which turns null into an empty string.
				if ( value != this.styleSetName )
				{
					this.styleSetName = value;

					// Keeps an already-created reminder dialog in step with the new value. A
					// dialog that does not exist yet is skipped.
					if ( this.reminderDialog != null )
						this.reminderDialog.StyleSetName = value;

					// The change is announced only after the field and the dialog have been
					// updated.
					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.StyleSetName );
				}
			}
		}


		#endregion // StyleSetName

		#region UseAppStyling

		/// <summary>
		/// Gets/sets a value indicating whether to use StyleLibrary styling.
		/// </summary>
		[ DefaultValue( true ) ]
		[ LocalizedDescription("LD_P_UseAppStyling") ]
		[ LocalizedCategory("LC_Appearance") ]
		public bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				// Re-assigning the current value does nothing, so listeners are notified only on a
				// real toggle.
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;

					// Forwards the flag to the reminder dialog, but only if one has been created.
					if ( this.reminderDialog != null )
						this.reminderDialog.UseAppStyling = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.UseAppStyling );
				}
			}
		}

		#endregion UseAppStyling

		#region StyleLibraryName

		/// <summary>
		/// Gets/sets the name of the style library to use when resolving style elements
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_P_StyleLibraryName") ]
		[ DefaultValue( "" ) ]
		public string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				// Turning null into an empty string makes null and empty the same value. That
				// matches the DefaultValue of an empty string and keeps a null assignment from
				// notifying when the name is already empty.
				if ( value == null )
					value = string.Empty;

				// Applies the name, forwards it to any existing reminder dialog, and then raises
				// the change notification, in that order.
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;

					if ( this.reminderDialog != null )
						this.reminderDialog.StyleLibraryName = value;

					this.FireCalendarInfoChangedEventHelper( null, PropertyIds.StyleLibraryName );
				}
			}
		}

		#endregion StyleLibraryName

		#region DateSettings

        /// <summary>
        /// Returns a reference to a collection of CalendarDateSetting objects.
        /// </summary>
        /// <seealso cref="CalendarDateSettingsCollection"/>
        /// <seealso cref="CalendarDateSetting"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        public CalendarDateSettingsCollection DateSettings
        {
            get
            {
                // The collection is created once, owned by this component. Its
                // SubObjectPropChanged event is wired at creation, so later reads do not add the
                // handler again.
                if ( this.dateSettings == null )
                {
                    this.dateSettings = new CalendarDateSettingsCollection( this );
                    this.dateSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.dateSettings;
            }
        }

        internal bool ShouldSerializeDateSettings( )
        {
            // A collection that was never created has nothing to persist. Otherwise the collection
            // itself decides whether it differs from its default.
            return this.dateSettings != null && this.dateSettings.ShouldSerialize( );
        }
        
		/// <summary>
		/// Resets the <see cref="DateSettings"/> back to its default value.
		/// <seealso cref="DateSettings"/>
		/// <seealso cref="UltraCalendarInfo.ShouldSerializeDateSettings"/>
		/// <seealso cref="UltraCalendarInfo.ResetDateSettings"/>
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDateSettings( )
        {
            // When the collection was never created, reset does nothing and raises no change
            // notification.
            if ( this.dateSettings != null )
            {
                this.dateSettings.Reset( );
                this.FireCalendarInfoChangedEventHelper( null, PropertyIds.DateSettings );
            }
        }

        internal bool HasDateSettings
        {
            get
            {
                // Equivalent to ShouldSerializeDateSettings: true only when the collection exists
                // and reports content to persist.
                return ShouldSerializeDateSettings( );
            }
        }
        #endregion DateSettings 

		#region SubObjectPropChangeHandler

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is built once and cached. The same instance is then handed to every
				// sub-object that subscribes, and each one routes to OnSubObjectPropChanged.
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region FireEvents

		/// <summary>
		/// The Fire* methods below let other code in the assembly reach the protected raisers. Most
		/// pass the caller's args through unchanged.
		/// </summary>
		internal void FireValidateAppointment( ValidateAppointmentEventArgs e )
		{
			this.OnValidateAppointment( e );
		}

		internal void FireAfterCloseAppointmentDialog( Appointment appointment )
		{
			// This wrapper builds its own args, wrapping the appointment, so callers need not
			// create AppointmentEventArgs themselves.
			AppointmentEventArgs e = new AppointmentEventArgs( appointment );
			this.OnAfterCloseAppointmentDialog( e );
		}

		internal void FireInitializeDay( InitializeDayEventArgs e )
		{
			this.OnInitializeDay( e );
		}

		internal void FireInitializeMonth( InitializeMonthEventArgs e )
		{
			this.OnInitializeMonth( e );
		}

		internal void FireInitializeWeek( InitializeWeekEventArgs e )
		{
			this.OnInitializeWeek( e );
		}

		internal void FireInitializeYear( InitializeYearEventArgs e )
		{
			this.OnInitializeYear( e );
		}

		internal void FireAfterCloseReminderDialog( )
		{
			// A fresh EventArgs is created for every call because this event carries no data.
			EventArgs e = new EventArgs( );
			this.OnAfterCloseReminderDialog( e );
		}

		/// <summary>
		/// Passes the caller's cancelable args straight through, so the caller can inspect them
		/// after the handlers have run.
		/// </summary>
		internal void FireBeforeInvokeAppointmentAction( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeInvokeAppointmentAction( e );
		}

		internal void FireAfterInvokeAppointmentAction( AppointmentEventArgs e )
		{
			this.OnAfterInvokeAppointmentAction( e );
		}

		internal void FireBeforeSelectedNotesChange( BeforeSelectedNotesEventArgs e )
		{
			this.OnBeforeSelectedNotesChange( e );
		}

		internal void FireAfterSelectedNotesChange( EventArgs e )
		{
			this.OnAfterSelectedNotesChange( e );
		}

		internal void FireBeforeSelectedAppointmentsChange( BeforeSelectedAppointmentsEventArgs e )
		{
			this.OnBeforeSelectedAppointmentsChange( e );
		}

		internal void FireAfterSelectedAppointmentsChange( EventArgs e )
		{
			this.OnAfterSelectedAppointmentsChange( e );
		}

		internal void FireBeforeSelectedHolidaysChange( BeforeSelectedHolidaysEventArgs e )
		{
			this.OnBeforeSelectedHolidaysChange( e );
		}

		internal void FireAfterSelectedHolidaysChange( EventArgs e )
		{
			this.OnAfterSelectedHolidaysChange( e );
		}

		/// <summary>
		/// The add, remove, and selection wrappers that follow pass the caller's args through
		/// unchanged to the matching On* raiser.
		/// </summary>
		internal void FireBeforeAppointmentAdded( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeAppointmentAdded( e );
		}

		internal void FireAfterAppointmentAdded( AppointmentEventArgs e )
		{
			this.OnAfterAppointmentAdded( e );
		}

		internal void FireBeforeAppointmentRemoved( CancelableAppointmentEventArgs e )
		{
			this.OnBeforeAppointmentRemoved( e );
		}

		internal void FireAfterAppointmentRemoved( EventArgs e )
		{
			this.OnAfterAppointmentRemoved( e );
		}

		internal void FireBeforeNoteAdded( CancelableNoteEventArgs e )
		{
			this.OnBeforeNoteAdded( e );
		}

		internal void FireAfterNoteAdded( NoteEventArgs e )
		{
			this.OnAfterNoteAdded( e );
		}

		internal void FireBeforeNoteRemoved( CancelableNoteEventArgs e )
		{
			this.OnBeforeNoteRemoved( e );
		}

		internal void FireAfterNoteRemoved( EventArgs e )
		{
			this.OnAfterNoteRemoved( e );
		}

		internal void FireBeforeHolidayAdded( CancelableHolidayEventArgs e )
		{
			this.OnBeforeHolidayAdded( e );
		}

		internal void FireAfterHolidayAdded( HolidayEventArgs e )
		{
			this.OnAfterHolidayAdded( e );
		}

		internal void FireBeforeHolidayRemoved( CancelableHolidayEventArgs e )
		{
			this.OnBeforeHolidayRemoved( e );
		}

		internal void FireAfterHolidayRemoved( EventArgs e )
		{
			this.OnAfterHolidayRemoved( e );
		}

		internal void FireBeforeSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
		{
			this.OnBeforeSelectedDateRangeChange( e );
		}

		internal void FireAfterSelectedDateRangeChange( EventArgs e )
		{
			this.OnAfterSelectedDateRangeChange( e );
		}

		internal void FireAfterCloseAppointmentRecurrenceDialog( Appointment appointment )
		{
			// Like FireAfterCloseAppointmentDialog, this wrapper creates the AppointmentEventArgs
			// from the appointment it is given.
			AppointmentEventArgs e = new AppointmentEventArgs( appointment );
			this.OnAfterCloseAppointmentRecurrenceDialog( e );
		}

		internal void FireBeforeDisplayAppointmentRecurrenceDialog( DisplayAppointmentRecurrenceDialogEventArgs e )
		{
			this.OnBeforeDisplayAppointmentRecurrenceDialog( e );
		}

		/// <summary>
		/// Any null e is rejected in the raiser, not here, so a null argument throws
		/// ArgumentNullException even without subscribers.
		/// </summary>
		internal void FireBeforeRecurringAppointmentDeleted( BeforeRecurringAppointmentDeletedEventArgs e )
		{
			this.OnBeforeRecurringAppointmentDeleted( e );
		}

		internal void FireAfterRecurringAppointmentDeleted( AfterRecurringAppointmentDeletedEventArgs e )
		{
			this.OnAfterRecurringAppointmentDeleted( e );
		}

		/// <summary>
		/// The alternate range wrappers reuse the date-range args types but go to separate raisers,
		/// OnBeforeAlternateSelectedDateRangeChange and OnAfterAlternateSelectedDateRangeChange.
		/// </summary>
		internal void FireBeforeAlternateSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
		{
			this.OnBeforeAlternateSelectedDateRangeChange( e );
		}

		internal void FireAfterAlternateSelectedDateRangeChange( EventArgs e )
		{
			this.OnAfterAlternateSelectedDateRangeChange( e );
		}

		internal void FireValidateAppointmentRecurrence( ValidateAppointmentRecurrenceEventArgs e )
		{
			this.OnValidateAppointmentRecurrence( e );
		}

		#endregion FireEvents 

		#region IsDesignMode

		internal bool IsDesignMode 
		{
			get
			{
				// Goes through the internal DesignMode below, which returns the Component's base
				// value.
				return this.DesignMode;
			}
		}

		#endregion IsDesignMode 

		#region NextDayIsInMinMaxRange

		internal bool NextDayIsInMinMaxRange
		{
			get
			{
				// Reading ActiveDay here may create the default active day as a side effect. The
				// null branch covers the getter returning no day.
				if ( null != this.ActiveDay )
				{
					DateTime actualDate = this.ActiveDay.Date;
					DateTime d = actualDate;

					// Only the boolean answer is used; the date written into d is thrown away. The
					// result is true when a selectable date strictly after the active date is
					// found.
					return this.GetClosestSelectableDate( actualDate, ClosestDayToReturn.After, ref d );
				}
				else
					return false;
			}
		}

		#endregion NextDayIsInMinMaxRange

		#region PreviousDayIsInMinMaxRange

		internal bool PreviousDayIsInMinMaxRange
		{
			get
			{
				if ( null != this.ActiveDay )
				{
					DateTime actualDate = this.ActiveDay.Date;
					DateTime d = actualDate;

					// Mirror of NextDayIsInMinMaxRange, searching strictly before the active date
					// instead.
					return this.GetClosestSelectableDate( actualDate, ClosestDayToReturn.Before , ref d );
				}
				else
					return false;
			}
		}

		#endregion PreviousDayIsInMinMaxRange

		#region IsLogicalDayDifferent

		internal bool IsLogicalDayDifferent
		{
			get
			{
				// Either condition is enough. For example, a zero offset with the default duration
				// gives false, while any non-zero offset gives true whatever the duration.
				return
					this.LogicalDayOffset != TimeSpan.Zero ||
					this.LogicalDayDuration != UltraCalendarInfo.defaultLogicalDayDuration;
			}
		}

		#endregion IsLogicalDayDifferent 

		#region DataBindingsForAppointments

        /// <summary>
        /// This object contains properties that determine the format of and the fields that get bound to, the Appointment object.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_UltraCalendarInfo_P_DataBindingsForAppointments")]
        [LocalizedCategory("LC_Data")]
        public AppointmentsDataBinding DataBindingsForAppointments 
        {
            get
            {
                // Created once with this component as owner and hooked to the shared sub-object
                // handler at creation. Content serialization makes the designer persist the
                // object's own properties.
                if ( this.dataBindingsForAppointments == null )
                {
                    this.dataBindingsForAppointments = new AppointmentsDataBinding( this );
                    this.dataBindingsForAppointments.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.dataBindingsForAppointments;
            }
        }

        protected bool ShouldSerializeDataBindingsForAppointments( )
        {
            // Nothing is persisted until the binding object exists and reports a non-default
            // state.
            return this.dataBindingsForAppointments != null && this.dataBindingsForAppointments.ShouldSerialize( );
        }
        
		#endregion DataBindingsForAppointments

		#region DataBindingsForOwners
		
		/// <summary>
		/// This object contains properties that determine the format of and the fields that get bound to, the Owner object.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_DataBindingsForOwners")]
		public OwnersDataBinding DataBindingsForOwners 
        {
			get
			{
				if ( this.dataBindingsForOwners == null )
				{
					// Built like DataBindingsForAppointments: created lazily, owned by this
					// component, and subscribed to the shared handler exactly once.
					this.dataBindingsForOwners = new OwnersDataBinding( this );
					this.dataBindingsForOwners.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataBindingsForOwners;
			}
		}

        protected bool ShouldSerializeDataBindingsForOwners( )
        {
            // Follows the standard ShouldSerialize naming convention the designer looks for. It
            // returns false while the object has never been created.
            return this.dataBindingsForOwners != null && this.dataBindingsForOwners.ShouldSerialize( );
        }
        
		#endregion DataBindingsForOwners

		#region DesignMode
        internal new bool DesignMode
        {
            get
            {
				// The new modifier hides Component's protected DesignMode and makes its base value
				// readable as an internal property.
				return base.DesignMode; 
            }
        }
		#endregion DesignMode 

		#region OnAppointmentDataInitialized

		/// <summary>
		/// Called when the <see cref="AppointmentDataInitialized"/> event is fired.
		/// </summary>
		/// <param name="e">Event args that contain event related information.</param>
		protected internal virtual void OnAppointmentDataInitialized( AppointmentDataInitializedEventArgs e )
		{
			// Being protected internal, this raiser can be called directly from inside the
			// assembly. It still uses the same handler test, EventManager gate and in-progress
			// bracketing as the other raisers.
			if ( this.appointmentDataInitialized == null )
				return;

			if ( ! EventManager.CanFireEvent( CalendarInfoEventIds.AppointmentDataInitialized ) )
				return;

			EventManager.IncrementInProgress( CalendarInfoEventIds.AppointmentDataInitialized );

			try
			{
				this.appointmentDataInitialized( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress( CalendarInfoEventIds.AppointmentDataInitialized );
			}
		}

		#endregion OnAppointmentDataInitialized

    }
	#endregion // UltraCalendarInfo Class
}
