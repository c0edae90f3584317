using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region TimelineViewHeaderElementBase

	/// <summary>
	/// The element for the area of the <see cref="UltraTimelineView"/> that
	/// displays horizontal headers for organizing the <see cref="ActivityPresenter"/>
	/// areas.
	/// </summary>
	public abstract class TimelineViewHeaderElementBase : HeaderUIElementBase, IToolTipItem
	{
		#region Constants

		/// <summary>
		/// This is the width, in pixels, of the edge strip treated as the resize grip of a header.
		/// </summary>
		internal const int RESIZE_EDGE_SIZE = 3;

		#endregion //Constants

		#region Member Variables

		/// <summary>
		/// This is true only while EndResize is cancelling capture. Handlers reached from
		/// TerminateCapture can read it through IsCancelingResizeProgrammatically to tell a
		/// programmatic cancel from a user action.
		/// </summary>
		private bool isCancelingResizeProgrammatically;
		/// <summary>
		/// The accessible object is created lazily by AccessibilityInstance. Initialize clears it
		/// so the next access builds a new one.
		/// </summary>
		private System.Windows.Forms.AccessibleObject accessibleObject;

		#endregion //Member Variables

		#region Base Class Overrides

		#region RoleID

		internal abstract int RoleID { get; }

		#endregion //RoleID

		#region CreateAccessibleObjectInstance
		
		internal abstract System.Windows.Forms.AccessibleObject CreateAccessibleObjectInstance();
		#endregion //CreateAccessibleObjectInstance

		#endregion //Base Class Overrides

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TimelineViewHeaderElementBase"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public TimelineViewHeaderElementBase(UIElement parent, System.Windows.Forms.Orientation supportedAdjustment)
			: base( parent, supportedAdjustment == System.Windows.Forms.Orientation.Horizontal
			, supportedAdjustment == System.Windows.Forms.Orientation.Vertical )
		{
			// The element registers itself as its own tooltip source, so GetToolTipInfo below is
			// called for it.
			this.ToolTipItem = this;
		}

		/// <summary>
		/// Initializes this instance of <see cref="TimelineViewHeaderElementBase"/>
		/// </summary>
		/// <remarks>
		/// <para class="body">Essential initialization issues are performed here
		/// rather than in the constructor for this object to ensure that all of the properties
		/// of the instance have been set to their initialized values.</para>
		/// </remarks>
		public void Initialize()
		{
			// Clearing the cached accessible object makes it be created again for this element's
			// current state.
			this.accessibleObject = null;
		}

		#endregion //Constructor

		#region Properties

		#region Public Properties

		#region TimelineView

		/// <summary>
		/// The parent control of this element.
		/// </summary>
		/// <value>The <see cref="UltraTimelineView"/> that this is an element of.</value>
		/// <seealso cref="UltraTimelineView"/>
		/// <seealso cref="ScrollAreaElement"/>
		/// <seealso cref="AreaElement"/>
		/// <seealso cref="ScrollbarAreaElement"/>
		/// <seealso cref="ActivityPresenterAreaElement"/>
		/// <seealso cref="ActivityPresenterScrollAreaElement"/>
		/// <seealso cref="ActivityPresenterScrollbarAreaElement"/>
		/// <seealso cref="ActivityArea"/>
		/// <seealso cref="OwnerHeaderArea"/>
		/// <seealso cref="TimeHeaderArea"/>
		/// <seealso cref="ResourceOwnerHeaderElement"/>
		/// <seealso cref="DateOwnerHeaderElement"/>
		/// <seealso cref="TimeUnitHeaderElement"/>
		public UltraTimelineView TimelineView
		{
			get { return this.Control as UltraTimelineView; }
		}

		#endregion //TimelineView

		#endregion //Public Properties

		#region Protected Properties

		/// <summary>
		/// Positions and sizes the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// Clearing the field makes the element start a fresh child list. The old children are
			// passed on so derived classes can reuse them.
			this.childElementsCollection = null;

			ITimelineControl control = this.Control as ITimelineControl;

			// When the element is not hosted by an ITimelineControl, no children are placed and
			// the list stays empty.
			if ( null != control )
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				TimelineMetricsBase metrics = control.Metrics;

				this.PositionChildElements( control, metrics, oldElements, rectInsideBorders );
			}
		}

		internal virtual void PositionChildElements( ITimelineControl timelineControl, TimelineMetricsBase metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			// do nothing here.
		}

		#endregion //ProtectedProperties

		#region Private Properties

		#region BorderStyle

		/// <summary>
		/// Gets the border style. The setter is not supported.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				ITimelineControl timelineControl = this.Control as ITimelineControl;

				// With no timeline control, the Office2007 style is assumed, which gives the
				// TwoColor border.
				ViewStyle viewStyle = timelineControl != null
					? timelineControl.ViewStyleResolved
					: ViewStyle.Office2007;

				bool isOffice2007 = viewStyle == ViewStyle.Office2007;

				return isOffice2007 ? UIElementBorderStyle.TwoColor : UIElementBorderStyle.RaisedSoft;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region ToRoleState

		internal static Infragistics.Win.AppStyling.RoleState ToRoleState( UIElementButtonState headerState )
		{
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;

			// Hot maps to Hot and Active maps to Selected. Any other button state bits are ignored
			// and leave the role state Normal.
			if ( (UIElementButtonState.Hot & headerState ) == UIElementButtonState.Hot )
				roleState |= Infragistics.Win.AppStyling.RoleState.Hot;

			if ( (UIElementButtonState.Active & headerState ) == UIElementButtonState.Active )
				roleState |= Infragistics.Win.AppStyling.RoleState.Selected;

			return roleState;
		}

		#endregion //ToRoleState

		#region AdjustmentSupport

		internal virtual HeaderAdjustmentSupport AdjustmentSupport
		{
			get { return HeaderAdjustmentSupport.None; }
		}

		#endregion //AdjustmentSupport
	
		#region Adjustable
		
		/// <summary>
		/// Gets a value indicating whether this Element can be adjusted via user-interface passivity.
		/// </summary>
		public override bool Adjustable
		{
			// The element is adjustable exactly when a derived class reports some
			// AdjustmentSupport other than None.
			get { return ! ( this.AdjustmentSupport == HeaderAdjustmentSupport.None ); }
		}
		#endregion //Adjustable

		#endregion //Private Properties

		#endregion //Properties

		#region Methods

		#region Internal Methods

		#region EndResize

		internal virtual void EndResize(bool canceled)
		{
			// Ending a resize normally needs no work here. Only a cancel releases the mouse
			// capture.
			if ( canceled )
			{
				try 
				{
					// The flag is set before TerminateCapture so that code running during capture
					// release sees the cancel as programmatic. The finally block clears it even if
					// releasing the capture throws.
					this.isCancelingResizeProgrammatically = true;

					this.ControlElement.TerminateCapture();
				}
				finally
				{
					this.isCancelingResizeProgrammatically = false;
				}
			}
		}

		#endregion //EndResize

		#region IsCancelingResizeProgrammatically

		internal bool IsCancelingResizeProgrammatically
		{
			get
			{
				return this.isCancelingResizeProgrammatically;
			}
		}

		#endregion //IsCancelingResizeProgrammatically

		#region OnMouseEnter/Leave

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			// Children are marked dirty and repainted on enter and leave, because hot tracking
			// changes how the header and its children look.
			this.DirtyChildElements(true);
			this.Invalidate( true );
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.DirtyChildElements(true);
			this.Invalidate( true );
		}

		#endregion //OnMouseEnter/Leave

		#endregion //Internal Methods

		#region Base Class Overrides

		#region ActiveThemeMouseTracking

		/// <summary>
		/// Returning true asks the base class to track the mouse for themed hot-state drawing.
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get { return true; }
		}

		#endregion //ActiveThemeMouseTracking

		#endregion //Base Class Overrides

		#endregion //Methods

		#region IToolTipItem Members

		/// <summary>
		/// ToolTip text to display when the user moves the mouse over the element.
		/// </summary>
		protected virtual string ToolTipText
		{
			get
			{
				// The base header has no tooltip text. Derived headers override this to supply it.
				return string.Empty;
			}
		}
		
		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault )
		{
			// No tooltip is configured while the mouse is over the resize area. The default info
			// is returned unchanged there.
			if ( ! this.PointInAdjustableArea( mousePosition ) )
			{
				ITimelineControl tlControl = this.Control as ITimelineControl;
				if ( null != tlControl )
					tlControl.ConfigureToolTipInfo( ref toolTipInfoDefault, this.ToolTipText );
			}

			return toolTipInfoDefault;
		}

		#endregion

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The role depends on RoleID and comes from the hosting control. Without an
				// ITimelineControl there is no role, and null is returned.
				ITimelineControl timelineControl = this.Control as ITimelineControl;

				if ( timelineControl != null )
					return timelineControl.GetRole( this.RoleID );

				return null;
			}
		}
		#endregion //UIRole

		#region AccessibilityInstance

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once on first access and cached until
				// Initialize clears it.
				if (this.accessibleObject == null)
				{
					this.accessibleObject = CreateAccessibleObjectInstance();
				}
				return this.accessibleObject;
			}
		}

		#region HeaderAccessibleObjectBase

		/// <summary>
		/// The accessible object for an element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The accessible object for an element provides information on the UI represented 
		/// by the ui element to Microsoft UI Automation. Using the accessible object for an element,
		/// you will have access to its properties and methods, and be able to perform its actions.
		/// The UIAutomation client can manipulate UIElements through the AccessibilityObjects.
		/// </para>
		/// <para class="body">
		/// The <b>AccessibleObject</b> can then abstract the UIElement functionality by means
		/// of well-defined methods and properties which can be used by UIAutomation.
		/// </para>
		/// <para class="body">
		/// In addition to abstracting functionality, the <b>AccessibleObject</b> also provides
		/// hierarchical organization of the UIElements.
		/// </para>
		/// </remarks>
		/// <seealso cref="UIElement.AccessibilityInstance"/>
		public class HeaderAccessibleObjectBase : AccessibleObjectWrapper
		{
			#region Data Members
			
			/// <summary>
			/// UIElement to which this accessibility instance
			/// pertains.
            /// </summary>
            protected TimelineViewHeaderElementBase element;

			#endregion Data Members

			#region Constructor

			/// <summary>
			/// Creates an instance of AccessibleObject
			/// </summary>
			/// <param name="element">UIElement to which this accessible object pertains</param>
			public HeaderAccessibleObjectBase( TimelineViewHeaderElementBase element )
			{
				// The element is required because every member of this object reads from it.
				if ( element == null )
				{
					throw new ArgumentNullException( "element" );
				}

				this.element = element;
			}

			#endregion Constructor

			#region Bounds

			/// <summary>
			/// Property: Gets the bounding rectangle for the UIElement.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UltraTimelineView timelineView = this.element.TimelineView;

					// There is no screen position before the control's handle exists, so an empty
					// rectangle is returned. RectangleToScreen would need the handle.
					if ( timelineView == null || false == timelineView.IsHandleCreated )
						return  Rectangle.Empty;

					// The clipped rectangle is used, so only the visible part of the header is
					// reported in screen coordinates.
					return timelineView.RectangleToScreen( element.ClipRect );
				}
			} 

			#endregion Bounds

			#region GetChildCount

			/// <summary>
			/// Method: Gets the count of child objects which correspond to child UIElements.
			/// </summary>
			/// <returns>The number of child objects in this header.</returns>
			public override int GetChildCount()
			{
				// Headers report no accessible children, and GetChild always returns null to
				// match.
				return 0;
			}

			#endregion GetChildCount

			#region GetChild

			/// <summary>
			/// Method: Gets the child object at the specified index
			/// </summary>
			/// <param name="index">Zero-based index</param>
			/// <returns>A child accessibility object</returns>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			#endregion GetChild

			#region Parent

			/// <summary>
			/// Gets the parent object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					UltraTimelineView grid = this.element.Control as UltraTimelineView;

					if ( grid == null )
						return null;

					return grid.AccessibilityObject;
				}
			}

			#endregion Parent

			#region State

			/// <summary>
			/// Property: Returns the state of the current UIElement.
			/// </summary>
			/// <value>Combination of AccessibleStates</value>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					// Only the hot state is added to the base states. Active is not reflected
					// here.
					UIElementButtonState buttonState = this.element.HeaderState;

					// is it in the hot (mouse rolls over it) state?
					if ( ( UIElementButtonState.Hot & buttonState ) == UIElementButtonState.Hot )
						state |= AccessibleStates.HotTracked;

					return state;
				}
			} 
			#endregion State

			#region GetMarshallingControl

			/// <summary>
			/// Gets the marshalling control.
			/// </summary>
			/// <returns>The control used to marshall a request onto the 
			/// correct thread.</returns>
			protected override Control GetMarshallingControl()
			{
				// The timeline control is used to marshal accessibility calls onto its UI thread.
				// It can be null when the element is not hosted in an UltraTimelineView.
				return this.element.TimelineView;
			}

			#endregion //GetMarshallingControl 
		}

		#endregion // HeaderAccessibleObjectBase 
		#endregion //AccessibilityInstance
	}

	#endregion //TimelineViewHeaderElementBase
}
