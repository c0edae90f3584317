#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Shared;

using Infragistics.Win.UltraWinSchedule.Timeline;

#endregion Using Directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// UIElement for a <see cref="DateTimeInterval"/>.
	/// </summary>
	public class ColumnHeaderUIElement : TimelineViewHeaderElementBase
	{
		DateTime			startTime				= DateTime.MinValue;
		DateTime			endTime					= DateTime.MinValue;
		DateTimeInterval	dateTimeInterval		= null;
		DateTimeRange		range					= null;
		Nullable<AppearanceData> customAppearanceData = null;
		Border3DSide		borderSides				= Border3DSide.All;
		int					visibleIndex			= -1;
		int					lastResizeWidth			= 0;
		DefaultableBoolean	showNavigateBackButton	= DefaultableBoolean.Default;
		DefaultableBoolean	showNavigateForwardButton = DefaultableBoolean.Default;
		bool				hasBeenAdjusted			= false;

		#region ColumnHeaderUIElement

		/// <summary>
		/// Initializes a new instance of <see cref="ColumnHeaderUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		/// <param name="dateTimeInterval">The <see cref="DateTimeInterval"/> being represented.</param>
		/// <param name="startTime">The start <see cref="DateTime"/> of the range being represented.</param>
		/// <param name="endTime">The end <see cref="DateTime"/> of the range being represented.</param>
		/// <param name="borderSides">The <see cref="Border3DSide"/> value for element's resolved borders.</param>
		/// <param name="visibleIndex">The <see cref="Int32"/> value representing the element's position index.</param>
		public ColumnHeaderUIElement(UIElement parent, DateTimeInterval dateTimeInterval, DateTime startTime,
			DateTime endTime, Border3DSide borderSides, int visibleIndex) : base(parent, Orientation.Horizontal)
		{
			this.Initialize( dateTimeInterval, startTime, endTime, borderSides, visibleIndex );
		}

		/// <summary>
		/// Initializes the UIElement.
		/// </summary>
		public void Initialize( DateTimeInterval dateTimeInterval, DateTime startTime, DateTime endTime, Border3DSide borderSides, int visibleIndex )
		{
			this.dateTimeInterval = dateTimeInterval;
			this.startTime = startTime;
			this.endTime = endTime;
			// The range is created lazily by the DateTimeRange getter. A range that already exists
			// is modified in place, so it tracks the new start and end without a new instance
			// being allocated.
			if ( this.range != null )
				this.range.Modify( this.startTime, this.endTime, false );

			this.customAppearanceData = null;
			this.borderSides = borderSides;
			this.visibleIndex = visibleIndex;
			
			// These reset to Default so that IsFirstButtonHeader and IsLastButtonHeader query the
			// ScrollManager again for the element's new position.
			this.showNavigateBackButton = DefaultableBoolean.Default;
			this.showNavigateForwardButton = DefaultableBoolean.Default;

			// Enabled is recomputed from the new span, because a recycled element may now cover
			// dates with a different enabled state.
			this.Enabled = ElementUtilities.EnabledStateFromDateRange( this.TimelineView, startTime, endTime, true );
			this.Initialize();
		}
		#endregion ColumnHeaderUIElement

		#region Properties

		#region DateTimeInterval

		/// <summary>
		/// Gets the <see cref="DateTimeInterval"/>.
		/// </summary>
		public DateTimeInterval DateTimeInterval
		{
			get { return this.dateTimeInterval; }
		}

		#endregion DateTimeInterval

		#region DateTimeRange

		/// <summary>
		/// Gets the <see cref="DateTimeRange"/> represented by the UIElement.
		/// </summary>
		public DateTimeRange DateTimeRange
		{
			get
			{
				// The range is created on first use. After that, Initialize updates it in place.
				if ( this.range == null)
					this.range = new DateTimeRange(this.startTime, this.endTime);

				return this.range;
			}
		}

		#endregion DateTimeRange

		#region StartTime

		internal DateTime StartTime
		{
			get { return this.startTime; }
		}

		#endregion StartTime

		#region EndTime

		internal DateTime EndTime
		{
			get { return this.endTime; }
		}

		#endregion EndTime

		#region VisibleIndex

		internal int VisibleIndex
		{
			get { return this.visibleIndex; }
		}

		#endregion VisibleIndex

		#region IsFirstHeader

		/// <summary>
		/// Gets the <see cref="Boolean"/> value indicating if the element represents the first header on the first row.
		/// </summary>
		public bool IsFirstHeader
		{
			get
			{
				// Only the element at visible index 0 counts as the first header. This does not
				// depend on the parent area.
				return ( this.visibleIndex == 0 );
			}
		}
		#endregion IsFirstHeader

		#region IsLastHeader

		/// <summary>
		/// Gets the <see cref="Boolean"/> value indicating if the element represents the last header on the last row.
		/// </summary>
		public bool IsLastHeader
		{
			get
			{
				ColumnHeaderAreaUIElement headerArea = this.GetAncestor( typeof( ColumnHeaderAreaUIElement ) ) as ColumnHeaderAreaUIElement;

				if ( null == headerArea )
					return false;

                ITimelineControl timelineControl = this.Control as ITimelineControl;
                if (timelineControl == null)
                    return false;

                // Returns false when there is no column header area or no timeline control.
                // Otherwise, the ScrollManager decides.
                return timelineControl.ScrollManager.IsLastHeader(headerArea, this);
			}
		}
		#endregion IsLastHeader

		#region IsFirstButtonHeader

		/// <summary>
		/// This property is true only for the header that the ScrollManager reports as the first
		/// button header.
		/// </summary>
		bool IsFirstButtonHeader
		{
			get
			{
				if (this.showNavigateBackButton == DefaultableBoolean.Default)
				{
					ColumnHeaderAreaUIElement headerArea = this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;

					if (headerArea == null)
						return false;

					ITimelineControl timelineControl = this.Control as ITimelineControl;
					if (timelineControl == null)
						return false;

					// The ScrollManager answer is cached in the field, and later reads skip the
					// lookup. Initialize resets the field to Default, so the lookup runs again
					// only after the element is reinitialized. If there is no header area or
					// control, nothing is cached and false is returned.
					this.showNavigateBackButton = timelineControl.ScrollManager.IsFirstButtonHeader(headerArea, this) ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return this.showNavigateBackButton == DefaultableBoolean.True;
			}
		}
		#endregion IsFirstButtonHeader

		#region IsLastButtonHeader

		bool IsLastButtonHeader
		{
			get
			{
				if (this.showNavigateForwardButton == DefaultableBoolean.Default)
				{
					ColumnHeaderAreaUIElement headerArea = this.GetAncestor(typeof(ColumnHeaderAreaUIElement)) as ColumnHeaderAreaUIElement;

					if (headerArea == null)
						return false;

					ITimelineControl timelineControl = this.Control as ITimelineControl;
					if (timelineControl == null)
						return false;

					// Like the back button flag, this is cached until Initialize resets it to
					// Default. Early returns leave it at Default, so a later call retries the
					// lookup.
					this.showNavigateForwardButton = timelineControl.ScrollManager.IsLastButtonHeader(headerArea, this) ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return this.showNavigateForwardButton == DefaultableBoolean.True;
			}
		}
		#endregion IsLastButtonHeader

		#region BorderSides (override)

		/// <summary>
		/// Gets or sets the borders to draw.
		/// Overrides the settings in the base class, this implementation does 
		/// not reset or recalculate the Rect if the BorderSides change.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return this.borderSides;
			}
			set
			{
				// The header elements resolved border sides are interdependent, so they 
				// manage this behind the scenes and have no public way to access or change it.
				throw new NotSupportedException();
			}
		}

		#endregion BorderSides (override)

		#endregion Properties

		#region Methods

		#region PositionChildElements

        internal override void PositionChildElements(ITimelineControl timelineControl, TimelineMetricsBase metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			// Primary interval headers never show navigation buttons. Their visibility is forced
			// to Show only so the hide check below does not apply to them.
			bool isPrimaryInterval = this.dateTimeInterval == timelineControl.PrimaryInterval;
			TimelineViewDateNavigationButtonVisibility buttonVisibility = isPrimaryInterval 
				? TimelineViewDateNavigationButtonVisibility.Show 
				: this.dateTimeInterval.DateNavigationButtonVisibilityResolved;

			// Extract the reusable elements of relevance
			TextUIElement textElem						= UIElement.ExtractExistingElement( oldElements, typeof(TextUIElement), true) as TextUIElement;
			ImageUIElement imageElem					= UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true) as ImageUIElement;
			// Only non-primary intervals whose buttons are not hidden reuse navigation buttons.
			// Otherwise both slots stay null, so any old button elements are left in oldElements
			// rather than repositioned.
			DateNavigationButtonUIElement backButton	= isPrimaryInterval || buttonVisibility == TimelineViewDateNavigationButtonVisibility.Hide ? null : UIElement.ExtractExistingElement( oldElements, typeof( DateNavigationButtonUIElement ), true ) as DateNavigationButtonUIElement;
			// This is a second extraction of the same type, so it takes the next remaining button
			// from oldElements. With only one old button, this slot is null.
			DateNavigationButtonUIElement forwardButton	= isPrimaryInterval || buttonVisibility == TimelineViewDateNavigationButtonVisibility.Hide ? null : UIElement.ExtractExistingElement( oldElements, typeof( DateNavigationButtonUIElement ), true ) as DateNavigationButtonUIElement;

			// Use resolved appearance data and padding.
			// Get any custom values and override if provided.
			AppearanceData appearance = new AppearanceData( );

			AppearancePropFlags requestAppearanceProps = TimelineControlAppearanceManagerBase.TextAndImagePositioningProperties;
			RoleState roleState = ToRoleState(this.HeaderState);

			timelineControl.AppearanceManager.ResolveColumnHeaderAppearance( this.dateTimeInterval, this.startTime, ref appearance, ref requestAppearanceProps, roleState, false );

			Size imageSize = timelineControl.ColumnHeaderImageSizeResolved;

			DateTime nextDate = this.dateTimeInterval.GetNextDate(this.startTime, true);
			string headerText = this.dateTimeInterval.FormatDateRange(this.startTime, this.endTime);

			ColumnHeaderInitializingEventArgs e = new ColumnHeaderInitializingEventArgs( this, this.startTime, this.endTime, headerText );

			// Handlers may replace the text and supply custom appearance data. The event's results
			// are read back only after it is raised, so both the text measurement and the layout
			// see the handler's values.
			timelineControl.RaiseColumnHeaderInitializing( e);

			headerText = e.Text;
			// This is stored so that InitAppearance can merge it later. It is overwritten on every
			// layout, so a handler that supplies nothing clears the previous custom data.
			this.customAppearanceData = e.AppearanceData;

			if ( this.customAppearanceData.HasValue)
			{
				// Only the image is taken from the custom data here, because it affects layout.
				// The other custom properties are merged later in InitAppearance.
				if ( null != this.customAppearanceData.Value.Image)
					appearance.Image = this.customAppearanceData.Value.Image;
			}

			// The text is measured after the event, so the size matches the text the handler
			// supplied.
			Size textSize = metrics.ColumnMetrics[ this.dateTimeInterval].GetHeaderTextSize( headerText );

			List<DateNavigationButtonUIElement> buttons = new List<DateNavigationButtonUIElement>();
			buttons.Add( backButton );
			buttons.Add( forwardButton );

			// The DateNavigationButtonVisibility determines which buttons are visible.
			bool forwardIsVisibleHeader = !isPrimaryInterval &&
				(buttonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders ||
				 (this.IsFirstButtonHeader && buttonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader));

			bool backIsVisibleHeader    = !isPrimaryInterval &&
				(buttonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders ||
				 (this.IsLastButtonHeader && buttonVisibility == TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader));

			ElementUtilities.NavigationButtonInfo navigationInfo = new ElementUtilities.NavigationButtonInfo(
				buttons, forwardIsVisibleHeader, backIsVisibleHeader, DateNavigationButtonUIElement.ElementSize, DateNavigationButtonUIElement.ElementPadding );

			ElementUtilities.HeaderElementPositioningInfo positioningInfo = new ElementUtilities.HeaderElementPositioningInfo( textElem, imageElem, headerText,
				appearance, this.dateTimeInterval.HeaderTextOrientation, textSize, Size.Empty, imageSize, 
				UltraTimelineView.HeaderImagePadding, navigationInfo );

			ElementUtilities.HeaderElementPositioningHelper( this, positioningInfo );
		}

		#endregion PositionChildElements

		#region InitAppearance (override)

		/// <summary>
		/// Initializes the appearance for the UIElement.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> of the UIElement</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/>.</param>
		/// <see cref="UIElement.InitAppearance"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.customAppearanceData.HasValue)
			{
				AppearanceData customAppearanceData = this.customAppearanceData.Value;

				// A copy is changed here, not the stored value. Setting SizeInPoints to 0 keeps
				// the custom font size from being merged into the resolved appearance.
				if ( customAppearanceData.HasFontData)
					customAppearanceData.FontData.SizeInPoints = 0;

				// The custom data is merged before the resolved appearance, so values that are
				// already set take precedence over the control's resolved settings.
				AppearanceData.Merge( ref appearance, ref customAppearanceData, ref requestedProps );
			}

			ITimelineControl timelineControl = this.Control as ITimelineControl;

			if ( timelineControl == null )
				return;

			// Only primary interval headers show hot-tracked or pressed states. Other intervals
			// always resolve with RoleState.Normal.
			RoleState roleState = ( this.dateTimeInterval == timelineControl.PrimaryInterval )
				? ToRoleState(this.HeaderState)
				: RoleState.Normal;

			timelineControl.AppearanceManager.ResolveColumnHeaderAppearance( this.dateTimeInterval, this.startTime, ref appearance, ref requestedProps, roleState, false );
		} 
		#endregion InitAppearance (override)

		#region GetContext (method)

		/// <summary>
		/// Returns the context.
		/// </summary>
		/// <param name="type">The requested <see cref="Type"/>.</param>
		/// <param name="checkParentElementContexts">Not used by this implementation.</param>
		/// <returns>The parent context, the TimeInterval associated with the UltraCalendarView, or null no appropriate context could be found or the type is null.</returns>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.TimeInterval"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.DateInterval"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.DateTimeInterval"/>
		/// <see cref="UIElement.GetContext"/>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// Return the date and range if that is being requested
			//
			if ( type == null )
				return null;

			// IsAssignableFrom also matches object and the interfaces DateTime implements. A
			// request for typeof(object) therefore returns the start time rather than reaching the
			// parent context.
			if ( type == typeof(DateTime) || type.IsAssignableFrom( typeof(DateTime) ) )
				return this.startTime;

			// Requests for DateTimeRange or a subclass return the lazily created range for this
			// header.
			if ( type == typeof(DateTimeRange) || type.IsSubclassOf( typeof(DateTimeRange) ) )
				return this.DateTimeRange;

			if ( type == typeof(TimeInterval) || type.IsSubclassOf( typeof(TimeInterval) ) )
				return this.dateTimeInterval as TimeInterval;

			if ( type == typeof(DateInterval) || type.IsSubclassOf( typeof(DateInterval) ) )
				return this.dateTimeInterval as DateInterval;

			if (type == typeof(DateTimeInterval) || type.IsSubclassOf(typeof(DateTimeInterval)))
				return this.dateTimeInterval;

			// Return the parent context for any other types.
			//
			return base.GetContext(type, checkParentElementContexts);
		} 
		#endregion GetContext (method)

		#region AdjustmentSupport

		/// <summary>
		/// Gets the sides from which the header can be resized; only the primary interval's
		/// headers can be resized, from their right side, when header column sizing is allowed.
		/// </summary>
		internal override HeaderAdjustmentSupport AdjustmentSupport
		{
			get
			{
				ITimelineControl timelineControl = this.Control as ITimelineControl;

				// Only headers of the primary interval may be resized, and only when ColumnSizing
				// includes the Header flag.
				if ( timelineControl == null || this.dateTimeInterval != timelineControl.PrimaryInterval)
					return HeaderAdjustmentSupport.None;

				if ((timelineControl.ColumnSizing & TimelineViewColumnSizing.Header) != TimelineViewColumnSizing.Header)
					return HeaderAdjustmentSupport.None;

				return HeaderAdjustmentSupport.Right;
			}
		}
		#endregion AdjustmentSupport

		#region Adjustability

		#region OnElementAdjustmentStart
		/// <summary>
		/// Called when the element is about to be modified by the user. 
		/// </summary>
		/// <param name="isUpDownAdjustment">True if adjustments can be made in the up/down direction.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">True if the initial point of an ongoing up/down direction adjustment was in the bottom border.</param>
		/// <param name="isLeftRightAdjustment">True if adjustments can be made in the left/right direction.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">True if the initial point of an ongoing left/right direction adjustment was in the right border.</param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
			ITimelineControl timelineControl = this.Control as ITimelineControl;

			if ( timelineControl == null )
				return;

			this.hasBeenAdjusted				= false;
			// The drag starts from the current width. lastResizeWidth holds the width of the most
			// recent accepted step, which is where the inverted resize line was drawn.
			this.lastResizeWidth				= this.Rect.Width;

            RectDelegate Test = delegate(Rectangle rect) { this.InvertRect(rect); };
			// In the Beginning phase, the old width and the new width are both the current width.
			// A false result means a handler cancelled the resize.
			bool result		= UltraTimelineView.ColumnResizingHelper( timelineControl, this, Test, 
																		TimelineViewAdjustableElementResizingPhase.Beginning, UIAction.Initialize,
																		this.lastResizeWidth, this.lastResizeWidth );

			// If the resize was canceled, call EndResize
			//
			if ( ! result )
				this.EndResize(true);
		}
		#endregion OnElementAdjustmentStart

		#region OnElementAdjusted
		/// <summary>
		/// Called after the element has been adjusted by the user. 
		/// </summary>
		/// <param name="delta">The amount that the end of the element has been adjusted.</param>
		public override void OnElementAdjusted(Point delta)
		{
			// EndResize runs before the base call. It clears hasBeenAdjusted, so ApplyAdjustment
			// returns early when it is reached through this path.
			this.EndResize(false);

			base.OnElementAdjusted(delta);
		}
		#endregion OnElementAdjusted	
	
		#region OnCaptureAborted

		/// <summary>
		/// Called when the capture that the control has as the result of an adjustment is about to be lost.
		/// </summary>
		protected override void OnCaptureAborted()
		{
            // When the resize is being cancelled programmatically, the Canceling phase is not
            // raised again. This keeps the cancel notification from firing twice.
            if (!this.IsCancelingResizeProgrammatically)
            {
                ITimelineControl timelineControl = this.Control as ITimelineControl;

				if ( timelineControl == null )
					return;

				RectDelegate Test = delegate(Rectangle rect) { this.InvertRect(rect); };
				UltraTimelineView.ColumnResizingHelper( timelineControl, this, Test, 
															TimelineViewAdjustableElementResizingPhase.Canceling, UIAction.Cancel,
															null, null );
			}

            // This will cause the column to resnap in place.
            // Pass true for canceled, because the width must not actually change.
            this.EndResize( true );

			base.OnCaptureAborted();
		}
		#endregion OnCaptureAborted

		#region OnNewDeltaX

		/// <summary>
		/// Called when the mouse has moved more than 1 pixel in the x direction since the last time OnNewDeltaX was called.
		/// </summary>
		/// <param name="newDeltaX">The amount that the mouse has moved in the x direction.</param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			ITimelineControl timelineControl = this.Control as ITimelineControl;

			if ( timelineControl == null )
				return;

			// Mark ObjectWasAdjusted as true so we know that we can go ahead and set 
			// the width after OnResize was called during OnDeactivate
			this.hasBeenAdjusted				= true;
				
			// The new width is measured from the element's current width, not from the last
			// accepted width. For example, a width of 100 with a delta of 15 gives 115.
			int newWidth						= this.Rect.Width + newDeltaX;

            RectDelegate Test = delegate(Rectangle rect) { this.InvertRect(rect); };
			bool result		= UltraTimelineView.ColumnResizingHelper( timelineControl, this, Test, 
																		TimelineViewAdjustableElementResizingPhase.Continuing, UIAction.MouseMove,
																			this.lastResizeWidth, newWidth );
			// lastResizeWidth advances only when the step is accepted. Because of this, the
			// inverted line that EndResize erases is always the last one drawn.
			if ( result )
			{
				this.lastResizeWidth						= newWidth;
			}

			// If the resize was canceled, call EndResize
			//
			if ( ! result )
				this.EndResize(true);
		} 
		#endregion OnNewDeltaX

		#region ApplyAdjustment
		/// <summary>
		/// Called after an ongoing adjustment has ended.
		/// </summary>
		/// <param name="delta">The total amount by which the element has been adjusted.</param>
		/// <see cref="OnElementAdjusted"/>
		public override void ApplyAdjustment(Point delta)
		{
			ITimelineControl timelineControl = this.Control as ITimelineControl;

			if ( timelineControl == null )
				return;

			// Nothing to apply if the column was never resized
			if (false == this.hasBeenAdjusted)
				return;

            RectDelegate Test = delegate(Rectangle rect) { this.InvertRect(rect); };
			// Ending reports the last accepted width as both the old width and the new width.
			bool result		= UltraTimelineView.ColumnResizingHelper( timelineControl, this, Test, 
				TimelineViewAdjustableElementResizingPhase.Ending, UIAction.MouseUp,
				this.lastResizeWidth, this.lastResizeWidth );
		}
		#endregion ApplyAdjustment

		#region Extra adjustment handling.

		#region GetAdjustmentRange (UIElement override)

		/// <summary>
		/// Called at the beginning of an ongoing adjustment operation in order to retrieve information about the allowable 
		/// range within which the element can be adjusted.
		/// </summary>
		/// <param name="cursorPos">The position of the cursor in the coordinates of the element.</param>
		/// <param name="range">The ranges within which the element can be adjusted.</param>
		public override void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();

			ITimelineControl timelineControl = this.Control as ITimelineControl;

			if ( timelineControl == null )
				return;

            TimelineMetricsBase metrics = timelineControl.Metrics;
			Rectangle rectColumnHeaderResizeArea = metrics.TimelineColumnHeaderResizeArea;

			// The column can shrink only until it reaches the resolved minimum width. For example,
			// a width of 120 with a minimum of 20 gives a maximum left delta of -100.
			range.maxDeltaLeft							= (this.Rect.Width - timelineControl.MinimumColumnResizeWidthResolved) * -1;
			// Growth is limited by the right edge of the header resize area, measured from the
			// cursor. Vertical deltas are always 0.
			range.maxDeltaRight							= rectColumnHeaderResizeArea.Right - cursorPos.X;  
			range.maxDeltaUp = 0;
			range.maxDeltaDown = 0;
		}

		#endregion GetAdjustmentRange (UIElement override)

		#region SupportsLeftRightAdjustmentsFromLeftBorder [override]

		/// <summary>
		/// Gets a value indicating whether left/right adjustments can be performed by selecting the left border of this element.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			// Resizing happens only from the right border, which matches
			// HeaderAdjustmentSupport.Right.
			get { return false; }
		}

		#endregion SupportsLeftRightAdjustmentsFromLeftBorder [override]

		#region EndResize
		internal override void EndResize(bool canceled)
		{
			// EndResize clears the adjusted flag, erases the last inverted line, and sets the
			// width back to 0. A second call therefore inverts at offset 0, not at the old width.
			this.hasBeenAdjusted = false;
			this.InvertResizeRect(this.lastResizeWidth);
			this.lastResizeWidth = 0;

			base.EndResize(canceled);
		}
		#endregion EndResize

		#region InvertResizeRect

		private void InvertResizeRect(int resizeWidth)
		{
			ITimelineControl timelineControl = this.Control as ITimelineControl;

			TimelineMetricsBase metrics = timelineControl.Metrics;
			Rectangle tchResize = metrics.TimelineColumnHeaderResizeArea;

			// This is a one-pixel vertical line at the proposed right edge, spanning the height of
			// the resize area. For example, with Rect.X at 200 and a resizeWidth of 80, the line
			// is drawn at x = 280.
			Rectangle spaceRect = new Rectangle(this.Rect.X + resizeWidth, tchResize.Top, 1, tchResize.Height);
			this.InvertRect(spaceRect);
		}

		#endregion InvertResizeRect

		#region GetAdjustableCursor
		/// <summary>
		/// Gets the cursor the be used when an adjustable region is chosen.
		/// </summary>
		/// <param name="point">The point in control coordinates to verify.</param>
		/// <returns>The cursor for the adjustable regions</returns>
		public override Cursor GetAdjustableCursor(Point point)
		{
			ITimelineControl timelineControl = this.Control as ITimelineControl;
			if (timelineControl != null &&
				(timelineControl.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header &&
				this.PointInAdjustableArea(point))
			{
				TimelineViewColumnAutoSizing columnAutoSizing = timelineControl.ColumnAutoSizingResolved;
				// When auto-sizing is off, the base cursor is used even over the adjustable
				// border. VSplit signals that a double click will auto-size the column.
				if (columnAutoSizing == TimelineViewColumnAutoSizing.None)
					return base.GetAdjustableCursor(point);

				return System.Windows.Forms.Cursors.VSplit;
			}

			return base.GetAdjustableCursor(point);
		}
		#endregion GetAdjustableCursor

		#region OnDoubleClick

		/// <summary>
		/// Performed when the user double clicks the UIElement. Auto-sizes the column when the
		/// adjustable border of a primary interval header is double clicked.
		/// </summary>
		/// <param name="adjustableArea">Indicates if the mouse double clicked on the adjustable(right) border area of the UI element.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			bool actionPerformed = false;

			ITimelineControl timelineControl = this.Control as ITimelineControl;
			if (timelineControl != null)
			{
				// Only a double click on the right border of a primary interval header auto-sizes
				// the column. Every other double click goes to the base class.
				if (adjustableArea && this.dateTimeInterval.IsPrimaryInterval)
				{
					TimelineViewColumnAutoSizing columnAutoSizing = timelineControl.ColumnAutoSizingResolved;
					if (columnAutoSizing != TimelineViewColumnAutoSizing.None)
						actionPerformed = UltraTimelineView.ColumnAutoSizingHelper(timelineControl, this, columnAutoSizing, UIAction.DoubleClick);
				}
			}

			// The base handler runs only when no auto-size was performed, so one double click
			// never does both.
			if (actionPerformed == false)
				base.OnDoubleClick(adjustableArea);
		}
		#endregion OnDoubleClick

		#endregion Extra adjustability handling.

		#endregion Adjustability

		#endregion Methods

		#region Protected Properties

		#region ToolTipText

		/// <summary>
		/// Gets the tool tip text, which is the text displayed by the header's text element.
		/// </summary>
		protected override string ToolTipText
		{
			get
			{
				// The tooltip mirrors the text element, which holds the text after the
				// ColumnHeaderInitializing event. When there is no text element, the base tooltip
				// is used.
				TextUIElement textUIElement = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;

				if (textUIElement == null)
					return base.ToolTipText;

				return textUIElement.Text;
			}
		} 
		#endregion ToolTipText

		#endregion Protected Properties

		#region AppStyling

		#region RoleID
		/// <summary>
		/// Primary interval headers use a fixed role ID. All other headers use their interval's
		/// configured AppStyling role.
		/// </summary>
		internal override int RoleID
		{
			get
			{
				if (this.dateTimeInterval.IsPrimaryInterval)
					return 36;

				return (int)this.dateTimeInterval.ColumnHeaderAppStylingRole;
			}
		}

		#endregion

		#endregion

		#region Accessibility

		#region CreateAccessibleObjectInstance
		internal override AccessibleObject CreateAccessibleObjectInstance()
		{
			AccessibleObjectWrapper result = new ColumnHeaderAccessibleObject(this, this.dateTimeInterval);

			if (result == null)
				return null;

			return result.AccessibleObject;
		}

		#endregion

		#region ColumnHeaderAccessibleObject class

		public class ColumnHeaderAccessibleObject : TimelineViewHeaderElementBase.HeaderAccessibleObjectBase
		{
			#region Member Variables

			private DateTimeInterval dateTimeInterval;

			#endregion Member Variables

            #region DoDefaultAction

            public override void DoDefaultAction()
            {
                // Auto-resize is offered only for primary interval headers whose view allows
                // header sizing, the same rule that DefaultAction uses to report an action.
                if (!this.dateTimeInterval.IsPrimaryInterval)
                    return;

                UltraTimelineView timelineView = this.element.TimelineView;

                if (timelineView != null && (timelineView.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header)
                {
                    timelineView.PerformColumnAutoResize(timelineView.ColumnAutoSizingResolved);
                }
            }

            #endregion DoDefaultAction

			#region Constructor

			public ColumnHeaderAccessibleObject(ColumnHeaderUIElement element, DateTimeInterval dateTimeInterval) : base(element)
			{
				// Name and DoDefaultAction both dereference the interval, so a null interval is
				// rejected here.
				if (dateTimeInterval == null)
					throw new ArgumentNullException("dateTimeInterval");

				this.dateTimeInterval = dateTimeInterval;
			}

			#endregion Constructor

			#region DefaultAction

            public override string DefaultAction
            {
                get
                {
                    if (!this.dateTimeInterval.IsPrimaryInterval)
                        return null;

                    UltraTimelineView timelineView = this.element.TimelineView;

                    if (timelineView != null && (timelineView.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header)
                    {
                        return SR.GetString("ColumnHeaderAccessibleObject_DefaultAction");
                    }

                    return null;
                }
            }

			#endregion DefaultAction

			#region Name
			
			public override string Name
			{
				get
				{
					return dateTimeInterval.ToString();
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Description

			public override string Description
			{
				get
				{
					ColumnHeaderUIElement headerUIElement = this.element as ColumnHeaderUIElement;
					// The accessible description is the header's start and end times, joined by "
					// - ".
					return DateTimeRange.Format(headerUIElement.StartTime, headerUIElement.EndTime, " - ", true);
				}
			}

			#endregion Description

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraTimelineView timelineView = this.element.TimelineView;

				if ( timelineView == null )
					return base.Navigate (navdir);

				return timelineView.AccessibleObjectManager.GetNavigationTarget( this.element, navdir, Infragistics.Win.UltraWinSchedule.TimelineView.Section508.NavigationTargetType.Interval );
			}

			#endregion Navigate

			#region Role

			public override AccessibleRole Role
			{
				get { return AccessibleRole.ColumnHeader; }
			}

			#endregion Role

			#region State

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					UltraTimelineView timelineView = this.element.TimelineView;

					if ( timelineView != null && (timelineView.ColumnSizing & TimelineViewColumnSizing.Header) == TimelineViewColumnSizing.Header )
					{
						state |= AccessibleStates.Sizeable;
					}

					return state;
				}
			}

			#endregion State

			#region Value

			/// <summary>
			/// The accessible value is the same as the name. Setting it goes through the Name
			/// setter, which stores the value in the base class, while the getter always returns
			/// the interval's text.
			/// </summary>
			public override string Value
			{
				get
				{
					return this.Name;
				}
				set
				{
					this.Name = value;
				}
			}

			#endregion Value

			#region GetChild

			public override AccessibleObject GetChild(int index)
			{
				DateNavigationButtonUIElement backUIElement = element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Backward) as DateNavigationButtonUIElement;
				DateNavigationButtonUIElement fwdUIElement = element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Forward) as DateNavigationButtonUIElement;

				// No empty child is returned when the column header has no navigation buttons
				DateNavigationButtonUIElement selUIElement = index == 0 ? (backUIElement != null ? backUIElement : fwdUIElement) : (fwdUIElement != null ? fwdUIElement : null);
				if (selUIElement == null)
					return null;

				return selUIElement.AccessibilityInstance;
			}

			#endregion GetChild

			#region GetChildCount

			public override int GetChildCount()
			{
				int count = 0;

				if (element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Backward) != null)
					count++;

				if (element.GetDescendant(typeof(DateNavigationButtonUIElement), DateNavigationDirection.Forward) != null)
					count++;

				return count;
			}

			#endregion GetChildCount
		}

		#endregion ColumnHeaderAccessibleObject class

		#endregion Accessibility
	}
}
