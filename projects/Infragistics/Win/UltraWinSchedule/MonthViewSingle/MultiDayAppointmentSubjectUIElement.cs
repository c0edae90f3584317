using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Element for the appointment subject area.
	/// </summary>
	public class MultiDayAppointmentSubjectUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public MultiDayAppointmentSubjectUIElement( UIElement parent ) : base( parent ) { }
		#endregion // Constructor

		#region BackColor
	
		/// <summary>
		/// Overridden. Overrides the base member to draws an element's background color.
		/// </summary>
		/// <param name="drawParams">Encapsulates a UI element and the graphics object used to render it.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
		#endregion // BackColor

		#region Border

		/// <summary>
		/// Returns the border style. Overridden. 
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        #endregion // Border

        /// <summary>
        /// Indicates whether child elements should be clipped if they span outside the client rect of this element.
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

		#region PostionChildElements
        
		/// <summary>
		/// Overridden. Virtual function called when positioning the child elements of this UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Get the list of existing UI-Elements
			//
			UIElementsCollection oldElements = this.ChildElements;

			// Clear any existing element collection so when we call ChildElements on this object
			// a new collection of elements will be created. This will also cause us to recycle elements
			// from the old collection instead of the whole old collection as it was before.
			//
			this.childElementsCollection = null;

			this.AddChildUIElements(oldElements);
		}

		private void AddChildUIElements(UIElementsCollection oldElements)
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;		
			// The parent must be a MultiDayAppointmentUIElement; the cast throws otherwise.
			MultiDayAppointmentUIElement appointmentElement = (MultiDayAppointmentUIElement)this.Parent;									

			// Use the sub-class resolver method if is passed in.
			// This way sub-class can do it's own resolution. 
			//
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			
			// Resolves the appearance for this appointment so image, font and alignment come from
			// the control's resolution chain.
			control.ResolveAppointmentAppearance(appointmentElement.Appointment, ref appData, ref flags);

			#region Image
			ImageUIElement imageElement = null;
			// When the image property is set but resolves to null, no element is added.
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image image = (Image)appData.Image;
				if ( null != image )
				{
					imageElement = new ImageUIElement( this, image );

					this.ChildElements.Add( imageElement );

					// Setup the image's placement inside the text area of the day box.
					control.AlignImageUIElement( imageElement, 
						control.ConvertHAlignVAlignToContentAlignment( appData.ImageHAlign, appData.ImageVAlign ) );
				}
			}

			#endregion // Image
			#region Font

			// Create a font appearance data's font properties if one of them has been 
			// explicitly set. Ok to dispose it later without regard to whether it
			// was explicitly set because we are checking to see if it is not null
			// before diposing it.
			//
			Font ctlFont = control.Font;
			// Only a font created here is disposed at the end; the control's own font is never
			// disposed.
			Font appearanceFont = null;
			if ( appData.HasFontData )
			{
				appearanceFont = appData.CreateFont( ctlFont );
				if ( null != appearanceFont )
					ctlFont = appearanceFont;
			}

			#endregion // Font

            Appointment appointment = appointmentElement.Appointment;

			IEditableActivity activity = appointment;
			

			EmbeddableEditorBase editor = control.EditorInfoProvider.GetEditor(activity);
            
			// Reuses an old embeddable element for the same appointment so an editor that is open
			// keeps its element.
			EmbeddableUIElementBase subjectElement = UIElement.ExtractExistingElement( 
				oldElements, editor.GetEmbeddableElementType(), true, appointment ) as EmbeddableUIElementBase;

			bool includeEditElements = control.ShouldIncludeEditElements(appointment);
			subjectElement = control.EditorInfoProvider.GetEditor(appointment).GetEmbeddableElement(
				this, control.EmbeddableEditorOwner,
				appointment, includeEditElements, false, false, false, 
				subjectElement);

            
			Rectangle textRect = this.RectInsideBorders;

			// If the text is not centered and there is an image, offset the text rect
			// by the image's width.
			if ( appData.TextHAlign != HAlign.Center )
			{
				if ( null == imageElement )
				{
					subjectElement.Rect = textRect;
				}
				else
				{
					int left = textRect.Left;int top = textRect.Top; 
					int width = textRect.Width; int height = textRect.Height; 
					if (appData.ImageHAlign == HAlign.Left)
					{
						left += imageElement.Rect.Width;
						width -= imageElement.Rect.Width;
					}
					else if( appData.ImageHAlign == HAlign.Right )
					{
						// A right-aligned image only narrows the text; the left edge stays.
						width -= imageElement.Rect.Width;
						
						
					}

					subjectElement.Rect = new Rectangle(left, top, width, height);	
				}
			}
			else
			{
				subjectElement.Rect = textRect;
			}

			// Add element to the collection. Have to do it after we have determined exact rects for 
			// the text area and the image.
			//
			this.ChildElements.Add( subjectElement );

			// add Symbol element if necessary
			if ( control.ShowSymbolCharacters )
			{
				SymbolCharactersUIElement symbolsElement = new SymbolCharactersUIElement( this, appointment );
				Size symbolSize = symbolsElement.GetSize();

				if ( false == symbolSize.IsEmpty )
				{
                    int left = textRect.Left;
					// Centers the symbols vertically, e.g. text height 20 and symbol height 10
					// gives top = Top + 5.
					int top =  textRect.Top + textRect.Height / 2 - symbolSize.Height / 2;
					
                    symbolsElement.Rect = new Rectangle(left, top, symbolSize.Width, symbolSize.Height);
					this.ChildElements.Add( symbolsElement );
				}

				//Now shrink the rect of the subject element so it does not overlap the symbols element
				subjectElement.Rect = new Rectangle( 
					subjectElement.Rect.Left + symbolSize.Width,
					subjectElement.Rect.Top,
					subjectElement.Rect.Width - symbolSize.Width,
					subjectElement.Rect.Height );				
			}						

			// Dispose any temporary fonts that we created.
			//
			if ( null != appearanceFont )
				appearanceFont.Dispose( );
		}

		/// <summary>
		/// Returns the rect of the sibling start-time element, or an empty rect when there is none.
		/// </summary>
		private Rectangle GetStartTimeAreaRect( )
		{
			foreach ( UIElement child in this.Parent.ChildElements )
			{
				if ( child is MultiDayAppointmentTimeUIElement )
					return child.Rect;
			}
			return new Rectangle(0,0,0,0);
		}		
		#endregion // PostionChildElements
    }
}
