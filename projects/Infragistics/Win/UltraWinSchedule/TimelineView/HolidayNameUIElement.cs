using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region ActivityTextUIElementBase Class

	/// <summary>
	/// Element base class for displaying text.
	/// </summary>
	public class ActivityTextUIElementBase : TextUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructs an Element base class for displaying text in a Timeline activity.
		/// </summary>
		/// <param name="parent">
		/// Parent of the Element
		/// </param>
		/// <param name="text">
		/// String to assign to the UIElement
		/// </param>
		public ActivityTextUIElementBase( ActivityUIElementBase parent, string text )
			: base( parent, text )
		{
			// The base constructor already received the text; Initialize assigns it again through
			// the Text property.
			this.Initialize( text );
		}
		#endregion Constructor

		#region Methods
		#region Public

		/// <summary>
		/// Initialization routine for the TimelineActivityTextElement base class constructor.
		/// </summary>
		/// <param name="text">
		/// String to assign to the UIElement
		/// </param>
		public void Initialize( string text )
		{
			this.Text = text;
		}

		#endregion Public
		#endregion Methods
	}

	#endregion // ActivityTextUIElementBase Class

    #region HolidayNameUIElement

    /// <summary>
    /// Class used to display the holiday name text.
    /// </summary>
    public class HolidayNameUIElement : ActivityTextUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Constructs a HolidayNameElement.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="text">The string to assign to the UIElement.</param>
        public HolidayNameUIElement( HolidayUIElement parent, string text )
            : base( parent, text )
        {
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Applies formatting to the text as it is being drawn.
        /// </summary>
        /// <param name="appearance">An AppearanceData object </param>
        /// <param name="requestedProps">Flags indicating the unresolved Appearance
        /// properties for which values are to be provided.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTimelineView control = this.Control as UltraTimelineView;
            // The holiday comes from this element's or its parents' context; a null holiday or a
            // non-timeline control would throw below.
            Holiday holiday = base.GetContext(typeof(Holiday)) as Holiday;

            RoleState roleState = RoleState.Normal;

            if (holiday.Selected)
                roleState |= RoleState.Selected;

            control.AppearanceManager.ResolveHolidayAppearance(holiday, roleState,
                HolidayAppearanceResolutionContext.Name, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance
        #endregion // Base Class Overrides

    }

    #endregion //HolidayNameUIElement

    #region HolidayDateUIElement

    /// <summary>
    /// UIElement that displays information about a dates of a Holiday.
    /// </summary>
    public class HolidayDateUIElement : ActivityTextUIElementBase
    {
        #region Private Members

        /// <summary>
        /// Set by the constructor and by Initialize(text, start).
        /// </summary>
        private bool start = true;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Constructs a HolidayDateUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="text">The string to assign to the UIElement.</param>
        /// <param name="start">Whether the date passed is the 'From' or 'To' date.</param>
        public HolidayDateUIElement( HolidayUIElement parent, string text, bool start )
            : base( parent, text )
        {
            this.start = start;
        }

        /// <summary>
        /// Initializes a HolidayDateUIElement.
        /// </summary>
        /// <param name="text">Text to display to the user.</param>
        /// <param name="start">Whether this date represents the start of the entire holiday
        /// or the end</param>
        public void Initialize( string text, bool start )
        {
            this.Initialize( text );
            // Record whether the element shows the start or the end date,
            // which drives both appearance and hit testing.
            this.start = start;
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region InitAppearance

        /// <summary>
        /// Allows an element to add to an Appearance structure based on the 
        /// Element's state, using flags to indicate the properties that are to be resolved.
        /// </summary>
        /// <param name="appearance">An AppearanceData reference which is to be modified</param>
        /// <param name="requestedProps">Flags indicating the unresolved Appearance 
        /// properties for which values are to be provided</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTimelineView control = this.Control as UltraTimelineView;
            Holiday holiday = base.GetContext(typeof(Holiday)) as Holiday;

            RoleState roleState = RoleState.Normal;
            if (holiday.Selected)
                roleState |= RoleState.Selected;

            // The start and end dates resolve appearance in separate contexts so each can be
            // styled on its own.
            HolidayAppearanceResolutionContext context = start
                ? HolidayAppearanceResolutionContext.DateTimeStart
                : HolidayAppearanceResolutionContext.DateTimeEnd;
            control.AppearanceManager.ResolveHolidayAppearance(holiday, roleState,
                context, ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region GetContext

        /// <summary>
        /// Returns an instance of an object having a specified type that is associated 
        /// with the element or null if no instance can be found.
        /// </summary>
        /// <param name="type">Type of object for which an instance is to be returned.</param>
        /// <param name="checkParentElementContexts">Whether the contexts of the parent elements are checked.</param>
        /// <returns></returns>
        public override object GetContext(System.Type type, bool checkParentElementContexts)
        {
            // Report whether this element shows the start or the end date of the holiday.
            if (type == typeof(HolidayHitTestArea))
                return this.start ? HolidayHitTestArea.DateTimeStart : HolidayHitTestArea.DateTimeEnd;

            // Other context types, including the Holiday, are resolved through the base, which may
            // search parent elements.
            return base.GetContext(type, checkParentElementContexts);
        }

        #endregion // GetContext

        #endregion // Base Class Overrides

    }

    #endregion //HolidayDateUIElement
}
