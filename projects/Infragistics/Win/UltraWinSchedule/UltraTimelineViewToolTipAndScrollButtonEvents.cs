#region Using directives

using System;
using System.Media;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win.UIActionNotification;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DateTimeIntervalLabelToolTipDisplayingEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ToolTipDisplaying"/> event is raised for the <see cref="TimelineView.DateTimeIntervalLabelUIElement"/>.
	/// </summary>
	public class DateTimeIntervalLabelToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		private Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement uiElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeIntervalLabelToolTipDisplayingEventArgs"/> class.
		/// </summary>
		/// <param name="uiElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement"/>.</param>
		/// <param name="toolTipInfo">The <see cref="ToolTipInfo"/> used to display the tooltip</param>
		public DateTimeIntervalLabelToolTipDisplayingEventArgs( Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement uiElement, ToolTipInfo toolTipInfo)
			: base(toolTipInfo)
		{
			// The element is required because DateTimeInterval reads from it without a null check.
			if (uiElement == null)
				throw new ArgumentNullException("uiElement");

			this.uiElement = uiElement;
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement"/>.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.TimelineView.DateTimeIntervalLabelUIElement UIElement { get { return this.uiElement; } }

		/// <summary>
		/// Gets the <see cref="DateTimeInterval"/>.
		/// </summary>
		public DateTimeInterval DateTimeInterval
		{
			get { return this.uiElement.DateTimeInterval; }
		}
	}

	#endregion //DateTimeIntervalLabelToolTipDisplayingEventArgs

	#region ColumnHeaderToolTipDisplayingEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ToolTipDisplaying"/> event is raised for the <see cref="TimelineView.ColumnHeaderUIElement"/>.
	/// </summary>
	public class ColumnHeaderToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		private Infragistics.Win.UltraWinSchedule.TimelineView.DateNavigationButtonUIElement	buttonElement;
		private Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement			headerElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnHeaderToolTipDisplayingEventArgs"/> class.
		/// </summary>
		/// <param name="headerElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement"/>.</param>
		/// <param name="toolTipInfo">The <see cref="ToolTipInfo"/> used to display the tooltip</param>
		public ColumnHeaderToolTipDisplayingEventArgs(Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement headerElement, ToolTipInfo toolTipInfo)
			: base(toolTipInfo)
		{
			// Only the header is required; buttonElement stays null when the tooltip is for the
			// header itself rather than a navigation button.
			if (headerElement == null)
				throw new ArgumentNullException("headerElement");

			this.headerElement = headerElement;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnHeaderToolTipDisplayingEventArgs"/> class.
		/// </summary>
		/// <param name="headerElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement"/>.</param>
		/// <param name="buttonElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateNavigationButtonUIElement"/>.</param>
		/// <param name="toolTipInfo">The <see cref="ToolTipInfo"/> used to display the tooltip</param>
		public ColumnHeaderToolTipDisplayingEventArgs(	Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement headerElement, 
														Infragistics.Win.UltraWinSchedule.TimelineView.DateNavigationButtonUIElement buttonElement, 
														ToolTipInfo toolTipInfo)
			: this(headerElement, toolTipInfo)
		{
			// Runs after the chained constructor has already validated headerElement. A null
			// button is accepted here, so handlers must allow ButtonElement to be null.
			this.buttonElement = buttonElement;
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.DateNavigationButtonUIElement"/>.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.TimelineView.DateNavigationButtonUIElement ButtonElement { get { return this.buttonElement; } }

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement"/>.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.TimelineView.ColumnHeaderUIElement HeaderElement { get { return this.headerElement; } }
	}

	#endregion //ColumnHeaderToolTipDisplayingEventArgs

	#region OwnerHeaderToolTipDisplayingEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ToolTipDisplaying"/> event is raised for the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement"/>.
	/// </summary>
	public class OwnerHeaderToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		private Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement headerElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnerHeaderToolTipDisplayingEventArgs"/> class.
		/// </summary>
		/// <param name="headerElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement"/>.</param>
		/// <param name="toolTipInfo">The <see cref="ToolTipInfo"/> used to display the tooltip</param>
		public OwnerHeaderToolTipDisplayingEventArgs(Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement headerElement, ToolTipInfo toolTipInfo)
			: base(toolTipInfo)
		{
			if (headerElement == null)
				throw new ArgumentNullException("headerElement");

			this.headerElement = headerElement;
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement"/>.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.TimelineView.OwnerHeaderUIElement HeaderElement { get { return this.headerElement; } }

		/// <summary>
		/// Gets the <see cref="Owner"/>.
		/// </summary>
		public Owner Owner
		{
			get
			{
				// This branch cannot be reached through the constructor, which rejects a null
				// header.
				if (this.headerElement == null)
					return null;

				return this.headerElement.Owner;
			}
		}
	}

	#endregion //OwnerHeaderToolTipDisplayingEventArgs

	#region ActivityScrollButtonToolTipDisplayingEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ToolTipDisplaying"/> event is raised for the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement"/>.
	/// </summary>
	public class ActivityScrollButtonToolTipDisplayingEventArgs : ToolTipEventArgs
	{
		private Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement uiElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivityScrollButtonToolTipDisplayingEventArgs"/> class.
		/// </summary>
		/// <param name="uiElement">The <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement"/>.</param>
		/// <param name="toolTipInfo">The <see cref="ToolTipInfo"/> used to display the tooltip</param>
		public ActivityScrollButtonToolTipDisplayingEventArgs(Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement uiElement, ToolTipInfo toolTipInfo)
			: base(toolTipInfo)
		{
			if (uiElement == null)
				throw new ArgumentNullException("uiElement");

			this.uiElement = uiElement;
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement"/>.
		/// </summary>
		public Infragistics.Win.UltraWinSchedule.TimelineView.ActivityScrollButtonUIElement UIElement { get { return this.uiElement; } }

		/// <summary>
		/// Gets the <see cref="System.Windows.Forms.ScrollButton"/>.
		/// </summary>
		public ScrollButton Direction
		{
			// This and Owner dereference uiElement directly; the null check in the constructor is
			// what keeps them from failing.
			get { return this.uiElement.Direction; }
		}

		/// <summary>
		/// Gets the <see cref="Owner"/>.
		/// </summary>
		public Owner Owner
		{
			get { return this.uiElement.Owner; }
		}
	}

	#endregion //ActivityScrollButtonToolTipDisplayingEventArgs

	#region ActivityScrollButtonClickedEventArgs

	/// <summary>
	/// Arguments passed when the <see cref="TimelineView.UltraTimelineViewControlBase.ActivityScrollButtonClicked"/> event is raised.
	/// </summary>
	/// <seealso cref="TimelineView.UltraTimelineViewControlBase.ActivityScrollButtonClicked"/>
	/// <seealso cref="TimelineView.ActivityScrollButtonUIElement"/>
	/// <seealso cref="Owner.MultiDayActivitySettings"/>
	/// <seealso cref="Owner.MultiDayActivityIsScrollable"/>
	/// <seealso cref="MultiDayActivityMode"/>
	public class ActivityScrollButtonClickedEventArgs : EventArgs, IUIActionEventArgs
	{
		#region Member variables

		private Owner owner;
		private UIAction uiAction;
		/// <summary>
		/// The Down initializer is always overwritten by the constructor's argument.
		/// </summary>
		private ScrollButton direction = ScrollButton.Down;

		#endregion Member variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ActivityScrollButtonClickedEventArgs"/> instance.
		/// </summary>
		/// <param name="owner">The <see cref="Owner"/> that contains the activity scroll buttons</param>
		/// <param name="direction">The <see cref="ScrollButton"/> indicating the button that was clicked.</param>
		/// <param name="uiAction">The <see cref="UIAction"/> related to notification of this action.</param>
		public ActivityScrollButtonClickedEventArgs( Owner owner, ScrollButton direction, UIAction uiAction )
		{
			// Neither owner nor uiAction is checked for null; both are stored exactly as passed
			// in.
			this.owner    = owner;
			this.direction = direction;

			this.uiAction = uiAction;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the <see cref="ScrollButton"/> indicating which button was clicked.
		/// </summary>
		public ScrollButton Direction
		{
			get { return this.direction; }
		}

		/// <summary>
		/// Returns the <see cref="Owner"/> that contains the <see cref="ActivityScrollButtonUIElement"/> that raised the event.
		/// </summary>
		public Owner Owner 
		{ 
			get{ return this.owner;} 
		}
		#endregion Properties

		#region IUIActionEventArgs Members

		/// <summary>
		/// Implemented explicitly, so the action is reachable only through IUIActionEventArgs and
		/// not from the public surface of the class.
		/// </summary>
		UIAction IUIActionEventArgs.Action
		{
			get { return this.uiAction; }
		}

		#endregion
	}
	#endregion // ActivityScrollButtonClickedEventArgs
}
