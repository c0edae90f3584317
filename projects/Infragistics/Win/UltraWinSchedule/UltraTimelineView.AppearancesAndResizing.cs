#region Using directives
using Infragistics.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Win.UIActionNotification;
using UAction = Infragistics.Win.UIActionNotification.UIAction;
#endregion

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A UI control that can display and manipulate data from an <see cref="UltraCalendarInfo"/> component.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>TimelineView</b> control is used to display and manipulate event data in a
	/// a grid-like format. The individual owners are displays across the number of
	/// <see cref="TimelineViewBase.VisibleIntervals"/> in the view (one by default). </para>
	/// </remarks>
	public partial class UltraTimelineView : ControlWithActivityBase,
		Timeline.ITimelineControl, IUltraLicensedComponent, ISelectionManager, ISupportInitialize,
		TimelineView.UIActionNotification.IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region BackColor/ForeColor Properties
        /// <summary>
        /// Returns or sets the background color of the editor that is associated with the editor area.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Returns or sets the foreground color used to display text and graphics in the editor that is associated with the 
        /// editor area.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        #endregion //BackColor/ForeColor Properties        

        #region TabNavigation

		/// <summary>
		/// Determines how the Tab key behaves when the user reaches the last (or first) item in a tab navigation collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>TabNavigation</b> property to redirect
		/// tab navigation away from the control when the tab reaches the last element in the control and the user pressed
		/// the Tab key. Otherwise, tab navigation moves to the first tab stop element in the control.
        /// <p class="body">By <b>Default</b>, Tab navigation is <b>NextControlOnLastActivity</b>.</p>
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_UltraTimelineView_TabNavigation")]
        [LocalizedCategory("LC_UserInteraction")]
		public TabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}

			set
			{
				if ( value != this.tabNavigation )
				{
					this.tabNavigation = value;
					this.NotifyPropChange( PropertyIds.TabNavigation );
				}
			}
		}

        /// <summary>
        /// Returns true if property should be serialized; otherwise, false.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeTabNavigation()
        {
            return this.tabNavigation != TabNavigation.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetTabNavigation()
        {
            this.TabNavigation = TabNavigation.Default;
        }

		/// <summary>
		/// Returns the resolved value of <see cref="TabNavigation"/>.
		/// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TabNavigation TabNavigationResolved
		{
			get
			{
				TabNavigation tabNav = this.TabNavigation;

				// Default resolves to NextControlOnLastActivity.
				if ( tabNav == TabNavigation.Default )
					return TabNavigation.NextControlOnLastActivity;

				return tabNav;
			}
		}
		#endregion

        #region RightToLeft
        /// <summary>
        /// Returns or sets a value indicating whether the control's elements are aligned to support locales using 
        /// right-to-left fonts.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
            }
        }
        #endregion //RightToLeft

		#region Internal Properties

		#region AppearanceManager
		internal TimelineViewAppearanceManager AppearanceManager
		{
			get
			{
				if ( this.appearanceManager == null )
				{
					this.appearanceManager = new TimelineViewAppearanceManager( this );
				}
				return this.appearanceManager;
			}
		} 
		#endregion

		#region Metrics
		internal TimelineViewMetrics Metrics
		{
			get 
			{ 
				if ( metrics == null )
					metrics = new TimelineViewMetrics(this);

				return metrics; 
			}
        }
		#endregion

        #region VisibleIntervals
		/// <summary>
		/// Returns the collection of date ranged intervals that are currently visible in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the VisibleIntervals will contain only one <see cref="DateTimeInterval"/> which
		/// reflects the <see cref="DateTimeInterval"/> specified by the <see cref="PrimaryInterval"/> property, however
		/// <see cref="DateTimeInterval"/>s can be added to the <see cref="AdditionalIntervals"/> property to make
		/// them visible next to the column(s) for the <b>PrimaryInterval</b>.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTimeIntervalsCollectionBase VisibleIntervals
		{
			get
			{
				// The collection is rebuilt lazily whenever it is empty, so clearing it through
				// ResetVisibleIntervals forces a rebuild from PrimaryInterval and
				// AdditionalIntervals on the next read.
				if ( this.visibleIntervals == null || this.visibleIntervals.Count == 0 )
				{
					if ( this.visibleIntervals == null )
						this.visibleIntervals = new DateTimeIntervalsCollectionBase( this );

					DateTimeInterval dateTimeInterval1 = this.PrimaryInterval;

					foreach ( DateTimeInterval dateTimeInterval2 in this.AdditionalIntervals )
					{
						if ( dateTimeInterval2 != dateTimeInterval1 && dateTimeInterval2.Visible )
						{
							// Only additional intervals whose NormalSpan is at least as long as
							// the primary interval's are shown; shorter ones are skipped even when
							// Visible is true.
							if ( dateTimeInterval2.NormalSpan.CompareTo( dateTimeInterval1.NormalSpan ) >= 0 )
							{
								this.visibleIntervals.InternalAdd( dateTimeInterval2 );
							}
						}
					}

					// The primary interval is always added last, after every qualifying additional
					// interval, and it is added even when it is also present in
					// AdditionalIntervals, because the loop skips that entry.
					this.visibleIntervals.InternalAdd( dateTimeInterval1 );
				}

				return this.visibleIntervals;
			}
		}

		internal void ResetVisibleIntervals()
		{
			if ( this.visibleIntervals != null )
				this.visibleIntervals.ClearCollection();
		}

		#endregion // VisibleIntervals
        
		internal UIElementBorderStyle BorderStyle
		{
			get
			{
				bool is2007 = this.ViewStyleResolved == ViewStyle.Office2007;

				UIElementBorderStyle border = is2007 ? 
					UIElementBorderStyle.Solid : 
					UIElementBorderStyle.Inset;

				// The fallback is Solid for the Office2007 view style and Inset for all others; an
				// explicitly set control border style takes precedence.
				UIElementBorderStyle resolved = this.GetResolvedControlBorderStyle( UIElementBorderStyle.Default, border );

				return resolved;
			}
		}

		#region Appearances

		/// <summary>
		/// Appearance indices run from 0 to 6, mapped to properties by PropIdFromAppearanceIndex.
		/// An index outside that range returns null, and no holder is created for it.
		/// </summary>
		internal AppearanceBase GetAppearance(int index)
		{
			int propertyCount = 7;

			if ( index < 0 || index >= propertyCount )
				return null;

			// The holder array and each holder are created the first time they are accessed. Each
			// new holder is hooked to SubObjectPropChangeHandler so that appearance changes reach
			// the control.
			this.CreateAppearanceHolderArray( propertyCount );

			if ( this.appearanceHolders[ index ] == null )
			{
				this.appearanceHolders[ index ] = new AppearanceHolder();

				this.appearanceHolders[ index ].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );

			}

			// A holder is bound to the control's Appearances collection only if it has none yet,
			// so an existing binding is kept.
			this.SetCollection( this.appearanceHolders[ index ] );

			return this.appearanceHolders[ index ].Appearance;
		}


		internal bool SetAppearance(int index, AppearanceBase value)
		{
			int propertyCount = 7;

			if ( index < 0 || index >= propertyCount )
				return false;

			this.CreateAppearanceHolderArray( propertyCount );

			if ( this.appearanceHolders[ index ] == null )
			{
				this.appearanceHolders[ index ] = new AppearanceHolder();
				this.appearanceHolders[ index ].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			this.SetCollection( this.appearanceHolders[ index ] );

			// The return value is true only when the stored appearance reference actually changed,
			// so the caller knows whether to raise a property change.
			if ( value != this.appearanceHolders[ index ].Appearance )
			{
				this.appearanceHolders[ index ].Appearance = value;
				return true;
			}

			return false;
		}


		internal void CreateAppearanceHolderArray( int propertyCount )
		{
			if ( this.appearanceHolders == null )
				this.appearanceHolders = new AppearanceHolder[ propertyCount ];
		}


		internal bool GetHasAppearance(int index)
		{
			int propertyCount = 7;

			if ( index < 0 || index >= propertyCount )
				return false;

			return ( this.appearanceHolders != null && 
					 this.appearanceHolders[ index ] != null && 
					 this.appearanceHolders[ index ].HasAppearance );
		}

		internal bool GetShouldSerializeAppearance(int index)
		{
			int propertyCount = 7;

			if ( index < 0 || index >= propertyCount )
				return false;

			return ( this.GetHasAppearance( index ) && this.appearanceHolders[ index ].ShouldSerialize() );
		}


		internal void ResetAppearance(int index)
		{
			int propertyCount = 7;

			if ( index < 0 || index >= propertyCount )
				return;

			// The reset and the property-change notification happen only when an appearance
			// exists, so resetting an unused slot causes no notification.
			if ( this.GetHasAppearance( index ) )
			{
				this.appearanceHolders[ index ].Reset();
				base.NotifyPropChange( PropIdFromAppearanceIndex( index ) );
			}
		}

		private void SetCollection(AppearanceHolder appearanceHolder)
		{
			if ( appearanceHolder != null && 
				appearanceHolder.Collection == null )
			{
				appearanceHolder.Collection = this.Appearances;
			}
		}

		internal void DisposeAppearances()
		{
			if ( this.appearanceHolders != null )
			{
				int propertyCount = 7;

				for ( int i = 0; i < propertyCount; i++ )
				{
					AppearanceHolder holder = this.appearanceHolders[ i ];

					if ( holder != null )
					{
						// The handler is detached before disposing so that disposal does not send
						// change notifications back to the control.
						holder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );

						if ( holder.HasAppearance )
							holder.Appearance.Dispose();

						this.appearanceHolders[ i ] = null;
					}
				}
			}
		}

		/// <summary>
		/// Helper method for getting the corresponding property id from the index of an element.
		/// </summary>
		/// <param name="index">The index of the element.</param>
		private static TimelineViewPropertyIds PropIdFromAppearanceIndex(int index)
		{
			switch ( index )
			{
				case 0:
					return TimelineViewPropertyIds.Appearance;
				case 1:
					return TimelineViewPropertyIds.ColumnHeaderAppearance;
				case 2:
					return TimelineViewPropertyIds.OwnerHeaderAppearance;
				case 3:
					return TimelineViewPropertyIds.NonWorkingHourAppearance;
				case 4:
					return TimelineViewPropertyIds.SelectedDateTimeRangeAppearance;
				case 5:
					return TimelineViewPropertyIds.WorkingHourAppearance;
				case 6:
					return TimelineViewPropertyIds.ActiveOwnerHeaderAppearance;
			}

			return TimelineViewPropertyIds.None;
		}
		#endregion

		#region UIActionNotifier

		internal TimelineViewUIActionNotifier UIActionNotifier
		{
			get
			{
				if ( this.uIActionNotifier == null )
				{
					this.uIActionNotifier = new TimelineViewUIActionNotifier( this );
				}
				return this.uIActionNotifier;
			}
		}
		#endregion // UIActionNotifier

		#region ScrollManager

		internal TimelineViewScrollManager ScrollManager
		{
			get
			{
				if ( this.scrollManager == null )
				{
					this.scrollManager = new TimelineViewScrollManager( this );
				}
				return this.scrollManager;
			}
		}
		#endregion // ScrollManager

		#region OwnerResizingHelper

		/// <summary>
		/// Helper method for Owner resizing.
		/// </summary>
		/// <param name="element">The <see cref="AdjustableUIElement"/> being resized.</param>
		/// <param name="invertRectImpl">The method to call when drawing the inverted rectangle.</param>
		/// <param name="resizeInfo">The object containing the resize information.</param>
		/// <param name="phase">The resizing phase.</param>
		/// <param name="action">The <see cref="UAction"/> that described the element being resized..</param>
		/// <returns>True if the resizing phase should continue otherwise false if it should be cancelled.</returns>
		/// 
		internal bool OwnerResizingHelper(
					AdjustableUIElement element, 
					TimelineView.RectDelegate invertRectImpl, 
					TimelineView._OwnerResizeInfo resizeInfo,
					TimelineViewAdjustableElementResizingPhase phase, 
					UAction action )
		{
			return OwnerResizingHelper(
					element, 
					invertRectImpl, 
					resizeInfo, 
					phase, 
					action, null );
		}

		/// <summary>
		/// Method which can be called by an object that supports resizing of owners when resizing
		/// needs to occur.
		/// </summary>
		/// <param name="element">The clicked on pane that resizing is being attempted on.</param>
		/// <param name="phase">The resizing phase to perform.</param>
		/// <param name="action">The UIAction that is described by the given resizingAction.</param>
		/// <returns>True if the elements width should be made the actual section width, otherwise False</returns>
		internal bool OwnerResizingHelper(
					AdjustableUIElement element, 
					TimelineView.RectDelegate invertRectImpl, 
					TimelineView._OwnerResizeInfo resizeInfo,
					TimelineViewAdjustableElementResizingPhase phase, 
					UAction action,
					int? delta )
		{
			TimelineViewUIActionNotifier uiNotifier = this.UIActionNotifier;

			switch (phase)
			{
				case TimelineViewAdjustableElementResizingPhase.Beginning:
					{
						// This reports the current MaximumOwnersInView; cancelling here stops the
						// resize before any guide lines are drawn.
						RowResizingEventArgs e = new RowResizingEventArgs(action, element, phase, this.MaximumOwnersInView);
               
						uiNotifier.FireEvent(TimelineViewUINotification.RowResizing, e);
						if (e.Cancel)
							return false;

						// The Start method takes care of Invalidating
						resizeInfo.Start(invertRectImpl);
						break;
					}
				case TimelineViewAdjustableElementResizingPhase.Continuing:
					{                                                
						// make sure we've got our value.
						if ( !delta.HasValue )
							return false;

						// get our metrics now... we don't really need to keep them up to date as long as we're looping
						int deltaAbs = Math.Abs( delta.Value );


						TimelineViewMetrics metrics = this.Metrics;
						Rectangle ownerRect = Rectangle.Empty;
						int ownersInView = 0;
						
						int originalWidth = metrics.GetOwnerWidth(out ownerRect, out ownersInView);

						int newWidth = originalWidth + delta.Value;

						// Returning true while ignoring the move keeps the drag alive when the row
						// would be shorter than the minimum, so the user can drag back without
						// cancelling.
						if (newWidth < this.MinimumRowResizeHeightResolved )
							return true;

						// The owner area is split into whole rows. For example, a height of 300
						// and a row height of 70 gives 4 owners in view, and the leftover 20
						// pixels are dropped.
						int newOwnersInView = Math.Max(ownerRect.Height / newWidth, 1);

						int y = ownerRect.Left;
						int currentTop = ownerRect.Top;
						int lastOwners = resizeInfo.LastOwnersInView != null ? resizeInfo.LastOwnersInView.Value : ownersInView;
						int visibleOwners = this.CalendarInfo.VisibleOwners.Count;

						// A drag that would show more rows than there are visible owners is
						// ignored, which keeps the row count no greater than VisibleOwners.Count.
						if (newOwnersInView > visibleOwners)
							return true;

						// Only a change in the whole row count fires RowResizing and redraws the
						// guide lines. Pixel moves that leave the count unchanged do nothing.
						if (newOwnersInView == lastOwners)
							return true;

						RowResizingEventArgs e = new RowResizingEventArgs(action, element, phase, newOwnersInView);

						uiNotifier.FireEvent(TimelineViewUINotification.RowResizing, e);
						if (e.Cancel)
							return false;

						// The row height is recalculated from the rounded row count so that the
						// guide lines split the owner area evenly. For example, a height of 300
						// with 4 rows gives lines 75 pixels apart.
						newWidth = ownerRect.Height / newOwnersInView; 
						resizeInfo.LastOwnersInView = newOwnersInView;
						// The old guide lines are erased before the new set is built and then
						// drawn again, so no stale inverted lines are left behind.
						resizeInfo.InvertRects(invertRectImpl, true);

						// The loop runs to newOwnersInView inclusive, so it adds one more line
						// than there are rows; this marks both the top and the bottom edge of the
						// area.
						for (int i = 0; i <= newOwnersInView; i++)
						{
							Rectangle newRect = new Rectangle(ownerRect.Left, currentTop, ownerRect.Width, 2);
							currentTop += newWidth;
							resizeInfo.InvertedRects.Add(newRect);
						}
						
						

						resizeInfo.InvertRects(invertRectImpl, false);

					}
					break;
				case TimelineViewAdjustableElementResizingPhase.Canceling:
					{
						// A cancelled resize still fires RowResizing, with the unchanged
						// MaximumOwnersInView, and it cannot be vetoed.
						RowResizingEventArgs e = new RowResizingEventArgs(action, element, phase, this.MaximumOwnersInView);
						uiNotifier.FireEvent(TimelineViewUINotification.RowResizing, e);

						// The End method takes care of Invalidating
						resizeInfo.End(invertRectImpl);
					}
					break;
				case TimelineViewAdjustableElementResizingPhase.Ending:
					{
						// The Ending phase applies a change only when the drag went past Beginning
						// and at least one Continuing step produced a new row count; otherwise the
						// row setting is left as it was.
						if (resizeInfo.InProgress)
						{
							if (resizeInfo.LastOwnersInView != null)
							{
								// The final row count is clamped to at least 1 so that
								// MaximumOwnersInView is never set to zero.
								int lastOwnersInView = Math.Max(resizeInfo.LastOwnersInView.Value, 1);
								RowResizingEventArgs e = new RowResizingEventArgs(action, element, phase, lastOwnersInView);

								uiNotifier.FireEvent(TimelineViewUINotification.RowResizing, e);
								if (e.Cancel)
									return false;

								this.MaximumOwnersInView = lastOwnersInView;

								RowResizedEventArgs e1 = new RowResizedEventArgs(action, element, lastOwnersInView);
								uiNotifier.FireEvent(TimelineViewUINotification.RowResized, e1);

							}
						}
						break;
					}
			}
			return true;
		}
		#endregion

		#region ColumnResizingHelper

		/// <summary>
		/// Method which can be called by an object that supports resizing of columns when resizing
		/// needs to occur.
		/// </summary>
		/// <param name="element">The <see cref="AdjustableUIElement"/> being resized.</param>
		/// <param name="invertRectImpl">The method to call when drawing the inverted rectangle.</param>
		/// <param name="phase">The resizing phase to perform.</param>
		/// <param name="action">The UIAction that is described by the given items parameter.</param>
		/// <param name="lastWidth">The parameter encapsulating information about where the element is resizing from.</param>
		/// <param name="newWidth">The parameter encapsulating information about where the element is resizing to.</param>
		/// <returns>True if the elements width should be made the actual section width, otherwise False</returns>
		internal bool ColumnResizingHelper( 
			AdjustableUIElement element, 
			TimelineView.RectDelegate invertRectImpl,
			TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase phase, 
			Infragistics.Win.UIActionNotification.UIAction action,
			int? lastWidth,
			int? newWidth)
		{
			return ColumnResizingHelper( this, element, invertRectImpl, phase, action, lastWidth, newWidth );
		}

		internal static bool ColumnResizingHelper( Timeline.ITimelineControl timelineControl,
			AdjustableUIElement element, 
			TimelineView.RectDelegate invertRectImpl,
			TimelineView.UIActionNotification.TimelineViewAdjustableElementResizingPhase phase, 
			Infragistics.Win.UIActionNotification.UIAction action,
			int? lastWidth,
			int? newWidth)
		{
			TimelineMetricsBase metrics = timelineControl.Metrics;
			Rectangle headerColumnsRect = metrics.TimelineColumnHeaderResizeArea;
			Rectangle invertRect = Rectangle.Empty;
			TimelineUIActionNotifierBase uiNotifier = timelineControl.UIActionNotifier;

			switch ( phase )
			{
				case TimelineViewAdjustableElementResizingPhase.Beginning:
				{
					ColumnResizingEventArgs e = new ColumnResizingEventArgs(
						action, element, phase, timelineControl.ColumnWidthResolved);
					uiNotifier.FireEvent(TimelineViewUINotification.ColumnResizing, e);
					if (e.Cancel)
						return false;

                    Rectangle topRect = element.Rect;
					// The guide line is a 1-pixel vertical line at the column's current right
					// edge, and it spans the full height of the column header resize area. This
					// line reads lastWidth.Value without a null check, so Beginning needs a value
					// for it.
					invertRect = new Rectangle(topRect.X + lastWidth.Value, headerColumnsRect.Top, 1, headerColumnsRect.Height);
					invertRectImpl(invertRect);
					break;
				}
				case TimelineViewAdjustableElementResizingPhase.Continuing:
				{
					if (newWidth == null || lastWidth == null)
						return false;

					// A width below the minimum is ignored but the drag keeps going, so the
					// previous guide line stays in place.
					if (newWidth.Value < timelineControl.MinimumColumnResizeWidthResolved )
						return true;

					if (newWidth.Value != lastWidth.Value)
					{
						ColumnResizingEventArgs eInt = new ColumnResizingEventArgs(
							action, element, phase, newWidth.Value);
						uiNotifier.FireEvent(TimelineViewUINotification.ColumnResizing, eInt);
						if (eInt.Cancel)
							return false;
					}

                    Rectangle topRect1 = element.Rect;
					// The line at the old width is drawn a second time; with an inverting draw
					// this erases it before the line at the new width is drawn.
					invertRect = new Rectangle(topRect1.X + lastWidth.Value, headerColumnsRect.Top, 1, headerColumnsRect.Height );
					invertRectImpl(invertRect);

                    invertRect = new Rectangle(element.Rect.X + newWidth.Value, headerColumnsRect.Top, 1, headerColumnsRect.Height);
					invertRectImpl( invertRect );
				}
				break;
				case TimelineViewAdjustableElementResizingPhase.Canceling:
				{
					ColumnResizingEventArgs e = new ColumnResizingEventArgs(
						action, element, phase, timelineControl.ColumnWidthResolved);
					uiNotifier.FireEvent(TimelineViewUINotification.ColumnResizing, e);
				}
				break;
				case TimelineViewAdjustableElementResizingPhase.Ending:
				{
					if ((newWidth == null || lastWidth == null))
						return false;

					// The committed width is clamped to at least 1 pixel.
					int width = Math.Max(newWidth.Value, 1);
					ColumnResizingEventArgs e = new ColumnResizingEventArgs(
						action, element, phase, width);
					uiNotifier.FireEvent(TimelineViewUINotification.ColumnResizing, e);
					if (e.Cancel)
						return false;

					// Store the range so we can raise an event after the new column width has been applied.
					//
					TimelineScrollManagerBase timeScrollManager = timelineControl.ScrollManager;

					// The visible range is captured before the width changes, because a new column
					// width can move what is visible. VisibleDateTimeRangeChanged is raised only
					// when the start or end actually differs afterwards.
					DateTimeRange dateTimeRange = timeScrollManager.GetVisibleDateTimeRange();

					DateTime visibleFrom = dateTimeRange.StartDateTime;
					DateTime visibleTo = dateTimeRange.EndDateTime;

					timelineControl.ColumnWidth = width;

                    ColumnResizedEventArgs eRes = new ColumnResizedEventArgs(action, element, width);
                    uiNotifier.FireEvent(TimelineViewUINotification.ColumnResized, eRes);

                    // After the new column width has been applied,
					// see if the range has changed and if so, raise the event.
					//
					dateTimeRange = timeScrollManager.GetVisibleDateTimeRange();
					if (dateTimeRange.StartDateTime != visibleFrom ||
						dateTimeRange.EndDateTime != visibleTo)
					{
						timeScrollManager.RaiseVisibleDateTimeRangeChanged(
							VisibleDateTimeRangeChangedReason.ColumnWidth,
							action );
					}
				}
				break;
			}
			return true;
		}
		#endregion // ColumnResizingHelper

		#region ColumnAutoSizingHelper

		/// <summary>
		/// Helper method that performs the auto sizing of columns.
		/// </summary>
		/// <param name="columnAutoSizing">Indicates how the column widths should be auto sized.</param>
		/// <param name="action">The UIAction that is described</param>
		/// <returns>True if column width should be changed, or false to abort.</returns>
		internal bool ColumnAutoSizingHelper( TimelineView.ColumnHeaderUIElement element,
			TimelineViewColumnAutoSizing columnAutoSizing,
			UAction action )
		{
			return ColumnAutoSizingHelper( this, element, columnAutoSizing, action );
		}

		internal static bool ColumnAutoSizingHelper( Timeline.ITimelineControl timelineControl,
			TimelineView.ColumnHeaderUIElement element,
			TimelineViewColumnAutoSizing columnAutoSizing,
			UAction action )
		{
			TimelineMetricsBase metrics = timelineControl.Metrics;
			Rectangle headerColumnsRect = metrics.TimelineColumnHeaderResizeArea;
			Rectangle invertRect = Rectangle.Empty;
			DateTimeInterval primaryInterval = timelineControl.PrimaryInterval;
			int columnBaseWidth = metrics.ColumnMetrics[primaryInterval].IdealHeaderWidth;

			int newColumnWidth = columnBaseWidth;

			if ( columnAutoSizing == TimelineViewColumnAutoSizing.AllVisibleIntervals )
			{
				int primaryIntervalMinutes = (int)primaryInterval.NormalSpan.TotalMinutes;
				int timeSlotAreaWidth = metrics.TimeSlotAreaWidth;

				foreach ( DateTimeInterval interval in timelineControl.VisibleIntervals )
				{
					if ( interval == primaryInterval )
						continue;

					int intervalHeaderWidth = metrics.ColumnMetrics[interval].IdealHeaderWidth;
					int intervalMinutes = (int)interval.NormalSpan.TotalMinutes;
					// This is how many primary-interval columns one column of this interval
					// covers. For example, a 60-minute interval over a 15-minute primary interval
					// gives 4.0.
					double newSpan = (double)intervalMinutes / primaryIntervalMinutes;
					int edgeButtonSize = TimelineView.DateNavigationButtonUIElement.ElementSize.Width + TimelineView.DateNavigationButtonUIElement.ElementPadding.Width * 2; 

					switch ( interval.DateNavigationButtonVisibilityResolved )
					{
						case TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders:
							intervalHeaderWidth += edgeButtonSize;
							break;
						case TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader:
                
							// With ShowOnFirstAndLastHeader, an extra button width is reserved
							// when one of this interval's columns at the base width would be wider
							// than the time slot area minus a button. One button width is always
							// added, so this case can reserve two.
							int currentWidth = (int)(newSpan * columnBaseWidth);
							if ( currentWidth > timeSlotAreaWidth - edgeButtonSize ) 
								intervalHeaderWidth += edgeButtonSize;

							intervalHeaderWidth += edgeButtonSize;

							break;
					}

					// Calculate the minimum column width needed to allow the ideal header width and
					// accounting for the fact that there are more columns in the primary interval
					// than the this one is spread across.
					//
					// If the interval has a span that makes its ideal header width equal the primary interval
					// then the following would yield a result of 1 and we'd leave the column width alone.
					//
					int requiredWidth = (int)Math.Ceiling(intervalHeaderWidth / newSpan);
					newColumnWidth = Math.Max(newColumnWidth, requiredWidth);
				}
			}
            

			TimelineUIActionNotifierBase timeUINotifier = timelineControl.UIActionNotifier;
			// A call with UAction.None changes the column width without firing the
			// ColumnAutoSizing or ColumnAutoSized events, so it cannot be cancelled.
			if ( action != UAction.None )
			{
				ColumnAutoSizingEventArgs e = new ColumnAutoSizingEventArgs(action, element, newColumnWidth);
				timeUINotifier.FireEvent( TimelineViewUINotification.ColumnAutoSizing, e );
				if ( e.Cancel )
					return false;
			}

			timelineControl.ColumnWidth = newColumnWidth;

			if ( action != UAction.None )
			{
				// The event reports ColumnWidth as read back after assignment rather than the
				// computed value, so it shows any adjustment made by the setter.
				ColumnAutoSizedEventArgs e = new ColumnAutoSizedEventArgs(action, element, timelineControl.ColumnWidth);
				timeUINotifier.FireEvent( TimelineViewUINotification.ColumnAutoSized, e );
			}

			return true;
		
		}
		#endregion // ColumnAutoSizingHelper

        #region NavigationButtonClickHelper

        internal bool NavigationButtonClickHelper( DateTimeInterval interval, DateTime startTime, DateTime endTime, DateNavigationDirection navigationDirection, Infragistics.Win.UIActionNotification.UIAction uiAction )
        {
            return NavigationButtonClickHelper( this, interval, startTime, endTime, navigationDirection, uiAction );
        }

        internal static bool NavigationButtonClickHelper( Timeline.ITimelineControl timelineControl, DateTimeInterval interval, DateTime startTime, DateTime endTime, DateNavigationDirection navigationDirection, Infragistics.Win.UIActionNotification.UIAction uiAction )
        {
            //  Prepare the event args and fire the event
            TimelineViewDateNavigationButtonAction buttonAction = interval.DateNavigationButtonActionResolved;
            // The handler can change ButtonAction. The value after the event decides what happens,
            // and None cancels navigation.
            DateNavigationButtonClickedEventArgs buttonClickedArgs = new DateNavigationButtonClickedEventArgs( interval, startTime, endTime, buttonAction, navigationDirection, uiAction );

            timelineControl.RaiseDateNavigationButtonClicked( buttonClickedArgs );

            buttonAction = buttonClickedArgs.ButtonAction;

            if ( buttonAction == TimelineViewDateNavigationButtonAction.None )
                return false;

            DateTime? scrollToDate = GetNavigationButtonClickDate( timelineControl, interval, startTime, endTime, navigationDirection, buttonAction );

            // This returns true only when a target date was found and scrolling to it succeeded.
            return scrollToDate.HasValue &&
                timelineControl.ScrollManager.EnsureDateTimeVisibleHelper( scrollToDate.Value, true, false, uiAction );
        }
        #endregion //NavigationButtonClickHelper

        #region GetNextDate

        internal DateTime? GetNextDate( DateNavigationDirection navigationDirection )
        {
			return GetNextDate(this, navigationDirection);
        }

        internal static DateTime? GetNextDate( Timeline.ITimelineControl timelineControl, DateNavigationDirection navigationDirection )
        {
            // With no interval or bounds, this computes the next date as if a page-scroll
            // navigation button were clicked.
            return GetNavigationButtonClickDate( timelineControl, null, null, null,
                navigationDirection, TimelineViewDateNavigationButtonAction.ScrollByPage );
        }
        #endregion //GetNextDate

        #region GetNavigationButtonClickDate

		internal DateTime? GetNavigationButtonClickDate( 
            DateTimeInterval interval,
            DateTime? startTime, DateTime? endTime,
            DateNavigationDirection navigationDirection,
            TimelineViewDateNavigationButtonAction buttonAction )
        {
			return GetNavigationButtonClickDate( this, interval, startTime, endTime,
				navigationDirection, buttonAction );
        }
        #endregion // GetNavigationButtonClickDate

        #endregion // Internal Properties
    }
}
