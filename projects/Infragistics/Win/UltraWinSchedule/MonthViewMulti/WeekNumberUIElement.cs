namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region Using directives
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	#endregion

	/// <summary>
	/// Represents the UI the double/single line border around the upper and left hand sides of the weeks 
	/// in the month's view area.
	/// </summary>
	public class WeekNumberUIElement : TextUIElement
	{
		#region Member variables

		/// <summary>
		/// Shared default appearance set once by the static constructor.
		/// </summary>
		internal static AppearanceData defaultAppData;

		private UltraMonthViewMultiBase				monthViewMulti;
        private int weekNumber;
		#endregion //Member variables

		static WeekNumberUIElement()
		{
			defaultAppData = new AppearanceData();
			defaultAppData.BackColor = Color.Transparent;
			defaultAppData.ForeColor = SystemColors.WindowText;
			defaultAppData.BorderColor = SystemColors.WindowText;
            defaultAppData.TextHAlign = HAlign.Center;
            defaultAppData.TextVAlign = VAlign.Middle;
		}

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="WeekNumberUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element for this instance.</param>
		/// <param name="weekNumber">The number of the week</param>
		public WeekNumberUIElement( UIElement parent, int weekNumber ) :  base( parent, weekNumber.ToString() )
		{
            this.weekNumber = weekNumber;
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}
		#endregion //Constructor

        internal void Reset(int weekNumber)
        {
            this.weekNumber = weekNumber;
            // The text must be updated along with the number, since the base shows the text.
            this.Text = this.weekNumber.ToString();
        }

		#region Properties
		
		#region Week
		/// <summary>
		/// Returns the Week with which this element is associated.
		/// </summary>
		public Week Week
		{
			// Must sit beneath a WeekUIElement; otherwise the cast result is null and this throws.
			get { return ((WeekUIElement)this.GetAncestor(typeof(WeekUIElement))).Week; }
		} 
		#endregion //Week

		#region VisibleMonth

		private VisibleMonth VisibleMonth
		{
			get { return this.GetContext(typeof(VisibleMonth), true) as VisibleMonth; }
		} 
		#endregion //VisibleMonth
		#endregion //Properties

		#region Overrides

		#region BorderStyle
		/// <summary>
		/// Returns the style of the current border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The element stays in layout when week numbers are hidden; it just draws no
				// border or text.
				return this.monthViewMulti.WeekNumbersVisible
					? UIElementBorderStyle.Solid
					: UIElementBorderStyle.None;
			}
		}
		#endregion //BorderStyle

		#region BorderSides
		/// <summary>
		/// Gets a flags enumeration indicating which sides should have 3D borders drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.Right;
			}
		}
		#endregion //BorderSides

		#region InitAppearance
		/// <summary>
		/// Initializes the structure with current property settings.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.monthViewMulti.ResolveWeekHeaderAppearance( this.Week, ref appearance, ref requestedProps, false );
		}
		#endregion //InitAppearance

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the week number.  This is the element that displays the text.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.monthViewMulti.WeekNumbersVisible )
			{
				if ( this.monthViewMulti.OverrideFontSettings )
				{
					this.monthViewMulti.InitializeFontOverride( ref drawParams.AppearanceData );

					float fontSize;
					if ( drawParams.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
						fontSize = drawParams.AppearanceData.FontData.SizeInPoints;
					else
						fontSize = this.Control.Font.SizeInPoints;

					// Week numbers draw at a fraction of the resolved size, or of the control font
					// when no size is set.
					fontSize *= UltraMonthViewMultiBase.MetricInfo.WeekNumberPercent;

					drawParams.AppearanceData.FontData.SizeInPoints = fontSize;
				}

				base.DrawForeground (ref drawParams);
			}
		} 
		#endregion //DrawForeground

		#region SelectableItem
		/// <summary>
		/// The ISelectableItem represented by this element.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get 
			{ 
				if ( this.monthViewMulti.AllowWeekSelection )
				{
					// With alternate date ranges, the week selects through its alternate item.
					if ( this.monthViewMulti.UseAlternateSelectedDateRanges )
						return this.Week.AlternateSelectableItem;
					return this.Week;
				}

				// When weeks cannot be selected, a click goes to the parent's item.
				if ( null != this.Parent )
					return this.Parent.SelectableItem; 

				return null;
			}
		}

		#endregion // SelectableItem

		#region DrawBackColor
		/// <summary>
		/// Overridden. Performs the actual drawing of the back color.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{

			// Filled inside the borders so the right border line stays unpainted.
			drawParams.DrawBackColor( this.RectInsideBorders );
		} 
		#endregion //DrawBackColor

		#endregion //Overrides

        #region UIRole
        /// <summary>
        /// Overridden. Provides access to the UIRole of this element to derived classes
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // ScheduleWeekHeader
                UltraScheduleControlBase controlBase = UltraMonthViewMultiBase.GetMonthViewMultiBase(this.Control);
                UltraScheduleControlRoleBase scheduleControlRole = controlBase != null ? controlBase.ScheduleControlRole : null;
                ScheduleControlBaseApplicationStylingRole role =
                       ScheduleControlBaseApplicationStylingRole.ScheduleWeekHeader;

                // Throws when the control base or role is null, since the role is used without a
                // check.
                return scheduleControlRole.GetRole(role);
            }
        }
        #endregion //UIRole
    }
}
