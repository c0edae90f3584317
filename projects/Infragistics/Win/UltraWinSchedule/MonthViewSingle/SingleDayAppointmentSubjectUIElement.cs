using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Displays single day appointment content.
	/// </summary>
	public class SingleDayAppointmentSubjectUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="SingleDayAppointmentSubjectUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public SingleDayAppointmentSubjectUIElement(UIElement parent)
			: base(parent)
		{			
		}

		/// <summary>
		/// Appointments don't need their own colors because they share the color of the day they are on.
		/// This should save some memory by not computing it when it is not needed.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{			
		}

		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Indicates to the Infragistics.Win.UIElement base class that the value of the
		/// Infragistics.Win.UIElement.ChildElements property should be clipped to draw within the
		/// bounds of the element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates child elements.
		/// 
		/// <para class="body">
		/// Causes the infrastructure to re-assemble the screen. This does not regenerate the actual
		/// UIElment objects so even after this call, the forground and other information on the
		/// elements will refer to the older values. For example, even after you change an appearance
		/// appearance of a UIElement (say a RowCellUIElement), the RowCellUIElement will continue to have
		/// the old color.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits an object derived from UIElement to override the
		/// PositionChildElements() method of the
		/// base class. This method is typically called by the PopulateChildElements() method
		/// of the base UIElement class after it has called the PrepareToPopulateChildElements()
		/// method.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits the overridden method to perform custom layout and positioning
		/// operations after the base class's PositionChildElements() method is
		/// invoked. The overridden method should call the base class's
		/// PositionChildElements() and then implement the necessary functionality.
		/// </para>
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept and the collection is dropped, so a new list is built
			// while the editor element can still be reused from the old one.
			UIElementsCollection oldElements = this.ChildElements;
			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			this.AddChildUIElements( oldElements );
		}

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// Assumes this element always sits inside a SingleDayAppointmentUIElement. Otherwise
			// parentElement is null and the next line throws.
			SingleDayAppointmentUIElement parentElement = this.GetAncestor( typeof( SingleDayAppointmentUIElement ) ) as SingleDayAppointmentUIElement;

			if ( parentElement.ShouldDisplayTooltip )
			{
				UltraMonthViewSingleBase scheduleControl = this.Control as UltraMonthViewSingleBase;

				// Ignore the tooltip for Office2007 style.
				if ( ViewStyle.Office2007 != scheduleControl.ViewStyleResolved )
				{
					// The tooltip text joins the full time range and the tooltip text, even when
					// the end time is hidden in the cell.
					StringBuilder tipText = new StringBuilder( 0x100 );
					tipText.Append( parentElement.GetTimeRangeDisplayString( true ) );
					tipText.Append( " " );
					tipText.Append( UltraScheduleControlBase.GetAppointmentToolTipText( parentElement.Appointment, false ) );

					scheduleControl.toolTip.ToolTipText = tipText.ToString();

					// The tooltip is anchored at the appointment's screen position. It keeps the
					// appointment's height but uses the fixed minimum tooltip width.
					Rectangle tipRect = parentElement.Rect;
					Point p = scheduleControl.PointToScreen( new Point( tipRect.X, tipRect.Y ) );				
					tipRect.Width = UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH;
					tipRect.X = p.X;
					tipRect.Y = p.Y;

					scheduleControl.toolTip.Show( tipRect );
				}
			}
			
			base.OnMouseEnter();
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraMonthViewSingleBase scheduleControl = this.Control as UltraMonthViewSingleBase;
			if ( null != scheduleControl && null != scheduleControl.toolTip)
			{
				scheduleControl.toolTip.Hide();
			}		

			base.OnMouseLeave();
		}					
		#endregion OnMouseEnter

		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			// Hard casts: this element must be hosted by a month view control and a single-day
			// appointment element.
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			// there is no ResolveDayAppearance call here because days don't have subjects
			
			SingleDayAppointmentUIElement parentElement = (SingleDayAppointmentUIElement)this.Parent;
			
			// The location is shown in parentheses after the first line of the subject only when
			// it is non-empty, for example "Lunch (Cafe)".
			string locationDisplayStr = "";
			if ( parentElement.Appointment.Location.Length > 0 )
				locationDisplayStr = " (" + UltraScheduleControlBase.GetFirstLineOfString( parentElement.Appointment.Location ) + ")";				
			
			string subjectAndLocation = UltraScheduleControlBase.GetFirstLineOfString( parentElement.Appointment.Subject ) + locationDisplayStr;
			
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProperties;

			requestedProperties = AppearancePropFlags.FontData | AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.TextTrimming | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ForeColor;
			scheduleControl.ResolveAppointmentAppearance( parentElement.Appointment, ref appearance, ref requestedProperties );
			
					// image element for the appointment's image
					ImageUIElement imageElement = null;
					
					// add this info before getting the image and font
					if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					{
						Image imageInfo = (Image)appearance.Image;
						if ( imageInfo != null )
						{
							// set up the image element
							imageElement = new ImageUIElement( this, imageInfo );

							// and add it
							this.ChildElements.Add( imageElement );

							// Align the image element based on the align properties of the appearance.
							//
							scheduleControl.AlignImageUIElement( imageElement, scheduleControl.ConvertHAlignVAlignToContentAlignment( 
								appearance.ImageHAlign, appearance.ImageVAlign ) );
						}
					}

					// we need to use an offscreen surface to draw a text box and then get all
					// the formatting to match for the inner text box
					Font printFont = scheduleControl.Font;		

					// user can set the font to use in an activity
					Font selectedFont = null;
					if ( appearance.HasFontData )
					{
						selectedFont = appearance.CreateFont( printFont );

						// if our new font is ok, we need to draw with it
						if ( selectedFont != null )
							printFont = selectedFont;
					}
					
					Appointment	appointmentObject = parentElement.Appointment;
					
					// if editing, add a activity editor object
					IEditableActivity		activity = appointmentObject;
					// An existing editor element of the matching type is pulled from the old
					// children so the in-place editor keeps its state across layout passes.
					EmbeddableEditorBase editor = scheduleControl.EditorInfoProvider.GetEditor(activity);

					EmbeddableUIElementBase editElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( oldElements, 
						editor.GetEmbeddableElementType(), true );

					bool wantsEdit = scheduleControl.ShouldIncludeEditElements(appointmentObject);

					EmbeddableUIElementBase combined = 
						scheduleControl.EditorInfoProvider.GetEditor(appointmentObject).GetEmbeddableElement(this, 
						scheduleControl.EmbeddableEditorOwner, appointmentObject, 
						wantsEdit, false, false, false, editElement );

					Rectangle r = this.RectInsideBorders;

					if ( null != imageElement )
					{
						// The text area is moved off the image: a left-aligned image shifts and
						// narrows it, a right-aligned one only narrows it, and other alignments
						// leave it overlapping.
						int left = r.Left;
						int top = r.Top;
						int width = r.Width; 
						int height = r.Height;
						
						if ( appearance.ImageHAlign == HAlign.Left )
						{
							left = left + imageElement.Rect.Width;
							width = width - imageElement.Rect.Width;
						}
						else if ( appearance.ImageHAlign == HAlign.Right )
						{
							width = width - imageElement.Rect.Width;
						}
						
						combined.Rect = new Rectangle( left, top, width, height ); 
					}
					else
						combined.Rect = r;

					// We still need the font height to be fixed, however. Also, if anything occupies the 
					// top or bottom pixel, don't overlap it. 
					combined.Rect = new Rectangle( combined.Rect.Left, combined.Rect.Top+1, combined.Rect.Width, combined.Rect.Height-2 );

					// The editor's children are rebuilt at the new rect straight away, rather than
					// waiting for the next paint.
					combined.DirtyChildElements( true );
					combined.VerifyChildElements( true );

					this.ChildElements.Add( combined );
					
					// add subject character indicator 
					if ( scheduleControl.ShowSymbolCharacters )
					{
						SymbolCharactersUIElement	symbolElement = new SymbolCharactersUIElement( this, appointmentObject );
						Size symbolSize	= symbolElement.GetSize( );

						if ( ! symbolSize.IsEmpty )
						{						
							// Symbols are centred vertically. For example, r.Top 10, height 20 and
							// symbol height 8 give symbolTop 16.
							int symbolTop = r.Top + (r.Height/2) - (symbolSize.Height/2);
							
							symbolElement.Rect = new Rectangle( r.Left, symbolTop, symbolSize.Width, symbolSize.Height );

							this.ChildElements.Add( symbolElement );
						}

						// The editor rect shrinks by the symbol width even when that size is
						// empty, which gives a shift of 0.
						combined.Rect = new Rectangle( combined.Rect.Left + symbolSize.Width, combined.Rect.Top, combined.Rect.Width - symbolSize.Width, combined.Rect.Height );
					}
										
					// The font is only used for measurement within this method, so any font
					// created from the appearance is disposed here.
					if ( selectedFont != null )
						selectedFont.Dispose();

					// cleanup temp font
				}
	}
}
