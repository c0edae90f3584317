using System;
using System.Drawing;

using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region MonthHeaderAreaUIElement

	/// <summary>
	/// Header element for a month.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>MonthHeaderAreaUIElement</b> manages the month caption and (when showing prev/next buttons) the scroll buttons.
	/// </para>
	/// </remarks>
	public class MonthHeaderAreaUIElement : HeaderUIElementBase
	{
		/// <summary>
		/// A mask that asks InitAppearance for every appearance property, used only to read the
		/// image and alignments below.
		/// </summary>
		private const AppearancePropFlags AllMonthHeaderAreaProps = (AppearancePropFlags)137438953471L;

		private UltraMonthViewMultiBase monthViewMulti;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public MonthHeaderAreaUIElement( UIElement parent ) : base( parent, false, false )
		{
			this.monthViewMulti = (UltraMonthViewMultiBase)this.ControlElement.UltraControl;
		}

		#region Base Class Overrides

		#region BorderStyle

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.monthViewMulti.BorderStyleMonthHeaderResolved; }
		} 
		#endregion BorderStyle

		#region VisibleMonth

		private VisibleMonth VisibleMonth
		{
			get
			{
				return this.GetContext( typeof( VisibleMonth ), true ) as VisibleMonth;
			}
		}
		#endregion VisibleMonth

		#region DrawTheme
		/// <summary>
		/// Draws the theme for the element
		/// </summary>
		/// <param name="drawParams">Current draw parameters.</param>
		/// <returns>true if the element was drawn; otherwise false</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ViewStyle viewStyle = this.monthViewMulti.ViewStyleResolved;

			if ( viewStyle == ViewStyle.Office2003 || viewStyle == ViewStyle.VisualStudio2005 )
				return false;

			return base.DrawTheme( ref drawParams );
		}
		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/>.
		/// </summary>
		/// <param name="appearance">The AppearanceData reference to initalize. All unset members should be reset.</param>
		/// <param name="requestedProps">A flag indicating which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.monthViewMulti.ResolveMonthHeaderAppearance( this.VisibleMonth, ref appearance, ref requestedProps, false );
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Creates/destroys/positions the element's child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;

			// OPTIMIZATION: Do not create the collection for each child.
			//
			this.childElementsCollection = null;
			VisibleMonth visibleMonth = this.VisibleMonth;

			// Without a VisibleMonth context the old children were already dropped above, so the
			// header is left empty.
			if ( visibleMonth == null )
				return;

			Size monthDimensions = this.monthViewMulti.MonthDimensionsResolved;
			UltraMonthViewMultiBase.MetricInfo metricInfo = this.monthViewMulti.MonthSizeInfo;
			
			#region Calc Rect for Month Caption 
			int captionHSpacing = metricInfo.MonthHeaderPadding.Width;
			int captionVSpacing = metricInfo.MonthHeaderPadding.Height;
			Rectangle innerRect = this.RectInsideBorders;
			innerRect.Inflate( -captionHSpacing, -captionVSpacing );

			if ( this.monthViewMulti.ScrollButtonsVisibleResolved )
			{
				// Scroll buttons are square, sized to the smaller side of the padded caption area.
				int scrollButtonDimension = Math.Min( innerRect.Height, innerRect.Width );

				if ( visibleMonth.Col == 0 && visibleMonth.Row == 0 )
				{
					// The first month's caption is shifted right past its left scroll button.
					innerRect.Width -= scrollButtonDimension;
					innerRect.Offset( scrollButtonDimension, 0 );
				}
				if ( visibleMonth.Row == 0 && visibleMonth.Col == monthDimensions.Width - 1 )
					innerRect.Width -= scrollButtonDimension;
			}
			#endregion //Calc Rect for Month Caption 

			#region Create ImageUIElement for BackgroundImage
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AllMonthHeaderAreaProps;
			this.InitAppearance( ref appData, ref flags );

			// The image is placed at its own pixel size, aligned inside the caption area, not
			// stretched.
			if (appData.Image is Image && null != (Image)appData.Image)
			{
				ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

				Image img = appData.Image as Image;

				if ( imageElement == null )
					imageElement = new ImageUIElement( this, img );
				else
					imageElement.Image = img;
				
				GraphicsUnit unit = GraphicsUnit.Pixel;
				Rectangle srcImageRect = Rectangle.Ceiling(img.GetBounds(ref unit));

				DrawUtility.AdjustHAlign(appData.ImageHAlign, ref srcImageRect, innerRect);
				DrawUtility.AdjustVAlign(appData.ImageVAlign, ref srcImageRect, innerRect);

				imageElement.Rect = srcImageRect;

				this.ChildElements.Add(imageElement);
			}
			#endregion //Create ImageUIElement for BackgroundImage

			#region Create TextUIElement (caption)
			// MonthsOfYear is indexed by the month number as it stands, so its indexing has to
			// match MonthNumber.
			string caption = this.monthViewMulti.GetMonthCaption( this.monthViewMulti.CalendarInfo.MonthsOfYear[ visibleMonth.Month.MonthNumber ], visibleMonth.Month.Year.YearNumber );

			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
			if ( textElement == null )
                textElement = new TextUIElement( this, caption );
			else
				textElement.Text = caption;

			textElement.TextHAlign = appData.TextHAlign;
			textElement.TextVAlign = appData.TextVAlign;

			textElement.Rect = innerRect;
			this.ChildElements.Add( textElement );
			#endregion //Create TextUIElement (caption)
		}
		#endregion PositionChildElements

		#region OnMouseDown

		/// <summary>
		/// Called when when the left button of the mouse is pressed while over the header area.
		/// </summary>
		/// <param name="e">Parameter containing the MouseEventArgs.</param>
		/// <param name="adjustableArea">Specifies whether this is an adjustable area</param>
		/// <param name="captureMouseForElement">(Out) The element to which to capture the mouse for (if any).</param>
		/// <returns>Returns true if the Left mouse key was pressed while over this header element so the element will get the focus and the <b>MouseDown</b> method will be called 2nd time.</returns>
        protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( this.monthViewMulti.AllowMonthPopup && (e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left )
			{
				Size prevNextBtnSize	 = this.monthViewMulti.MonthSizeInfo.ScrollButtonSize;
				Rectangle innerRect		 = this.RectInsideBorders;

				// A click opens the month popup only between the two scroll button widths, leaving
				// the button areas to the base handler even for months without buttons.
				if ( e.X > innerRect.X + prevNextBtnSize.Width && e.X < innerRect.Right - prevNextBtnSize.Width )
				{
					this.monthViewMulti.ShowMonthPopup( this.VisibleMonth, this );
					// Returning true reports the press as handled.
					return true;
				}
			}
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion //OnMouseDown

		#region DrawChildElements
		/// <summary>
		/// Draws the child elements.
		/// </summary>
		/// <param name="drawParams">The <b>UIElementDrawParams</b> reference.</param>
		/// <remarks>
		/// <para class="body">This method is called after the <see cref="UIElement.DrawBackColor"/>, <see cref="UIElement.DrawBorders"/> and <see cref="DrawImageBackground"/> methods.</para>
		/// <para class="body">This implementation calls the <b>DrawChildElements</b> method on all its children.</para>
		/// </remarks>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (this.monthViewMulti.OverrideFontSettings)
				this.monthViewMulti.ResolveMonthHeaderFontInfo( ref drawParams.AppearanceData );

			base.DrawChildElements (ref drawParams);
		}
		#endregion //DrawChildElements

		#region UIRole
		/// <summary>
		/// Gets the element's ui role.
		/// </summary>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleUtilities.GetRole"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleControl = UltraMonthViewMultiBase.GetMonthViewMultiBase(this.Control);
				UltraScheduleControlRoleBase role = scheduleControl != null ? scheduleControl.ScheduleControlRole : null;
				return role != null ? role.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleMonthHeader) : null;
			}
		}
		#endregion //UIRole
		#endregion Base Class Overrides
	}
	#endregion MonthHeaderAreaUIElement
}
