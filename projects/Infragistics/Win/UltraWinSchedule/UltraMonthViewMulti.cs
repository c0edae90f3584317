using System;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	///	Displays multiple calendar months in a specified configuration and allows control of the calendar appearance.
	/// </summary>
	/// <remarks>
	/// <p class="body">The control uses the Appointments, Holidays, and Notes collections in the CalendarInfo object to display a single month for the specified <see cref="CalendarBase.ViewStyle"/> and <see cref="UltraMonthViewMultiBase.MonthDimensions"/>, as well as allowing the end user to navigate to other months. </p>
	/// <p class="body">Day states are accessible through the ActiveDay, <see cref="Day.Activities"/>, AppearanceSelected, PendingIndex, and <see cref="Day.State"/> properties.</p>
	/// <p class="note">Note: Days with Activities will always have the <see cref="Day.State"/> property returning <see cref="DayStates.HasActivity"/>.</p>
	/// <p class="body">Day and Month appearances, including fonts, for selected states are controlled by the Appearance, <see cref="CalendarBase.AlternateMonthAppearance"/>, <see cref="CalendarBase.AlternateMonthDayAppearance"/>, <see cref="CalendarBase.AlternateMonthHeaderAppearance"/>, <see cref="CalendarBase.DayAppearance"/>, <see cref="CalendarBase.DayOfWeekHeaderAppearance"/>, <see cref="CalendarBase.DayWithActivityAppearance"/>, <see cref="CalendarBase.MonthHeaderAppearance"/>, <see cref="CalendarBase.SelectedDayAppearance"/>, and <see cref="CalendarBase.TodayAppearance"/> properties.</p>
	/// <p class="body">Visual representations of <see cref="Appointment"/>, <see cref="Day"/>, <see cref="Holiday"/>, and <see cref="Note"/> instances, Appearance, <see cref="CalendarBase.AppointmentAppearance"/>, <see cref="CalendarBase.AllDayEventAppearance"/>, <see cref="CalendarBase.HolidayAppearance"/>, and <see cref="CalendarBase.NoteAppearance"/> can be controlled through those objects or through the <see cref="UltraCalendarInfo"/> with which they are associated. </p>
	/// <p class="body">For information on assigning an <see cref="UltraCalendarInfo"/>, see <see cref="UltraMonthViewMulti.CalendarInfo"/> documentation.</p>
	/// </remarks>
	[ ToolboxBitmapAttribute(typeof(UltraCalendarInfo), "ToolboxBitmaps.CLR2.UltraMonthViewMulti.png"),
	DefaultEvent("BeforeMonthScroll"),
	DefaultProperty("MonthDimensions"),
	Designer( "Infragistics.Win.UltraWinSchedule.UltraMonthViewMultiDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ) ),
	LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) ),
	UltraLicense( "UltraMonthViewMulti" ),
	LocalizedDescription( "LD_UltraMonthViewMulti" )
	]
	public class UltraMonthViewMulti : UltraMonthViewMultiBase, Infragistics.Shared.IUltraLicensedComponent
	{
		private const bool allowFocusDefault = true;
		private const UIElementBorderStyle borderStyleDefault = UIElementBorderStyle.Inset;
		private const ContentAlignment calendarAlignDefault = ContentAlignment.MiddleCenter;
		private const bool autoAppointmentDialogDefault = false;

		private const int WM_CONTEXTMENU = 0x007B;

		private static readonly object EVENT_BEFOREDISPLAYDAYTOOLTIP = new object();
		private static readonly object EVENT_BEFOREMONTHSCROLL = new object();
		private static readonly object EVENT_AFTERMONTHSCROLL = new object();
		private static readonly object EVENT_VISIBLEMONTHSCHANGED = new object();
		private static readonly object EVENT_BEFOREDISPLAYMONTHPOPUP = new object();
		private static readonly object EVENT_AFTERDISPLAYMONTHPOPUP = new object();
		private static readonly object EVENT_AFTERPERFORMACTION = new object();
		private static readonly object EVENT_BEFOREPERFORMACTION = new object();

		private Infragistics.Shared.UltraLicense license;

		private UltraMonthViewMultiUIElement				controlUIElement;
		private				AppearanceHolder			appearance;
		private bool												allowFocus = allowFocusDefault;
		private UIElementBorderStyle								borderStyle;
		private ContentAlignment									calendarAlign = calendarAlignDefault;
		private MonthViewMultiEventManager							eventManager;
		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings keyActionMappings;
		private Day						oldActiveDay;
		private bool						autoAppointmentDialog;

		private bool selectedDaysInView = true;
		private bool paintPending = false;

		/// <summary>
		///	Occurs before displaying a Day tool tip.
		/// </summary>
	    [LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayDayToolTip")]
	    public event BeforeDisplayDayToolTipEventHandler BeforeDisplayDayToolTip
	    {
	        add
	        {
	            this.Events.AddHandler( UltraMonthViewMulti.EVENT_BEFOREDISPLAYDAYTOOLTIP, value );
	        }
	        remove
	        {
	            this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_BEFOREDISPLAYDAYTOOLTIP, value );
	        }
	    }

		/// <summary>
		///	Occurs before the control scrolls to another month. 
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeMonthScroll")]
        public event BeforeMonthScrollEventHandler BeforeMonthScroll
	    {
	        add
	        {
	            this.Events.AddHandler( UltraMonthViewMulti.EVENT_BEFOREMONTHSCROLL, value );
	        }
	        remove
	        {
	            this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_BEFOREMONTHSCROLL, value );
	        }
	    }

		/// <summary>
		///	Occurs after the control has scrolled to another month.
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_AfterMonthScroll")]
        public event EventHandler AfterMonthScroll
	    {
	        add
	        {
	            this.Events.AddHandler( UltraMonthViewMulti.EVENT_AFTERMONTHSCROLL, value );
	        }
	        remove
	        {
	            this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_AFTERMONTHSCROLL, value );
	        }
	    }

		/// <summary>
		///	Occurs when the set of visible months has changed.
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_VisibleMonthsChanged")]
        public event EventHandler VisibleMonthsChanged
	    {
	        add
	        {
	            this.Events.AddHandler( UltraMonthViewMulti.EVENT_VISIBLEMONTHSCHANGED, value );
	        }
	        remove
	        {
	            this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_VISIBLEMONTHSCHANGED, value );
	        }
	    }

        [LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayMonthPopup")]
        public event BeforeDisplayMonthPopupEventHandler BeforeDisplayMonthPopup
        {
            add
            {
                this.Events.AddHandler( UltraMonthViewMulti.EVENT_BEFOREDISPLAYMONTHPOPUP, value );
            }
            remove
            {
                this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_BEFOREDISPLAYMONTHPOPUP, value );
            }
        }

		/// <summary>
		///	Occurs after displaying the month popup.
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_AfterDisplayMonthPopup")]
        public event AfterDisplayMonthPopupEventHandler AfterDisplayMonthPopup
	    {
	        add
	        {
	            this.Events.AddHandler( UltraMonthViewMulti.EVENT_AFTERDISPLAYMONTHPOPUP, value );
	        }
	        remove
	        {
	            this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_AFTERDISPLAYMONTHPOPUP, value );
	        }
	    }

		/// <summary>
		/// Occurs before showing the default context menu associated with a MonthViewMultiUIElement to allow for customizing or cancelling the context menu display.
		/// </summary>
		[Obsolete("This event is no longer being invoked and will be removed in a future version of control.", false)]
        [LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayContextMenu")]
        public event CancelableUIElementEventHandler BeforeDisplayContextMenu;

		/// <summary>
		/// Occurs after a default context menu associated with a MonthViewMultiUIElement has been shown.
		/// </summary>
		[Obsolete("This event is no longer being invoked and will be removed in a future version of control.", false)]
        [LocalizedDescription("LD_UltraMonthViewMulti_E_AfterDisplayContextMenu")]
        public event UIElementEventHandler AfterDisplayContextMenu;

		/// <summary>
		/// Occurs after the MonthViewMulti has performed an action.
		/// <seealso cref="UltraMonthViewMulti.PerformAction"/>
		/// <seealso cref="UltraMonthViewMulti.PerformKeyAction"/>
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_AfterPerformAction")]
        public event AfterMonthViewMultiPerformActionEventHandler AfterPerformAction
		{
			add
			{
				this.Events.AddHandler( UltraMonthViewMulti.EVENT_AFTERPERFORMACTION, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_AFTERPERFORMACTION, value );
			}
		}

		/// <summary>
		/// Occurs before the MonthViewMulti performs an action.
		/// <seealso cref="UltraMonthViewMulti.PerformAction"/>
		/// <seealso cref="UltraMonthViewMulti.PerformKeyAction"/>
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_E_BeforePerformAction")]
        public event BeforeMonthViewMultiPerformActionEventHandler BeforePerformAction
		{
			add
			{
				this.Events.AddHandler( UltraMonthViewMulti.EVENT_BEFOREPERFORMACTION, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraMonthViewMulti.EVENT_BEFOREPERFORMACTION, value );
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
        public UltraMonthViewMulti() : base()
        {
			this.BackColor = SystemColors.Window;

			// Validate the license
			//
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraMonthViewMulti), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

			this.SetStyle( ControlStyles.StandardDoubleClick, true );

			base.MonthCalendarControl = this;
		}
		#region About
		/// <summary>
		/// Displays product information
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_About")]
		[LocalizedCategory("LC_Design")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ParenthesizePropertyName(true)]
		[DesignOnly(true)]			
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About


		#region License

		/// <summary>
		///	Returns the Infragistics.Shared.UltraLicense associated with the component. This property cannot be set.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license;	}
		}

		#endregion//License

		#region UltraMonthViewMulti Infrastructure

		/// <summary>
		/// Root child element
		/// </summary>
        protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlUIElement == null )
				{
					this.controlUIElement = new UltraMonthViewMultiUIElement( this );
				}

				return this.controlUIElement;
			}
		}


		/// <summary>
		/// Notify when CalendarInfo changes. 
		/// </summary>
		/// <param name="e">Event info</param>
        protected override void CalendarInfoChanged( CalendarInfoChangedEventArgs e )
		{

			base.CalendarInfoChanged( e );

			if ( this.IsDisposed )
				return;

			#region Not Updating

			if ( this.IsUpdating == false )
			{
				Infragistics.Shared.PropChangeInfo enabledInfo  = e.PropChangeInfo.FindPropId( PropertyIds.Enabled );

				if ( enabledInfo != null )
				{
					Type type = enabledInfo.Source.GetType();

					if ( type == typeof( Day ) || type == typeof( Month ) || type == typeof( Week ) || type == typeof( Year ) ||
						type == typeof ( MonthOfYear ) || type == typeof( WeekOfYear ) || type == typeof( DayOfYear ) || type == typeof( DayOfMonth ) 
						|| type == typeof( DayOfWeek ) )
					{
						this.UIElement.Invalidate();
						return;
					}
				} 
			}
            #endregion //Not Updating

			// Only direct changes reach this switch: those with no trigger, or whose trigger has
			// no nested trigger. Changes that come from a sub-object fall through to the
			// per-property handling below.
			if ( e.PropChangeInfo.PropId is PropertyIds && ( ( e.PropChangeInfo.Trigger == null || e.PropChangeInfo.Trigger.Trigger == null ) ) ) 
			{
				#region Check On First PropID

				PropertyIds firstPropId = (PropertyIds)e.PropChangeInfo.PropId;

				switch ( firstPropId )
				{
					// entire control area affected by changes
					case PropertyIds.YearsList:
						// The base MetricsChanged is called directly here, not the override, so
						// VisibleMonths is reset explicitly instead.
						base.MetricsChanged();
						this.AdjustSizeIfPossible();
						this.VisibleMonths.Reset();
						return;					
					case PropertyIds.DaysOfWeek:
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
						return;
						// requested element checks will catch the changes in these lists
					case PropertyIds.DaysOfMonth:
					case PropertyIds.DaysOfYear:
					case PropertyIds.MonthsOfYear:
					case PropertyIds.WeeksOfYear:
						this.UIElement.Invalidate();
						return;
					// all others are handled below
					default:
						break;
				}			

				#endregion //Check On First PropID
			}

			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				#region Check On PropID Only

				PropertyIds propId = (PropertyIds)e.PropChangeInfo.PropId;

				switch ( propId )
				{
                    case PropertyIds.AlternateSelectedDays:
                    // only react to the range that is currently in use
                    case PropertyIds.SelectedDays:
                        // The regular and alternate selection lists are mutually exclusive. Only
                        // the one selected by UseAlternateSelectedDateRanges causes a repaint.
                        if (propId == PropertyIds.SelectedDays && UseAlternateSelectedDateRanges)
                        {
                            break;
                        }

						if ( propId == PropertyIds.AlternateSelectedDays && UseAlternateSelectedDateRanges == false)
						{
							break;
						}

						bool selectedDaysInViewNew = this.AreSelectedDaysInView;
						// A repaint is needed when the selection moves in or out of view, or
						// whenever the selected days are visible.
						if ( selectedDaysInViewNew != this.selectedDaysInView || selectedDaysInViewNew )
						{
							this.selectedDaysInView = selectedDaysInViewNew;
							this.UIElement.Invalidate();

							if ( !(this.IsInitializing || this.IsUpdating ))
							{
								// The first change only marks a paint as pending. A second change
								// before OnPaint clears the flag forces a synchronous Update, so
								// rapid selection changes still show on screen.
								if ( paintPending )
									Update();
								else
									paintPending = true;
							}
						}
						else
						{
							if ( paintPending && !( this.IsInitializing || this.IsUpdating ) )
								Update();
						}

						break;
					case PropertyIds.SelectTypeDay:
						// Clearing the strategy makes the base rebuild it with the new day select
						// type.
						this.SelectionStrategy = null;
						break;
					case PropertyIds.FirstDayOfWeek:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.UIElement.DirtyChildElements();
						break;
					case PropertyIds.MinDate:
					case PropertyIds.MaxDate:
						this.VerifyScrollButtonsEnabled();
						this.UIElement.DirtyChildElements();
						break;
					
					case PropertyIds.DaysOfWeek:
						// if the visible or displayStyle changes, MetricsChanged
						if ( e.PropChangeInfo.FindPropId( PropertyIds.Visible ) != null )
						{
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
							// if the updated long or short descriptions are currently in use, MetricsChanged
						else if ( e.PropChangeInfo.FindPropId( PropertyIds.LongDescription ) != null )
						{
							// A LongDescription change matters only when long captions are shown;
							// ShortDescription is handled the opposite way below.
							if ( this.DayOfWeekCaptionStyle == DayOfWeekCaptionStyle.ShortDescription )
							{
								break;
							}

							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
							// if the updated long or short descriptions are currently in use, MetricsChanged
						else if ( e.PropChangeInfo.FindPropId( PropertyIds.ShortDescription ) != null )
						{
							if ( this.DayOfWeekCaptionStyle != DayOfWeekCaptionStyle.ShortDescription )
							{
								break;
							}

							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
						break;
					case PropertyIds.MonthsOfYear:
						// only the month descriptions affect the metrics
						if ( e.PropChangeInfo.FindPropId( PropertyIds.LongDescription ) == null &&
							e.PropChangeInfo.FindPropId( PropertyIds.ShortDescription ) == null )
						{
							break;
						}

						this.MetricsChanged();
						this.AdjustSizeIfPossible();
						break;
					case PropertyIds.LongDescription:
					case PropertyIds.ShortDescription:
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
						break;
					case PropertyIds.Notes:
					case PropertyIds.Holidays:
					case PropertyIds.Appointments:
                    case PropertyIds.DataBindingsForAppointments:
						this.UIElement.Invalidate();
						break;
					case PropertyIds.WeekRule:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.UIElement.DirtyChildElements();
						break;
					case PropertyIds.ActiveDay:
						if ( null != this.oldActiveDay )
						{
							// The previously active day's element is repainted so its highlight is
							// removed.
							UIElement dayElem = this.UIElement.GetDescendant( typeof( DayUIElement ), this.oldActiveDay );
							if ( null != dayElem )
							{
								dayElem.Invalidate();
							}
						}
						if ( null != this.CalendarInfo.ActiveDay )
						{
							UIElement dayElem = this.UIElement.GetDescendant( typeof( DayUIElement ), this.CalendarInfo.ActiveDay );
							if ( null == dayElem )
							{
								// EnsureVisible is skipped while a BeforeMonthScroll handler is
								// running, so scrolling does not recurse when the handler changes
								// the active day.
								if (!this.EventManager.InProgress(MonthViewMultiEventIds.BeforeMonthScroll))
									this.EnsureVisible( this.CalendarInfo.ActiveDay.Month );
							}
							else
							{
								dayElem.Invalidate();
							}
						}
						// The active day is remembered so the next change can repaint the day it
						// replaced.
						this.oldActiveDay = this.CalendarInfo.ActiveDay;	
						// Notify IAccessible clients
						this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus,  0 );	
						break;
					case PropertyIds.CalendarInfoStreamer:
						// A new streamed CalendarInfo makes the cached pivot and active day
						// invalid, so both are cleared before the full relayout.
						this.PivotItem = null;
						this.oldActiveDay = null;
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.AdjustSizeIfPossible();
						this.UIElement.DirtyChildElements( true );
						break;
					case PropertyIds.Appearance:
					case PropertyIds.Appearances:
					case PropertyIds.YearsList:
					case PropertyIds.MaxSelectedDays:
					case PropertyIds.CalendarLookStreamer:
					default:
						this.MetricsChanged();
						this.UIElement.DirtyChildElements();
						break;
				}				

				#endregion //Check On PropID Only
			}
			#region Updating
			else
			{
				// PropIds that are not PropertyIds have no specific handling, so they cause a full
				// relayout.
				this.MetricsChanged();
				this.UIElement.DirtyChildElements();
			}
			#endregion //Updating
		}


		/// <summary>
		/// Notify when CalendarLook changes. 
		/// </summary>
		/// <param name="e">Event info</param>
        protected override void CalendarLookChanged( CalendarLookChangedEventArgs e )
		{
			base.CalendarLookChanged( e );

			if ( !( e.PropChangeInfo.PropId is PropertyIds ) )
				return;

			// Nothing needs updating while no months are laid out or the control is hidden. This
			// return also keeps VisibleMonths[0] below in range.
			if ( this.VisibleMonths.Count == 0 || this.Visible == false )
				return;

			PropertyIds propId = (PropertyIds)e.PropChangeInfo.PropId;

			switch ( propId )
			{ 
				case PropertyIds.ViewStyle:
					this.MetricsChanged();
					this.AdjustSizeIfPossible();
					break;

				case PropertyIds.AlternateMonthAppearance:
				case PropertyIds.AlternateMonthDayAppearance:
				case PropertyIds.AlternateMonthHeaderAppearance:
					// Alternate appearances are ignored unless they are in use.
					if ( this.UseAlternateMonthAppearances == false )
						return;
					break;
				// these are not displayed by this control
				case PropertyIds.AllDayEventAppearance:
				case PropertyIds.AppointmentAppearance:
				case PropertyIds.HolidayAppearance:
				case PropertyIds.NoteAppearance:
				case PropertyIds.SelectedNoteAppearance:
				case PropertyIds.SelectedAppointmentAppearance:
				case PropertyIds.SelectedHolidayAppearance:
					return;
				// these only invalidate this day's UIElement
				case PropertyIds.TodayAppearance:			
					Day clendarMonthDay 
						= this.CalendarInfo.GetDay( DateTime.Today, true );
					UIElement dayElem = this.UIElement.GetDescendant( typeof( DayUIElement ), clendarMonthDay );

					if ( null != dayElem )
					{
						dayElem.Invalidate();
					}
					return;
				case PropertyIds.TrailingDayAppearance:
					// Trailing days appear only before the first visible month and after the last
					// one, so only those two month elements are repainted.
					if ( this.TrailingDaysVisible == false )
						return;
					// invalidate first month
					UIElement monthElem = VisibleMonths[0].UIElement;
					if ( null != monthElem )
						monthElem.Invalidate();
					// invalidate last month
					if ( this.VisibleMonths.Count > 0 )
					{
						monthElem = VisibleMonths[this.VisibleMonths.Count-1].UIElement;
						if ( null != monthElem )
							monthElem.Invalidate();
					}
					return;
				default:
					break;
			}

			// changes to the month header appearances may affect the layout
			if ( propId == PropertyIds.MonthHeaderAppearance ||
				propId == PropertyIds.AlternateMonthHeaderAppearance ||
				propId == PropertyIds.YearLook ||
				propId == PropertyIds.MonthsOfYearLook )
			{
				PropChangeInfo changeInfo = e.PropChangeInfo.FindPropId( PropertyIds.MonthHeaderAppearance );			
			
				if ( null == changeInfo )
				{
					// An alternate header change counts as a header change in its own right.
					// Otherwise only HeaderAppearance changes whose source is a MonthLook count.
					if ( PropertyIds.AlternateMonthHeaderAppearance == (PropertyIds)e.PropChangeInfo.PropId )
					{
						changeInfo = e.PropChangeInfo;
					}
					else
					{
						changeInfo = e.PropChangeInfo.FindPropId( PropertyIds.HeaderAppearance );
						if ( null == changeInfo || changeInfo.Source.GetType() != typeof( MonthLook ) )
						{
							changeInfo = null;
						}
					}
				}

				if ( null != changeInfo )
				{
					// A header change with no underlying trigger, such as a whole appearance being
					// replaced, is treated as a layout change. Otherwise only alignment or image
					// changes relayout; other appearance changes only repaint.
					changeInfo = changeInfo.Trigger;

					if ( 
						null == changeInfo ||
						null != changeInfo.FindPropId( AppearancePropIds.TextHAlign ) ||
						null != changeInfo.FindPropId( AppearancePropIds.TextVAlign ) ||
						null != changeInfo.FindPropId( AppearancePropIds.Image ) ||
						null != changeInfo.FindPropId( AppearancePropIds.ImageHAlign ) ||
						null != changeInfo.FindPropId( AppearancePropIds.ImageVAlign )
						)
					{
						this.MetricsChanged();
						this.UIElement.DirtyChildElements();
						return;
					}
				}
			}

			this.UIElement.Invalidate();
		}


		/// <summary>
		/// Called when a property of an object on which we are listening triggers the 
		/// PropertyChange event.
		/// </summary>
		/// <param name="propChangeInfo">Object that contains information about the change. 
		/// Specifically, it contains the object whose property changed, the object that raised
		/// the event and the reference to the next PropChangeInfo for each object that
		/// tunnelled the event all the way to the object being listened to.</param>
		/// <remarks>
		/// This is used to detect when the underlying object (such as a font object) 
		/// changes so we can notify our own listeners of a property change (such as 
		/// the Font property).
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// If the control is not initialized return.
			//
			if ( false == this.Created )
				return;

			this.UIElement.Invalidate();

			// If the control's own appearance changed, check whether the metrics are affected
			if ( this.HasAppearance && propChangeInfo.Source == this.appearance.RootAppearance )
			{
				PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

				bool metricsChanged = false;
				if ( trigger.PropId is FontDataPropIds )
				{
					FontDataPropIds fontPropId = (FontDataPropIds)trigger.PropId;
					if ( fontPropId == FontDataPropIds.Name || fontPropId == FontDataPropIds.SizeInPoints )
						metricsChanged = true;
				}
				else if ( ( trigger.PropId is AppearancePropIds) && ( AppearancePropIds)trigger.PropId == AppearancePropIds.FontData )
					metricsChanged = true;
				// keep the control's back color in sync
				else  if ( (trigger.PropId is AppearancePropIds ) && ( AppearancePropIds)trigger.PropId == AppearancePropIds.BackColor )
					this.BackColor = this.Appearance.BackColor;

				// If the Metrics Changed, we have to call UpdateLayout
				//
				if ( metricsChanged )
				{
					this.MetricsChanged();
					this.AdjustSizeIfPossible();
				}
			}

			// this call will send out the PropChange notifications to the action
			// listeners
			base.OnSubObjectPropChanged( propChangeInfo );

			object source = propChangeInfo.Source;

			if ( this.HasAppearance && ( source == this.appearance.RootAppearance ) )
				this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
			else if ( this.HasMonthPopupAppearance && ( source == this.MonthPopupRootAppearance ) )
				this.NotifyPropChange( PropertyIds.MonthPopupAppearance, propChangeInfo );
			else if ( this.HasScrollButtonAppearance && ( source == this.ScrollButtonRootAppearance ) )
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChangeInfo );
			else if ( source == this.Appearances )
				this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
		}


		/// <summary>
		/// Performs setup action when a new CalendarInfo is attached. 
		/// </summary>
		/// <param name="newInfo">New CalendarInfo</param>
		/// <param name="oldInfo">Old CalendarInfo (usually null)</param>
        protected override void OnCalendarInfoAttach( UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo )
		{
			base.OnCalendarInfoAttach( newInfo, oldInfo );

			// Keep oldActiveDay in step with the new info so the first ActiveDay change repaints
			// the correct previous day.
			if ( null != newInfo )
				this.oldActiveDay = this.CalendarInfo.ActiveDay;
			else
				this.oldActiveDay = null;

			if ( null == newInfo )
				return;

			this.MetricsChanged( );
			this.VisibleMonths.Reset();

			AdjustSizeIfPossible();
		}


		/// <summary>
		/// Performs setup action when a new CalendarLook is attached. 
		/// </summary>
		/// <param name="newLook">New CalendarLook</param>
		/// <param name="oldLook">Old CalendarLook (usually null)</param>
		protected override void OnCalendarLookAttach
			( UltraCalendarLook newLook, UltraCalendarLook oldLook )
		{
			base.OnCalendarLookAttach( newLook, oldLook );

			this.UIElement.Invalidate();
		}


		/// <summary>
		/// Determines if the control should receive focus when scrolling months. 
		/// </summary>
		/// <returns>True if focus should be granted to the control, else false.</returns>
		protected override bool ShouldCalendarReceiveFocus()
		{
			return this.AllowFocus && this.CanFocus && !this.Focused;
		}


		/// <summary>
		/// Recalculates metrics when changes occur that require layout recalculations. 
		/// </summary>
		protected override void MetricsChanged()
		{
			Size oldSize = this.MonthDimensionsResolved;

			base.MetricsChanged();

			// A change in grid dimensions means the set of visible months is different, so they
			// are rebuilt; otherwise a repaint is enough.
			if ( oldSize != this.MonthDimensionsResolved )
			{
				this.VisibleMonths.Reset();
			}
			else
			{
				UIElement elem = this.UIElement;

				if ( null != elem )
				{
					elem.Invalidate( false);
				}
			}
		}


		/// <summary>
		/// Adjusts the Control size according to the ResizeMode and other properties. 
		/// </summary>
		protected override void AdjustSizeIfPossible()
		{
			if ( this.ResizeMode == ResizeMode.SizeToCalendar )
			{
				// The Size setter goes through SetBoundsCore, which snaps the control to whole
				// months.
				base.Size = this.MonthSizeInfo.SizeToShowAllMonths;
			}
			

			this.UIElement.DirtyChildElements( true );
		}


		/// <summary>
		/// Invalidates the UIElement contained in the control, causing a redraw. 
		/// </summary>
		protected override void InvalidateCalendarControlUIElement()
		{
			this.UIElement.Invalidate();
		}


		/// <summary>
		/// Dirties the child elements of the control. 
		/// </summary>
		protected override void DirtyCalendarElements()
		{
			this.UIElement.DirtyChildElements();
		}


		/// <summary>
		/// Sets position of the Month Calendar on the Control. 
		/// </summary>
		private void AdjustCalendarPosition()
		{
			// get the MonthAreaUIElement
			//
			MonthAreaUIElement monthArea = (MonthAreaUIElement)this.UIElement.GetDescendant( typeof( MonthAreaUIElement ) );

			if ( null == monthArea || null == monthArea.Parent )
			{
				return;
			}

			Rectangle	rcClient	= monthArea.Parent.RectInsideBorders;
			Rectangle	rcAlign		= monthArea.Rect;
			Rectangle   oldRect     = monthArea.Rect;

			// The month area is moved as a unit inside the parent's border rectangle. Every
			// sibling is offset by the same delta so the scroll buttons and headers stay attached
			// to their months.
			HAlign hAlign = default( HAlign );
			VAlign vAlign = default( VAlign );
			AppearanceData.HVAlignFromContentAlignment( this.calendarAlign, ref hAlign, ref vAlign );
			
			DrawUtility.AdjustHAlign ( hAlign,	ref rcAlign, rcClient );
			DrawUtility.AdjustVAlign ( vAlign,	ref rcAlign, rcClient );

			// Adjust elements coordenates
			foreach (UIElement element in monthArea.Parent.ChildElements )
				element.Offset( rcAlign.Location.X-oldRect.Location.X, rcAlign.Location.Y-oldRect.Location.Y, true );
		
			// Dirty only what is needed
			//
			monthArea.Parent.Invalidate();
		}


		/// <summary>
		/// Determines which border style to use for the Calendar area. 
		/// </summary>
		/// <returns>The UIElementBorderStyle</returns>
		protected override	UIElementBorderStyle	CalendarControlBorderStyleResolved() 
		{
			return this.BorderStyleResolved;
		}

		/// <summary>
		/// Determines whether the scroll buttons are enabled. Overriden for proper implementation
		/// </summary>
		protected override void VerifyScrollButtonsEnabled()
		{
			this.VerifyScrollButtonsEnabledHelper( this.ControlUIElement );
		}
		/// <summary>
		/// Retrieves the CalendarControlUIElement of the UltraMonthViewMulti. 
		/// </summary>
		/// <returns>The ControlUIElementBase</returns>
		internal protected override ControlUIElementBase CalendarControlUIElement()
		{
			return this.ControlUIElement;
		}


		/// <summary>
		/// Merges the Calendar's resolved appearance with the stored appearance. 
		/// </summary>
		/// <param name="appearance">The base appearance</param>
		/// <param name="requestedProps">Flags to indicate which props are requested and will be resolved</param>
		protected internal override void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// Must be overriden so that embeddable editors function properly
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="fullyResolveFonts"></param>
		internal void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool fullyResolveFonts)
		{
			UltraMonthViewMultiRole role = this.ComponentRole as UltraMonthViewMultiRole;

			// Resolution order: style before, then the control appearance, then style after.
			// Properties set by an earlier step are not overwritten by a later one. Without a
			// role, only the control appearance is used.
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole roleSpecific = null;
			// Try to default to the normal state since that is what we always resolved to before.
			RoleState roleState = RoleState.Normal;

			if (role != null)
			{
				ResolutionOrderInfo roleResolutionOrder = role.GetResolutionOrderInfo();
				useStyleBefore = roleResolutionOrder.UseStyleBefore;
				useControlInfo = roleResolutionOrder.UseControlInfo;
				useStyleAfter = roleResolutionOrder.UseStyleAfter;

				roleSpecific = role.GetRole(MonthViewMultiApplicationStylingRole.MonthViewMultiControlArea);
			}

			if (useStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(roleSpecific, roleState, ref appearance, ref requestedProps);

			if (useControlInfo && this.HasAppearance)
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if (useStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(roleSpecific, roleState, ref appearance, ref requestedProps);

			// Font defaults from Control.Font are applied only when asked. InitializeFontOverride
			// passes false so it can tell whether anything actually resolved a font.
			if ( fullyResolveFonts )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontDataSizeInPoints) && (requestedProps & AppearancePropFlags.FontDataSizeInPoints) != 0)
				{
					appearance.FontData.SizeInPoints = this.Font.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontDataSizeInPoints;
				}
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName) && (requestedProps & AppearancePropFlags.FontName) != 0)
				{
					appearance.FontData.Name = this.Font.Name;
					requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}
			}

			if ((!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) && (requestedProps & AppearancePropFlags.BackColor) > 0 )
			{
				appearance.BackColor = this.BackColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
            if ((!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor)) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
            {
				appearance.ForeColor = this.ForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
            if ((!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor)) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
            {
				// When nothing else sets BorderColor, it defaults to ForeColor rather than to a
				// separate border color.
				appearance.BorderColor = this.ForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ((!appearance.HasPropertyBeenSet(AppearancePropFlags.Image)) && (requestedProps & AppearancePropFlags.Image) > 0 )
			{
				appearance.ImageBackground = this.BackgroundImage;
				requestedProps = requestedProps & ~AppearancePropFlags.Image;
			}
		}

		/// <summary>
		/// Initializes the font when an embedded editor initializes. This function enforces the 
		/// correct behavior of the embedded editors which depend on the font being set. The base
		/// implementation bases it's font on the <see cref="Control.Font"/>, but here we enforce the 
		/// correct behavior by checking the resolved appearance. 
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> for the element whose font is 
		/// to be initialized.</param>
		protected internal override void InitializeFontOverride(ref AppearanceData appearance)
		{
			bool fontNameSet = appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.FontName);
			bool fontSizeSet = appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.FontDataSizeInPoints);

			if(appearance.HasFontData)
			{
				appearance.FontData.Name = null;
				appearance.FontData.SizeInPoints = 0;
			}
			
			AppearancePropFlags requestedProps = AppearancePropFlags.FontName | AppearancePropFlags.FontDataSizeInPoints;
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps, false);

			// When the caller had set neither a font name nor a size, the fields stay as
			// resolution left them, and Control.Font is not applied.
			if (!(fontNameSet || fontSizeSet))
				return;

			if (requestedProps != 0)
			{
				if((requestedProps & AppearancePropFlags.FontName) != 0)
				{
					requestedProps &=  ~AppearancePropFlags.FontName;
					appearance.FontData.Name = this.Font.Name;
				}
				
				if ((requestedProps & AppearancePropFlags.FontDataSizeInPoints) != 0)
				{
					requestedProps &=  ~AppearancePropFlags.FontDataSizeInPoints;
					appearance.FontData.SizeInPoints = this.Font.SizeInPoints;

				}		
			}
		}

		/// <summary>
		/// Maintains tooltip information about the day under the cursor. 
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MonthViewMultiEventManager EventManager 
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new MonthViewMultiEventManager( this );

				return this.eventManager;
			}
		}


		/// <summary>
		/// Returns or sets a value indicating whether the control can receive focus. 
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_AllowFocus")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowFocus
		{
			get
			{
				return this.allowFocus;
			}
			
			set
			{
				if (value != this.allowFocus)
				{
					this.allowFocus = value;

				    // Use the ControlStyles.Selectable flag instead of CanFocus
				    // since CanFocus tests whether the control is contained by another
				    // control.
				    this.SetStyle( ControlStyles.Selectable, value );

					this.UpdateStyles();
					this.NotifyPropChange( PropertyIds.AllowFocus );
				}
			}
		}


		protected bool ShouldSerializeAllowFocus()
		{
			return this.allowFocus != true;
		}


		
		/// <summary>
		/// Resets to the default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		public void ResetAllowFocus()
		{
			this.AllowFocus = true;
		}


		/// <summary>
		/// Returns or sets the appearance assigned to the control. 
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new AppearanceHolder();

					this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Make sure the holders collection is set properly since the user can
				// get the object without setting it first.
				this.appearance.Collection = this.Appearances;
				return this.appearance.Appearance;
			}
			set
			{
				// A value that is already assigned causes no notification, unless the holder has
				// no appearance yet.
				if ( null == this.appearance ||
					// Only update the appearance if they are different
					false == this.appearance.HasAppearance ||
					value != this.appearance.Appearance )
				{
					if ( null == this.appearance )
					{
						this.appearance = new AppearanceHolder();

						this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// Make sure the holders collection is set properly.
					this.appearance.Collection = this.Appearances;

					this.appearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Determines if there is a valid Appearance object (read only).
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				return ( null != this.appearance ) && this.appearance.HasAppearance ;
			}
		}

		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the respective object to its default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearance.Reset();

				// sync up control backcolor
				this.BackColor = this.Appearance.BackColor;

				this.UIElement.Invalidate();
				this.MetricsChanged();
				this.AdjustSizeIfPossible();
			}
		}		
		
		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to Default, the ui element uses the border style dictated by the ViewStyle. However, when set to <see cref="UIElementBorderStyle.None"/>, no border or 3D effect will be displayed.</p>
		/// <p class="body">Resolution order for BorderStyle of Calendar: <b>BorderStyle > CalendarLook.Appearance>Control</b></p>
		/// </remarks>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.borderStyle;
			}

			set
			{
				if ( this.borderStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new ArgumentException();

					this.borderStyle = value;

					MetricsChanged();
					AdjustSizeIfPossible();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}



		protected bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		
		/// <summary>
		/// Returns the resolved border style for the MonthViewMulti.
		/// </summary>
		///<remarks>
		///<p class="body">The resolution order for this property is determined by the value of the BorderStyle property. If the value of BorderStyle is not Default, its value will be returned. Otherwise, the value of the Appearance object's BorderStyle property will be returned.</p>
		///</remarks>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_BorderStyleResolved")]
		[EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				ViewStyle viewStyleResolved = this.ViewStyleResolved;
				UIElementBorderStyle BorderStyleDefaultResolution;

				// Any ViewStyle other than Standard defaults to no border; Standard defaults to
				// Inset.
				if( viewStyleResolved != ViewStyle.Standard )
					BorderStyleDefaultResolution = UIElementBorderStyle.None;
				else
					BorderStyleDefaultResolution = borderStyleDefault;

				return GetResolvedControlBorderStyle(this.BorderStyle, BorderStyleDefaultResolution);
			}
		}

		#endregion BorderStyle

		#region CalendarAlign

		/// <summary>
		/// Aligns the calendar within the area available to the control when the <see cref="UltraMonthViewMulti.ResizeMode"/> property is set to a setting other than <see cref="ResizeMode.SizeToCalendar"/>.
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_CalendarAlign")]
		[LocalizedCategory("LC_Appearance")]
		public ContentAlignment CalendarAlign
		{
			get
			{
				return this.calendarAlign; 
			}
			
			set
			{
				if ( value != this.calendarAlign )
				{
					if ( ! Enum.IsDefined ( typeof ( ContentAlignment), value ) )
						throw new ArgumentException();
					
					this.calendarAlign = value;

					// Realignment applies only to modes where the control can be larger than the
					// calendar. SizeToCalendar leaves no spare space to align in.
					if (this.ResizeMode == ResizeMode.BaseOnControlSize ||
						this.ResizeMode == ResizeMode.UseMonthDimensions)
						this.AdjustCalendarPosition();

					this.NotifyPropChange( PropertyIds.CalendarAlign );
				}
			}
		}


		protected bool ShouldSerializeCalendarAlign()
		{
			return ContentAlignment.MiddleCenter != this.calendarAlign;
		}


		/// <summary>
		/// Resets the CalendarAlign property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCalendarAlign()
		{
			this.CalendarAlign = ContentAlignment.MiddleCenter;
		}

		#endregion CalendarAlign

		/// <summary>
		/// Determines the resizing strategy used by UltraMonthViewMulti. 
		/// </summary>
        [LocalizedDescription("LD_UltraMonthViewMulti_P_ResizeMode")]
		[LocalizedCategory("LC_Behavior")]
		public ResizeMode ResizeMode
		{
			get
			{
				return this.resizeModeValue; 
			}
			
			set
			{
				if ( value != this.resizeModeValue )
				{
					if ( ! Enum.IsDefined ( typeof ( ResizeMode ), value ) )
						throw new ArgumentException();
					
					this.resizeModeValue = value;

					// A new mode changes how many months fit, so metrics are measured first, then
					// the months are rebuilt, then the control is resized.
					MetricsChanged();
					this.VisibleMonths.Reset();
					AdjustSizeIfPossible();
					
					this.NotifyPropChange( PropertyIds.ResizeMode );
				}
			}
		}


		protected bool ShouldSerializeResizeMode()
		{
			return ResizeMode.SizeToCalendar != this.resizeModeValue;
		}


		/// <summary>
		/// Resets the ResizeMode property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetResizeMode()
		{
			this.ResizeMode = ResizeMode.SizeToCalendar;
		}


		/// <summary>
		/// Returns a reference to the control's root child UIElement.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraMonthViewMultiUIElement UIElement
		{
			get
			{
				return (UltraMonthViewMultiUIElement)this.ControlUIElement;
			}
		}


		/// <summary>
		///	Returns the current control state which determins how some keyboard input is processed.
		/// </summary>
		///	<remarks>
		///	<p class="body">This property is useful for classes deriving from the UltraMonthViewMulti and overriding the <see cref="UltraMonthViewMulti.PerformAction" /> method to provide their own key mapping.</p>
		///	</remarks>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MonthViewMultiState CurrentState
		{
			get
			{
				MonthViewMultiState thisState = 0;

				if (DropDownManager.IsDroppedDown(this))
					thisState |= MonthViewMultiState.MonthPopupDisplayed;

				bool displayed = this.VisibleMonths.Count > 0;

				if ( displayed )
					thisState |= MonthViewMultiState.VisibleMonths;
				
				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				// CalendarInfo is read here without a null check.
				if ( null != calendarInfo.ActiveDay )
					thisState |= MonthViewMultiState.ActiveDay;

				return thisState;
			}
		}

		/// <summary>
		/// Returns the KeyActionMappings collection which can be used to customize what keyboard actions the control will respond to. By default, all key mappings are performed.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings ) 
					this.keyActionMappings = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings(); 
				return this.keyActionMappings;
			}
		}

		#region AutoAppointmentDialog
		/// <summary>
		/// Returns or sets a flag indicating whether an <see cref="Appointment"/> will be shown in the default <see cref="AppointmentDialog"/> when that appointment has been newly initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_AutoAppointmentDialog")]
		[LocalizedCategory("LC_Behavior")]		
		[DefaultValue(false)]
        public bool AutoAppointmentDialog
		{
			get { return this.autoAppointmentDialog; }
			set
			{
				if ( value == this.autoAppointmentDialog )
					return;

				this.autoAppointmentDialog = value;

				this.NotifyPropChange( PropertyIds.AutoAppointmentDialog );
			}
		}
		#endregion //AutoAppointmentDialog

		/// <summary>
		/// Calculates size needed to display the specified number of rows and columns
		/// </summary>
		/// <remarks>
		/// <p class="body">This method calculates the <see cref="MonthSizeInfo"/> for the rowCount and colCount specified as well as the existing properties currently set for the control. It does not apply the newly determined <see cref="MonthSizeInfo"/> to the existing control.</p>
		/// </remarks>
		/// <param name="columns">Number of columns to display</param>
		/// <param name="rows">Number of rows to display</param>
		/// <returns>Size of control</returns>
		public Size GetControlSize( int columns, int rows )
		{
			return this.MonthSizeInfo.GetPotentialControlSize( columns, rows, this.DayOfWeekDisplayStyle, this.ResizeMode,
				this.BorderStyleResolved, this.BorderStyleCalendarResolved );
		}


		/// <summary>
		///	Returns the control size for the specified combination of properties and dimensions. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This method returns the suggested size of the UltraMonthViewMulti based on the parameters provided without changing the state of the UltraMonthViewMulti instance.</p>
		/// </remarks>
		/// <param name="columns">The number of columns to display</param>
		/// <param name="rows">The number of rows to display</param>
		/// <param name="dayOfWeekDisplayStyle">The DisplayStyle of the dayOfWeek captions</param>
		/// <param name="resizeMode">The ResizeMode of the specified control instance</param>
		/// <param name="borderStyleControl">The BorderStyle of the control</param>
		/// <param name="borderStyleCalendar">The BorderStyle of the control's calendar area</param>
		/// <returns>The size of the date calendar based on the specified parameters</returns>
		public Size GetControlSize( int columns, int rows, DayOfWeekDisplayStyle dayOfWeekDisplayStyle, ResizeMode resizeMode, UIElementBorderStyle borderStyleControl, UIElementBorderStyle borderStyleCalendar )
		{
			return this.MonthSizeInfo.GetPotentialControlSize( columns, rows, dayOfWeekDisplayStyle, resizeMode, borderStyleControl, borderStyleCalendar );
		}

		/// <summary>
		/// Returns a Day object at the specified point within a VisibleMonth.
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <returns>A Day.</returns>
		public Day GetDayFromPoint( int x, int y )
		{
			return this.InternalGetDayFromPoint( new Point( x, y ), this.ControlUIElement  );
		}


		/// <summary>
		/// Returns a Day object at the specified point.
		/// </summary>
		/// <param name="point">Location to test</param>
		/// <returns>A Day or null</returns>
		public Day GetDayFromPoint( System.Drawing.Point point )
		{
			return this.InternalGetDayFromPoint( point, this.ControlUIElement );
		}


		/// <summary>
		/// Scrolls the UltraMonthViewMulti the specified number of months.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the specified number of months is negative, then the UltraMonthViewMulti scrolls to previous months. Conversely, a positive value causes the UltraMonthViewMulti to scroll ahead to subsequent months.</p>
		/// </remarks>
		/// <param name="numberOfMonths">Number of months to scroll</param>
		public void Scroll( int numberOfMonths )
		{
			this.InternalScroll( numberOfMonths );
		}


		/// <summary>
		/// Performs an action with the specified action code.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method can also be invoked by pressing a key mapped to the <see cref="MonthViewMultiAction"/> in the <see cref="Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings"/> collection.</p>
		/// </remarks>
		/// <param name="actionCode">Action to perform</param>
		/// <returns>True if action was performed, False otherwise.</returns>
		public virtual bool PerformAction( Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction actionCode)
		{
			return this.PerformKeyAction( actionCode, false, false );
		}


		/// <summary>
		/// Performs the action associated with the specified MonthViewMultiAction and modifier key arguments.
		/// </summary>
		/// <param name="actionCode">The MonthViewMultiAction associated with the desired action, e.g., <b>LastVisibleDay</b>.</param>
		/// <param name="shift">Boolean value indicating whether the shift key or no key was pressed.</param>
		/// <param name="control">Boolean value indicating whether the control key or no key was pressed.</param>
		/// <returns>Returns a Boolean value indicating whether the key was handled.</returns>
		public virtual bool PerformKeyAction( Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction actionCode, bool shift, bool control)
		{
			// Mappings can restrict an action to certain states, such as an active day existing. A
			// disallowed action fires no events and returns false.
			if (!this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) )
				return false;

			BeforeMonthViewMultiPerformActionEventArgs keyActionEventArgs = new BeforeMonthViewMultiPerformActionEventArgs(actionCode);
			OnBeforePerformAction(keyActionEventArgs);
	
			if (keyActionEventArgs.Cancel)
				return false;
			
			// AfterPerformAction is raised even when the helper returns false. It is skipped only
			// when the mapping disallows the action or a Before handler cancels it.
			bool retVal = PerformKeyActionHelper(actionCode, shift, control);

			AfterMonthViewMultiPerformActionEventArgs postKeyActionEventArgs = new AfterMonthViewMultiPerformActionEventArgs(actionCode);
			OnAfterPerformAction(postKeyActionEventArgs);

			return retVal;
		}

		private bool PerformKeyActionHelper( Infragistics.Win.UltraWinSchedule.MonthViewMulti.MonthViewMultiAction actionCode, bool shift, bool control)
		{
			// Map the Action code from the KeyActionMapping into a MonthCalendarAction code that can
			// be passed to the base class's PerformCalendarAction method
			//
			switch ( actionCode )
			{
				case MonthViewMultiAction.FirstVisibleDayKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.FirstVisibleDayKeepSelection, shift, control );
				case MonthViewMultiAction.FirstVisibleDay:
					return PerformCalendarAction( MonthCalendarAction.FirstVisibleDay, shift, control );
				case MonthViewMultiAction.LastVisibleDayKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.LastVisibleDayKeepSelection, shift, control );
				case MonthViewMultiAction.LastVisibleDay:
					return PerformCalendarAction( MonthCalendarAction.LastVisibleDay, shift, control );

				case MonthViewMultiAction.FirstDayOfMonth:
					return PerformCalendarAction( MonthCalendarAction.FirstDayOfMonth, shift, control );
				case MonthViewMultiAction.FirstDayOfMonthKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.FirstDayOfMonthKeepSelection, shift, control );
				case MonthViewMultiAction.LastDayOfMonth:
					return PerformCalendarAction( MonthCalendarAction.LastDayOfMonth, shift, control );
				case MonthViewMultiAction.LastDayOfMonthKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.LastDayOfMonthKeepSelection, shift, control );

				case MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection, shift, control );
				case MonthViewMultiAction.FirstVisibleDayOfWeek:
					return PerformCalendarAction( MonthCalendarAction.FirstVisibleDayOfWeek, shift, control );
				case MonthViewMultiAction.LastVisibleDayOfWeek:
					return PerformCalendarAction( MonthCalendarAction.LastVisibleDayOfWeek, shift, control );
				case MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.LastVisibleDayOfWeekKeepSelection, shift, control );

				case MonthViewMultiAction.PreviousControl:
					return PerformCalendarAction( MonthCalendarAction.PreviousControl, shift, control );
				case MonthViewMultiAction.NextControl:
					return PerformCalendarAction( MonthCalendarAction.NextControl, shift, control );
				case MonthViewMultiAction.PreviousDayKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.PreviousDayKeepSelection, shift, control );
				case MonthViewMultiAction.NextDayKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.NextDayKeepSelection , shift, control);
				case MonthViewMultiAction.PreviousDay:
					return PerformCalendarAction( MonthCalendarAction.PreviousDay, shift, control );
				case MonthViewMultiAction.NextDay:
					return PerformCalendarAction( MonthCalendarAction.NextDay, shift, control );
				case MonthViewMultiAction.SameDayInPreviousWeekKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.SameDayInPreviousWeekKeepSelection, shift, control );
				case MonthViewMultiAction.SameDayInPreviousWeek:
					return PerformCalendarAction( MonthCalendarAction.SameDayInPreviousWeek, shift, control );
				case MonthViewMultiAction.SameDayInNextWeek:
					return PerformCalendarAction( MonthCalendarAction.SameDayInNextWeek, shift, control );
				case MonthViewMultiAction.SameDayInNextWeekKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.SameDayInNextWeekKeepSelection, shift, control );

				case MonthViewMultiAction.ScrollPrevious:
					return PerformCalendarAction( MonthCalendarAction.ScrollPrevious, shift, control );
				case MonthViewMultiAction.ScrollNext:
					return PerformCalendarAction( MonthCalendarAction.ScrollNext, shift, control );

				case MonthViewMultiAction.SameDayInPreviousMonth:
					return PerformCalendarAction( MonthCalendarAction.SameDayInPreviousMonth, shift, control );
				case MonthViewMultiAction.SameDayInPreviousMonthKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.SameDayInPreviousMonthKeepSelection, shift, control );
				case MonthViewMultiAction.SameDayInNextMonth:
					return PerformCalendarAction( MonthCalendarAction.SameDayInNextMonth, shift, control );
				case MonthViewMultiAction.SameDayInNextMonthKeepSelection:
					return PerformCalendarAction( MonthCalendarAction.SameDayInNextMonthKeepSelection, shift, control );
				case MonthViewMultiAction.CloseMonthPopup:
					return PerformCalendarAction( MonthCalendarAction.CloseMonthPopup, shift, control );
				case MonthViewMultiAction.ToggleDaySelection:
					return PerformCalendarAction( MonthCalendarAction.ToggleDaySelection, shift, control );

				// all other actions will never be mapped to this control
				default:
					return false;
			}
		}


		/// <summary>
		/// Ensures the specified month is visible and will scroll to it if the currently visible months do not already display it.
		/// </summary>
		/// <param name="month">The Month to make visible.</param>
		public virtual void EnsureVisible(Month month)
		{
			this.InternalEnsureVisible( month );
		}


		/// <summary>
		/// Returns a VisibleMonth object at the specified point.
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <returns>A VisibleMonth or null.</returns>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth GetMonthFromPoint( int x, int y )
		{
			return this.GetMonthFromPoint( new Point( x, y ) );
		}


		/// <summary>
		/// Returns a VisibleMonth object at the specified point.
		/// </summary>
		/// <param name="point">Location to test</param>
		/// <returns>A VisibleMonth or null.</returns>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth GetMonthFromPoint( System.Drawing.Point point)
		{
			VisibleMonth month = null;

			UIElement elem = this.ControlUIElement.ElementFromPoint( point );

			if ( null != elem )
			{
				object context = elem.GetContext( typeof ( VisibleMonth ), true );
				month = context as VisibleMonth;
			}

			return month;
		}


		#endregion UltraMonthViewMulti Infrastructure

		#region CalendarControlBase Overrides

		/// <summary>
		/// Performs setup actions after all objects in the control are initialized. 
		/// </summary>
		protected override	void OnEndInit()
		{
			base.OnEndInit();

			if ( this.ResizeMode == ResizeMode.SizeToCalendar )
				AdjustSizeIfPossible();
			if (this.HasAppearance)
				this.BackColor = this.Appearance.BackColor;
		}

		#endregion CalendarControlBase Overrides

		#region Event Firing Methods
		/// <summary>
		/// Fires the BeforeDisplayDayToolTip event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
			// See if the any listeners have been attached
			//
			BeforeDisplayDayToolTipEventHandler eHandler = (BeforeDisplayDayToolTipEventHandler)this.Events[UltraMonthViewMulti.EVENT_BEFOREDISPLAYDAYTOOLTIP];
			if (eHandler == null)
				return;

			// CanFireEvent lets the event manager suppress an event, for example while one is
			// already in progress. The in-progress count is always decremented in finally, even
			// when a handler throws.
			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.BeforeDisplayDayToolTip))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeDisplayDayToolTip);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeDisplayDayToolTip);
			}
		}

		/// <summary>
		/// Fires the BeforeMonthScroll event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
			// See if the any listeners have been attached
			//
			BeforeMonthScrollEventHandler eHandler = (BeforeMonthScrollEventHandler)this.Events[UltraMonthViewMulti.EVENT_BEFOREMONTHSCROLL];
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.BeforeMonthScroll))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeMonthScroll);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeMonthScroll);
			}
		}


		/// <summary>
		/// Fires the AfterMonthScroll event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnAfterMonthScroll(System.EventArgs e)
		{
			// See if the any listeners have been attached
			//
			EventHandler eHandler = (EventHandler)this.Events[UltraMonthViewMulti.EVENT_AFTERMONTHSCROLL];
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.AfterMonthScroll))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.AfterMonthScroll);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.AfterMonthScroll);
			}
		}

		/// <summary>
		/// Fires the VisibleMonthsChanged event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnVisibleMonthsChanged(System.EventArgs e)
		{
			// Do not fire the event before the control has been created.
			if (!this.Created)
				return;

			// See if the any listeners have been attached
			//
			EventHandler eHandler = (EventHandler)this.Events[UltraMonthViewMulti.EVENT_VISIBLEMONTHSCHANGED];
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.VisibleMonthsChanged))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.VisibleMonthsChanged);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.VisibleMonthsChanged);
			}
		}

		/// <summary>
		/// Fires the BeforeDisplayMonthPopup event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
			// See if the any listeners have been attached
			//
			BeforeDisplayMonthPopupEventHandler eHandler = (BeforeDisplayMonthPopupEventHandler)this.Events[UltraMonthViewMulti.EVENT_BEFOREDISPLAYMONTHPOPUP];
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.BeforeDisplayMonthPopup))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeDisplayMonthPopup);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeDisplayMonthPopup);
			}
		}

		/// <summary>
		/// Fires the AfterDisplayMonthPopup event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
			// See if the any listeners have been attached
			//
			AfterDisplayMonthPopupEventHandler eHandler = (AfterDisplayMonthPopupEventHandler)this.Events[UltraMonthViewMulti.EVENT_AFTERDISPLAYMONTHPOPUP];
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.AfterDisplayMonthPopup))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.AfterDisplayMonthPopup);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.AfterDisplayMonthPopup);
			}
		}

		/// <summary>
		/// Fires the BeforeDisplayContextMenu event.
		/// </summary>
		[Obsolete("The Before and AfterDisplayContextMenu events are no longer being invoked and will be removed in a future version of control.", false)]
        protected virtual void OnBeforeDisplayContextMenu(CancelableUIElementEventArgs e)
		{
			CancelableUIElementEventHandler eHandler = this.BeforeDisplayContextMenu;

			// See if the any listeners have been attached
			//
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.BeforeDisplayContextMenu))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeDisplayContextMenu);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeDisplayContextMenu);
			}
		}

		/// <summary>
		/// Fires the AfterDisplayContextMenu event.
		/// </summary>
		[Obsolete("The Before and AfterDisplayContextMenu events are no longer being invoked and will be removed in a future version of control.", false)]
        protected virtual void OnAfterDisplayContextMenu(UIElementEventArgs e)
		{
			UIElementEventHandler eHandler = this.AfterDisplayContextMenu;

			// See if the any listeners have been attached
			//
			if (eHandler == null)
				return;

			if (!this.EventManager.CanFireEvent(MonthViewMultiEventIds.AfterDisplayContextMenu))
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.AfterDisplayContextMenu);
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.AfterDisplayContextMenu);
			}
		}

		/// <summary>
		/// Fires the <see cref="UltraMonthViewMulti.AfterPerformAction"/> event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected virtual void OnAfterPerformAction( AfterMonthViewMultiPerformActionEventArgs e) 
		{
			if( e == null )
			{
				throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_59" ) );
			}
			// See if any listeners have been attached
			//
			AfterMonthViewMultiPerformActionEventHandler eHandler = (AfterMonthViewMultiPerformActionEventHandler)this.Events[ UltraMonthViewMulti.EVENT_AFTERPERFORMACTION ];
			if( eHandler == null ) 
				return;

			if (!this.EventManager.CanFireEvent( MonthViewMultiEventIds.AfterPerformAction ) )
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.AfterPerformAction );
			try
			{
				eHandler(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.AfterPerformAction );
			}
		}

		/// <summary>
		/// Fires the <see cref="UltraMonthViewMulti.BeforePerformAction"/> event.
		/// </summary>
		/// <param name="e">Event info</param>
		protected virtual void OnBeforePerformAction( BeforeMonthViewMultiPerformActionEventArgs e) 
		{
			if( e == null )
			{
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_59") );
			}

			// See if any listeners have been attached
			//
			BeforeMonthViewMultiPerformActionEventHandler eHandler = (BeforeMonthViewMultiPerformActionEventHandler)this.Events[ UltraMonthViewMulti.EVENT_BEFOREPERFORMACTION ];
			if( eHandler == null || !this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforePerformAction ) )
				return;

			// If so, fire the notifications
			//
			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.BeforePerformAction );
			try
			{
				eHandler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.BeforePerformAction );
			}
		}


		#endregion Event Firing Methods

		#region Control Overrides

		/// <summary>
		/// Determines whether the specified key is handled by the control.
		/// </summary>
		/// <param name="keyData">The key to test</param>
		/// <returns>True if the key is an input key for the control.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// Any key combination whose key code is one of these keys is claimed, so the control
			// receives arrows, Escape and Tab even with modifiers.
			if ( ( keyData & Keys.KeyCode ) == Keys.Right ||
				( keyData & Keys.KeyCode ) == Keys.Left ||
				( keyData & Keys.KeyCode ) == Keys.Up ||
				( keyData & Keys.KeyCode ) == Keys.Down ||
				( keyData & Keys.KeyCode ) == Keys.Escape ||
				( keyData & Keys.KeyCode ) == Keys.Tab )
				return true;

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Adjusts the requested bounds so that the control fits its months when sizing to the calendar.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			// Size snapping runs only after initialization and only in SizeToCalendar mode; any
			// other mode passes the requested bounds through unchanged.
			if ( !this.IsInitializing && this.ResizeMode == ResizeMode.SizeToCalendar )
			{
				// Adjust size only when the size has changed.
				if( (specified & BoundsSpecified.Size) == BoundsSpecified.Size ||
					(specified & BoundsSpecified.Width) == BoundsSpecified.Width ||
					(specified & BoundsSpecified.Height) == BoundsSpecified.Height ||
					specified == 0 )
				{
					// Before the handle exists the month metrics may not have been measured yet,
					// so they are measured here first; otherwise GetMaxMonthSize would work from
					// stale sizes.
					if( !this.Created )
						this.MetricsChanged();

					int maxWidth, maxHeight;

					// calculate how many months fit into the requested size
					this.MonthSizeInfo.GetMaxMonthSize( width, height, out maxWidth, out maxHeight );

					// At least one column and one row is always kept, even when the requested size
					// is smaller than a single month.
					Size maxSize = new Size( Math.Max(maxWidth, 1), Math.Max(maxHeight, 1) );

					// this is the preferred size
					Size monthDimensions = this.MonthDimensionsResolved;

					// If the specified width/height is within 10 pixels below the current
					// calendar size at design time, don't adjust the dimensions.
					// 
					bool adjustSize = true;
					Size currentControlSize = this.GetControlSize( monthDimensions.Width,
						monthDimensions.Height );

					int diffWidth = currentControlSize.Width - width;
					int diffHeight = currentControlSize.Height - height;

					// In the designer, a drag that ends 1 to 10 pixels short of the current
					// calendar size keeps the current dimensions. For example, a calendar 200 wide
					// dragged to 195 gives diffWidth 5, so it does not drop a column.
					if ( this.DesignMode )
					{
						if ( ( diffWidth <= 10 && diffWidth > 0 )
							|| ( diffHeight <= 10 && diffHeight > 0 ) )
							adjustSize = false;
					}
			
					if ( adjustSize )
					{
						// New dimensions must be applied before MetricsChanged, because
						// SizeToShowAllMonths is read from the freshly measured layout.
						this.ResetMonthDimensions( maxSize );

						// Measure everything with the new MonthDimensions.
						this.MetricsChanged();

						// The requested width and height are replaced by the exact size of the
						// resolved month grid, so the control always ends up snapped to whole
						// months.
						Size maxCalendarSize = this.MonthSizeInfo.SizeToShowAllMonths;
						width = maxCalendarSize.Width;
						height = maxCalendarSize.Height;
					}
					else
					{
						// keep the current size
						Size oldSize = this.Size;
						width = oldSize.Width;
						height = this.Size.Height;
					}
				}
			}

			base.SetBoundsCore( x, y, width, height, specified );
		}

		/// <summary>
		/// Recalculates the metrics when the font changes.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );

			this.MetricsChanged();
			this.AdjustSizeIfPossible();
		}

		/// <summary>
		/// Paints the control and notifies accessibility clients of a pending reorder.
		/// </summary>
		/// <param name="pe">Event info</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// The flag is cleared before painting, so a selection change during paint starts a new
			// pending cycle.
			this.paintPending = false;

			base.OnPaint( pe );

			if ( this.AccessibilityNotifyReorder )
			{
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				this.AccessibilityNotifyReorder = false;
			}
		}

		/// <summary>
		/// Recalculates the metrics when the control is resized.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			this.MetricsChanged();
		}

		/// <summary>
		/// The text of the control is not used.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Dirties the child elements when the RightToLeft setting changes.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnRightToLeftChanged( EventArgs e )
		{
			base.OnRightToLeftChanged( e );

			this.UIElement.DirtyChildElements();
		}

		/// <summary>
		/// Scrolls the months when the mouse wheel is turned.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;

			if ( handledArgs != null )
			{
				// A wheel event that another handler has already marked handled is not scrolled
				// again.
				if ( handledArgs.Handled )
					return;

				handledArgs.Handled = true;
			}

			// Wheel up moves to earlier months, wheel down to later ones; one notch scrolls one
			// step regardless of Delta size.
			this.ScrollMonths( e.Delta > 0 ? ScrollButton.Left : ScrollButton.Right );
		}

		/// <summary>
		/// Notifies accessibility clients when the control receives focus.
		/// </summary>
		/// <param name="e">Event info</param>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, 0 );
		}

		#endregion Control Overrides

		#region Application Styling

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		/// <returns>A new UltraMonthViewMultiRole</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraMonthViewMultiRole( this );
		}

		/// <summary>
		/// Recalculates the metrics when the application style changes.
		/// </summary>
		protected internal override void OnApplicationStyleChanged()
		{
			this.MetricsChanged();
			this.AdjustSizeIfPossible();

			base.OnApplicationStyleChanged();
		}

		/// <summary>
		/// Returns the role for the control area.
		/// </summary>
		protected internal override UIRole ControlAreaRole
		{
			get
			{
				UltraMonthViewMultiRole role = this.ComponentRole as UltraMonthViewMultiRole;
				return role.GetRole( MonthViewMultiApplicationStylingRole.MonthViewMultiControlArea );
			}
		}

		#endregion Application Styling

		#region CreateAccessibilityInstance

	
		/// <summary>
		/// Provides accessibility support for the control
		/// </summary>
		/// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
			return new MonthViewMultiAccessibleObject( this );
        }

		/// <summary>
		/// Our derived class of that returns the UltraMonthViewMulti element for the default implementation
		/// </summary>
		protected class MonthViewMultiAccessibleObject : UltraControlAccessibleObject
		{
			private UltraMonthViewMulti monthViewMulti;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="monthViewMulti">The UltraMonthViewMulti that we are providing accessibility support for.</param>
			public MonthViewMultiAccessibleObject( UltraMonthViewMulti monthViewMulti ) : base( monthViewMulti )
			{
				this.monthViewMulti = monthViewMulti;
			}

			/// <summary>
			/// Gets the location and size of the calendar grid. 
			/// </summary>
			/// <returns>A Rectangle that holds the location and size of the calendar grid.</returns>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle bounds = base.Bounds;
	
					return bounds;
				}
			}

			/// <summary>
			/// Retrieves the accessible child at the specified index.
			/// </summary>
			/// <param name="index">The index of the child</param>
			/// <returns>The child or null.</returns>
			public override AccessibleObject GetChild( int index )
			{
				int childCount = this.GetChildCount();

				// Child order: index 0 is the active day, then up to four scroll buttons (two for
				// months, two for years), then each visible month.
				if ( index < 0 || index >= childCount )
					return null;

				AccessibleObject grandChild;

				// Active day comes before the scroll buttons
				if ( index == 0 )
				{
					grandChild = this.monthViewMulti.ActiveDayAccessibleObject;
					// With no active day, the control itself stands in at index 0 while it has
					// focus; otherwise index 0 is null.
					if ( grandChild == null && monthViewMulti.Focused )
						grandChild = this;

					return grandChild;
				}

				UltraWinSchedule.MonthViewMulti.MonthViewMultiScrollButtonUIElementBase[] scrollButtons = 
					this.monthViewMulti.ScrollButtons;

				if (scrollButtons != null &&
					scrollButtons.Length > 0)
				{
					UltraWinSchedule.MonthViewMulti.MonthViewMultiScrollButtonUIElementBase scrollButton = null;

					if (index   >= 1 &&
						index   <= scrollButtons.Length)
					{
						scrollButton = scrollButtons[index-1];
					}
				
					if (scrollButton != null)
						return  scrollButton.AccessibilityInstance ;
				
					index -= scrollButtons.Length + 1;
				}
				else
				{
					// With no scroll buttons, only the active-day slot is skipped before the
					// months.
					--index;
				}


				// the visible months follow the scroll buttons
				int monthsCount = this.monthViewMulti.VisibleMonths.Count ;
				if ( index < monthsCount )
				{
					UltraWinSchedule.MonthViewMulti.VisibleMonth month
						= this.monthViewMulti.VisibleMonths[index];

					if (month != null)
						return month.AccessibilityObject ;
				}
				
				return null;
			}

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				int monthScrollButtonChildCount = this.monthViewMulti.MonthScrollButtonsVisibleResolved ? 2 : 0;
				int yearScrollButtonChildCount = this.monthViewMulti.YearScrollButtonsVisibleResolved ? 2 : 0;
				int scrollButtonChildCount = monthScrollButtonChildCount + yearScrollButtonChildCount;

				int childCount = 
					scrollButtonChildCount
					+ this.monthViewMulti.VisibleMonths.Count ;

				// activeday child
				childCount++ ;

				return childCount;
			}


			/// <summary>
			/// Retrieves the object that has the keyboard focus
			/// This method is used to get the object that is focused. The child that has focus is returned. 
			/// If a child does not have focus, this object returns references to itself if this object has focus. 
			/// Otherwise, this method returns null.
			/// </summary>
			/// <returns>An the object that has the keyboard focus or null.</returns>
			public override AccessibleObject GetFocused()
			{
				AccessibleObject accessibleObject = null;

				if (monthViewMulti.Focused )
				{
					accessibleObject = this;
				}
				else
					accessibleObject = GetSelected();

				return accessibleObject;
			}	
	

			/// <summary>
			/// Gets the currently selected child.
			/// </summary>
			/// <returns>Returns the currently selected child.</returns>
			public override AccessibleObject GetSelected()
			{
				AccessibleObject accessibleObject = null;

				UltraCalendarInfo calendarInfo = this.monthViewMulti.CalendarInfo ;
				if ( calendarInfo == null )
					return null ;

				if ( calendarInfo.ActiveDay != null )
				{
					// the element of the active day
					DayUIElement element = 
						this.monthViewMulti.controlUIElement.GetDescendant(
						typeof( DayUIElement ),	calendarInfo.ActiveDay ) as DayUIElement;

					// An active day is reported as selected only when its element is fully on
					// screen.
					if ( element != null && element.IsFullyVisible )
					{
						accessibleObject = element.AccessibilityInstance;
					}
				}

				return accessibleObject;
			}
			

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>The child element at the specified screen coordinates.</returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				AccessibleObject accessibleObject = base.HitTest( x, y );

				// Base results other than this object are returned as they are; only hits on this
				// object are refined through the element tree.
				if ( accessibleObject != this ) return accessibleObject;

				// get UIElement class that provides AccessibilityObject call
				UIElement uiElement = this.monthViewMulti.UIElement;

				if ( uiElement == null )
					return null;

				// may return this or child elements
				return uiElement.HitTest( x, y );
			}


			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>An AccessibleObject relative to this AccessibleObject.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				if( navdir == AccessibleNavigation.FirstChild ) 
				{ 
					// The first child is index 1, so focus navigation starts at the first scroll
					// button or month and skips the active-day slot.
					return GetChild( 1 );
				}

				return base.Navigate( navdir );
			}

			/// <summary>
			/// Describes the role of the Calendar Control.
			/// </summary>
			/// <value>One of the System.Windows.Forms.AccessibleRole values.</value>
			public override AccessibleRole Role
			{
				get
				{
					if( this.monthViewMulti.AccessibleRole != AccessibleRole.Default ) 
						return base.Role;
					
					return AccessibleRole.Table;
				}
			}

			/// <summary>
			/// Retrieves how the calendar control currently appears to the user.
			/// </summary>
			/// <value>A combination of the System.Windows.Forms.AccessibleStates values.</value>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

                    // Only return a state of Focusable if the control can actually take focus.
                    //
					UltraMonthViewMulti ultraCalendar = this.MonthViewMulti;
					if ( !ultraCalendar.Enabled )
					{
						state |= AccessibleStates.Unavailable;
					}
					else
					if ( ultraCalendar.Visible )
					{
						if ( ultraCalendar.AllowFocus && ultraCalendar.CanFocus )
						{
							state |= AccessibleStates.Focusable;
						}
						if (ultraCalendar.Focused)
						{
							state |= AccessibleStates.Focused;
						}
					}
					else
					{
						state |= AccessibleStates.Invisible;
					}

					if (this.Bounds.IsEmpty)
					{
						state |= AccessibleStates.Offscreen;
					}

					return state;
				}
			}

			/// <summary>
			/// Gets or sets the Calendar Control's accessible name.
			/// </summary>
			/// <value>The name of the accessible object.</value>
			public override string Name 
			{
				get 
				{
					string name = base.Name;
					// fall back on the control's name
					return name != null ? name : this.monthViewMulti.Name;
				}
				set 
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Returns the UltraMonthViewMulti this object provides accessibility support for.
			/// </summary>
			internal UltraMonthViewMulti MonthViewMulti
			{
				get
				{ 
					return this.monthViewMulti; 
				}
			}
		}	
		#endregion //CreateAccessibilityInstance
	}
}
