using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinPopupMenu;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.UltraWinSchedule.MonthView;
using Infragistics.Win.UltraWinSchedule.MultiDayView;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using AppStyling = Infragistics.Win.AppStyling;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraScheduleControlBase

	/// <summary>
	/// The UltraScheduleControlBase is an abstract base class that defines the 
	/// base implementation for scheduling controls.
	/// </summary>
	/// <remarks>
	/// <para class="body">This class serves as the base class for 
	/// <see cref="DayViewControl"/>,
	/// <see cref="MultiDayViewControl"/>,
	/// <see cref="MonthViewMultiControl"/> and
	/// <see cref="MonthViewSingleControl"/>.
	/// It is an abstract class and cannot be instantiated on its own.</para>
	/// </remarks>
	public abstract class UltraScheduleControlBase : UltraControlBase, ISupportInitialize
	{
		#region Constants

		internal const int VK_F4 = 115;
		internal const int VK_TAB = 9;
		internal const int VK_PRIOR = 33;
		internal const int VK_NEXT = 34;
		internal const int VK_END = 35;
		internal const int VK_HOME = 36;
		internal const int VK_UP = 38;
		internal const int VK_DOWN = 40;
		internal const int VK_ESCAPE = 27;
		internal const int VK_LEFT = 37;
		internal const int VK_RIGHT = 39;
		internal const int VK_ENTER = 13;
		internal const int WM_KEYDOWN = 256;
		internal const int WM_KEYUP = 257;
		internal const int WM_CHAR = 258;
		internal const int WM_LBUTTONDOWN = 513;
		internal const int WM_RBUTTONDOWN = 516;
		internal const string serializeAppearances = "Appearances";
		internal const int MaxDescriptionLength = 256;
		private const int BadFontFudgeFactor = 2;

		#endregion // Constants

		#region Private Members
		private UltraCalendarInfo calendarInfo;
		private UltraCalendarLook calendarLook;
		private AppearancesCollection appearances;
		private bool isInitializing;

		private IUltraSchedulePrintDocument printDocument;
		private IContainer componentContainer;

		private Image reminderSymbol;
		private Image recurrenceSymbol;
		private Image varianceSymbol;
		private DefaultableBoolean isMSOutlookFontAvailable;
		private Stream reminderSymbolStream;
		private Stream recurrenceSymbolStream;
		private Stream varianceSymbolStream;
		private bool useAlternateSelectedDateRanges = false;
		private bool hasPainted;

		private ViewStyle viewStyleResolved;
		private UIElement hotTrackingElement;
		private object lastSelectedActivityToReceiveMouseDown;
		internal Appointment clickToAddAppointment;
		internal bool isDisposing;

		// cached EventHandlers
		private CalendarLookChangedEventHandler calendarLookChangedEventHandler;

		internal bool clickToAddAppointmentModified;

		private Image[] arrowImages;

		private bool isDisposed;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private EventHandler disposedEventHandler;

		internal static readonly int MINIMUM_ACTIVITY_TOOLTIP_WIDTH = 152;

		// this element is used for adding/removing the uielement dynamically 
		// from the drag/drop element on the DayViewControl. It needs to be dynamically 
		// added / removed from the active area (based on where the mouse is at the 
		// time - it switch between the allday event area and the day comp area)
		//
		internal static UIElement clickToAddAppointmentElementParent = null;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the control.
		/// </summary>
		protected UltraScheduleControlBase()
		{
		}

		#endregion // Constructor

		#region Events

		internal event EventHandler<CalendarInfoAttachedEventArgs> CalendarInfoAttached;

		internal event EventHandler<CalendarLookAttachedEventArgs> CalendarLookAttached;

		#endregion // Events

		#region Base Class Overrides

		/// <summary>
		/// Override the AppStylingControlRole property and create the correct type.
		/// </summary>
		protected internal abstract Infragistics.Win.AppStyling.UIRole ControlAreaRole { get; }

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject is notified of a property change.
		/// </summary>
		/// <param name="propChangeInfo">Information about the source of the notification.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// SSP 12/11/02 UWS44
			// Was only passing on appearance changes.
			//
			if (propChangeInfo.Source == appearances)
				this.NotifyPropChange(PropertyIds.Appearances);
			else
				this.NotifyPropChange(propChangeInfo.PropId);
		}

		#endregion // OnSubObjectPropChanged

		#region OnCalendarInfoAttach

		/// <summary>
		/// Called when the CalendarInfo property is set.
		/// </summary>
		/// <param name="newInfo">New value.</param>
		/// <param name="oldInfo">Old value.</param>
		protected virtual void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			// Add sample owners at design time.
			//
			if ( null != newInfo && this.DesignMode )
				newInfo.Owners.InitializeDesignTimeSampleOwners( );

			// The event is raised after the design-time sample owners are added, so handlers see
			// them already in place.
			if ( null != this.CalendarInfoAttached )
				this.CalendarInfoAttached( this, new CalendarInfoAttachedEventArgs( newInfo, oldInfo ) );
		}

		#endregion // OnCalendarInfoAttach

		#region OnCalendarLookAttach

		/// <summary>
		/// Called when the CalendarLook property is attached.
		/// </summary>
		/// <param name="newLook">New value.</param>
		/// <param name="oldLook">Old value.</param>
		protected virtual void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			// SSP 5/14/05 BR03718
			// If the schedule control is getting disposed, don't get notifications of calendar
			// look property change.
			//
			if ( this.isDisposing )
				return;
			
			if ( null != oldLook )
				oldLook.CalendarLookChanged -= CalendarLookChangedEventHandler;

			if ( null != newLook )
				newLook.CalendarLookChanged += CalendarLookChangedEventHandler;

			// A missing look counts as ViewStyle.Default, so attaching or detaching raises a view
			// style change only when the effective value actually differs.
			ViewStyle oldViewStyle = null != oldLook ? oldLook.ViewStyle : ViewStyle.Default;
			ViewStyle newViewStyle = null != newLook ? newLook.ViewStyle : ViewStyle.Default;

			if ( oldViewStyle != newViewStyle )
				this.OnViewStyleChanged( newViewStyle );

			if ( null != this.CalendarLookAttached )
				this.CalendarLookAttached( this, new CalendarLookAttachedEventArgs( newLook, oldLook ) );
		}

		#endregion // OnCalendarLookAttach

		#region CalendarLookChangedEventHandler

		/// <summary>
		/// Private accessor for the cached CalendarLookChangedEventHandler.
		/// </summary>
		protected CalendarLookChangedEventHandler CalendarLookChangedEventHandler
		{
			get
			{
				if ( null == this.calendarLookChangedEventHandler )
					this.calendarLookChangedEventHandler = new CalendarLookChangedEventHandler( this.OnCalendarLookChanged );

				return this.calendarLookChangedEventHandler;
			}
		}

		#endregion // CalendarLookChangedEventHandler

		#region OnCalendarLookChanged	

		private void OnCalendarLookChanged( object sender, CalendarLookChangedEventArgs args )
		{
			this.OnCalendarLookChanged( args );
		}

		/// <summary>
		/// Called when the CalendarLook property is initialized.
		/// </summary>
		/// <param name="args">Event information.</param>
		protected virtual void OnCalendarLookChanged( CalendarLookChangedEventArgs args )
		{
			UltraCalendarLook calendarLook = this.calendarLook;
			if ( null != calendarLook )
			{
				// Only changes to ViewStyle are acted on here. Every other look property change is
				// ignored by this base class.
				PropChangeInfo propChange = args.PropChangeInfo;

				if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.ViewStyle:
						{
							this.OnViewStyleChanged( calendarLook.ViewStyle );
						}
						
							break;
					}
				}
			}
		}

		#endregion // OnCalendarLookChanged	

		#region OnViewStyleChanged	

		/// <summary>
		/// Called when the view style changes.
		/// </summary>
		protected internal virtual void OnViewStyleChanged( ViewStyle newValue )
		{
			this.DirtyCachedViewStyle( );
		}

		#endregion // OnViewStyleChanged	

		#region OnPaint

		/// <summary>
		/// Called when the control has been painted.
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		/// <remarks>
		/// <p class="body">Before the first paint the child elements of the control's UI element are dirtied. Then all of the elements will be painted.</p>
		/// </remarks>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// Before the first paint, the child elements are dirtied so that they are positioned
			// with the final size and settings.
			if ( ! this.hasPainted )
			{
                // MBS 2/8/08 - BR31014
				UIElement uiElement = this.ControlUIElement;

				if (null != uiElement)
					uiElement.DirtyChildElements();
			}

			try
			{
				base.OnPaint (pe);
			}
			finally
			{
				// The flag is set in finally, so a paint that throws still counts as the first
				// paint and the elements are not dirtied again.
				this.hasPainted = true;
			}
		}

		#endregion // OnPaint

		#region OnPropertyChanged

		/// <summary>
		/// Called when the value of a property changes.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is overridden to handle layout changes and invalidate the control's UI element.</p>
		/// </remarks>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				switch ( (UltraControlPropIds)e.ChangeInfo.PropId )
				{
					case UltraControlPropIds.BorderStyle:
					case UltraControlPropIds.UseOsThemes:
					{
						// call DirtyChildElements to force the control UI element to recalculate
						// its position and size
						//
						if ( this.ControlUIElement != null )
							this.ControlUIElement.DirtyChildElements();

						break;
					}
					case UltraControlPropIds.UseAppStyling:
					case UltraControlPropIds.StyleLibraryName:
					case UltraControlPropIds.StyleSetName:
					{
						// A change in the control's app styling is copied to an owned calendar
						// info so that both resolve the same style.
						this.SynchronizeAppStylingOnCalendarInfo( );
						break;
					}
				}
			}

			// set dirty flags and invalidate the control UI element (and possibly other elements) 
			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#endregion // Base Class Overrides

		#region Private/Internal Methods
		#region GetCachedGraphics

		/// <summary>
		/// While printing, the print document's measurement graphics is used so that text is
		/// measured the same way it is printed. It must be returned through ReleaseCachedGraphics.
		/// </summary>
		internal Graphics GetCachedGraphics()
		{
			// since we can't grab a new Graphics object off the control at print time, 
			// we need to use the one provided by the IUltraSchedulePrintProvider implementor
			// we'll be using at runtime
			//
			if ( this.IsPrint )
				return this.PrintDocument.GetMeasurementGraphics();
			else
				return DrawUtility.GetCachedGraphics( this );
		}

		#endregion // GetCachedGraphics

		#region ReleaseCachedGraphics

		internal void ReleaseCachedGraphics( Graphics g )
		{
			// notify the underlying DrawUtility object that the graphics object isn't 
			// being used anymore.
			//
			if ( !this.IsPrint )
				DrawUtility.ReleaseCachedGraphics( g );
		}

		#endregion // ReleaseCachedGraphics

		#region MeasureString

		// SSP 10/2/02 perf
		// Creating font objects can be expensive, so, created one off appearance data
		// measuring methods that accepts a font instead of the font data.
		//
		internal Size MeasureString( AppearanceData appearance, Font font, string stringToMeasure )
		{
			Graphics gr = this.GetCachedGraphics( );
			if ( null == font )
				font = this.Font;
			bool fontDisposeNeeded;
			Font actualFont = font;
			// A font is created from the appearance only when it has font data. Only a font
			// created here is disposed, never the one that was passed in or the control font.
			if ( appearance.HasFontData )
			{
				actualFont = appearance.CreateFont( font );
				fontDisposeNeeded = null != actualFont;
				if ( null == actualFont )
					actualFont = font;
			}
			else
				fontDisposeNeeded = false;

			SizeF measurement = this.MeasureStringF(gr, stringToMeasure, actualFont);
			Size size = new Size((int)Math.Ceiling(measurement.Width), (int)Math.Ceiling(measurement.Height));

			// if we got a positive number for the width (which we always should) and the 
			// font specified is badly aligned, then just add the fudge factor we defined
			// above since it'll truncate the last letter of some strings we draw with 
			// italic fonts
			//
			if ( size.Width > 0 && null != actualFont && 
				0 <= string.Compare( actualFont.Name, "segoe", true ) )
			{
				size.Width += UltraScheduleControlBase.BadFontFudgeFactor;
			}

			// The cached graphics is released before returning. When printing, the graphics comes
			// from the print document, and the release call does nothing.
			this.ReleaseCachedGraphics( gr );

			if ( fontDisposeNeeded )
				actualFont.Dispose( );

			return size;
		}

		// MBS 5/4/08 - RowEditTemplate NA2008 V2
		internal SizeF MeasureStringF(Graphics gr, string stringToMeasure, Font fontResolved)
		{
			return DrawUtility.MeasureString(gr, stringToMeasure, fontResolved, DrawUtility.GetGdiDrawStringFlags(this));
		}

		// MBS 5/4/08 - RowEditTemplate NA2008 V2
		internal Size MeasureString(Graphics gr, string stringToMeasure, Font fontResolved)
		{
			return Size.Ceiling(this.MeasureStringF(gr, stringToMeasure, fontResolved));
		}

		// MBS 5/6/08 - RowEditTemplate NA2008 V2
		internal Size MeasureString(Graphics gr, string text, Font font, StringFormat sf)
		{
			SizeF measurement = DrawUtility.MeasureString(gr, text, font, sf, DrawUtility.GetGdiDrawStringFlags(this));

			return Size.Ceiling(measurement);
		}

		#endregion // MeasureString

		#region IsDayOfWeekVisible

		/// <summary>
		/// Determines whether the specified day of week is visible.
		/// </summary>
		/// <param name="dayOfWeek">The day that will be checked.</param>
		internal bool IsDayOfWeekVisible( System.DayOfWeek dayOfWeek )
		{
			return this.IsDayOfWeekVisible( this.CalendarInfo.DaysOfWeek[ dayOfWeek ] );
		}

		/// <summary>
		/// Determines whether the specified day of week is visible.
		/// </summary>
		/// <param name="dayOfWeek">The day that will be checked.</param>
		internal bool IsDayOfWeekVisible( DayOfWeekEnum dayOfWeek )
		{
			return this.IsDayOfWeekVisible( this.CalendarInfo.DaysOfWeek[ dayOfWeek ] );
		}

		/// <summary>
		/// Determines whether the specified day of week is visible.
		/// </summary>
		/// <param name="dayOfWeek">The day that will be checked.</param>
		internal bool IsDayOfWeekVisible( Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek )
		{
			// When printing, the print document decides visibility, so a day can be shown in print
			// even if it is hidden on screen, and the reverse. A null day is treated as not
			// visible.
			if ( this.IsPrint )
				return this.PrintDocument.IsDayOfWeekVisible( dayOfWeek, this );
			else
				return null != dayOfWeek &&
					dayOfWeek.Visible;
		}

		#endregion // IsDayOfWeekVisible

		#region GetFirstVisibleDay
		// SSP 12/02/03
		//
		/// <summary>
		/// Gets the first Day of Week that is visible.
		/// </summary>
		/// <returns>First visible day of week, or null if none found.</returns>
		internal Infragistics.Win.UltraWinSchedule.DayOfWeek GetFirstVisibleDay( )
		{
			Infragistics.Win.UltraWinSchedule.DayOfWeek firstDay = this.CalendarInfo.DaysOfWeek.GetFirstVisibleDay( );
			// The collection's first visible day may still be hidden when printing. In that case
			// the search moves on with the print-aware visibility check.
			if ( this.IsDayOfWeekVisible( firstDay ) || null == firstDay )
				return firstDay;
            return GetNextVisibleDay(firstDay.DayOfTheWeek);
		}
		#endregion // GetFirstVisibleDay

		#region GetNextVisibleDay

		/// <summary>
		/// Gets the next day after specified day that is visible.
		/// </summary>
		/// <param name="dayOfTheWeek">Starting day, returned day is the next day after this day.</param>
		/// <returns>Returns the next day of week that is visible.</returns>
		internal DayOfWeek GetNextVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			// SSP 11/15/05 BR07347
			// If the first day is visible then return it. Otherwise continue on as usual
			// the original behavior.
			// 
			DayOfWeek firstDay = this.CalendarInfo.DaysOfWeek.GetNextVisibleDay( dayOfTheWeek );
			if ( this.IsDayOfWeekVisible( firstDay ) || null == firstDay )
				return firstDay;

            // MRS 2/26/2007 - BR20622
            // Check all the days of the week, starting with the selected one.
            for (int i = 0; i < 6; i++)
            {
                // The collection can return null here if nothing is visible. Calling DayOfTheWeek
                // on that null result would then throw.
                firstDay = this.CalendarInfo.DaysOfWeek.GetNextVisibleDay(firstDay.DayOfTheWeek);
                if (IsDayOfWeekVisible(firstDay))
                    return firstDay;
            }

            return null;
        }

        #endregion // GetNextVisibleDay	

        #region GetPreviousVisibleDay	
		
		/// <summary>
		/// Gets the day previous to the specified day that is visible.
		/// </summary>
		/// <param name="dayOfTheWeek">Specified day that's used to get the previous visible day.</param>
		/// <returns>Returns the day that comes before the day of week passed in that is visible. If null, no day found.</returns>
		internal DayOfWeek GetPreviousVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			// SSP 11/15/05 BR07347
			// If the first day is visible then return it. Otherwise continue on as usual
			// the original behavior.
			// 
			DayOfWeek firstDay = this.CalendarInfo.DaysOfWeek.GetPreviousVisibleDay( dayOfTheWeek );
			if ( this.IsDayOfWeekVisible( firstDay ) || null == firstDay )
				return firstDay;

            // MRS 2/26/2007 - BR20622
            // Check all the days of the week, starting with the selected one.
            for (int i = 0; i < 6; i++)
            {
                firstDay = this.CalendarInfo.DaysOfWeek.GetPreviousVisibleDay(firstDay.DayOfTheWeek);
                if (IsDayOfWeekVisible(firstDay))
                    return firstDay;
            }

			return null;
		}
		#endregion // GetPreviousVisibleDay	
       
        #region ApplyDayOfWeekDescriptionToFormatString

		/// <summary>
		/// Replaces the day of week portions of the format string with the custom day of week descriptions.
		/// </summary>
		/// <param name="date">Date.</param>
		/// <param name="formatString">Source and destination format string.</param>
        internal void ApplyDayOfWeekDescriptionToFormatString( DateTime date, ref string formatString )
		{
			DayOfWeek dow = this.CalendarInfo.DaysOfWeek[ date.DayOfWeek ];

			if ( null == dow )
				return;

			//If there aren't any short or long descriptions right off the bat, no need to go any further...
			//
			if ( formatString == null || formatString == string.Empty )
				return;

			if ( (dow.LongDescription == null || dow.LongDescription.Length == 0) &&
				(dow.ShortDescription == null || dow.ShortDescription.Length == 0) )
				return;

			//We'll be replacing all "dddd" and "ddd" with custom day-of-week descriptions,
			//since those are the only things we care about...
			//
			if ( dow.LongDescription != null && dow.LongDescription.Length > 0 )
			{
				// The custom description is wrapped in quotes so that its letters are emitted as
				// literal text. Without the quotes, letters like 'd' or 'M' in the name would be
				// read as format specifiers.
				StringBuilder sb = new StringBuilder( "'" );
				sb.Append( dow.LongDescription );
				sb.Append( "'" );

				// "dddd" is replaced before "ddd". Doing "ddd" first would match inside "dddd" and
				// leave a stray "d".
				ReplaceIfNotInsideLiteralString("dddd", sb.ToString(), ref formatString);
			}

			if ( dow.ShortDescription != null && dow.ShortDescription.Length > 0 )
			{
				StringBuilder sb = new StringBuilder( "'" );
				sb.Append( dow.ShortDescription );
				sb.Append( "'" );

				ReplaceIfNotInsideLiteralString("ddd", sb.ToString(), ref formatString);
			}
		}
                        
        #endregion ApplyDayOfWeekDescriptionToFormatString

        #region ApplyMonthOfYearDescriptionToFormatString

        internal void ApplyMonthOfYearDescriptionToFormatString( DateTime date, ref string formatString )
		{
			MonthOfYear moy = this.CalendarInfo.MonthsOfYear[date.Month];

			if ( null == moy )
				return;

			//If there aren't any short or long descriptions right off the bat, no need to go any further...
			//
			if ( formatString == null || formatString.Length == 0 )
				return;

			if ( (moy.LongDescription == null || moy.LongDescription.Length == 0) &&
				(moy.ShortDescription == null || moy.ShortDescription.Length == 0) )
				return;

			//We'll be replacing all "MMMM" and "MMM" with custom month-of-year descriptions,
			//since those are the only things we care about...
			//
			if ( moy.LongDescription != null && moy.LongDescription.Length > 0 )
			{
				StringBuilder sb = new StringBuilder( "'" );
				sb.Append( moy.LongDescription );
				sb.Append( "'" );

				// "MMMM" is replaced before "MMM" for the same reason as the day names.
				ReplaceIfNotInsideLiteralString("MMMM", sb.ToString(), ref formatString);
			}

			if ( moy.ShortDescription != null && moy.ShortDescription.Length > 0 )
			{
				StringBuilder sb = new StringBuilder( "'" );
				sb.Append( moy.ShortDescription );
				sb.Append( "'" );

				ReplaceIfNotInsideLiteralString("MMM", sb.ToString(), ref formatString);
			}
		}

		#endregion // ApplyMonthOfYearDescriptionToFormatString

        #region StripLiteralsOffEndsOfDateFormatString

        /// <summary>
        /// The date counterpart of the time trimming: it trims ends until they are d, M, y or a
        /// quote. Like the time version, the start check is skipped when trimming the end has
        /// emptied the string.
        /// </summary>
        internal static void StripLiteralsOffEndsOfDateFormatString(ref string val)
        {
            if (val == null || val.Length == 0)
                return;

            if (!val.EndsWith("d") && !val.EndsWith("M") && !val.EndsWith("y") && !val.EndsWith("'"))
            {
                val = val.Substring(0, val.Length - 1);
                StripLiteralsOffEndsOfDateFormatString(ref val);
            }

            if (val.Length > 0 && !val.StartsWith("d") && !val.StartsWith("M") && !val.StartsWith("y") && !val.StartsWith("'"))
            {
                val = val.Substring(1, val.Length - 1);
                StripLiteralsOffEndsOfDateFormatString(ref val);
            }
        }

        #endregion // StripLiteralsOffEndsOfDateFormatString

		#region ContainsChar
		/// <summary>
		/// Returns true if the specified string contains the specified character.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <param name="character">Character that's to be checked for.</param>
		/// <returns>True if specified string contains the specified character.</returns>
		internal static bool ContainsChar( string text, char character )
		{
			if ( null == text || 0 == text.Length )
				return false;

			for ( int i = 0; i < text.Length; i++ )
			{
				if ( character == text[i] )
					return true;
			}

			return false;
		}
		#endregion // ContainsChar

		// SSP 4/30/04 UWS556
		// Added HasUnmangedCodeRights to indicate whether we have enough rights for
		// certain operations like loading outlook font.
		//
		#region HasUnmanagedCodeRights
		/// <summary>
		/// Returns true if we have enough CAS rights to do certain operations.
		/// </summary>
		internal static bool HasUnmanagedCodeRights
		{
			get
			{
				try
				{
					// Assert is used only where the runtime allows it. The Demand then succeeds
					// only if the unmanaged code permission is granted, and any security failure
					// gives false.
					SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

					if ( Utilities.CanAssert )
						p.Assert( );

					p.Demand( );
					return true;
				}
				catch
				{
					return false;
				}
			}
		}
		#endregion // HasUnmanagedCodeRights

		#region IsAnyDayInDateRangeEnabled

		internal bool IsAnyDayInDateRangeEnabled( DateTime startDate, DateTime endDate )
		{
			// Checking the two ends first avoids the day loop in the common case. The loop is
			// inclusive and accepts the range in either order.
			if ( this.CalendarInfo.IsDateEnabled( startDate ) || this.CalendarInfo.IsDateEnabled( endDate ) )
				return true;

			DateTime startDateDayOnly = startDate.Date;
			DateTime endDateDayOnly = endDate.Date;

			if ( startDate > endDate )
			{
				// When the range is reversed, the raw values are used rather than their Date
				// parts, so the loop keeps whatever time of day endDate has.
				startDateDayOnly = endDate;
				endDateDayOnly = startDate;
			}

			for ( DateTime d = startDateDayOnly; d <= endDateDayOnly; d = d.AddDays( 1 ) )
			{
				if ( this.CalendarInfo.IsDateEnabled( d ) )
					return true;
			}

			return false;
		}
		
		#endregion // IsAnyDayInDateRangeEnabled

		#region GetFormattedAppointmentTime

		internal static string GetFormattedAppointmentTime( Appointment appointment, bool endTime )
		{
			if ( null == appointment || appointment.AllDayEvent )
				return string.Empty;

			return GetFormattedActivityTime( appointment, endTime );
		}
		#endregion // GetFormattedAppointmentTime

		#region GetFormattedActivityTime
		
		internal static string GetFormattedActivityTime( object activity, bool endTime )
		{
			DateTime date = DateTime.Today;

			Appointment appointment = activity as Appointment;
			bool isHoliday = null == appointment || appointment.AllDayEvent;

			// SSP 12/5/04
			// All day events are stored as midnight to midnight, so they are formatted
			// using today's date instead of the appointment's start and end times.
			// 
			if ( null != appointment && ! isHoliday )
				date = endTime ? appointment.EndDateTime : appointment.StartDateTime;

			return GetFormattedActivityTime( date );
		}

		/// <summary>
		/// Builds a short time string from the culture's long time pattern. Seconds and the AM/PM
		/// specifier are removed, and the lowercased AM/PM designator is then appended directly.
		/// Example: "h:mm:ss tt" becomes "h:mm", and 09:05 is shown as "9:05am".
		/// </summary>
		internal static string GetFormattedActivityTime( DateTime time )
		{
			string cultureAMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator.ToLower( CultureInfo.CurrentCulture );
			string culturePMDesignator = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator.ToLower( CultureInfo.CurrentCulture );

			string timeFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
			ReplaceIfNotInsideLiteralString("s", string.Empty, ref timeFormat);
			ReplaceIfNotInsideLiteralString("t", string.Empty, ref timeFormat);
            // Removing "s" and "t" can leave trailing separators, such as "h:mm: ". These are
            // trimmed so no stray colon or space remains.
            StripLiteralsOffEndsOfTimeFormatString(ref timeFormat);

			// The designator is appended only when a lowercase 'h' is present, which is the
			// 12-hour specifier. A 24-hour "HH:mm" pattern therefore gets no am/pm text.
			bool hasHourSpecifier = ContainsChar( timeFormat, 'h' );

			string formattedTime = time.ToString( timeFormat );
			StringBuilder sb = new StringBuilder( formattedTime );
			if ( hasHourSpecifier )
			{
				if ( time.Hour < 12 )
					sb.Append( cultureAMDesignator );
				else
					sb.Append( culturePMDesignator );
			}

			return sb.ToString( );
		}
		#endregion // GetFormattedActivityTime

		#region GetAppointmentToolTipText
		// SSP 11/3/04 - Outlook2003  Emulation
		//
		internal static string GetAppointmentToolTipText( Appointment appointment )
		{
			return GetAppointmentToolTipText( appointment, true );
		}

		internal static string GetAppointmentToolTipText( Appointment appointment, bool includeTimeRange )
		{
			// All-day events give an empty tooltip, so callers must handle empty text.
			if ( null == appointment || appointment.AllDayEvent )
				return string.Empty;

			StringBuilder sb = new StringBuilder( 50 );

			if ( includeTimeRange )
			{
				sb.Append( UltraScheduleControlBase.GetFormattedAppointmentTime( appointment, false ) );
				sb.Append( '-' );
				sb.Append( UltraScheduleControlBase.GetFormattedAppointmentTime( appointment, true ) );
			}

			if ( null != appointment.Subject && appointment.Subject.Length > 0 )
			{
				sb.Append( ' ' );
				sb.Append( appointment.Subject );
			}

			if ( null != appointment.Location && appointment.Location.Length > 0 )
			{
				sb.Append( " (" );
				sb.Append( appointment.Location );
				sb.Append( ")" );
			}

			// The description line is added unless the appointment is multi-day and also lasts at
			// least a full 24 hours. The text is capped at MaxDescriptionLength characters, so a
			// 300-character description shows only its first 256.
			if ( ! appointment.IsMultiDay  || appointment.EndDateTime.Subtract( appointment.StartDateTime ) < new TimeSpan( 1, 0, 0, 0 ) )
			{
				sb.Append( "\r\n" );

				if ( appointment.Description.Length > UltraScheduleControlBase.MaxDescriptionLength )
					sb.Append( appointment.Description.Substring( 0, UltraScheduleControlBase.MaxDescriptionLength ) );
				else
					sb.Append( appointment.Description );
			}

			return sb.ToString( );
		}
		#endregion // GetAppointmentToolTipText
		
		#region StripLiteralsOffEndsOfTimeFormatString

		/// <summary>
		/// Recursively trims characters from both ends until the string starts and ends with a time
		/// specifier (h, H, m, s, t) or a quote. An empty string ends the recursion.
		/// </summary>
		internal static void StripLiteralsOffEndsOfTimeFormatString(ref string val)
		{
			if ( null == val || val.Length == 0)
				return;
			
			if ( ! val.EndsWith("h") && ! val.EndsWith("H") && ! val.EndsWith("m") &&
				! val.EndsWith("s") && ! val.EndsWith("t") && ! val.EndsWith("'"))
			{
				val = val.Substring(0, val.Length - 1);
				StripLiteralsOffEndsOfTimeFormatString(ref val);
			}

			// The length test is needed because trimming the end may already have emptied the
			// string, and then the start test has nothing to look at.
			if ( val.Length > 0 && ! val.StartsWith("h") && ! val.StartsWith("H") && ! val.StartsWith("m") &&
				! val.StartsWith("s") && ! val.StartsWith("t") && ! val.StartsWith("'") )
			{
				val = val.Substring(1, val.Length - 1);
				StripLiteralsOffEndsOfTimeFormatString(ref val);
			}
		}

		#endregion // StripLiteralsOffEndsOfTimeFormatString
		
		#region CleanFormatString

		// SSP 12/13/04 BR01474
		// Added a helper method to clean up format strings. This handles the case where 
		// the culture string is 'hh:mm 'tt and we need to end up with hh:mm tt. To achieve
		// that we need to clean up the literals specified in the format string such
		// that they match with each other.
		// 
		internal static void CleanFormatString( ref string formatString )
		{
			// Removes unmatched quote characters so that the literal sections pair up. For
			// example, "hh:mm 'tt" becomes "hh:mm tt".
			if ( null == formatString || 0 == formatString.Length )
				return;

			try
			{
				char ch = '\'';

				// Count the number of times the literal specifier is used in the format string.
				//
				int i, literalCount = 0;
				for ( i = 0; i < formatString.Length; i++ )
					if ( ch == formatString[i] )
						literalCount++;

				// If only the literal specifier character is used once then remove it from 
				// the format string and return the result.
				//
				if ( 1 == literalCount )
				{
					formatString = formatString.Replace(ch.ToString(), "");
					return;
				}

				// If there are odd number of literal specifiers then strip out literal
				// specifiers starting from the end of the format string.
				//
				if ( 0 != literalCount % 2 )
				{
					for ( i = formatString.Length - 1; i > 0; i-- )
					{
						if ( ch == formatString[i] )
						{
							if ( 0 == i )
							{
								formatString = formatString.Substring( 1, formatString.Length - 1 );
								return;
							}
							else if ( i == formatString.Length - 1 )
							{
								formatString = formatString.Substring( 0, formatString.Length - 1 );
								return;
							}
							else
								formatString = formatString.Substring( 0, i ) + 
									formatString.Substring( i + 1, formatString.Length - ( i + 1 ) );
						}
					}
				}
			}
			finally
			{
				// This runs in finally, so backslash escape characters are always stripped,
				// including on the early returns above.
				formatString = formatString.Replace( "\\", string.Empty );
			}
		}
		#endregion // CleanFormatString

		#region IsMonthAlternate

		internal static bool IsMonthAlternate( DateTime date )
		{
			DateTime todayDate = DateTime.Today;
			// Months alternate by parity relative to today. For example, if today is in March,
			// then February and April are alternate months and January is not.
			int todayLastDigitMonth = todayDate.Month % 2;
			int compLastDigitMonth = date.Month % 2;

			return todayLastDigitMonth != compLastDigitMonth;
		}

		#endregion // IsMonthAlternate

		#region ReplaceIfNotInsideLiteralString

		/// <summary>
		/// Replaces oldValue only in the parts of val that are not inside single-quoted literals.
		/// Splitting on the quote puts unquoted text at even indexes and quoted text at odd
		/// indexes.
		/// </summary>
		internal static void ReplaceIfNotInsideLiteralString(string oldValue, string newValue, ref string val)
		{
			if ( null == val || val.Length == 0)
				return;			

			char[] splitArray = new char[1];
			splitArray[0] = '\'';
			string [] splitVals = val.Split(splitArray);

			// A single quote gives two pieces, so there is no closed literal. The stray quote is
			// dropped and nothing is replaced.
			if ( 2 == splitVals.Length )
			{
				val = val.Replace(splitArray[0].ToString(), string.Empty );
				return;
			}

			string mdPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
			string [] origSplitVals = val.Split(splitArray);
			bool isLiteral = false;

			for ( int i = 0; i < splitVals.Length; i++ )
			{
				isLiteral = (i % 2 == 1);

				// A quoted piece is replaced only when the current culture's month-day pattern
				// contains it, the piece just before it equals oldValue, and oldValue is "d" or
				// "M".
				if ( isLiteral && null != mdPattern && mdPattern.Length > 0 &&
					mdPattern.IndexOf(splitVals[i]) >= 0 && i > 0 && oldValue.Equals(origSplitVals[ i - 1 ]) )
				{
					if ( oldValue.Equals("d") || oldValue.Equals("M") )
						splitVals[i] = newValue;
				}

				if ( ! isLiteral )
					splitVals[i] = splitVals[i].Replace(oldValue, newValue);
			}

			string convertedVal = string.Empty;
			char chr = splitArray[0];

			// The pieces are joined again with quotes. A leading or trailing quote in val is kept
			// by emitting the quote character in place of the first or last piece.
			for ( int i = 0; i < splitVals.Length; i++ )
			{
				if ( ( val.StartsWith( chr.ToString( ) ) && 0 == i ) || 
					( val.EndsWith( chr.ToString( ) ) && i == splitVals.Length - 1 ) )
				{
					convertedVal = convertedVal + chr;
				}
				else if ( i == splitVals.Length - 1 && ! val.EndsWith( chr.ToString( ) ) )
					convertedVal = convertedVal + splitVals[i];
				else 
					convertedVal = convertedVal + splitVals[i] + chr ;
			}

			// Joining can leave a doubled quote at the end. One of the two is dropped so the
			// string ends with a single quote, as val did.
			if ( convertedVal.Length > 1 &&
				convertedVal.Substring( convertedVal.Length - 2, 2 ) == chr.ToString( ) + chr.ToString( ) )
				convertedVal = convertedVal.Substring( 0, convertedVal.Length - 1 );
			

			val = convertedVal;		
		}

		#endregion // ReplaceIfNotInsideLiteralString

		#region StripYearPortionFromFormatString
        // SSP 4/5/04
        // Made this method static so it can be used at design time too.
        //
		internal static void StripYearPortionFromFormatString( ref string formatString ) 
		{
            // The regular expression path is tried first. If it throws, the older string-based
            // removal below is used, so this method does not pass the exception on.
            try
            {
                formatString = RemoveYear(formatString);                
            }
            catch
            {
                // Make sure we don't throw an exception in case the format string could not be processed
                if (!UltraScheduleControlBase.ContainsChar( formatString, '\'' ))
				    formatString = formatString.Replace( "y", string.Empty );
			    else
			    {
				    string yearPortion = string.Empty;

				    // Non-Nullable date-time patterns of a specified culture.
				    string yearMonthPattern = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern;
				    string monthDayPattern = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;

				    // This finds the longest prefix of the culture's month-day pattern that also
				    // appears in its year-month pattern. Taking that prefix out of the year-month
				    // pattern leaves the year part together with its separators, and that text is
				    // then cut from the format string.
				    string originalFormatStringToMatch = monthDayPattern;

				    int index = -1;

				    bool hasMatchingFormatString = false;

				    // Strip off last charactesr one by one until we find maching substring.
				    for ( ; originalFormatStringToMatch.Length > 0; originalFormatStringToMatch = originalFormatStringToMatch.Substring( 0, originalFormatStringToMatch.Length - 1 ) )
				    {
					    index = yearMonthPattern.IndexOf( originalFormatStringToMatch );

					    if ( index >= 0 )
					    {
						    hasMatchingFormatString = true;
						    break;
					    }
				    }
        
				    if ( hasMatchingFormatString )
				    {
					    yearPortion = yearMonthPattern;
					    yearPortion = yearPortion.Replace( originalFormatStringToMatch, string.Empty );

					    formatString = formatString.Replace( yearPortion, string.Empty );

					    // Any 'y' left outside quoted literals is removed afterwards. This catches
					    // year tokens that the culture pattern text did not cover.
					    ReplaceIfNotInsideLiteralString( "y", string.Empty, ref formatString );
				    }
				    else
					    ReplaceIfNotInsideLiteralString( "y", string.Empty, ref formatString );
			    }
                return;
            }
        }
        /// <summary>
        /// Rebuilds a date format without its year tokens. Month and day tokens are always kept. A
        /// separator, literal, whitespace or other token that comes after a month or day is kept
        /// only provisionally. If a year token follows, everything from the first such provisional
        /// token is cut. After a year, the following separators are dropped until the next month or
        /// day token. Example: "dddd, MMMM d, yyyy" becomes "dddd, MMMM d", because the ", " before
        /// yyyy is cut when the year arrives.
        /// </summary>
        private static string RemoveYear(string format)
        {
            const string Re = 
            "(?<literals>('[^']*'))|(?<year>[y]+)|(?<month>[M]+)|(?<era>gg)|(?<day>d+)|(?<separator>[/,.]+)|(?<whitespace>[\\f\\n\\r\\t\\v\\x85\\p{Z}]+)|(?<other>[^\\f\\n\\r\\t\\v\\x85\\p{Z}'Mdgy]+)";
            Regex dpre = new Regex(Re, RegexOptions.ExplicitCapture);
            MatchCollection matchcol = dpre.Matches(format);
            StringBuilder result = new StringBuilder();
            int replaceStartIdx = -1;
            int dayPartLength = -1;
            bool forceRemove = false;

            foreach (Match m in matchcol)
            {
                // Group 0 is the whole Match object and is skipped by the type test below. Only
                // the named groups decide which token kind this match is.
                for (int i = 0; i < m.Groups.Count; i++)
                {
                    Group g = m.Groups[i];
                    if (g.Success && !(g.GetType() == typeof(Match)))
                    {
                        string key = dpre.GroupNameFromNumber(i);
                        switch (key)
                        {
                            case "year":
                                // replaceStartIdx marks where the provisional separators after the
                                // last month or day begin. Removing from there to the end drops
                                // the text that only joined that part to this year.
                                if (replaceStartIdx >= 0)
                                {
                                    // if we have already skipped some tokens from start date 
                                    // remove them from the destination string
                                    result.Remove(replaceStartIdx,
                                        result.Length - replaceStartIdx);
                                }
                                // forceRemove makes the following separators be dropped entirely
                                // rather than kept as provisional text. It stays set until the
                                // next month or day token.
                                forceRemove = true;
                                break;

                            case "month":
                            case "day":
                                forceRemove = false;
                                // The result length still equals the end of the last month or day.
                                // That means every separator since then was dropped after a year,
                                // so a single space is put back to keep the two parts apart.
                                if (dayPartLength == result.Length)
                                {
                                    // there was a skipped day section that separated from next 
                                    // digit section by space, this period should be added 
                                    result.Append(' ');
                                }

                                // Add the matched part to the final string
                                result.Append(g.Value);                    

                                // remember where the last month/day section ended
                                dayPartLength = result.Length;

                                // make sure next match clears this if needed
                                replaceStartIdx = -1;
                                break;

                            case "separator":
                            case "literals":
                            case "whitespace":
                            case "other":
                                if (!forceRemove)
                                {
                                    // start or continue removal of month/day section
                                    if (replaceStartIdx == -1)
                                        replaceStartIdx = result.Length;
               
                                    // Add the month/day section if it's not concerning year
                                    result.Append(g.Value);
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            return result.ToString();
        }
		#endregion // StripYearPortionFromFormatString

		#region IsFormActive

		// SSP 01/19/05 BR01977
		// 
		internal static bool IsFormActive( Form form )
		{
			if ( null == form )
				return false;

			if ( form == ScheduleUtilities.ActiveForm )
				return true;

			// SSP 06/08/05 - Max Intervals support
			// 
			Form mdiParent = ScheduleUtilities.GetMdiParent( form );
			if ( form.IsMdiChild && null != mdiParent 
				&& form == mdiParent.ActiveMdiChild )
				return true;

			return false;
		}
		#endregion // IsFormActive

		#region GetFirstLineOfString

		internal static string GetFirstLineOfString( string text )
		{
			if ( null == text || 0 == text.Length )
				return string.Empty;

			bool found = false;
			int i = 0;
			for ( ; i < text.Length; i++ )
			{
				if ( '\n' == text[i] )
				{
					found = true;
					break;
				}
			}

			if ( ! found )
				return text;

			return text.Substring( 0, i );
		}

		#endregion // GetFirstLineOfString

		// SSP 11/10/05 BR06445
		// The UltraCalendarLook or the UltraCalendarInfo .UseAppStyling may have been re-
		// enabled at runtime, synchronize them on style library and set names in case they
		// are empty.
		// 
		private void SynchronizeAppStylingOnCalendarInfo( )
		{
			// The calendar info is only updated when the control owns it, meaning it was created
			// by the control and not serialized. A shared calendar info keeps its own styling
			// settings.
			if ( null == this.calendarInfo || this.ShouldSerializeCalendarInfo( ) )
				return;

			Infragistics.Win.AppStyling.ComponentRole compRole = this.ComponentRole;
			this.calendarInfo.StyleLibraryName = compRole.StyleLibraryName;
			this.calendarInfo.StyleSetName = compRole.StyleSetName;
			this.calendarInfo.UseAppStyling = compRole.Enabled;
		}

		internal UltraCalendarInfo GetCalendarInfoIfAllocated( )
		{
			return this.calendarInfo;
		}

		#endregion // Private/Internal Methods

		#region Properties

		#region CalendarInfo

		/// <summary>
		/// Sets/retrives object which controls behmavior, visibility, descriptions etc of elements that form the calendar.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>CalendarInfo</b> object defines information like the look of the header, behavior of the calendar (e.g. how the dates are displayed, start day of the week, end day of the week etc...).
		/// For example, DaysOfWeek.StartDay property of the <b>CalendarInfo</b> defines the first day of the week on the calendar and DaysOfWeek.EndDay property defines the last.
		/// The <b>CalendarInfo</b> object is also referenced by all the child elements like DayView control, MonthView control etc...
		/// Every instance of a control, by default creates it's own instance of a <b>CalendarInfo</b> object which means all the calendar behavior is defined on per control basis.
		/// However, the controls can share the same <b>CalendarInfo</b> object, in which case the calendar behavior would be shared between all the instances of controls that use it.</p>
		/// <seealso cref="DateRangeCollection.Add(DateTime, DateTime)"/>
		/// </remarks>
		[ LocalizedDescription( "LD_UltraScheduleControlBase_P_CalendarInfo" ) ]
		[ LocalizedCategory( "LC_Data" ) ]
		[ TypeConverter( typeof( CalendarInfoConverter ) ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				if (this.calendarInfo == null)
				{
					// The created info is added to the private container. That container is what
					// marks it as owned, so it is not serialized and is disposed together with the
					// control.
					this.calendarInfo = new UltraCalendarInfo( this );
					this.calendarInfo.Disposed += this.DisposedEventHandler;
					this.calendarInfo.BeforeDisplayAppointmentDialog += new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );
					this.ComponentContainer.Add( this.calendarInfo );

					// SSP 11/10/05 BR06445
					// The UltraCalendarLook or the UltraCalendarInfo .UseAppStyling may have been re-
					// enabled at runtime, synchronize them on style library and set names in case they
					// are empty.
					// 
					this.SynchronizeAppStylingOnCalendarInfo( );
						
					// The attach notification is raised on first access to the getter. Simply
					// reading CalendarInfo can therefore trigger CalendarInfoAttached.
					this.OnCalendarInfoAttach( this.calendarInfo, null );
				}

				return this.calendarInfo;
				
			}
			set
			{
				if ( this.calendarInfo != value )
				{
					UltraCalendarInfo oldValue = this.calendarInfo;

					if (null != oldValue)
					{
						oldValue.Disposed -= this.DisposedEventHandler;
						oldValue.BeforeDisplayAppointmentDialog -= new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

						// Only a calendar info created by this control is held in the container.
						// Removing and disposing the first one found here means a shared,
						// externally set info is never disposed by this setter.
						if ( this.componentContainer != null )
						{
							foreach( IComponent component in this.componentContainer.Components )
							{
								if ( component is UltraCalendarInfo )
								{
									this.componentContainer.Remove( component );
									component.Dispose();
									// The loop stops right after Remove because the Components
									// collection was just changed and the enumeration must not
									// continue.
									break;
								}
							}
						}
					}

					this.calendarInfo = value;

					if (null != this.calendarInfo)
					{
						this.calendarInfo.Disposed += this.DisposedEventHandler;
						this.calendarInfo.BeforeDisplayAppointmentDialog += new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );
					}
						
                    this.OnCalendarInfoAttach(this.calendarInfo, oldValue);
                }                       
			}
		}

		/// <summary>
		/// Whether the property should be serialized in the windows forms designer code.
		/// </summary>
		/// <returns>True of the property should be serialized, false otherwise.</returns>
		protected bool ShouldSerializeCalendarInfo()
		{
			if ( null != this.calendarInfo )
			{
				if ( null != this.componentContainer )
				{
					foreach( IComponent component in this.componentContainer.Components )
					{
						// Being in the container means the control created the info itself. Such
						// an info is not written to designer code, because it would be re-created
						// anyway.
						if ( component == this.calendarInfo )
							return false;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Resets the CalendarInfo to its default value.
		/// </summary>
		public void ResetCalendarInfo()
		{
			// Setting null disposes an owned info. The next read of the getter then creates a new
			// default one.
			this.CalendarInfo = null;
		}

		#endregion // CalendarInfo

		#region CalendarLook

		/// <summary>
		/// Returns or sets the object that controls the appearance of schedule controls.
		/// </summary>
		/// <remarks>
		/// <p class="body">This can be used to set the various appearances of schedule 
		/// controls like the appearances/properties of headers of
		/// different items, colors, appearance of appointments, holidays etc... <b>Note</b> that
		/// appearance of year and month table headers on the DayViewControl are not controlled
		/// by the calendar look object. To set the appearance of those elements, refer to the
		/// properties of the CalendarViewYear and CalendarViewMonth objects.</p>
		/// <p class="body">Every instance of a control, by default creates it's own instance of a CalendarLook object which means all the look related aspects of the control are defined on per control basis.
		/// However, the controls can share the same CalendarLook object, in which case the look of the schedule controls would be shared between all the instances of controls that use it.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ TypeConverter( typeof( CalendarLookConverter ) ) ]
		[ LocalizedDescription( "LD_UltraScheduleControlBase_P_CalendarLook" ) ]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				if (null == this.calendarLook)
				{
					this.calendarLook = new UltraCalendarLook( this );
					this.calendarLook.Disposed += this.DisposedEventHandler;
					this.ComponentContainer.Add( this.calendarLook );

					this.OnCalendarLookAttach( this.calendarLook, null );
				}

				return this.calendarLook;
				
			}
            set
			{
				if ( this.calendarLook != value )
				{
					UltraCalendarLook oldValue = this.calendarLook;

					if (null != oldValue)
					{
						oldValue.Disposed -= this.DisposedEventHandler;

						if ( this.componentContainer != null )
						{
							// The container holds at most one look of its own. It is disposed
							// here, while an external look is only unhooked.
							foreach( IComponent component in this.componentContainer.Components )
							{
								if ( component is UltraCalendarLook )
								{
									this.componentContainer.Remove( component );
									component.Dispose();
									break;
								}
							}
						}
					}

					this.calendarLook = value;

					if (null != this.calendarLook)
					{
						this.calendarLook.Disposed += this.DisposedEventHandler;
					}
				
					this.OnCalendarLookAttach( this.calendarLook, oldValue );
				}
			}

		}

		/// <summary>
		/// Whether the property should be serialized in the windows forms designer code.
		/// </summary>
		/// <returns>True of the property should be serialized, false otherwise.</returns>
		protected bool ShouldSerializeCalendarLook()
		{
			if ( null != this.calendarLook )
			{
				if ( null != this.componentContainer )
				{
					foreach( IComponent component in this.componentContainer.Components )
					{
						if ( component == this.calendarLook )
							return false;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Resets the CalendarLook to its default value.
		/// </summary>
		public void ResetCalendarLook()
		{
			this.CalendarLook = null;
		}

		internal bool HasCalendarLook
		{
			get
			{
				return null != this.calendarLook;
			}
		}
              
		#endregion // CalendarLook

		#region Appearances
		/// <summary>
		/// Returns a collection of Appearance objects.
		/// </summary>
		[ LocalizedDescription( "LD_UltraScheduleControlBase_P_Appearances" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					// The collection has no owner. Changes reach the control only through the
					// SubObjectPropChanged handler that is hooked here.
					this.appearances = new AppearancesCollection( null );

					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Whether the property should be serialized in the windows forms designer code.
		/// </summary>
		/// <returns>True of the property should be serialized, false otherwise.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances && 0 < this.appearances.Count )
				return true;

			return false;
		}

		/// <summary>
		/// Unhooks and releases the Appearances collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				// The handler is removed before the collection is dropped, so it no longer raises
				// changes on this control.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}
		#endregion // Appearances

		#region PrintDocument

		internal IUltraSchedulePrintDocument PrintDocument
		{
			get
			{
				return printDocument;
			}

			set
			{
				printDocument = value;
			}
		}

		#endregion // PrintDocument

		#region IsPrint

		// SSP 12/10/02 UWM16 - Export Support
		/// <summary>
		/// Returns whether it's being printed or exported.
		/// </summary>
		internal bool IsPrint
		{
			get { return null != this.printDocument; }
		}
		#endregion // IsPrint

		#region HideSelection

		internal bool HideSelection
		{
			get
			{
				return this.IsPrint;
			}
		}

		#endregion // HideSelection

		#region HideMoreActivityIndicator

		internal bool HideMoreActivityIndicator
		{
			get
			{
				return this.IsPrint;
			}
		}

		#endregion // HideMoreActivityIndicator

		#region ColorRenderMode

		// SSP 10/31/05 BR07235
		// When ColorRenderMode is set to Grayscale, use gray scale colors to 
		// draw the appointments on the DayView.
		// 
		internal ColorRenderMode ColorRenderMode
		{
			get
			{
				if ( null != this.printDocument )
					return this.printDocument.PrintColorStyle;

				return ColorRenderMode.Default;
			}
		}
		#endregion // ColorRenderMode

		#region ComponentContainer

		private IContainer ComponentContainer
		{
			get
			{
				if ( this.componentContainer == null )
					this.componentContainer = new Container();

				return this.componentContainer;
			}
		}

		#endregion // ComponentContainer 

		#region UseAlternateSelectedDateRanges

		/// <summary>
		/// When true, the method uses the alternate date ranges in the CalendarInfo.AlternateSelectedDateRanges, otherwise it uses the standard CalendarInfo.SelectedDateRanges.
		/// </summary>
		[ LocalizedDescription("LD_UltraScheduleControlBase_P_UseAlternateSelectedDateRanges") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool UseAlternateSelectedDateRanges
		{
			get	{ return this.useAlternateSelectedDateRanges; }
			set
			{
				if ( value != this.useAlternateSelectedDateRanges )
				{
					this.useAlternateSelectedDateRanges = value;
					this.NotifyPropChange( PropertyIds.UseAlternateSelectedDateRanges );
				}
			}
		}

		/// <summary>
		/// Whether the property should be serialized in the windows forms designer code.
		/// </summary>
		/// <returns>True of the property should be serialized, false otherwise.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeUseAlternateSelectedDateRanges()
		{
			return this.useAlternateSelectedDateRanges;
		}

		/// <summary>
		/// Resets the UseAlternateSelectedDateRanges to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetUseAlternateSelectedDateRanges()
		{
			this.UseAlternateSelectedDateRanges = false;
		}

		#endregion // UseAlternateSelectedDateRanges

		#region HotTrackingElement

		internal UIElement HotTrackingElement
		{
			get { return hotTrackingElement; }
			set
			{
				hotTrackingElement = value;
			}
		}

		#endregion // HotTrackingElement

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region EditorInfoProvider

		internal IEmbeddableEditorOwner EditorInfoProvider
		{
			get { return this as IEmbeddableEditorOwner; }
		}

		#endregion // EditorInfoProvider

		#region IsInitializing

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // IsInitializing

		#region ThemesActive

		internal bool ThemesActive
		{
			get
			{
				return this.UseOsThemesResolved && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
			}
		}

		#endregion // ThemesActive

		#region TodayBorderColor

		internal Color TodayBorderColor
		{
			get
			{
				UltraCalendarLook calendarLook = this.CalendarLook;
				ViewStyle viewStyle = this.ViewStyleResolved;

				// The Standard view style has no today border. GrayScale rendering converts the
				// color, and Monochrome gives no border at all.
				if ( ViewStyle.Standard == viewStyle )
					return Color.Empty;

				Color borderColor;
				if ( calendarLook.HasTodayHeaderAppearance && calendarLook.TodayHeaderAppearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					borderColor = calendarLook.TodayHeaderAppearance.BorderColor;
				else if ( ViewStyle.Office2003 == viewStyle )
					borderColor = Outlook2003Colors.GetTodayBorderColor( this.UseOsThemesResolved );
				else
					borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;

				switch ( this.ColorRenderMode )
				{
					case ColorRenderMode.GrayScale:
						return DrawUtility.ConvertToGrayScale( borderColor );
					case ColorRenderMode.Monochrome:
						return Color.Empty;
				}

				return borderColor;
			}
		}

		#endregion // TodayBorderColor

		#region ReminderSymbol

		internal Image ReminderSymbol
		{
			get
			{
				if ( null == this.reminderSymbol )
				{
					// Each image is loaded lazily from an embedded resource. The stream is kept
					// open because GDI+ needs the source stream for the whole lifetime of the
					// Bitmap. Dispose closes both.
					Type type = typeof( UltraScheduleControlBase );
					this.reminderSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "reminder_symbol.bmp" );
					this.reminderSymbol = new Bitmap( this.reminderSymbolStream );
				}

				return this.reminderSymbol;
			}
		}

		#endregion // ReminderSymbol

		#region RecurrenceSymbol

		internal Image RecurrenceSymbol
		{
			get
			{
				if ( null == this.recurrenceSymbol )
				{
					Type type = typeof( UltraScheduleControlBase );
					this.recurrenceSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "recurrence_symbol.bmp" );
					this.recurrenceSymbol = new Bitmap( this.recurrenceSymbolStream );
				}

				return this.recurrenceSymbol;
			}
		}

		#endregion // RecurrenceSymbol

		#region VarianceSymbol

		internal Image VarianceSymbol
		{
			get
			{
				if ( null == this.varianceSymbol )
				{
					Type type = typeof( UltraScheduleControlBase );
					this.varianceSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "variance_symbol.bmp" );
					this.varianceSymbol = new Bitmap( this.varianceSymbolStream );
				}

				return this.varianceSymbol;
			}
		}

		#endregion // VarianceSymbol

		#region IsMSOutlookFontAvailable

		internal bool IsMSOutlookFontAvailable
		{
			get
			{
				// Default means the font has not been looked up yet. The scan of installed fonts
				// runs once, and after that the result is cached as True or False.
				if ( DefaultableBoolean.Default == this.isMSOutlookFontAvailable )
				{
					InstalledFontCollection fonts = new InstalledFontCollection( );

					this.isMSOutlookFontAvailable = DefaultableBoolean.False;
					for ( int i = 0; i < fonts.Families.GetLength( 0 ); i++ )
					{
						FontFamily family = fonts.Families[i];
						if ( family.Name == "MS Outlook" )
						{
							this.isMSOutlookFontAvailable = DefaultableBoolean.True;
							break;
						}
					}
				}

				return DefaultableBoolean.True == this.isMSOutlookFontAvailable;
			}
		}

		#endregion // IsMSOutlookFontAvailable

		#region SelectedDateRanges

		internal SelectedDateRanges SelectedDateRanges
		{
			get
			{
				// Selection reads and limits follow UseAlternateSelectedDateRanges, so the same
				// control can drive either set of ranges in the shared info.
				if ( ! this.UseAlternateSelectedDateRanges )
					return this.CalendarInfo.SelectedDateRanges;

				return this.CalendarInfo.AlternateSelectedDateRanges;
			}
		}

		#endregion // SelectedDateRanges

		#region MaxSelectedDays

		internal int MaxSelectedDays
		{
			get
			{
				if ( ! this.UseAlternateSelectedDateRanges )
					return this.CalendarInfo.MaxSelectedDays;

				return this.CalendarInfo.MaxAlternateSelectedDays;
			}
		}

		#endregion // MaxSelectedDays

		#region SelectTypeDay

		internal SelectType SelectTypeDay
		{
			get
			{
				if ( ! this.UseAlternateSelectedDateRanges )
					return this.CalendarInfo.SelectTypeDay;

				return this.CalendarInfo.AlternateSelectTypeDay;
			}
		}

		#endregion // SelectTypeDay

		#region DefaultSelectedDateBackColor

		internal virtual Color DefaultSelectedDateBackColor
		{
			get
			{
				ViewStyle viewStyle = this.ViewStyleResolved;

				switch ( viewStyle )
				{
					case ViewStyle.VisualStudio2005:
						// In VisualStudio2005 style, the system highlight color is used when no
						// theme name is available or the theme is "Metallic". Otherwise the
						// gradient color from the color table is used.
						if ( null == XPThemes.CurrentThemeName )
							return SystemColors.Highlight;

						if ( XPThemes.CurrentThemeName.Equals( "Metallic" ) )
							return SystemColors.Highlight;

						return VisualStudio2005ColorTable.Colors.HighlightMouseDownGradientLight;
					case ViewStyle.Office2003:
					default:
						return SystemColors.Highlight;
				}
			}
		}

		#endregion // DefaultSelectedDateBackColor

		#region ScheduleControlRole

		internal UltraScheduleControlRoleBase ScheduleControlRole
		{
			get
			{
				return this.ComponentRole as UltraScheduleControlRoleBase;
			}
		}

		#endregion // ScheduleControlRole

		#endregion // Properties

		#region ISupportInitialize

		void ISupportInitialize.BeginInit( )
		{
			this.isInitializing = true;
			this.OnBeginInit( );
		}

		void ISupportInitialize.EndInit( )
		{
			this.isInitializing = false;
			this.OnEndInit( );
		}

		/// <summary>
		/// Called when initialization of the control begins.
		/// </summary>
		protected virtual void OnBeginInit( )
		{
		}

		/// <summary>
		/// Called when initialization of the control ends.
		/// </summary>
		protected virtual void OnEndInit( )
		{
		}

		#endregion // ISupportInitialize

		#region ShouldDirtyElementsOnAppearancePropChange

		/// <summary>
		/// Rendering-only properties return false because a change to them needs a repaint, not a
		/// new layout. Any other property, including font and text properties, returns true and
		/// causes the elements to be dirtied.
		/// </summary>
		internal static bool ShouldDirtyElementsOnAppearancePropChange( AppearancePropIds propId )
		{
			// Appearance properties that only affect rendering don't require the elements
			// to be repositioned.
			//
			if ( IsAppearancePropId( propId, AppearancePropIds.BackColor ) ||
				IsAppearancePropId( propId, AppearancePropIds.AlphaLevel ) ||
				IsAppearancePropId( propId, AppearancePropIds.BorderColor ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackColor2 ) ||
				IsAppearancePropId( propId, AppearancePropIds.BorderAlpha ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackGradientStyle ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackColorAlpha ) ||
				IsAppearancePropId( propId, AppearancePropIds.ForeColor ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackColorDisabled ) ||
				IsAppearancePropId( propId, AppearancePropIds.BorderColor3DBase ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackGradientAlignment ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackHatchStyle ) ||
				IsAppearancePropId( propId, AppearancePropIds.BackColorDisabled2 ) ||
				IsAppearancePropId( propId, AppearancePropIds.BorderColor2 ) ||
				IsAppearancePropId( propId, AppearancePropIds.ForegroundAlpha ) )
				return false;

			return true;
		}

		private static bool IsAppearancePropId( AppearancePropIds propId, AppearancePropIds candidate )
		{
			// This is true when every bit of propId is also in candidate, so a single flag matches
			// itself. It also matches when propId is a subset of a combined candidate value.
			return ( (int)propId & (int)candidate ) == (int)propId;
		}

		#endregion // ShouldDirtyElementsOnAppearancePropChange

		#region HasTimeComponent

		internal static bool HasTimeComponent( string dateFormat )
		{
			bool hasSeconds = false;
			return HasTimeComponent( dateFormat, out hasSeconds );
		}

		internal static bool HasTimeComponent( string dateFormat, out bool hasSeconds )
		{
			hasSeconds = false;

			if ( string.IsNullOrEmpty( dateFormat ) )
				return false;

			// Standard format specifiers.
			//
			if ( 1 == dateFormat.Length )
			{
				hasSeconds = string.Equals( dateFormat, "F", StringComparison.InvariantCulture ) ||
					string.Equals( dateFormat, "G", StringComparison.InvariantCulture ) ||
					string.Equals( dateFormat, "T", StringComparison.InvariantCulture ) ||
					string.Equals( dateFormat, "o", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "r", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "u", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "s", StringComparison.InvariantCultureIgnoreCase );

				if ( hasSeconds )
					return true;

				return string.Equals( dateFormat, "f", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "g", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "o", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "r", StringComparison.InvariantCultureIgnoreCase ) ||
					string.Equals( dateFormat, "t", StringComparison.InvariantCultureIgnoreCase );
			}

			// Custom format strings.
			//
			hasSeconds = dateFormat.Contains( "s" );
			if ( hasSeconds )
				return true;

			return dateFormat.Contains( "m" ) || dateFormat.Contains( "h" );
		}

		#endregion // HasTimeComponent

		#region EventHandlers

		#region SubObjectPropChanged

		/// <summary>
		/// Returns the cached SubObjectPropChangeEventHandler.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChanged

		#region DisposedEventHandler 
		
		private EventHandler DisposedEventHandler
		{
			get
			{
				if ( this.disposedEventHandler == null )
					this.disposedEventHandler = new EventHandler( this.OnDisposed );

				return this.disposedEventHandler;
			}
		}

		#endregion // DisposedEventHandler

		#region OnDisposed

		private void OnDisposed( object sender, System.EventArgs e )		
		{
			// An attached look or info that is disposed elsewhere is detached the same way as
			// clearing the property. Listeners then receive a null new value with the disposed
			// object as the old one.
			if ( sender == this.calendarLook )
			{
				this.calendarLook.Disposed -= this.DisposedEventHandler;

				this.calendarLook = null;

				this.OnCalendarLookAttach( this.calendarLook, sender as UltraCalendarLook );
			}
			else if ( sender == this.calendarInfo )
			{
				this.calendarInfo.Disposed -= this.DisposedEventHandler;
				this.calendarInfo.BeforeDisplayAppointmentDialog -= new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

				this.calendarInfo = null;

				this.OnCalendarInfoAttach( this.calendarInfo, sender as UltraCalendarInfo );
			}
		}
		#endregion // OnDisposed

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True to release managed resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				try
				{
					// The flag stays set while the look and info are detached. This makes
					// OnCalendarLookAttach return early, so the look keeps the CalendarLookChanged
					// handler.
					this.isDisposing = true;

					if (null != this.calendarLook)
					{
						UltraCalendarLook oldValue = this.calendarLook;
						this.calendarLook.Disposed -= this.DisposedEventHandler;
						this.calendarLook = null;
						this.OnCalendarLookAttach( null, oldValue );
					}

					if (null != this.calendarInfo)
					{
						UltraCalendarInfo oldValue = this.calendarInfo;
						this.calendarInfo.Disposed -= this.DisposedEventHandler;
						this.calendarInfo.BeforeDisplayAppointmentDialog -= new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

						this.calendarInfo = null;
						this.OnCalendarInfoAttach( null, oldValue );
					}

					// The container is disposed after the look and info have been detached, so
					// disposing the owned components no longer calls back into this control.
					if (this.componentContainer != null)
					{
						this.componentContainer.Dispose();
						this.componentContainer = null;
					}

					if ( this.reminderSymbolStream != null )
					{
						this.reminderSymbolStream.Close();
						this.reminderSymbolStream = null;
					}

					if ( this.recurrenceSymbolStream != null )
					{
						this.recurrenceSymbolStream.Close();
						this.recurrenceSymbolStream = null;
					}

					if ( this.varianceSymbolStream != null )
					{
						this.varianceSymbolStream.Close();
						this.varianceSymbolStream = null;
					}

					if ( this.reminderSymbol != null )
					{
						this.reminderSymbol.Dispose();
						this.reminderSymbol = null;
					}

					if ( this.recurrenceSymbol != null )
					{
						this.recurrenceSymbol.Dispose();
						this.recurrenceSymbol = null;
					}

					if ( this.varianceSymbol != null )
					{
						this.varianceSymbol.Dispose();
						this.varianceSymbol = null;
					}

					// The click-to-add appearance appointment is static and shared by all
					// controls. Disposing one control disposes it, and the next control that asks
					// for it creates a new one.
					if ( null != resolveAppearanceAppointment )
					{
						resolveAppearanceAppointment.Dispose( );
						resolveAppearanceAppointment = null;
					}

					if ( null != this.arrowImages )
					{
						for ( int i = 0; i < this.arrowImages.Length; i++ )
						{
							Image image = this.arrowImages[i];
							if ( null != image )
							{
								image.Dispose( );
								image = null;
							}
						}

						this.arrowImages = null;
					}
				}
				finally
				{
					this.isDisposing = false;
				}
			}

			base.Dispose (disposing);

			// The flag is set only after base disposal. Until then IsDisposedOrDisposing depends
			// on isDisposing, which is cleared in the finally block above.
			this.isDisposed = true;
		}

		internal bool IsDisposedOrDisposing
		{
			get
			{
				// SSP 5/18/05 BR03665
				// Returns true if the control is being disposed or has been disposed.
				// 
				return this.isDisposing || this.isDisposed;
			}
		}

		#endregion // Dispose

		#region OnBeforeDisplayAppointmentDialog

		private void OnBeforeDisplayAppointmentDialog( object sender, DisplayAppointmentDialogEventArgs e )
		{
			this.OnBeforeDisplayAppointmentDialog( e );
		}

		/// <summary>
		/// Called when <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.BeforeDisplayAppointmentDialog"/> event is fired.
		/// </summary>
		/// <param name="args">Event arguments.</param>
		protected virtual void OnBeforeDisplayAppointmentDialog( DisplayAppointmentDialogEventArgs args )
		{
		}

		#endregion // OnBeforeDisplayAppointmentDialog

		#endregion // EventHandlers

		#region PerformAction

		/// <summary>
		/// Calendar controls don't support any actions through this method.
		/// </summary>
		/// <param name="param1">Not used.</param>
		/// <param name="param2">Not used.</param>
		/// <param name="param3">Not used.</param>
		/// <returns>Returns false.</returns>
		protected bool PerformAction( int param1, bool param2, bool param3 )
		{
			return false;
		}

		#endregion // PerformAction

		#region OnKeyDownForwarded

		internal void OnKeyDownForwarded( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		#endregion // OnKeyDownForwarded

		#region OnKeyPressForwarded

		internal void OnKeyPressForwarded(KeyPressEventArgs e)
		{
			this.OnKeyPress( e );
		}

		#endregion // OnKeyPressForwarded
		
		#region OnKeyUpForwarded

		internal void OnKeyUpForwarded( KeyEventArgs e )
		{
            this.OnKeyUp(e);
        }

		#endregion // OnKeyUpForwarded

		#region ForwardMouseUp

		/// <summary>
		/// Forwards the mouse up notification to the control.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		internal void ForwardMouseUp( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}

		#endregion // ForwardMouseUp

		#region IsInputChar
		
		/// <summary>
		/// Returns false while the alt key is pressed so that the alt key functionality is preserved.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		protected override bool IsInputChar(char charCode)
		{
			// Returning false while Alt is held leaves the key free for mnemonics and menu access,
			// instead of treating it as text input.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}
		#endregion // IsInputChar

		#region IsDateSelected

		internal bool IsDateSelected(DateTime date)
		{
			if (!this.UseAlternateSelectedDateRanges)
				return this.CalendarInfo.SelectedDateRanges.Exists(date);
			else
				return this.CalendarInfo.AlternateSelectedDateRanges.Exists(date);			
		}
		#endregion

		#region ViewStyleResolved

		internal ViewStyle ViewStyleResolved
		{
			get
			{
				// Default marks the cache as empty. It is resolved again from the look and the
				// role on the next read, after DirtyCachedViewStyle clears it.
				if ( ViewStyle.Default == this.viewStyleResolved )
				{
					ViewStyle outlookGroupStyleResovled = this.CalendarLook.GetResolvedViewStyle(this.ScheduleControlRole);

					this.viewStyleResolved = outlookGroupStyleResovled;
				}

				return this.viewStyleResolved;
			}
		}

		internal void DirtyCachedViewStyle( )
		{
			// Reconfiguring the tooltip after disposal could touch released components, so the
			// call does nothing once the control is disposed.
			if (this.IsDisposed)
				return;

			this.viewStyleResolved = ViewStyle.Default;

			// SSP 01/22/07 BR18391
			// Configure the tool tip component as well based on the reseovled view style.
			// 
			this.ConfigureToolTip( );
		}

		#endregion // ViewStyleResolved

		#region Infrastructure

		#region OnApplicationStyleChanged

		/// <summary>
		/// Invalidates the cached data and dirties the ui elements so they are rendered and measured
		/// based on the data that would actually be in there.
		/// </summary>
		protected internal virtual void OnApplicationStyleChanged( )
		{
			this.DirtyCachedViewStyle();

			UIElement uiElementTmp = this.ControlUIElement;
			if ( null != uiElementTmp )
				uiElementTmp.DirtyChildElements( );
		}
		#endregion // OnApplicationStyleChanged	

		#endregion // Infrastructure

		#region Behavioral Methods / Services

		#region OnOffice2007MoreItemsIndicatorMouseLeave

		// SSP 6/23/06 BR13037 BR13238
		// 
		/// <summary>
		/// Called when the mouse leaves the more items indicator.
		/// </summary>
		/// <param name="element">The more items indicator element.</param>
		protected internal virtual void OnOffice2007MoreItemsIndicatorMouseLeave( Infragistics.Win.UltraWinSchedule.DayView.Office2007MoreItemsIndicatorUIElement element )
		{
			ToolTip tt = this.ToolTipComponent;
			if ( null != tt )
				tt.Hide( );
		}

		#endregion // OnOffice2007MoreItemsIndicatorMouseLeave

		#region OnOffice2007MoreItemsIndicatorMouseHover

		// SSP 6/23/06 BR13037 BR13238
		// 
		/// <summary>
		/// Called when the mouse hovers over the more items indicator.
		/// </summary>
		/// <param name="element">The more items indicator element.</param>
		protected internal virtual void OnOffice2007MoreItemsIndicatorMouseHover( Infragistics.Win.UltraWinSchedule.DayView.Office2007MoreItemsIndicatorUIElement element )
		{
			// Resolve appearance with the control level attributes.
			// 
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.AllRenderingRelated;
			this.ResolveGeneralAppearance( ref appearance, ref flags );
			
			// First configure the tool tip component. This in turn will set the 
			// default appearance based on the look and control properties.
			// 
			this.ConfigureToolTip( );

			// The tooltip is placed one cursor height below the mouse so the pointer does not
			// cover it.
			Rectangle mouseRect = new Rectangle( this.PointToClient( Control.MousePosition ), Size.Empty );
			mouseRect.Y += SystemInformation.CursorSize.Height;

			// Get the resolved tooltip text and the rect.
			// 
			string text = Infragistics.Shared.SR.GetString( "MoreActivityIndicator_ToolTip_Text" );
			this.GetToolTipTextHelper( text, ref appearance, ref mouseRect );
                
			if ( null != text && text.Length > 0 )
                this.ShowToolTip( text, mouseRect );
		}

		#endregion // OnOffice2007MoreItemsIndicatorMouseHover
		
		#region OnOffice2007MoreItemsIndicatorClick

		// SSP 6/23/06 BR13037 BR13238
		//
		/// <summary>
		/// Called when the more items indicator is clicked.
		/// </summary>
		/// <param name="element">The more items indicator element.</param>
		protected internal virtual void OnOffice2007MoreItemsIndicatorClick( Infragistics.Win.UltraWinSchedule.DayView.Office2007MoreItemsIndicatorUIElement element )
		{
		}

		#endregion // OnOffice2007MoreItemsIndicatorClick

		#region LastSelectedActivityToReceiveMouseDown

		internal object LastSelectedActivityToReceiveMouseDown
		{
			get { return this.lastSelectedActivityToReceiveMouseDown; }
			set { this.lastSelectedActivityToReceiveMouseDown = value; }
		}

		#endregion // LastSelectedActivityToReceiveMouseDown

		#region ConfigureToolTip

		// SSP 8/7/06
		// 
		/// <summary>
		/// Override this method to configures the tool tip component appearance based on the schedule control attributes.
		/// </summary>
		protected internal virtual void ConfigureToolTip( )
		{
		}

		#endregion // ConfigureToolTip

		#region ToolTipComponent
		
		// SSP 7/17/04 UWS861 - Tool Tip enhancements
		//
		/// <summary>
		/// Override this method to provide a tooltip for the control.
		/// </summary>
        protected internal virtual ToolTip ToolTipComponent
		{
			get
			{
				return null;
			}
		}

		#endregion // ToolTipComponent

		#region GetActivityToolTipTextOffice2007

		internal string GetActivityToolTipTextOffice2007( object activity, ref AppearanceData appearance, ref Rectangle toolTipRect )
		{
			if ( null == activity )
				return string.Empty;

			Appointment appointment = activity as Appointment;
			Holiday holiday = activity as Holiday;
			Note note = activity as Note;

			if ( null == appointment && null == holiday && null == note )
				return string.Empty;

			string subject = ( null != appointment ) ? appointment.Subject : ( null != holiday ) ? holiday.Name :
				( null != note ) ? note.Description : string.Empty;
			subject = null == subject ? string.Empty : subject;
			string location = ( null != appointment ) ? appointment.Location : string.Empty;
			location = null == location ? string.Empty : location;
			
			StringBuilder sb = new StringBuilder( subject.Length + location.Length + 32 );
			sb.Append( UltraScheduleControlBase.GetFormattedActivityTime( activity, false ) );
			sb.Append( '-' );
			sb.Append( UltraScheduleControlBase.GetFormattedActivityTime( appointment, true ) );

			if ( subject.Length > 0 || location.Length > 0 )
				sb.Append( Environment.NewLine );

			if ( subject.Length > 0 )
				sb.Append( subject );

			if ( location.Length > 0 )
			{
				if ( subject.Length > 0 )
					sb.Append( ' ' );

				sb.Append( '(' );
				sb.Append( location );
				sb.Append( ')' );
			}

			string toolTipText = sb.ToString( );

			return this.GetToolTipTextHelper( toolTipText, ref appearance, ref toolTipRect );
		}
		
		#endregion // GetActivityToolTipTextOffice2007

		#region GetToolTipTextHelper		

		internal string GetToolTipTextHelper( string toolTipText, ref AppearanceData appearance, ref Rectangle toolTipRect )
		{
			Font font = this.Font;
			// CreateFont may return null. In that case the control font is used and is not
			// disposed.
			Font fontResolved = appearance.CreateFont( font );
			bool disposeFontResolved = null != fontResolved;
            // MBS 2/19/09 - In some cases, the creation of the Font is failing, and that's leading to
            // an exception.  If this happens, then just use the default Font
            font = null != fontResolved ? fontResolved : this.Font;

			string retVal = this.GetToolTipTextHelper( toolTipText, font, ref toolTipRect );

			if ( disposeFontResolved )
				font.Dispose( );

			return retVal;
		}

		internal string GetToolTipTextHelper( string toolTipText, Font font, ref Rectangle toolTipRect )
		{
			if ( null == toolTipText || 0 == toolTipText.Length )
			{
				toolTipRect.Size = Size.Empty;
				return string.Empty;
			}

			using ( Graphics gr = this.CreateGraphics( ) )
			{
				int toolTipMinWidth = 100;
				
				// calculate appropriate minimum size of ToolTip - make the tip wide enough to display the first line...
				string [ ] cells1 = toolTipText.Split( Environment.NewLine.ToCharArray( ) );
                
				if ( cells1.Length > 1 )
					toolTipMinWidth = System.Drawing.Size.Ceiling( DrawUtility.MeasureString( gr, cells1[ 0 ], font ) ).Width + 5;

				System.Drawing.Size measurement = 
					System.Drawing.Size.Ceiling( DrawUtility.MeasureString( gr, toolTipText, font, toolTipMinWidth ) );
				measurement.Width = toolTipMinWidth;
            
				// Resize the char ui element to fit the longest line
				// 
				toolTipRect.Size = measurement;
			}

			return toolTipText;
		}

		#endregion // GetToolTipTextHelper

		#region ShowToolTip

		internal void ShowToolTip( string toolTipText, Rectangle toolTipRect )
		{
			this.ShowToolTip( toolTipText, toolTipRect, 0 );
		}

		internal void ShowToolTip( string toolTipText, Rectangle toolTipRect, int minWidthIfNeeded )
		{
			// SSP 8/7/06 BR14627
			// Don't show tool tip when we are dragging an activity.
			// 
			if ( this.IsDraggingOrResizingActivity )
				return;

			ToolTip tt = this.ToolTipComponent;

			// SSP 8/7/06
			// Ensure the look and feel is syned with schedule control.
			// 
			this.ConfigureToolTip( );

			if ( null != tt )
			{
				tt.ToolTipText = toolTipText;

				if ( minWidthIfNeeded > 0 )
				{
					// The width is capped only when the tooltip would need more than
					// minWidthIfNeeded. Zero disables the cap.
					if ( tt.CalcRequiredSize( ).Width > minWidthIfNeeded )
						toolTipRect.Width = minWidthIfNeeded;
				}

				tt.Show( this.RectangleToScreen( toolTipRect ) );
			}
		}

		#endregion // ShowToolTip
		
		#region ResolveGeneralAppearance

		// SSP 7/17/05
		// Added ResolveGeneralAppearance virtual method which allows the derived classes
		// to overrid and the base class methods all call it to resolve the general, control
		// attributes.
		//
		/// <summary>
		/// Merge the applicable appearances into the <paramref name="appData"/> and return the merged appearance.
		/// </summary>
		/// <param name="appData">Appearance that the merged appearance will replace.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected internal virtual void ResolveGeneralAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

        #endregion // ResolveGeneralAppearance

        #region OnClickToAddAppointmentUIElementClick

        // MRS 7/30/2008 - BR34507 / UWS451
        // Added the method.
        /// <summary>
        /// Called when the click to add appointment element is clicked.
        /// </summary>
        /// <param name="element">The click to add appointment element.</param>
        internal protected virtual void OnClickToAddAppointmentUIElementClick(ClickToAddAppointmentUIElement element)
        {
            // First, get the DateTime associated with this element.
            // If we do not find it, then we can just abort.
            object elementDate = element.GetContext(typeof(DateTime));

            // If no date can be found in the context of this element, no appointment is created.
            if (elementDate is DateTime)
            {
                // Start off with the default work day start and end times.
                DateTime activityStart = ((DateTime)elementDate).Date;
                // A new appointment spans the default work day on the clicked date but is flagged
                // as all-day. It starts with an empty subject.
                activityStart = activityStart.Add(UltraCalendarInfo.workDayStartTimeDefault.TimeOfDay);

                DateTime activityEnd = ((DateTime)elementDate).Date;
                activityEnd = activityEnd.Add(UltraCalendarInfo.workDayEndTimeDefault.TimeOfDay);

                // Get the owner if it exists.
                Owner activityOwner = element.GetContext(typeof(Owner)) as Owner;

                Appointment newAppointment = new Appointment(activityStart, activityEnd);
                newAppointment.Subject = string.Empty;
                newAppointment.AllDayEvent = true;
                newAppointment.Owner = activityOwner;

                UltraCalendarInfo calendarInfo = this.CalendarInfo;
                // The stored reference is the one returned by Add. Later checks on the
                // click-to-add appointment compare against this reference.
                this.clickToAddAppointment = calendarInfo.Appointments.Add(newAppointment);

                // Select the new item.
               ISelectionManager selectManager = this as ISelectionManager;
                if (selectManager != null)
                {
                    // Setting the pivot before selecting makes the new appointment the anchor for
                    // later range selection.
                    selectManager.SetPivotItem(this.clickToAddAppointment, false);
                    selectManager.SelectItem(this.clickToAddAppointment, true);
                }
            }
        }

        #endregion //OnClickToAddAppointmentUIElementClick

        #region ResolveClickToAddIndicatorAppearance

        // MRS 7/30/2008 - BR34507 / UWS451
        // Factored out of the ClickToAddAppointmentIndicatorUIElement. 
        // Added missing functionality to respect the DefaultResourceAppearance property.
        // 
       private static Appointment resolveAppearanceAppointment = null;

	    /// <summary>
	    /// A single template appointment is reused so that owner appearance resolution does not
	    /// allocate an appointment each time. It is reset to the given info, owner and all-day flag
	    /// on every call, so callers must not keep it.
	    /// </summary>
	    private static Appointment GetResolveAppearanceAppointment(UltraCalendarInfo calendarInfo, Owner owner, bool isAllDayEvent)
		{
            if (resolveAppearanceAppointment == null)
            {
                DateTime activityStart = DateTime.Today.Add(UltraCalendarInfo.workDayStartTimeDefault.TimeOfDay);
                DateTime activityEnd = DateTime.Today.Add(UltraCalendarInfo.workDayEndTimeDefault.TimeOfDay);

                resolveAppearanceAppointment = new Appointment(activityStart, activityEnd);
            }

			resolveAppearanceAppointment.InitCalendarInfo(calendarInfo);
            resolveAppearanceAppointment.Owner = owner;
            resolveAppearanceAppointment.AllDayEvent = isAllDayEvent;
            return resolveAppearanceAppointment;
        }


        internal void ResolveClickToAddIndicatorAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner, bool isAllDayEvent)
        {
            bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;

            {
                #region Apply any Control-level Appearances

                // apply any Control-level appearances
                //
                bool mergeBefore = false;
                bool mergeAfter = false;
                UIRole controlRole = null;
                RoleState currentRoleState = RoleState.Normal;

                UltraScheduleControlRoleBase scheduleControlRole = this.ScheduleControlRole;
                if (scheduleControlRole != null)
                {
                    ResolutionOrderInfo resOrder = scheduleControlRole.GetResolutionOrderInfo();
                    mergeBefore = resOrder.UseStyleBefore;
                    mergeAfter = resOrder.UseStyleAfter;

                    controlRole = isAllDayEvent
                        ? scheduleControlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleClickToAddAllDayEvent)
                        : scheduleControlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleClickToAddAppointment);

                    // The style role is merged only when the resolution order uses styling either
                    // before or after the control settings.
                    if (mergeBefore == true || mergeAfter == true)
                    {
                        ApplicationStylingUtilities.ResolveAppearance(
                            controlRole,
                            currentRoleState,
                            ref appData,
                            ref requestedProps);
                    }
                }

                #endregion Apply any Control-level Appearances
            }

            // Save whether any property is requested from the look so we can resolve the look after
            // we resolve the DefaultResourceAppearance.
            bool shouldResolveLook = ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor;
            requestedProps = requestedProps & ~( AppearancePropFlags.ForeColor );

            // MRS 7/28/2008 - BR34507 / UWS451
            // Resolve the Owner appearance instead (might be none).
            Appointment resolveDefaultResourceAppearance = UltraScheduleControlBase.GetResolveAppearanceAppointment(this.CalendarInfo, owner, isAllDayEvent);
            this.ResolveAppointmentAppearance(
                resolveDefaultResourceAppearance,
                ref appData,
                ref requestedProps,
                true);

            // Now, see if we still have any more properties that should be applied from the look.
            AppearancePropFlags compareProps = 0;

            compareProps = AppearancePropFlags.BackColor;
            // Properties still unset after the owner appearance get fixed defaults. The back color
            // uses the alpha level, the fore and border colors are opaque, and the element's own
            // alpha level is applied. Each one is then removed from the request.
            if ((requestedProps & compareProps) == compareProps && appData.HasPropertyBeenSet(compareProps) == false)
            {
                appData.BackColorAlpha = Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~compareProps;
            }

            compareProps = AppearancePropFlags.ForeColor;
            if ((requestedProps & compareProps) == compareProps && appData.HasPropertyBeenSet(compareProps) == false)
            {
                appData.ForegroundAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~compareProps;
            }

            compareProps = AppearancePropFlags.BorderColor;
            if ((requestedProps & compareProps) == compareProps && appData.HasPropertyBeenSet(compareProps) == false)
            {
                appData.BorderAlpha = Alpha.Opaque;
                requestedProps = requestedProps & ~compareProps;
            }

            compareProps = AppearancePropFlags.AlphaLevel;
            if ((requestedProps & compareProps) == compareProps && appData.HasPropertyBeenSet(compareProps) == false)
            {
                appData.AlphaLevel = ClickToAddAppointmentUIElement.ALPHA_LEVEL;
                requestedProps = requestedProps & ~compareProps;
            }

            if (shouldResolveLook)
            {
                #region Apply any Control-level Appearances

                AppearancePropFlags propsToResolve = AppearancePropFlags.AllRenderingRelated;
                UltraCalendarLook calLook = this.CalendarLook;
                // The all-day event appearance is merged before the appointment appearance. Merged
                // properties drop out of propsToResolve, so the all-day values win.
                if (isAllDayEvent && calLook.HasAllDayEventAppearance &&
                    calLook.AllDayEventAppearance.HasPropertyBeenSet(propsToResolve))
                {
                    calLook.AllDayEventAppearance.MergeData(
                        ref appData,
                        ref propsToResolve);
                }

                if (calLook.HasAppointmentAppearance &&
                    calLook.AppointmentAppearance.HasPropertyBeenSet(propsToResolve))
                {
                    calLook.AppointmentAppearance.MergeData(
                        ref appData,
                        ref propsToResolve);
                }

                #endregion Apply any Control-level Appearances

                #region Office 2007 Drawing

                if (appData.ForeColor.IsEmpty)
                {
                    if (isOffice2007)
                    {
                        Outlook2007ColorSchemeCollection schemes = calLook.Outlook2007ColorSchemes;
                        // With no owner, the default Office 2007 scheme gives the indicator color.
                        Outlook2007ColorScheme scheme = owner != null ? owner.GetResolvedOutlook2007ColorScheme(schemes) : schemes.DefaultScheme;

                        appData.ForeColor = scheme.ClickToAddIndicatorForeColor;
                    }
                    else
                        appData.ForeColor = SystemColors.WindowText;
                }

                #endregion Office 2007 Drawing
            }
        }

        #endregion ResolveClickToAddIndicatorAppearance

        #region RemoveClickToAddAppointmentUIElement

        // SSP 07/20/05 NAS 2005 Vol 3
        // Since the click-to-add-appointment element can appear in either the day comp area
        // or the all-day event area in which case its parent is different. We need to move
        // the element for code that moves this element around. Hence we are factoring
        // out this functionality in the static methods below.
        //
        internal static void RemoveClickToAddAppointmentUIElement()
        {
            if (UltraScheduleControlBase.clickToAddAppointmentElementParent != null)
                RemoveClickToAddAppointmentUIElement(UltraScheduleControlBase.clickToAddAppointmentElementParent, true);
        }

		internal static void RemoveClickToAddAppointmentUIElement( UIElement parentElement, bool invalidate )
		{
			if ( null == parentElement )
				return;

			UIElementsCollection childElements = parentElement.ChildElements;

			// Only one click-to-add element exists at a time. The static parent field records
			// where it is, so it can be moved between the all-day area and the day area.
			UIElement element = parentElement.GetDescendant( typeof( ClickToAddAppointmentUIElement ) );
			if ( null != element )
				childElements.Remove( element );

			UltraScheduleControlBase.clickToAddAppointmentElementParent = null;

			// A parent that has already been disposed is not invalidated. The element is still
			// removed and the parent field cleared.
			if (invalidate && null != parentElement && !parentElement.Disposed)
				parentElement.Invalidate(true);
		}

		internal static void AddClickToAddAppointmentUIElement( UIElement parentElement, Rectangle rect, bool isAllDayEvent, bool invalidate )
		{
			if ( null == parentElement )
				return;

			// The old element is removed from its previous parent before it is added again, even
			// if the new parent is a different element.
			if ( null != UltraScheduleControlBase.clickToAddAppointmentElementParent )
				UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement( UltraScheduleControlBase.clickToAddAppointmentElementParent, invalidate );

            // MRS 7/31/2008 - BR34404
            // If the modified appointment is already on this element, then 
            // we don't need to show the Click to Add indicator. This can happen
            // if the user enters a multiline subject and the appointment already
            // has a height bigger than one day, such as in the MonthViewMulti.
            UltraScheduleControlBase scheduleControl = parentElement.Control as UltraScheduleControlBase;
            // If the click-to-add appointment is already drawn inside this parent, for example
            // grown by a multiline subject, the indicator is not shown over it.
            if (scheduleControl != null && scheduleControl.clickToAddAppointment != null)
            {
                UIElement appointmentElement = parentElement.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.AppointmentUIElement), scheduleControl.clickToAddAppointment);
                if (appointmentElement != null)
                    return;
            }

            // Don't add the click to add indicator while an appointment is being dragged or resized.
            //
            if (scheduleControl != null && scheduleControl.IsDraggingOrResizingActivity)
                return;

			UIElementsCollection childElements = parentElement.ChildElements;
			// GetInstance supplies the element for this parent and all-day flag. Its rect is set
			// before it is added.
			ClickToAddAppointmentUIElement element = ClickToAddAppointmentUIElement.GetInstance( parentElement, isAllDayEvent );
            element.Rect = rect;
			childElements.Add( element );

			UltraScheduleControlBase.clickToAddAppointmentElementParent = parentElement;

			if ( invalidate )
				parentElement.Invalidate( true );
		}

		#endregion // RemoveClickToAddAppointmentUIElement

		#region ResolveAppointmentAppearance

		internal void ResolveAppointmentAppearance( Appointment appointment, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps, false );
		}

		// SSP 7/17/04
		// Added isClickToAddIndicator parameter.
		//
		/// <summary>
		/// Resolves the appearance of the specified appointment.
		/// </summary>
		/// <param name="appointment">The appointment.</param>
		/// <param name="appData">Appearance data where the appearance properties will be merged in.</param>
		/// <param name="requestedProps">Bit map of properties to resolve.</param>
		/// <param name="isClickToAddIndicator">Whether the appearance is resolved for the click to add indicator.</param>
		protected internal virtual void ResolveAppointmentAppearance( Appointment appointment, 
			ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator )
		{
		}

		#endregion // ResolveAppointmentAppearance

		#region ResolveDayOfWeekTextAppearance

		// SSP 7/20/04 - Enhanced Year View
		//
		internal void ResolveDayOfWeekTextAppearance( DateTime date, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraCalendarLook calendarLook = this.CalendarLook;

			calendarLook.ResolveDayOfWeekHeaderAppearance( 
				this.ScheduleControlRole, (DayOfWeekEnum)date.DayOfWeek, ref appearance, ref requestedProps, false );

			if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.False;
				requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

            // MRS 7/24/2006 - BR14361
            // Also resolve Vertical Alignment
            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {                    
                appearance.TextVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }

			this.ResolveDayHeaderAppearance( date, ref appearance, ref requestedProps, null, false );

            // SSP 6/18/07 BR24025
            // Remove other properties that may not be appropriate.
            // 
            requestedProps = requestedProps & ( AppearancePropFlags.AllRenderingRelated );
        }

		#endregion // ResolveDayOfWeekTextAppearance

		#region ResolveDayHeaderAppearance

        // SSP 11/17/05 BR07482
        // Added ResolveDayHeaderAppearance method.
        // 
		/// <summary>
		/// Called to resolve day header appearance for the given <paramref name="date"/>.
		/// </summary>
		/// <param name="date">Date for which to resolve the appearance.</param>
		/// <param name="appData">Appearance data where the appearnace properties will be merged in.</param>
		/// <param name="requestedProps">Bit map of properties to resolve.</param>
		/// <param name="owner">Owner in the context of which to resolve the day header appearance. May be null in which case the look's DefaultSchedulingAppearance gets resolved. If there are resources in the view, then the <paramref name="owner"/> you should supply the owner on the days annotation row appropriately. For example if the resources are arranged by tasks, then the  owner for the appoint row to resolve the appearance for should be set to the task right above the annotation row, so the annotation row is the color of the task.</param>
		/// <param name="isHotTracking">Whether the date segment/column is being hot-tracked.</param>
		protected internal virtual void ResolveDayHeaderAppearance( DateTime date, 
			ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner, bool isHotTracking )
		{
		}

		#endregion // ResolveDayHeaderAppearance

		#region OnVisibleChanged

		// SSP 9/7/04 - Outlook2003emulation
		// Exit edit mode and hide the embeddable editor if visible present when the control
		// becomes hidden.
		//
		/// <summary>
		/// Handler for the VisibleChanged event.
		/// </summary>
		/// <param name="e">The EventArgs that contains the event data.</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if ( ! this.Visible )
			{
				IEmbeddableEditorOwner ieeo = this.EditorInfoProvider;
				if ( null != ieeo && ieeo.IsInEditMode )
					ieeo.ExitEditMode(false, true);
			}
		}

		#endregion // OnVisibleChanged
		
		#region ShouldDisplayClickToAddAppointmentUIElement

		// SSP 6/8/05 BR04304
		// Added an overload that takes in the owner. When we draw the click-to-add-app ui element, we need to check to see whether
		// the resource belongs to a resource that also has a selected row to prevent adding the click-to-add-app element for those
		// resources.
		// 
		internal bool ShouldDisplayClickToAddAppointmentUIElement( bool propertyValue, DateTime date, Owner owner )
		{
			return this.ShouldDisplayClickToAddAppointmentUIElement( propertyValue, date, owner, false );
		}

		// SSP 7/17/04
		// Added isInAllDayEventArea parameter.
		//
		internal bool ShouldDisplayClickToAddAppointmentUIElement( bool propertyValue, DateTime date, Owner owner, bool isInAllDayEventArea )
		{
			// Locked owners never show the indicator.
			if ( null != owner && owner.Locked )
				return false;

            IEmbeddableEditorOwner editorProvider = this.EditorInfoProvider;            
            // This reads EditorInfoProvider without a null check. A control that is not an
            // IEmbeddableEditorOwner therefore fails here.
            bool editorIsInEditMode = this.EditorInfoProvider.IsInEditMode;

            if (editorIsInEditMode)
            {
                EmbeddableEditorBase editor = editorProvider.GetEditor(editorProvider.ActivityInEditMode);
                if (editor != null && editor.IsDroppedDown == true)
                    return false;
            }

            if (this.IsDraggingOrResizingActivity)
                return false;

            // SSP 7/14/04
			// Added code to manage ClickToAddAppointment and the cell edit mode.
			//
			if ( null != this.clickToAddAppointment )
			{
				// MRS 8/1/2008 - BR34507 / UWS451
				// The owners don't have to be the same if the click-to-add appointment
				// is for an unassigned owner.
				bool areOwnersEqual = object.ReferenceEquals( this.clickToAddAppointment.Owner, owner );
				// An indicator with no owner matches a click-to-add appointment on the unassigned
				// owner. This reads clickToAddAppointment.Owner without checking it for null.
				bool isClickToAddAppOwnerMatches = areOwnersEqual || (owner == null && this.clickToAddAppointment.Owner.IsUnassigned);

				// In the all-day area only the date part is compared. Elsewhere the full start
				// time must match date exactly.
				DateTime appStartDate = isInAllDayEventArea ? this.clickToAddAppointment.StartDateTime.Date : this.clickToAddAppointment.StartDateTime;

				bool areDatesEqual = ( appStartDate == date );

				if ( isClickToAddAppOwnerMatches && areDatesEqual )
				{
					// Don't draw the indicator while in edit mode, unless we are in the all-day-event
					// area and the click to add appointment is not an all-day-event.
					if ( editorIsInEditMode &&
						( !isInAllDayEventArea || this.clickToAddAppointment.AllDayEvent ) )
					{
					    return false;
					}
				}
			}

			return propertyValue;
		}
		#endregion // ShouldDisplayClickToAddAppointmentUIElement

		#region GetArrowImage

		internal Image GetArrowImage( bool from )
		{
			if ( null == this.arrowImages )
				this.arrowImages = new Image[2];

			// Index 0 holds the "from" arrow and index 1 the "to" arrow. Each is created on first
			// request and disposed in Dispose.
			if ( from && null == this.arrowImages[0] )
				this.arrowImages[0] = ToFromArrow.GetFromArrowImage( );

			if ( ! from && null == this.arrowImages[1] )
				this.arrowImages[1] = ToFromArrow.GetToArrowImage( );

			return ! from ? this.arrowImages[1] : this.arrowImages[0];
		}

		#endregion // GetArrowImage

		#region IsDraggingOrResizingActivity

		// SSP 07/20/05 NAS 2005 Vol 3
		// Added IsDraggingOrResizingActivity property.
		//
		/// <summary>
		/// Returns true if an activity is being resized or being dragged around. Default implementation returns false.
		/// </summary>
		protected internal virtual bool IsDraggingOrResizingActivity
		{
			get
			{
				return false;
			}
		} 

		#endregion // IsDraggingOrResizingActivity

		#region ResolveEmbeddableEditorAppearance

		// SSP 8/2/04 UWT555 - Editors IME
		// 
		// Added appearance related params to this method so that the
		// host elements can override the appearance of the editor.
		//
		internal virtual bool ResolveEmbeddableEditorAppearance( object ownerContext, ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			return false;
		}

		#endregion // ResolveEmbeddableEditorAppearance

        #region MinDate

        internal DateTime MinDate
		{
			get
			{
				return UltraScheduleControlBase.GetMinDate( this.CalendarInfo );
			}
		}

		#endregion // MinDate

		#region MaxDate

		internal DateTime MaxDate
		{
			get
			{
				return UltraScheduleControlBase.GetMaxDate( this.CalendarInfo );
			}
		}

		#endregion // MaxDate


		#region GetMinDate

		// SSP 1/28/05 - Used for efficiency
		//
		internal static DateTime GetMinDate( UltraCalendarInfo calendarInfo )
		{
			// SSP 11/14/05 BR07291
			// Use the MinSupportedDateTime of the current culture's calendar since certain
			// cultures support a limited range of dates.
			// 
			DateTime calMinDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

			// The info's minimum is raised to the earliest date the current culture's calendar
			// supports, so dates are never earlier than the culture can show.
			DateTime min = null != calendarInfo ? calendarInfo.MinDate : calMinDate;
			if ( min < calMinDate )
				min = calMinDate;

			return min;
		}

		#endregion // GetMinDate

		#region GetMaxDate

		// SSP 1/28/05 - Used for efficiency
		//
		internal static DateTime GetMaxDate( UltraCalendarInfo calendarInfo )
		{
			// SSP 11/14/05 BR07291
			// Use the MaxSupportedDateTime of the current culture's calendar since certain
			// cultures support a limited range of dates.
			// 
			DateTime calMaxDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime;

			DateTime max = null != calendarInfo ? calendarInfo.MaxDate : calMaxDate;
			// The maximum is pushed to the last moment of its day first, and then capped at the
			// culture calendar's latest supported date.
			max = UltraCalendarInfo.ForceLatestTimeOfDay( max );
			if ( max > calMaxDate )
				max = calMaxDate;

			return max;
		}

		#endregion // GetMaxDate                


		#region GetLogicalDayExtent

		/// <summary>
		/// Returns true if logical start and end dates are returned.
		/// </summary>
		/// <param name="calendarInfo">The CalendarInfo object.</param>
		/// <param name="primaryInterval">Primary interval under which to get the logical day.</param>
		/// <param name="date">Logical day on which to check active sections.</param>
		/// <param name="start">Out parameter. </param>
		/// <param name="end">Out parameter. </param>
		/// <param name="logicalDayOffset">Out parameter.</param>
		/// <param name="logicalDayDuration">Out parameter.</param>
		/// <returns>True if the logical day extent was determined.</returns>
		internal static bool GetLogicalDayExtent( UltraCalendarInfo calendarInfo, DateTimeInterval primaryInterval, 
			DateTime date, out DateTime start, out DateTime end, out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration )
		{
			logicalDayOffset = TimeSpan.Zero;
			logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
			start = date.Date;
			end = UltraCalendarInfo.ForceLatestTimeOfDay( date );

			// The defaults set above are the plain midnight-to-23:59:59 day, so callers always get
			// usable out values. They get them even when the interval has no logical day and false
			// is returned.
			if ( ! primaryInterval.SupportsLogicalDay )
				return false;

			bool retVal  = calendarInfo.GetLogicalDayExtent( date, out start, out end, false );

			if ( retVal )
			{
				logicalDayOffset = calendarInfo.LogicalDayOffset;
				logicalDayDuration = calendarInfo.LogicalDayDuration;

				// Calculate the offset to date so that the start time of the day extent is 
				// based on starting dates of the interval.
				//
				int spanMinutes = (int)primaryInterval.NormalSpan.TotalMinutes;
				TimeSpan offsetSpan = TimeSpan.Zero;
				{
					int minutesToAdd = 0;
					int remainder = 0;
					minutesToAdd = (int)start.Subtract( date.Date ).TotalMinutes;
					// d is the length of one step within the interval. A span smaller than the
					// Interval value makes d zero, and then DivRem would divide by zero.
					int d = spanMinutes / primaryInterval.Interval; 
					Math.DivRem( minutesToAdd, d, out remainder );
					if ( remainder > 0 )
					{
						offsetSpan = TimeSpan.FromMinutes( remainder );
						logicalDayOffset = logicalDayOffset.Add( offsetSpan );
						start = start.Add( offsetSpan );
					}
				}

                // Calculate the duration.
                //
                {
                    int durationMinutes = (int)end.Subtract(start).TotalMinutes;
                    int remainder = 0;
                    Math.DivRem( durationMinutes, spanMinutes, out remainder );
                    if ( remainder > 0 )
                    {
                        offsetSpan = TimeSpan.FromMinutes( remainder );
                        logicalDayDuration = logicalDayDuration.Subtract( offsetSpan );
                        end = end.Subtract( offsetSpan );
                    }
                }

				// If after the adjustment for interval the start is negative then 
				// shift it by a day and add a day to the end.
				//
				if ( logicalDayOffset < TimeSpan.Zero )
				{
					DateTime before = start.AddDays( -1 );
					DateTime beforeEnd = end.AddDays( -1 );
					DateTime after = start.AddDays( 1 );
					DateTime afterEnd = end.AddDays( 1 );
					int dc = date >= before && date <= beforeEnd ? -1 : date >= after && date <= afterEnd ? 1 : 0;
					if ( 0 != dc )
					{
						start = start.AddDays( dc );
						end = end.AddDays( dc );
					}
				}
			}

			return retVal;
		}
		#endregion // GetLogicalDayExtent

        #region ApplicationStylingHelper

        internal static Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties SupportedAppStylingProperties
		{
			get
			{
				return
					SupportedComponentProperties.Appearance |
					Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.BorderStyle |
					SupportedComponentProperties.UseOsThemes |
					SupportedComponentProperties.ViewStyle;
			}
		}

		/// <summary>
		/// Helper method for resolving Border Style from AppStyling.
		/// </summary>
		/// <param name="role">UIRole.</param>
		/// <param name="resolutionOrder">Resolution Order based on the parent component.</param>
		/// <param name="controlValue">The value from the layout.</param>
		/// <param name="ultimateDefaultValue">The default value.</param>
		internal static UIElementBorderStyle GetResolvedBorderStyleHelper( Infragistics.Win.AppStyling.UIRole role, ResolutionOrderInfo resolutionOrder, UIElementBorderStyle controlValue, UIElementBorderStyle ultimateDefaultValue )
		{
			UIElementBorderStyle styleValue = role != null ?
				role.BorderStyle :
				UIElementBorderStyle.Default;

			UIElementBorderStyle finalResolvedValue = UIElementBorderStyle.Default;

			// Border style resolution order: style before, then control value, then style after,
			// then ultimateDefaultValue. Each later step applies only while the value is still
			// Default.
			if ( resolutionOrder.UseStyleBefore )
				finalResolvedValue = styleValue;

			if ( UIElementBorderStyle.Default == finalResolvedValue && resolutionOrder.UseControlInfo )
				finalResolvedValue = controlValue;

			if ( UIElementBorderStyle.Default == finalResolvedValue && resolutionOrder.UseStyleAfter )
				finalResolvedValue = styleValue;

			if ( UIElementBorderStyle.Default == finalResolvedValue )
				finalResolvedValue = ultimateDefaultValue;

			return finalResolvedValue;
		}
        
		/// <summary>
		/// Method for resolving Border Style.
		/// </summary>
		/// <param name="controlValue">The resolved value from the control.  This can be UIElementBorderStyle.Default</param>
		/// <param name="ultimateDefaultValue">The default value.</param>
		internal UIElementBorderStyle GetResolvedControlBorderStyle( UIElementBorderStyle controlValue, UIElementBorderStyle ultimateDefaultValue )
		{
            UltraScheduleControlRoleBase scheduleControlRole = this.ScheduleControlRole;
            Infragistics.Win.AppStyling.UIRole gridRole = this.ControlAreaRole;

			// ScheduleControlRole is used without a null check. This method needs a component role
			// that is an UltraScheduleControlRoleBase.
			return GetResolvedBorderStyleHelper( gridRole, scheduleControlRole.GetResolutionOrderInfo(), controlValue, ultimateDefaultValue );
			}

        #endregion // ApplicationStylingHelper

		#endregion // Behavioral Methods / Services

		#region CalendarInfoAttachedEventArgs

		internal class CalendarInfoAttachedEventArgs : EventArgs
		{
			private UltraCalendarInfo newCalendarInfo;
			private UltraCalendarInfo oldCalendarInfo;

			internal CalendarInfoAttachedEventArgs( UltraCalendarInfo newCalendarInfo, UltraCalendarInfo oldCalendarInfo )
			{
				this.newCalendarInfo = newCalendarInfo;
				this.oldCalendarInfo = oldCalendarInfo;
			}

			internal UltraCalendarInfo New
			{
				get { return this.newCalendarInfo; }
			}

			internal UltraCalendarInfo Old
			{
				get { return this.oldCalendarInfo; }
			}
		}

		#endregion // CalendarInfoAttachedEventArgs

		#region CalendarLookAttachedEventArgs

		internal class CalendarLookAttachedEventArgs : EventArgs
		{
			private UltraCalendarLook newCalendarLook;
			private UltraCalendarLook oldCalendarLook;

			internal CalendarLookAttachedEventArgs( UltraCalendarLook newCalendarLook, UltraCalendarLook oldCalendarLook )
			{
				this.newCalendarLook = newCalendarLook;
				this.oldCalendarLook = oldCalendarLook;
			}

			internal UltraCalendarLook New
			{
				get { return this.newCalendarLook; }
			}

			internal UltraCalendarLook Old
			{
				get { return this.oldCalendarLook; }
			}
		}

		#endregion // CalendarLookAttachedEventArgs
	}

	#endregion // UltraScheduleControlBase
}
