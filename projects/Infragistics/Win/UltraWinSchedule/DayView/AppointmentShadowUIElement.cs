using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region AppointmentShadowUIElement Class

	/// <summary>
	/// Draws the shadow effect on an appointment ui element.
	/// </summary>
	public class AppointmentShadowUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// Shadow thickness in pixels; every rectangle below is sized from this value.
		/// </summary>
		internal static readonly int SHADOW_DEPTH = 5;

		/// <summary>
		/// Alpha of the dark shadow colour in the non-Office2007 styles.
		/// </summary>
		internal static readonly int SHADOW_OPACITY = 72;

		#endregion // Constants

		#region Private Members

		/// <summary>
		/// The positin of the shadow.
		/// </summary>
		private UIElementShadowPosition position;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="AppointmentShadowUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="appointment"><see cref="Appointment"/> to draw the shadow for.</param>
		/// <param name="position">Position of the shadow.</param>
		public AppointmentShadowUIElement( UIElement parent, Appointment appointment,
			UIElementShadowPosition position )
			: base( parent )
		{
			this.Initialize( appointment, position );
		}

		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// Overridden. Initilizes the appearacne of this element. The resolved properties are returned in the resolved appearance
		/// bitmask by reference.
		/// </summary>
		/// <param name="appearance">The resolved values are passed back to the caller by reference in this parameter.</param>
		/// <param name="requestedProps">Flag that specifies what properties need to be resovled. Implemntors of the InitAppearance method
		/// are expected to strip off the flags as they resolve those properties (so there is no need to resolve those properties and
		/// call this base class implementation).</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Do not do anything.
		}

		/// <summary>
		/// Overridden. Draws the background color.
		/// </summary>
		/// <param name="drawParams">Params to use for drawing.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            bool isOffice2007 = ViewStyle.Office2007 == this.DayView.ViewStyleResolved;
            // Outside Office2007 the gradient fades to fully transparent; under Office2007 it
            // fades to a light translucent black.
            Color dispShadowLight = isOffice2007 ? Color.FromArgb( ScheduleDrawUtility.OFFICE2007_SHADOW_OPACITY_LIGHT, Color.Black ) : Color.Transparent;
            Color dispShadowDark = isOffice2007 ? Color.FromArgb( ScheduleDrawUtility.OFFICE2007_SHADOW_OPACITY_DARK, Color.Black ) : Color.FromArgb( SHADOW_OPACITY, Color.Black );

			// Rectangle won't inclue the boders.
			Rectangle borderRect  = this.RectInsideBorders;

			int shadowDepth = AppointmentShadowUIElement.SHADOW_DEPTH;

			#region BottomAndRightEdge

			// Only the three known positions draw anything; others fall to the default and draw
			// nothing.
			switch ( this.position )
			{
				case UIElementShadowPosition.BottomAndRightEdge:

                    // To indicate which appointments are only displayed partially, we need to 
                    // round the bottom edge of the appointment.
                    // 
                    bool isTopEdgeVisible = true;
                    bool isBottomEdgeVisible = true;
                    Appointment appoint = Appointment;
                    // Without a DayUIElement ancestor both edges stay treated as visible.
                    DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
                    if ( null != dayElem )
                        AppointmentUIElement.GetRoundedCornerInfo( appoint, dayElem.Date, out isTopEdgeVisible, out isBottomEdgeVisible );

					Graphics graphics = drawParams.Graphics;
					// Saved so the finally block restores the Graphics smoothing mode even if a
					// fill throws.
					SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
					try
					{
						Rectangle recti, rectj;

						// Draw the bottom edge shadow line.
						//
						recti = borderRect;
						rectj = recti;
						
						recti.X += shadowDepth;
						
						// With depth 5 the bottom strip is the last 5 pixels of the rectangle,
						// starting 5 pixels in from the left.
						recti.Y = borderRect.Bottom - shadowDepth;
						recti.Height = shadowDepth;
						
						// Together with the next line this takes 3 * depth from the width, 15
						// pixels at depth 5, leaving room for the corner pieces.
						recti.Width -= shadowDepth * 2 + 1;
						recti.Width -= shadowDepth - 1;

						// Too narrow for a strip means nothing else is drawn either, because break
						// leaves the whole case.
						if ( recti.Width <= 0 || recti.Height <= 0 )
							break;

						{
							LinearGradientBrush linearGradientBrush = new LinearGradientBrush( 
								recti, dispShadowDark, dispShadowLight, LinearGradientMode.Vertical );
                            // Wrap brush in using
                            using (linearGradientBrush) 
							drawParams.Graphics.FillRectangle( linearGradientBrush, recti );
						}


						// Draw the right edge shadow line.
						//
						recti = borderRect;

						// When the top edge is visible the right strip starts one depth lower,
						// leaving the upper corner to the corner fill.
						recti.Y += isTopEdgeVisible ? shadowDepth : 0;						
						
						recti.X = borderRect.Right - shadowDepth - 1;
						recti.Width = shadowDepth + 1;
						// Subtracts two depths, plus a third when the top edge shows, so the strip
						// stops short of the lower right corner.
						recti.Height -= shadowDepth * 2;
						recti.Height -= isTopEdgeVisible ? shadowDepth : 0;

						if ( recti.Width <= 0 || recti.Height <= 0 )
							break;

						{
							LinearGradientBrush linearGradientBrush = new LinearGradientBrush( 
								recti, dispShadowDark, dispShadowLight, LinearGradientMode.Horizontal );
                            // Wrap brush in using
                            using (linearGradientBrush) 
							drawParams.Graphics.FillRectangle( linearGradientBrush, recti );
						}

						// Now we draw the corners. Start with the lower left, then the upper 
						// right and finally the lower right.
						//

						// Lower left corner.
						//
						recti.X = borderRect.Left;
						// Recti is fully reassigned here, so the earlier right strip values do not
						// carry over.
						recti.Y = borderRect.Bottom - shadowDepth;
						recti.Width = recti.Height = shadowDepth;


						using ( GraphicsPath elipseGraphicsPath = new GraphicsPath( ) )
						{
							rectj = recti;
							rectj.Y -= shadowDepth;
							// The ellipse is 2 * depth + 1 across, 11 pixels at depth 5, and
							// centred near the corner so only one quadrant fills the small square.
							rectj.Width = rectj.Height = shadowDepth * 2 + 1;								
						
							// The lower left corner is drawn only when the top edge is visible.
							if ( isTopEdgeVisible )
							{
								elipseGraphicsPath.AddEllipse( rectj );

								using ( PathGradientBrush pathGradientBrush = new PathGradientBrush( elipseGraphicsPath ) )
								{
									pathGradientBrush.CenterColor = dispShadowDark;
									pathGradientBrush.SurroundColors = new Color[] { dispShadowLight };
									// The gradient centre sits at the square's top left so the
									// shadow fades away from the appointment.
									pathGradientBrush.CenterPoint = new PointF( recti.Left, recti.Top );

									drawParams.Graphics.FillRectangle( pathGradientBrush, recti );
								}
							}
						}


						// Upper right corner.
						//
						recti.X = borderRect.Right - shadowDepth - 1;
						recti.Y = borderRect.Top;
						recti.Width = recti.Height = shadowDepth;


						using ( GraphicsPath elipseGraphicsPath = new GraphicsPath( ) )
						{
							rectj = recti;
							rectj.X -= shadowDepth;
							rectj.Width = rectj.Height = shadowDepth * 2 + 1;								
						
							elipseGraphicsPath.AddEllipse( rectj );

							using ( PathGradientBrush pathGradientBrush = new PathGradientBrush( elipseGraphicsPath ) )
							{
								pathGradientBrush.CenterColor = dispShadowDark;
								pathGradientBrush.SurroundColors = new Color[] { dispShadowLight };
								pathGradientBrush.CenterPoint = new PointF( recti.Left, recti.Top );

                                // Fill the rectangle instead of the ellipse.
                                //
								drawParams.Graphics.FillRectangle( pathGradientBrush, recti );
							}
						}


						// Lower right corner.
						// 
						shadowDepth *= 2;
						recti.X = borderRect.Right - shadowDepth;
						recti.Y = borderRect.Bottom - shadowDepth;
						recti.Width = recti.Height = shadowDepth;


						using ( GraphicsPath elipseGraphicsPath = new GraphicsPath( ) )
						{
							rectj = recti;
							rectj.X -= shadowDepth - 1;
							rectj.Y -= shadowDepth;
							rectj.Width = rectj.Height = shadowDepth * 2;								
						
							elipseGraphicsPath.AddEllipse( rectj );

							using ( PathGradientBrush pathGradientBrush = new PathGradientBrush( elipseGraphicsPath ) )
							{
                                // The centre uses the extra-dark Office2007 opacity in every view
                                // style, not dispShadowDark.
                                pathGradientBrush.CenterColor = Color.FromArgb( ScheduleDrawUtility.OFFICE2007_SHADOW_OPACITY_DARKDARK, Color.Black );
								pathGradientBrush.SurroundColors = new Color[] { dispShadowLight };
								pathGradientBrush.CenterPoint = new PointF( recti.Left, recti.Top );

                                // Fill the rectangle instead of the ellipse.
                                //
								drawParams.Graphics.FillRectangle( pathGradientBrush, recti );
							}
						}
					}
					finally
					{
						graphics.SmoothingMode = oldSmoothingMode;
					}
					
					break;

				#endregion // BottomAndRightEdge

				#region BottomEdge

				case UIElementShadowPosition.BottomEdge:
					
					Rectangle rect = borderRect;
					// Leaves the last depth of width for the corner piece drawn after the strip.
					rect.Width -= AppointmentShadowUIElement.SHADOW_DEPTH;
					if ( rect.Width <= 0 )
						break;

					LinearGradientBrush gradientBrush =
						new LinearGradientBrush( rect, dispShadowDark, dispShadowLight, LinearGradientMode.Vertical );

					drawParams.Graphics.FillRectangle( gradientBrush, rect );

					gradientBrush.Dispose( );

					rect.X = borderRect.Right - AppointmentShadowUIElement.SHADOW_DEPTH;
					rect.Y = borderRect.Y;
					rect.Width = AppointmentShadowUIElement.SHADOW_DEPTH;
					rect.Height = AppointmentShadowUIElement.SHADOW_DEPTH;

					GraphicsPath ellipsePath = new GraphicsPath( );

					Rectangle insideRect = rect;
					// Offsetting the ellipse by depth + 1 up and left puts its centre just outside
					// the corner square, so only a quarter of the gradient is drawn.
					insideRect.X -= AppointmentShadowUIElement.SHADOW_DEPTH + 1;
					insideRect.Y -= AppointmentShadowUIElement.SHADOW_DEPTH + 1;
					insideRect.Width = 2 * AppointmentShadowUIElement.SHADOW_DEPTH + 1;
					insideRect.Height = 2 * AppointmentShadowUIElement.SHADOW_DEPTH + 1;

					ellipsePath.AddEllipse( insideRect );

					PathGradientBrush pathGradientBrush2 = new PathGradientBrush( ellipsePath );
					pathGradientBrush2.CenterColor = dispShadowDark;
					pathGradientBrush2.SurroundColors = new Color[] { dispShadowLight };
					pathGradientBrush2.CenterPoint = new PointF( rect.Left - 1f, rect.Top - 1f);
					
                    // Fill the rectangle instead of the ellipse.
                    //
					drawParams.Graphics.FillRectangle( pathGradientBrush2, rect );

					pathGradientBrush2.Dispose( );
					ellipsePath.Dispose( );

					break;

				#endregion // BottomEdge
				
				#region RightEdge

				case UIElementShadowPosition.RightEdge:

					Rectangle rect1 = borderRect;
					rect1.Height -= AppointmentShadowUIElement.SHADOW_DEPTH;
					rect1.Y += AppointmentShadowUIElement.SHADOW_DEPTH;
					// Returns instead of breaking; this has the same effect here since nothing
					// follows the switch.
					if ( rect1.Height <= 0 )
						return;

					LinearGradientBrush gradientBrush1 =
						new LinearGradientBrush( rect1, dispShadowDark, dispShadowLight, LinearGradientMode.Horizontal  );

					drawParams.Graphics.FillRectangle( gradientBrush1, rect1 );
					gradientBrush1.Dispose( );

					rect1 = borderRect;
					rect1.Height = AppointmentShadowUIElement.SHADOW_DEPTH;
					rect1.Width =  AppointmentShadowUIElement.SHADOW_DEPTH;

					GraphicsPath ellipsePath1 = new GraphicsPath( );

					// Starts from the full rectangle, so the ellipse keeps borderRect's Y while
					// shifting left by depth + 1.
					Rectangle insideRect1 = borderRect;
					insideRect1.X -= AppointmentShadowUIElement.SHADOW_DEPTH + 1;
					insideRect1.Width = 2 * AppointmentShadowUIElement.SHADOW_DEPTH + 1 ;
					insideRect1.Height = 2 * AppointmentShadowUIElement.SHADOW_DEPTH + 1;

					ellipsePath1.AddEllipse( insideRect1 );
	 
					PathGradientBrush pathGradientBrush1 = new PathGradientBrush( ellipsePath1 );
					pathGradientBrush1.CenterColor = dispShadowDark;
					pathGradientBrush1.SurroundColors = new Color[] { dispShadowLight };
					// The centre is one depth below the top left, where the right strip begins, so
					// the corner blends into it.
					pathGradientBrush1.CenterPoint = new PointF(borderRect.Left, borderRect.Top + AppointmentShadowUIElement.SHADOW_DEPTH );

                    // Fill the rectangle instead of the ellipse.
                    //
					drawParams.Graphics.FillRectangle( pathGradientBrush1, rect1 );

					pathGradientBrush1.Dispose( ); 
					ellipsePath1.Dispose( );
					break;

				#endregion // RightEdge

				#region Unknown

				default:

					// Ignore anything unrecognized. 
					break;

				#endregion // Unknown
			}
		}

		/// <summary>
		/// Overridden. Draws the forground of this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Do not draw any thing.
		}

		/// <summary>
		/// Overridden. Draws the backgground of this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do not draw any thing.
		}
        
        /// <summary>
        /// Overridden. Returns <see cref="UIElementBorderStyle"/>None to make sure there is no extra
        /// space allocated to the child UIElements.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

		/// <summary>
		/// Overridden. Returns false.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="ignoreClipping"></param>
		/// <returns></returns>
		public override bool Contains(System.Drawing.Point point, bool ignoreClipping)
		{
			// Do not ever count this element as hit.
			return false;
		}

		#endregion // Overrides    
    
		#region Properties

		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}


		/// <summary>
		/// Gets the appointment associated with this ui element.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				// Null when the primary context is not an Appointment.
				return base.PrimaryContext as Appointment;
			}			
		}

		#endregion // Properties
		
		#region Methods

		#region Internal Methods

		/// <summary>
		/// The appointment is held as the primary context, which is where the Appointment property
		/// reads it from.
		/// </summary>
		internal void Initialize( Appointment appointment, UIElementShadowPosition position )
		{
			base.PrimaryContext = appointment;
			this.position = position;
		}

		/// <summary>
		/// Returns the rect of the shadow that is to be drawn.
		/// </summary>
		/// <param name="elementToShadow"></param>
		/// <param name="position"></param>
		/// <returns></returns>
		internal static Rectangle GetRect( AppointmentUIElement elementToShadow,
			UIElementShadowPosition position )
		{
			switch ( position )
			{
				#region BottomEdge

				case UIElementShadowPosition.BottomEdge:
					// The strip starts after the colour bar and runs one depth past the right edge
					// to meet the right shadow.
					return new Rectangle( elementToShadow.Rect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH,
						elementToShadow.Rect.Bottom,
						elementToShadow.Rect.Width - TimeSlotUIElement.COLOR_BAR_WIDTH + AppointmentShadowUIElement.SHADOW_DEPTH,
						AppointmentShadowUIElement.SHADOW_DEPTH );

				#endregion // BottomEdge

				#region RightEdge

				case UIElementShadowPosition.RightEdge:
					// Begins one pixel inside the right edge and is depth + 1 wide, 6 pixels at
					// depth 5.
					return new Rectangle( elementToShadow.Rect.Right - 1,
						elementToShadow.Rect.Top, 
						AppointmentShadowUIElement.SHADOW_DEPTH + 1, 
						elementToShadow.Rect.Height );

				#endregion // RightEdge

				#region BottomAndRightEdge

				case UIElementShadowPosition.BottomAndRightEdge:
					int spaceFromLeftBorder = AppointmentShadowUIElement.SHADOW_DEPTH;
					// Short appointments are indented by IrregularRegionIndentation so the shadow
					// follows their indented outline.
					int horzRegionIndentation = elementToShadow.DurationSpansLessThanOneTimeSlot ?
						AppointmentUIElement.IrregularRegionIndentation : 0;

					// Offset down and right by one depth, so with depth 5 the shadow sits 5 pixels
					// below and to the right of the appointment.
					return new Rectangle( elementToShadow.Rect.Left + spaceFromLeftBorder + horzRegionIndentation,
						elementToShadow.Rect.Top + AppointmentShadowUIElement.SHADOW_DEPTH, 
						elementToShadow.Rect.Width - horzRegionIndentation, 
						elementToShadow.Rect.Height );

				#endregion // BottomAndRightEdge

				#region default

				default:

					// Unknown positions get an empty rectangle, matching the draw code, which
					// draws nothing for them.
					return Rectangle.Empty;

				#endregion // default
			}

		}

		#endregion // Internal Methods

		#endregion // Methods
	} 

	#endregion // AppointmentShadowUIElement Class
}
