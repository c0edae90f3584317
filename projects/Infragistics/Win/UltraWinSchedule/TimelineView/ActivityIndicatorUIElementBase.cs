namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	using System;

	#region Base Class

	/// <summary>
	/// Base class for the ImageUIElement-derived elements used to display an
	/// <see cref="Activity"/>'s indicators.
	/// </summary>
	public abstract class ActivityIndicatorUIElementBase : ImageUIElement
	{
		/// <summary>
		/// Padding around the indicators (icons) used to indicate that an associated activity
		/// has appointments, tasks, or a reminder.
		/// </summary>
		public static readonly System.Drawing.Size ElementPadding = new System.Drawing.Size( 1, 1 );

		// Force the color for magenta to transparent.
		//
		internal static System.Drawing.Imaging.ColorMap MAGENTA_TO_TRANSPARENT = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public ActivityIndicatorUIElementBase( ActivityUIElementBase parent )
			: base( parent, null )
		{
			// Force the color for magenta to transparent.
			//
			if ( null == MAGENTA_TO_TRANSPARENT )
			{
				// The map is created lazily on first construction and then shared by every
				// indicator; subclasses hand it out through GetColorMaps, so it must exist before
				// the base constructor reaches that call.
				MAGENTA_TO_TRANSPARENT = new System.Drawing.Imaging.ColorMap();
				MAGENTA_TO_TRANSPARENT.OldColor = System.Drawing.Color.Magenta;
				MAGENTA_TO_TRANSPARENT.NewColor = System.Drawing.Color.Transparent;
			}

			// Initialize is virtual and runs from the base constructor, before derived
			// constructors assign their own fields, so an override sees field initializer values
			// at this point, not constructor arguments.
			this.Initialize( );

			// Centering is set after Initialize so that it applies on top of whatever the image
			// setup leaves in place.
			this.CenterImage = true;

			// Force the color for magenta to transparent.
			//
			this.ColorMaps = this.GetColorMaps( );
		}

		/// <summary>
		/// Sets the Image property based on what the IndicatorImage property returns.
		/// </summary>
		public virtual void Initialize( )
		{
			// IndicatorImage may return null when the element is not hosted in an
			// UltraTimelineView, so the image element can be initialized with no image.
			this.InitImageElement( this.IndicatorImage );
		}

		/// <summary>
		/// Gets the icon that represents the indicator.
		/// </summary>
		protected abstract System.Drawing.Image IndicatorImage { get; }

		/// <summary>
		/// Gets the size of the element.
		/// </summary>
		protected internal abstract System.Drawing.Size ElementSize { get; }

		// Force the color for magenta to transparent.
		//
		/// <summary>
		/// Virtual method that can be overridden to provide color maps.
		/// </summary>
		/// <returns></returns>
		protected internal virtual System.Drawing.Imaging.ColorMap[] GetColorMaps( )
		{
			// Null means no color remapping; the reminder and recurrence indicators override this
			// to map magenta to transparent.
			return null;
		}
	}

	#endregion // Base Class

	#region AppointmentIndicatorUIElementBase class

	/// <summary>
	/// Base class of an UIElement that displays an icon representative of an <see cref="Activity"/>'s indicator.
	/// Its parent should be an <see cref="AppointmentUIElement"/>, and it should be the grandchild of a
	/// <see cref="DayContent"/>.
	/// </summary>
	public abstract class AppointmentIndicatorUIElementBase : ActivityIndicatorUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public AppointmentIndicatorUIElementBase( AppointmentUIElement parent )
			: base( parent )
		{
		}

		/// <summary>
		/// Gets the activity this element is showing; may return null.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				// Resolved from this element's context, so it is null when no Appointment is found
				// there.
				return this.GetContext( typeof( Appointment ) ) as Appointment;
			}
		}
	}

	#endregion // AppointmentIndicatorUIElementBase class

	#region AppointmentTextUIElementBase class

	/// <summary>
	/// An AttachedImageUIElement that displays appointment subject. Its parent should
	/// be an <see cref="AppointmentUIElement"/>, and it should be the grandchild of a
	/// <see cref="DayContent"/>.
	/// </summary>
	public class AppointmentTextUIElementBase : ActivityTextUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="text"></param>
		public AppointmentTextUIElementBase( AppointmentUIElement parent, string text )
			: base( parent, text )
		{
		}

		/// <summary>
		/// Overriden. See base class for more info.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// This cast is not null-checked, so the element must be hosted in an UltraTimelineView
			// or this throws.
			UltraTimelineView timelineView = this.Control as UltraTimelineView;
			AppointmentUIElement appointmentUIElement = this.GetAncestor( typeof( AppointmentUIElement ) ) as AppointmentUIElement;
			// With no AppointmentUIElement ancestor, appearance is resolved for a null appointment
			// in the Normal role state.
			Appointment appointment = null != appointmentUIElement ? appointmentUIElement.Appointment : null;
			Infragistics.Win.AppStyling.RoleState roleState =
				null != appointmentUIElement ? appointmentUIElement.RoleState : Infragistics.Win.AppStyling.RoleState.Normal;
			timelineView.AppearanceManager.ResolveAppointmentAppearance(
				appointment, roleState, ref appearance, ref requestedProps,
				this.AppearanceResolutionContext );
		}

		/// <summary>
		/// Subclasses override this to tell the appearance manager which part of the appointment is
		/// drawn, so location and time labels can be styled apart from the subject.
		/// </summary>
		internal virtual Timeline.AppointmentAppearanceResolutionContext AppearanceResolutionContext
		{
			get
			{
				return Timeline.AppointmentAppearanceResolutionContext.Appointment;
			}
		}

		/// <summary>
		/// Gets the Appointment this element displays.
		/// May be <see langword="null"/>.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.GetContext( typeof( Appointment ) ) as Appointment;
			}
		}
	}

	#endregion // AppointmentTextUIElementBase class

	#region AppointmentLocationUIElement

	/// <summary>
	/// An AttachedImageUIElement that displays appointment location. Its parent should
	/// be an <see cref="AppointmentUIElement"/>, and it should be the grandchild of a
	/// <see cref="DayContent"/>.
	/// </summary>
	public class AppointmentLocationUIElement : AppointmentTextUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="text"></param>
		public AppointmentLocationUIElement( AppointmentUIElement parent, string text )
			: base( parent, text )
		{
			// Asks the text element to record how many characters fit when drawn, so truncation of
			// the location can be detected.
			this.TrackCharactersRendered = true;
		}

		internal override Timeline.AppointmentAppearanceResolutionContext AppearanceResolutionContext
		{
			get
			{
				return Timeline.AppointmentAppearanceResolutionContext.Location;
			}
		}

		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Hit tests on this element report the Location area instead of falling through to the
			// parent's context.
			if ( type == typeof( AppointmentHitTestArea ) )
				return AppointmentHitTestArea.Location;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Gets the text from the underlying activity.
		/// </summary>
		public string Location
		{
			get
			{
				Appointment appointment = this.Appointment;
				// Returns an empty string rather than null when there is no appointment, so
				// callers can use the result directly.
				if ( null == appointment )
					return string.Empty;


				return appointment.Location;
			}
		}
	}

	#endregion // AppointmentLocationUIElement

	#region AppointmentTimeUIElement

	/// <summary>
	/// An AttachedImageUIElement that displays the time when the appointment starts and ends.
	/// Its parent should be an <see cref="AppointmentUIElement"/>, and it should be the grandchild of a
	/// <see cref="DayContent"/>.
	/// </summary>
	public class AppointmentTimeUIElement : AppointmentTextUIElementBase
	{
		#region Member Variables

		private bool start = true;

		private bool end = true;

		#endregion Member Variables

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="start">Flag indicating whether TimeStart is to be shown.</param>
		/// <param name="end">Flag indicating whether TimeEnd is to be shown.</param>
		public AppointmentTimeUIElement( AppointmentUIElement parent, string text, bool start, bool end )
			: base( parent, text )
		{
			// Fields set by Initialize take effect only after the base constructor, which resolves
			// no appearance context itself.
			this.Initialize(text, start, end);
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="text">The text to display.</param>
		/// <param name="start">Flag indicating whether TimeStart is to be shown.</param>
		/// <param name="end">Flag indicating whether TimeEnd is to be shown.</param>
		public void Initialize(string text, bool start, bool end)
		{
			this.Initialize(text);

			this.start = start;
			this.end = end;
		}

		internal override Timeline.AppointmentAppearanceResolutionContext AppearanceResolutionContext
		{
			get
			{
				// Picks the context from which times are shown: only end gives EndTime, only start
				// gives StartTime, both give StartAndEndTime. When both flags are false this also
				// returns EndTime.
				if ( ! start || ! end )
				{
					if ( ! start )
						return Timeline.AppointmentAppearanceResolutionContext.EndTime;
					else
						return Timeline.AppointmentAppearanceResolutionContext.StartTime;
				}
				else
					return Timeline.AppointmentAppearanceResolutionContext.StartAndEndTime;
			}
		}

		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// This mapping must stay in step with AppearanceResolutionContext so hit testing and
			// styling agree on which time is shown.
			if ( type == typeof( AppointmentHitTestArea ) )
				return start && end ? AppointmentHitTestArea.StartAndEndTime : ( start ? AppointmentHitTestArea.StartTime : AppointmentHitTestArea.EndTime );
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Overridden. Returns the text that's displayed.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return this.Text;
		}
	}

	#endregion // AppointmentTimeUIElement

	#region DateTimeContinuationUIElement

	/// <summary>
	/// An AttachedImageUIElement that displays an arrow to indicate the activity
	/// starts before TimelineView.ActiveRange.Start or ends after TimelineView.ActiveRange.End.
	/// Its parent should be an <see cref="ActivityUIElementBase"/>, and it should be the grandchild
	/// of a <see cref="DayContent"/>.
	/// </summary>
	public class DateTimeContinuationUIElement : ActivityIndicatorUIElementBase
	{
		/// <summary>
		/// The size of the arrow symbol.
		/// </summary>
		public static readonly System.Drawing.Size ElementDefaultSize = ToFromArrow.imageSize;

		/// <summary>
		/// The arrow direction defaults to "from" until Initialize runs, which matters because the
		/// base constructor already calls the virtual Initialize.
		/// </summary>
		private bool from = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="from"></param>
		public DateTimeContinuationUIElement( ActivityUIElementBase parent, bool from )
			: base( parent )
		{
			// The base constructor has already loaded an image using the default direction; this
			// call stores the real direction and reloads the image.
			this.Initialize( from );
			this.CenterImage = true;
		}

		/// <summary>
		/// Sets the Image property based on whether this is the arrow pointing to the from or to.
		/// </summary>
		/// <param name="from"></param>
		public void Initialize( bool from )
		{
			this.from = from;
			base.Initialize( );
		}

		/// <summary>
		/// Gets the &lt; or &gt; icon based on the from property of this element.
		/// </summary>
		protected override System.Drawing.Image IndicatorImage
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				// Returns null when not hosted in an UltraTimelineView, leaving the element
				// without an image.
				return null != timelineView ? timelineView.GetArrowImage( this.from ) : null;
			}
		}

		/// <summary>
		/// Gets the size of the element.
		/// </summary>
		protected internal override System.Drawing.Size ElementSize
		{
			get
			{
				return DateTimeContinuationUIElement.ElementDefaultSize;
			}
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns></returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// A bool context request returns the arrow direction, true for the start side and
			// false for the end side.
			if ( type == typeof( bool ) )
				return this.from;
			if ( type == typeof( AppointmentHitTestArea ) )
				return this.from ? AppointmentHitTestArea.ContinuationFrom : AppointmentHitTestArea.ContinuationTo;
			// The same element serves both appointments and holidays, so it answers hit-test
			// queries for each type.
			if ( type == typeof( HolidayHitTestArea ) )
				return this.from ? HolidayHitTestArea.ContinuationFrom : HolidayHitTestArea.ContinuationTo;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Overridden. Returns the text of the tooltip.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			// The tooltip falls back to the base text when no activity is in context.
			ActivityBase activity = this.GetContext( typeof( ActivityBase ) ) as ActivityBase;
			if ( null != activity )
				return DateTimeContinuationUIElement.ToString( activity, this.from );

			return base.ToString( );
		}

		internal static string ToString( ActivityBase activity, bool from )
		{
			if ( null == activity )
				return string.Empty;

			bool isTimedEvent = activity.IsAllDayEvent == DefaultableBoolean.False;
			// For timed events the end is passed through ActivityBase.Ceiling before display;
			// all-day events and every start date are shown as stored.
			System.DateTime dateTime = from ? activity.Start : ( isTimedEvent ? ActivityBase.Ceiling( activity.End ) : activity.End );
			string date = dateTime.ToShortDateString( );

			string format = from
				? ( isTimedEvent
						? "DateTimeContinuationUIElement_ToolTipTextFormat_Start_DateAndTime"
						: "DateTimeContinuationUIElement_ToolTipTextFormat_Start_DateOnly" )
				: ( isTimedEvent
						? "DateTimeContinuationUIElement_ToolTipTextFormat_End_DateAndTime"
						: "DateTimeContinuationUIElement_ToolTipTextFormat_End_DateOnly" );

			// Timed formats take the time as the first argument and the date as the second;
			// date-only formats take the date alone.
			if ( isTimedEvent )
			{
				string time = UltraScheduleControlBase.GetFormattedActivityTime( dateTime );
				return Shared.SR.GetString( format, time, date );
			}

			return Shared.SR.GetString( format, date );
		}
	}

	#endregion // DateTimeContinuationUIElement

	#region ReminderIndicatorUIElement

	/// <summary>
	/// An AttachedImageUIElement that displays a reminder. Its parent should
	/// be an <see cref="AppointmentUIElement"/>, and it should be the grandchild of a
	/// <see cref="DayContent"/>.
	/// </summary>
	public class ReminderIndicatorUIElement : AppointmentIndicatorUIElementBase
	{
		/// <summary>
		/// The size of the reminder icon
		/// </summary>
		public static readonly System.Drawing.Size ElementDefaultSize = new System.Drawing.Size( 16, 13 );

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public ReminderIndicatorUIElement( AppointmentUIElement parent )
			:
			base( parent )
		{
		}

		/// <summary>
		/// Indicator which is a reminder icon
		/// </summary>
		protected override System.Drawing.Image IndicatorImage
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				return null != timelineView ? timelineView.ReminderSymbol : null;
			}
		}

		/// <summary>
		/// Gets the size of the element.
		/// </summary>
		protected internal override System.Drawing.Size ElementSize
		{
			get
			{
				return ReminderIndicatorUIElement.ElementDefaultSize;
			}
		}

		// Force the color for magenta to transparent.
		//
		/// <summary>
		/// Returns color map.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorMaps( )
		{
			// Shares the static map built in the base constructor, which is always set by the time
			// this is called during construction.
			return new System.Drawing.Imaging.ColorMap[] { ActivityIndicatorUIElementBase.MAGENTA_TO_TRANSPARENT };
		}

		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( AppointmentHitTestArea ) )
				return AppointmentHitTestArea.Reminder;
			if ( type == typeof( Reminder ) )
			{
				Appointment appointment = this.Appointment;
				// Null when there is no appointment or it has no reminder.
				return null != appointment ? appointment.Reminder : null;
			}
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;
			// GetHasReminder(true) guards the Reminder dereference below.
			if ( null == appointment || ! appointment.GetHasReminder( true ) )
				return base.ToString( );
			return appointment.Reminder.ToString( );
		}
	}

	#endregion // ReminderIndicatorUIElement

	#region RecurrenceIndicatorUIElement class

	/// <summary>
	/// An AttachedImageUIElement that displays four little squares symbolizing the fact
	/// that the activity is an occurrence of a recurring activity or the activity itself
	/// is a recurring activity. This element's parent should be an <see cref="AppointmentUIElement"/>, and
	/// it should be the grandchild of a <see cref="DayContent"/>.
	/// </summary>
	public class RecurrenceIndicatorUIElement : AppointmentIndicatorUIElementBase
	{
		/// <summary>
		/// The size of the recurrence icon
		/// </summary>
		public static readonly System.Drawing.Size ElementDefaultSize = new System.Drawing.Size( 14, 13 );

		/// <summary>
		/// Defaults to true until Initialize runs; the base constructor's first image load
		/// therefore uses the variance symbol.
		/// </summary>
		private bool variance = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="variance"></param>
		public RecurrenceIndicatorUIElement( AppointmentUIElement parent, bool variance )
			: base( parent )
		{
			// This reloads the image with the real variance flag after the base constructor has
			// loaded one using the default.
			this.Initialize( variance );
			this.CenterImage = true;
		}

		/// <summary>
		/// Sets the Image property based on whether this is a variance or not.
		/// </summary>
		/// <param name="variance"></param>
		public void Initialize( bool variance )
		{
			this.variance = variance;
			base.Initialize( );
		}

		/// <summary>
		/// Recurrence icon.
		/// </summary>
		protected override System.Drawing.Image IndicatorImage
		{
			get
			{
				UltraTimelineView timelineView = this.Control as UltraTimelineView;
				if ( null == timelineView )
					return null;

				// A variance gets a different symbol from a plain recurrence.
				return this.variance ? timelineView.VarianceSymbol : timelineView.RecurrenceSymbol;
			}
		}

		/// <summary>
		/// Gets the size of the element.
		/// </summary>
		protected internal override System.Drawing.Size ElementSize
		{
			get
			{
				return RecurrenceIndicatorUIElement.ElementDefaultSize;
			}
		}

		// Force the color for magenta to transparent.
		//
		/// <summary>
		/// Returns color map.
		/// </summary>
		/// <returns></returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorMaps( )
		{
			return new System.Drawing.Imaging.ColorMap[] { ActivityIndicatorUIElementBase.MAGENTA_TO_TRANSPARENT };
		}

		/// <summary>
		/// Overridden
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( AppointmentHitTestArea ) )
				return AppointmentHitTestArea.Recurrence;
			if ( type == typeof( AppointmentRecurrence ) )
				return this.Recurrence;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;

			// Occurrences defer to their recurring root, which holds the recurrence pattern.
			Appointment root = null != appointment ? appointment.RecurringAppointmentRoot : null;

			// Uses the pattern's description when there is one, otherwise the base tooltip.
			return null != root && null != root.Recurrence ? root.Recurrence.Description : base.ToString( );
		}

		/// <summary>
		/// Gets the recurrence object.
		/// </summary>
		public AppointmentRecurrence Recurrence
		{
			get
			{
				Appointment appointment = this.GetContext( typeof( Appointment ) ) as Appointment;

				Appointment root = null != appointment ? appointment.RecurringAppointmentRoot : null;

				return null != root ? root.Recurrence : null;
			}
		}
	}

	#endregion // RecurrenceIndicatorUIElement class
}
