using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;



namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
	/// Displays the current time indicator in the time slot descriptor area.
	/// </summary>
	public class CurrentTimeIndicatorUIElement : UIElement
	{
        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public CurrentTimeIndicatorUIElement( UIElement parent ) : base( parent )
        {
        }
        #endregion Constructor

        #region InitAppearance

        /// <summary>
		/// Initializes the appearance.
		/// </summary>
		/// <param name="appearance">Appearance that need to be initialized.</param>
		/// <param name="requestedProps">Requested properties that need to be resolved. This input has to be used to optimize appearance resolution. Only the properties requested shall be resolved. The other ones that are not requested should be left as they are (or unchanged). This flags will remove themselves from the flag once each property was resolved. If for some reason not all of the values could be obtained from a control, the remaining flags will be passed to other objects to resolve.</param>
		/// <remarks>
		///	<p class="body">When overridden in the derived class, this method will initialize the appearance and optimize resolution by using the requestedProps parameter, which lists all of the requested properties.  Only the requested properties should be set, which improves performance.</p>
		/// <p class="body">On return from this method, the requestedProps parameter should contain a list of the properties which weren't resolved.</p>
		/// <p class="body">Derived class should set relevant flags on handled properties.</p>
		/// <p class="body">Note that implementation of this method should handle a case when appearance is uninitialized.</p>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraDayView dayView            = this.DayView;

            UltraCalendarLook calLook       = dayView.CalendarLook;
            ViewStyle viewStyleResolved     = dayView.ViewStyleResolved;
            bool useThemesResolved          = dayView.ThemesActive;

            bool isVisualStudio2005Style    = viewStyleResolved == ViewStyle.VisualStudio2005 && useThemesResolved;
            bool isViewStyle2007            = viewStyleResolved == ViewStyle.Office2007;
            bool isViewStyleStandard        = viewStyleResolved == ViewStyle.Standard;

            Outlook2007ColorSchemeCollection colorSchemeResolved = isViewStyle2007 ? calLook.Outlook2007ColorSchemes: null;

            // In the Standard style everything is resolved by the base, and DrawBackColor below
            // draws no background.
            if ( isViewStyleStandard )
            {
                base.InitAppearance( ref appearance, ref requestedProps );
                return;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColorAlpha ) == (long)AppearancePropFlags.BackColorAlpha )
            {
                // Opaque alpha and a vertical gradient are set before the descriptor
                // appearance is resolved, so those values win and the rest fall back to the
                // descriptor area's colours.
                appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
                requestedProps = requestedProps & ~ AppearancePropFlags.BackColorAlpha;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackGradientStyle ) == (long)AppearancePropFlags.BackGradientStyle )
            {
                appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                requestedProps = requestedProps & ~ AppearancePropFlags.BackGradientStyle;
            }

            this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) == (long)AppearancePropFlags.BackColor )
            {
                if ( isViewStyle2007 )
                {
                    appearance.BackColor = Color.Transparent;

                    requestedProps = requestedProps & ~ AppearancePropFlags.BackColor;
                }
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) == (long)AppearancePropFlags.BackColor2 )
            {
                if ( isVisualStudio2005Style )
                    appearance.BackColor2 = VisualStudio2005ColorTable.Colors.HighlightNotPressedGradientLight;
                else if ( isViewStyle2007 )
                    appearance.BackColor2 = colorSchemeResolved.DefaultScheme.CurrentTimeIndicatorBackColor;
                else
                    appearance.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2(appearance.BackColor);

                requestedProps = requestedProps & ~ AppearancePropFlags.BackColor2;
            }
		}

        #endregion Override InitAppearance

		#region DrawForeground
		/// <summary>
		/// Draws foreground.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            Rectangle rect = this.RectInsideBorders;
            UltraDayView dayView    = this.DayView;
            UltraCalendarLook calLook = dayView.CalendarLook;

            ViewStyle viewStyle             = dayView.ViewStyleResolved;
            bool isViewStyleOffice2003      = viewStyle == ViewStyle.Office2003 && dayView.ThemesActive;
            bool isViewStyleVisualStudio2005= viewStyle == ViewStyle.VisualStudio2005 && dayView.ThemesActive;
            bool isViewStyle2007            = viewStyle == ViewStyle.Office2007;
            Outlook2007ColorSchemeCollection colorSchemeResolved = isViewStyle2007 ? calLook.Outlook2007ColorSchemes: null;

            Pen pen = isViewStyleOffice2003 ? 
                Utilities.CreatePen( Outlook2003Colors.GetTodayBorderColor( isViewStyleOffice2003 ) ) 
                : ( isViewStyle2007 ? 
                Utilities.CreatePen( colorSchemeResolved.DefaultScheme.CurrentTimeIndicatorBorderColor )
                
                : Utilities.CreatePen( VisualStudio2005ColorTable.Colors.ToolBorder ) );

            // With themes the line runs along the bottom edge, otherwise along the top.
            // Rectangle.Bottom is exclusive, so 1 is subtracted.
            int y = dayView.ThemesActive ? rect.Bottom - 1: rect.Top; 
            drawParams.Graphics.DrawLine( pen, new Point( rect.Left, y ), new Point( rect.Right - 1, y ) );
            
            // The pen is created for each paint and disposed here.
            pen.Dispose();
		}
		#endregion // DrawForeground
		#region DrawBackColor

		/// <summary>
		/// Draws background color.
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>        
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            UltraDayView dayView            = this.DayView;		
            ViewStyle viewStyleResolved     = dayView.ViewStyleResolved;
            bool isViewStyleStandard        = viewStyleResolved == ViewStyle.Standard;

            // Just have the base draw the background. Don't do anything fancy.
            //
            if ( ! isViewStyleStandard )
                base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

        #region BorderStyle

        /// <summary>
        /// Returns the <see cref="UIElementBorderStyle"/> describing the border style of this element. 
        /// </summary>
        public override UIElementBorderStyle BorderStyle 
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion  // BorderStyle

        #region DayView

        internal UltraDayView DayView
        {
            get
            {
                return (UltraDayView)this.Control;
            }
        }

        #endregion  // DayView

        #region IsViewStyleOffice2003

        internal bool IsViewStyleOffice2003
        {
            get
            {
                UltraDayView dayView            = this.DayView;
                ViewStyle viewStyleResolved     = dayView.ViewStyleResolved;
                return viewStyleResolved == ViewStyle.Office2003 && dayView.ThemesActive;
            }
        }

        #endregion // IsViewStyleOffice2003

        #region IsViewStyleVisualStudio2005

        internal bool IsViewStyleVisualStudio2005
        {
            get
            {
                UltraDayView dayView            = this.DayView;
                ViewStyle viewStyleResolved     = dayView.ViewStyleResolved;
                return viewStyleResolved == ViewStyle.VisualStudio2005 && dayView.ThemesActive;
            }
        }

        #endregion // IsViewStyleVisualStudio2005

        #region IsViewStyleOffice2007

        internal bool IsViewStyleOffice2007
        {
            get
            {
                UltraDayView dayView            = this.DayView;
                ViewStyle viewStyleResolved     = dayView.ViewStyleResolved;
                return viewStyleResolved == ViewStyle.Office2007;
            }
        }

        #endregion  // IsViewStyleOffice2007
    }
}
