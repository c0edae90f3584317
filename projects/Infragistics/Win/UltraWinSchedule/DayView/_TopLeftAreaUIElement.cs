using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement that represents the upper left corner of the DayViewUIElement (not
	/// part of the DayViewUIElement content -- the DayViewUIElement is scrollable).
	/// </summary>
	public class TopLeftAreaUIElement : UIElement
	{
		/// <summary>
		/// TopLeftAreaUIElement Constructor
		/// </summary>
		public TopLeftAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#region DrawImageBackground
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Override to NOP so that no background image is drawn.
		}
		#endregion DrawImageBackground

		#region DrawBorders
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Override to NOP so that no borders are drawn.
		}
		#endregion DrawBorders

		#region DayView
		
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}
		#endregion DayView

		#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			UltraDayView ctrl = this.DayView;
			// The old children are kept so that existing time zone labels can be reused below
			// rather than recreated.
			UIElementsCollection tempElements = this.childElementsCollection;

			// Reset the child elements collectin so the element 
			// simply re-adds items.  We re-add rather than reposition
			// so we keep them in the same order (text, image, time zone labels)
			//
			this.childElementsCollection = null;

			Rectangle rect;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha
				| AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			// Only image properties are requested; the result decides whether an image child is
			// created.
			InitAppearance( ref appearance, ref requestedProps );

			if ( appearance.Image != null && appearance.Image is Image )
			{
				Image dispImage = (Image)appearance.Image;
				HAlign hAlign = HAlign.Left;
				VAlign vAlign = VAlign.Top;

				ImageUIElement imageElement = new ImageUIElement( this,	dispImage );

				// Assign image alignment to image element. 
				// Default to middle center.
				//
				if ( appearance.ImageHAlign == HAlign.Default ) 
				{
					hAlign = HAlign.Center ;
				} 
				else 
				{
					hAlign = appearance.ImageHAlign;
				}

				if ( appearance.ImageVAlign == VAlign.Default ) 
				{
					vAlign = VAlign.Middle;
				} 
				else 
				{
					vAlign = appearance.ImageVAlign;
				}

				rect = this.RectInsideBorders;

				// This leaves a 2-pixel margin on every side, so the width and height each shrink
				// by 4.
				rect.X += 2;
				rect.Width -= 2;
				rect.Width -= 2;
				rect.Y += 2;
				rect.Height -= 2;
				rect.Height -= 2;

				// First horizontally position the image
				//
				switch ( hAlign )
				{
					case HAlign.Left :
					case HAlign.Default :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Width < rect.Width ) 
						{
							rect.Width = dispImage.Width;
						}
					}
						break;
   
					case HAlign.Center :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Width < rect.Width ) 
						{
							// Example: 50 pixels of space and a 20-pixel image move X by 15.
							rect.X += (rect.Width -dispImage.Width) /2;
							rect.Width = dispImage.Width;
						}
					}
						break;
   
					case HAlign.Right :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Width < rect.Width ) 
						{
							rect.X = rect.Right - dispImage.Width;
							rect.Width = dispImage.Width;
						}
					}
						break;
  
				}

				// Now vertically position the image
				//
				switch ( vAlign )
				{
					case VAlign.Top :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Height < rect.Height ) 
						{
							rect.Height = dispImage.Height;
						}
					}
						break;
   
					case VAlign.Default :
					case VAlign.Middle :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Height < rect.Height ) 
						{
							rect.Y += (rect.Height -
								dispImage.Height) /2;
							rect.Height = dispImage.Height;
						}
					}
						break;
   
					case VAlign.Bottom :
					{
						// Make sure image fits within the available space.
						//
						if ( dispImage.Height < rect.Height ) 
						{
							rect.Y = rect.Bottom - dispImage.Height;
							rect.Height = dispImage.Height;
						}
					}
						break;
  
				}

				imageElement.Rect = rect;
				this.ChildElements.Add( imageElement );	
			}

			// Create a time zone label children elements on the top left
			// area element.
			//
			string primaryTZLabel = ctrl.CurrentTimeZoneLabel;
		
			Rectangle primaryTZRects = this.RectInsideBorders;

			int leftBorder = 2;

			// The additional zone label is extracted first, so it reuses the first existing label
			// element in the old list.
			if ( ctrl.AdditionalTimeZoneVisible )
			{
				string ssecondaryTZLabel = ctrl.AdditionalTimeZoneLabel;
				
				if ( ssecondaryTZLabel != null && ssecondaryTZLabel.Length > 0 )
				{		  
					TimeZoneLabelUIElement ssecondaryTZ = 
						UIElement.ExtractExistingElement( tempElements, 
						typeof( TimeZoneLabelUIElement ),true ) as TimeZoneLabelUIElement;

					if ( ssecondaryTZ == null )
						ssecondaryTZ = new TimeZoneLabelUIElement( this, ssecondaryTZLabel );
					else
						ssecondaryTZ.Text = ssecondaryTZLabel;
					
					// Position the additional time zone first on 
					// the left
					//
					Rectangle dest = primaryTZRects;
					
					dest.X = primaryTZRects.X + leftBorder;
					// The additional label takes the left half, starting 2 pixels in, so it runs 2
					// pixels into the right half.
					dest.Width = primaryTZRects.Width  / 2;
					
					ssecondaryTZ.Rect = dest;

					this.ChildElements.Add( ssecondaryTZ );

				}
			}

			if ( primaryTZLabel != null && primaryTZLabel.Length > 0 )
			{		
				TimeZoneLabelUIElement primaryTZ = 
					UIElement.ExtractExistingElement( tempElements, 
					typeof( TimeZoneLabelUIElement ),true ) as TimeZoneLabelUIElement;

				if ( primaryTZ == null )
					primaryTZ = new TimeZoneLabelUIElement( this, primaryTZLabel );
				else
					primaryTZ.Text = primaryTZLabel;
					
				Rectangle dest = primaryTZRects;
					
				// we need at least 2 time zones in order to display 
				// the current time zone towards the right half.
				//
				if ( ctrl.AdditionalTimeZoneVisible )
				{
					dest.X = primaryTZRects.X + (primaryTZRects.Width / 2);
					dest.Width = primaryTZRects.Width  / 2;
				}
				else
					dest.X = primaryTZRects.X + leftBorder;

				primaryTZ.Rect = dest;

				this.ChildElements.Add(primaryTZ);

			}
		}
		#endregion PositionChildElements
	}

	#region TimeZoneLabelUIElement 
	/// <summary>
	/// UI element that is used to paint time zone labels.
	/// </summary>
	public class TimeZoneLabelUIElement : TextUIElement
	{
		public TimeZoneLabelUIElement( UIElement parent, string text ) : base( parent,text )
		{
		}

		#region InitAppearance
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.DayView.ResolveTimeZoneLabelElementAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region This.DayView
		
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}
		#endregion This.DayView
	}
	#endregion TimeZoneLabelUIElement UIElement
}
