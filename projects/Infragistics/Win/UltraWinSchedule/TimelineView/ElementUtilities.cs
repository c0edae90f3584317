using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Timeline;





namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Provides static methods used for arranging elements in the TimelineView
	/// </summary>
	internal class ElementUtilities
	{
		#region Struct ElementPositioningInfo
		/// <summary>
		/// Used by the <see cref="ElementUtilities.ElementPositioningHelper(List{ElementPositioningInfo}, Rectangle, bool, List{Rectangle})"/>
		/// to perform positioning based on the alignment.
		/// </summary>
		public struct ElementPositioningInfo
		{
			/// <summary>
			/// The minimum size of the element.
			/// </summary>
			public Size size;

			/// <summary>
			/// The padding around the element.
			/// </summary>
			public Size padding;

			/// <summary>
			/// The horizontal alignment.
			/// </summary>
			public HAlign hAlign;

			/// <summary>
			/// The vertical alignment.
			/// </summary>
			public VAlign vAlign;

			/// <summary>
			/// Returns the default value
			/// </summary>
			public static ElementPositioningInfo Empty = new ElementPositioningInfo(Size.Empty, Size.Empty, HAlign.Left, VAlign.Middle);

			/// <summary>
			/// Determines if this element can be clipped and shown as much as possible.
			/// </summary>
			public bool allowShrink;

			/// <summary>
			/// Initializes a new <see cref="ElementPositioningInfo"/>
			/// </summary>
			/// <param name="size">The minimum size of the element</param>
			/// <param name="padding">The padding around the element</param>
			/// <param name="hAlign">The horizontal alignment</param>
			/// <param name="vAlign">The vertical alignment</param>
			public ElementPositioningInfo( Size size, Size padding, HAlign hAlign, VAlign vAlign )
				: this( size, padding, hAlign, vAlign, true ){ }

			/// <summary>
			/// Initializes a new <see cref="ElementPositioningInfo"/>
			/// </summary>
			/// <param name="size">The minimum size of the element</param>
			/// <param name="padding">The padding around the element</param>
			/// <param name="hAlign">The horizontal alignment</param>
			/// <param name="vAlign">The vertical alignment</param>
			/// <param name="allowShrink">When true, the element can be clipped but shown as much as possible</param>
			public ElementPositioningInfo( Size size, Size padding, HAlign hAlign, VAlign vAlign, bool allowShrink )
			{
				this.size	= size;
				this.padding	= padding;
				this.hAlign		= hAlign;
				this.vAlign		= vAlign;
				this.allowShrink = allowShrink;
			}
		}
		#endregion // ElementPositioningInfo 

		#region ElementPositioningHelper

		
		/// <summary>
		/// Multi-line or single-line layout without a need for the leftover bounds.
		/// </summary>
		private static void ElementPositioningHelper( List<ElementPositioningInfo> infos, Rectangle parentRect, bool singleLine, List<Rectangle> rects)
		{
			Rectangle remainder = Rectangle.Empty;
			ElementUtilities.ElementPositioningHelper(infos, parentRect, rects, singleLine, out remainder);
		}

		// Some resources appointments should span their entire row instead of laying out horizontally.
		private static void ElementPositioningHelper( List<ElementPositioningInfo> infos, Rectangle parentRect, List<Rectangle> rects, bool singleLine, out Rectangle remainder )
		{
			// Keep track of the 'available' bounds that are left as we go along
			//
			Rectangle availableBounds = parentRect;

			// for each of the infos, compute the actual rectangle it occupies
			//		if empty -> empty rect
			//      if available bounds are insufficient -> empty rect
			//
			int count = infos.Count;
			// Each info produces exactly one rect, in the same order, so callers can index rects
			// by the info's position. Skipped or empty infos still add Rectangle.Empty to keep the
			// indices aligned.
			for ( int i = 0; i < count; i++ )
			{
				ElementPositioningInfo info = infos[i];
				// Once the available bounds are used up, every later element gets an empty rect,
				// even if it would be aligned elsewhere.
				if ( info.size.IsEmpty || availableBounds.Width <= 0 || availableBounds.Height <= 0)
				{
					rects.Add( Rectangle.Empty );
					continue;
				}

				Size size = info.size;
				// The element's size is capped at what is left. Padding is added after the cap, so
				// the padded rect can still be larger than the available bounds; it is intersected
				// with parentRect at the end.
				size.Width	= Math.Min(size.Width, availableBounds.Width );
				size.Height	= Math.Min(size.Height, availableBounds.Height );

				// Compute out to the rect occupied by the element, including padding
				//
				// We no longer need to preclip to the available bounds. We clip afterwards.
				Rectangle rect = availableBounds;
				rect.Size = size;
				rect.Width	+= info.padding.Width * 2;
				rect.Height += info.padding.Height * 2;

				// If the allowShrink flag is false and there is not enough space to fit the element even with its padding, do not layout the element.
				if ( false == info.allowShrink )
				{
					if ( (rect.Width > availableBounds.Width ) ||
						(rect.Height > availableBounds.Height ) )
					{
						rects.Add( Rectangle.Empty );
						continue;
					}
				}

				HAlign hAlign = info.hAlign;
				VAlign vAlign = info.vAlign;

				// position the rect based on the align
				//
				switch ( hAlign )
				{
					// Centered elements do not consume any available width, so later left or right
					// elements may overlap them.
					case HAlign.Center:
					{
						// Set the whole X, instead of just the left
						rect.X = availableBounds.Left + availableBounds.Width / 2 - rect.Width / 2;
						break;
					}
					case HAlign.Left:
					case HAlign.Default:
					{
						rect.X = availableBounds.X;
						// Left-aligned elements consume width from the left edge. For example,
						// available X=0,W=100 and a 20-wide rect give X=20,W=80 for the next
						// element.
						availableBounds.X += rect.Width;
						availableBounds.Width -= rect.Width;
						break;
					}
					case HAlign.Right:
					{
						// Right-aligned elements only shrink the width, because the right edge
						// moves left as Width shrinks while X stays fixed.
						rect.X = availableBounds.Right - rect.Width;
						availableBounds.Width -= rect.Width;
						break;
					}
				}

				// The vertical alignment mimics the horizontal alignment above.
				switch ( vAlign )
				{
					case VAlign.Middle:
					{
						// Set the whole Y, instead of just the top
						rect.Y = availableBounds.Top + availableBounds.Height / 2 - rect.Height / 2;
						break;
					}
					case VAlign.Top:
					case VAlign.Default:
					{
						// Set the whole Y
						rect.Y = availableBounds.Y;

						// Top-aligned elements move the available top down, except in single-line
						// mode, where the top and height are kept for later elements.
						if ( false == singleLine )
							availableBounds.Y += rect.Height;

						// When doing a single line layout, we don't want to adjust the available height when we move onto something of a lower height.
						if ( false == singleLine )
							availableBounds.Height -= rect.Height;
						break;
					}
					case VAlign.Bottom:
					{
						rect.Y = availableBounds.Bottom - rect.Height;

						// When doing a single line layout, we don't want to adjust the available height when we move onto something of a lower height.
						if ( false == singleLine )
							availableBounds.Height -= rect.Height;
						break;
					}
				}

				// The padding is removed again so the returned rect is the element's content area,
				// while the alignment above used the padded size.
				rect.Inflate( info.padding.Width * -1, info.padding.Height * -1);

				// We aren't preclipping our available bounds any more, so we need to clip to the parent rect here.
				rect.Intersect( parentRect );

				rects.Add( rect );
			}

			// Remainder is what is left after all left/right/top/bottom consumption. Centered and
			// middle elements do not reduce it.
			remainder = availableBounds;

			// assert allocation -- we can have less rects than infos if we are not creating
			// all of the infos passed in, but we shouldn't have more
			//
			Debug.Assert( rects.Count <= infos.Count, "More rects than positioning infos" );
		}
		#endregion // ElementPositioningHelper

		#region Struct NavigationButtonInfo
		/// <summary>
		/// Contains information about the navigation buttons that are displayed on a HeaderUIElement
		/// </summary>
		public struct NavigationButtonInfo
		{
			/// <summary>
			/// Indicates if a left, or "previous" button is required
			/// </summary>
			public bool hasLeftButton;
			/// <summary>
			/// Indicates if a right, or "next" button is required
			/// </summary>
			public bool hasRightButton;
			/// <summary>
			/// The optional DateNavigationButtonUIElements that can be utilized for the navigation buttons.
			/// </summary>
			public List<DateNavigationButtonUIElement> buttonElements;
			/// <summary>
			/// The minimum size of the buttons.
			/// </summary>
			public Size size;
			/// <summary>
			/// The padding around the navigation button elements
			/// </summary>
			public Size padding;

			/// <summary>
			/// Initializes a new <see cref="NavigationButtonInfo"/>
			/// </summary>
			/// <param name="buttonElements">An optional list of <see cref="DateNavigationButtonUIElement"/> that can be used for the buttons</param>
			/// <param name="hasLeftButton">Indicates if a left or previous button is required</param>
			/// <param name="hasRightButton">Indicates if a right or next button is required</param>
			/// <param name="size">The minimum size of the buttons</param>
			/// <param name="padding">The padding around the buttons</param>
			public NavigationButtonInfo(List<DateNavigationButtonUIElement> buttonElements, bool hasLeftButton, bool hasRightButton, Size size, Size padding)
			{
				this.size = size;
				this.padding = padding;
				this.buttonElements = buttonElements;
				this.hasLeftButton = hasLeftButton;
				this.hasRightButton = hasRightButton;
			}
		}
		#endregion // NavigationButtonInfo

		#region HeaderElementPositioningInfo
		/// <summary>
		/// Contains data used to position the various parts of a <see cref="HeaderUIElement"/>
		/// </summary>
		internal struct HeaderElementPositioningInfo
		{
			/// <summary>
			/// An optional TextUIElement that can be reused.
			/// </summary>
			public TextUIElement recycledTextElement;
			/// <summary>
			/// An optional ImageUIElement that can be reused.
			/// </summary>
			public ImageUIElement recycledImageElement;
			/// <summary>
			/// The text that indicates the header.
			/// </summary>
			public string headerText;
			/// <summary>
			/// The resolved appearance.
			/// </summary>
			public AppearanceData resolvedAppearance;
			/// <summary>
			/// The text orientation.
			/// </summary>
			public TextOrientationInfo textOrientation;
			/// <summary>
			/// The size of the text element.
			/// </summary>
			public Size textSize;
			/// <summary>
			/// The padding around the text element.
			/// </summary>
			public Size textPadding;
			/// <summary>
			/// The size of the image.
			/// </summary>
			public Size imageSize;
			/// <summary>
			/// The padding around the image element.
			/// </summary>
			public Size imagePadding;


			/// <summary>
			/// Contains the <see cref="NavigationButtonInfo"/> used to draw any navigation buttons.
			/// </summary>
			public NavigationButtonInfo navigationButtonInfo;
			
		

			/// <summary>
			/// Initializes a new <see cref="HeaderElementPositioningInfo"/>
			/// </summary>
			/// <param name="recycledTextElement">An optional <see cref="TextUIElement"/> that can be recycled for TheOrientedTextElement</param>
			/// <param name="recycledImageElement">An optional <see cref="ImageUIElement"/> that can be recycled for The verticalAppearanceImage</param>
			/// <param name="headerText">The text to display in the header</param>
			/// <param name="resolvedAppearance">The appearance associated with the headerText, which may be hierarchical.</param>
			/// <param name="textOrientation">Identifies the text orientation to use.</param>
			/// <param name="textSize">Identifies the size of the text element within the header.  If zero width or hight, header text will not be drawn.</param>
			/// <param name="textPadding">The padding of the text element within the header.</param>
			/// <param name="imageSize">The size of the Image element within the header.  If zero width or hight, header image will not be drawn.</param>
			/// <param name="imagePadding">The padding of the image element within the header.</param>
			public HeaderElementPositioningInfo(TextUIElement recycledTextElement, ImageUIElement recycledImageElement, string headerText, AppearanceData resolvedAppearance, TextOrientationInfo textOrientation, Size textSize, Size textPadding, Size imageSize, Size imagePadding) 
				: this(recycledTextElement, recycledImageElement, headerText, resolvedAppearance, textOrientation, textSize, textPadding, imageSize, imagePadding, new NavigationButtonInfo())
			{
			}

			/// <summary>
			/// Initializes a new <see cref="HeaderElementPositioningInfo"/>
			/// </summary>
			/// <param name="recycledTextElement">An optional <see cref="TextUIElement"/> that can be recycled for TheOrientedTextElement</param>
			/// <param name="recycledImageElement">An optional <see cref="ImageUIElement"/> that can be recycled for The verticalAppearanceImage</param>
			/// <param name="headerText">The text to display in the header</param>
			/// <param name="resolvedAppearance">The appearance associated with the headerText, which may be hierarchical.</param>
			/// <param name="textOrientation">Identifies the text orientation to use.</param>
			/// <param name="textSize">Identifies the size of the text element within the header.  If zero width or hight, header text will not be drawn.</param>
			/// <param name="textPadding">The padding of the text element within the header.</param>
			/// <param name="imageSize">The size of the Image element within the header.  If zero width or hight, header image will not be drawn.</param>
			/// <param name="imagePadding">The padding of the image element within the header.</param>
			/// <param name="navigationButtonInfo">The navigation button information.</param>
			public HeaderElementPositioningInfo(TextUIElement recycledTextElement, ImageUIElement recycledImageElement, string headerText, AppearanceData resolvedAppearance, TextOrientationInfo textOrientation, Size textSize, Size textPadding, Size imageSize, Size imagePadding, NavigationButtonInfo navigationButtonInfo )
			{
				this.recycledTextElement = recycledTextElement;
				this.recycledImageElement = recycledImageElement;
				this.headerText = headerText;
				this.resolvedAppearance = resolvedAppearance;
				this.textOrientation = textOrientation;
				this.textSize = textSize;
				this.textPadding = textPadding;
				this.imageSize = imageSize;
				this.imagePadding = imagePadding;
				this.navigationButtonInfo = navigationButtonInfo;
			}
		}
		#endregion // HeaderElementPositioningInfo

		#region HeaderElementPositioningHelper
		/// <summary>
		/// Positioning helper to layout the child elements of a HeaderUIElement.
		/// </summary>
		/// <param name="headerElement"></param>
		/// <param name="info"></param>
		public static void HeaderElementPositioningHelper(UIElement headerElement, HeaderElementPositioningInfo info)
		{
			// Lays out up to four children (back button, forward button, image, text) inside the
			// header and rebuilds ChildElements from scratch on every call.
			Rectangle bounds = headerElement.RectInsideBorders;			
			Rectangle VerticalRect = Rectangle.Empty;
			Image image = info.resolvedAppearance.Image as Image;
			bool displayText = ! string.IsNullOrEmpty(info.headerText);
			bool displayImage = image != null;
			NavigationButtonInfo navigationButtonInfo = info.navigationButtonInfo;
			Size imageSize = displayImage ? info.imageSize : Size.Empty;
			if (imageSize.IsEmpty)
				displayImage = false;

			// Order of the ElementPositioningInfo must match the order of the position value, below.
			//
			const int LeftButtonIndex	= 0;
			const int RightButtonIndex	= 1;
			const int ImageIndex		= 2;
			const int TextIndex		= 3;

			// Determine the metrics for the buttons, text and image element
			// 
			List<ElementPositioningInfo> infos = new List<ElementPositioningInfo>(2);
			Size buttonSize1 = navigationButtonInfo.hasLeftButton ? navigationButtonInfo.size : Size.Empty;
			Size buttonSize2 = navigationButtonInfo.hasRightButton ? navigationButtonInfo.size : Size.Empty;
			int leftButtonWidth = buttonSize1.IsEmpty ? 0 : buttonSize1.Width + navigationButtonInfo.padding.Width * 2;
			int rightButtonWidth = buttonSize2.IsEmpty ? 0 : buttonSize2.Width + navigationButtonInfo.padding.Width * 2;
			
			VAlign imageAlignment = info.resolvedAppearance.ImageVAlign;
			HAlign imageHorzAlignment = info.resolvedAppearance.ImageHAlign;

			// The header can be too small when vertical aligned to show both the text and image.  In this scenario, the
			// image should not display.
			if (displayImage && imageAlignment == VAlign.Middle && imageHorzAlignment != HAlign.Center)
			{
				int textWidth = displayText ? info.textSize.Width + info.textPadding.Width * 2 : 0;

				// If the image size plus the width of the buttons plus the width of the text is greater than the width of the header,
				// then the image won't fit so don't show it.
				int availableWidth = bounds.Width - leftButtonWidth - rightButtonWidth - textWidth;
				if (availableWidth < imageSize.Width)
				{
					displayImage = false;
					imageSize = Size.Empty;
				}
			}

			// Only display navigation buttons if there is sufficient space to show them
			// 
			DateTimeInterval interval = headerElement.GetContext( typeof( DateTimeInterval ) ) as DateTimeInterval;
			// Buttons are hidden only when they are shown on all headers and the header is
			// narrower than both buttons together.
			if ( null != interval 
				&& TimelineViewDateNavigationButtonVisibility.ShowOnAllHeaders == interval.DateNavigationButtonVisibilityResolved 
				&& bounds.Width < leftButtonWidth + rightButtonWidth)
			{
				// The hasLeftButton/hasRightButton flags are not cleared here, so the button
				// elements are still created and added, but with empty rects.
				buttonSize1 = Size.Empty;
				buttonSize2 = Size.Empty;
			}

			// fill the positioning infos in the order matching the indices above.
			infos.Add(new ElementPositioningInfo(buttonSize1, navigationButtonInfo.padding, HAlign.Left, VAlign.Middle));
			infos.Add(new ElementPositioningInfo(buttonSize2, navigationButtonInfo.padding, HAlign.Right, VAlign.Middle));
			// The image cannot shrink, so a partly fitting image is dropped instead of being drawn
			// clipped.
			infos.Add(new ElementPositioningInfo(imageSize, info.imagePadding, info.resolvedAppearance.ImageHAlign, info.resolvedAppearance.ImageVAlign, false));
			infos.Add(new ElementPositioningInfo(info.textSize, info.textPadding, info.resolvedAppearance.TextHAlign, info.resolvedAppearance.TextVAlign));

			// determine the rects to position the elements
			List<Rectangle> rects = new List<Rectangle>();
			ElementPositioningHelper( infos, bounds, false, rects );

			// Children are cleared before the recycled elements are reused and added back, so no
			// element appears twice.
			headerElement.ChildElements.Clear();

			// Create the UIElements necessary
			//
			TextUIElement textElement = displayText ? 
						info.recycledTextElement != null ? info.recycledTextElement : new TextUIElement(headerElement, info.headerText) : null;
			ImageUIElement imageElement = displayImage ? info.recycledImageElement != null ? info.recycledImageElement : new ImageUIElement( headerElement, image) : null;

			DateNavigationButtonUIElement buttonElement1 = null;
			if (navigationButtonInfo.hasLeftButton)
			{
				// Recycled buttons are taken from the front of the shared list and removed from
				// it. The left button takes the first entry, and then the right button takes the
				// next one.
				if (navigationButtonInfo.buttonElements != null && navigationButtonInfo.buttonElements.Count > 0 && navigationButtonInfo.buttonElements[0] != null)
				{
					buttonElement1 = navigationButtonInfo.buttonElements[0];
					buttonElement1.Initialize(DateNavigationDirection.Backward);
					navigationButtonInfo.buttonElements.RemoveAt(0);
				}
				else
					buttonElement1 = new DateNavigationButtonUIElement(headerElement, DateNavigationDirection.Backward);
			}


			DateNavigationButtonUIElement buttonElement2 = null;
			if (navigationButtonInfo.hasRightButton)
			{
				if (navigationButtonInfo.buttonElements != null && navigationButtonInfo.buttonElements.Count > 0 && navigationButtonInfo.buttonElements[0] != null)
				{
					buttonElement2 = navigationButtonInfo.buttonElements[0];
					buttonElement2.Initialize(DateNavigationDirection.Forward);
					navigationButtonInfo.buttonElements.RemoveAt(0);
				}
				else
					buttonElement2 = new DateNavigationButtonUIElement(headerElement, DateNavigationDirection.Forward);
			}

			// Position the child elements based on the computed rects
			//
			if (null != textElement)
			{
				if ( displayText )
				{
					textElement.Rect = rects[TextIndex];
					textElement.TextOrientation = info.textOrientation; 
					textElement.Text = info.headerText; 
				}
			}
			if ( null != imageElement )
			{
				if (displayImage)
				{
					Rectangle imageRect = rects[ImageIndex];
					imageElement.Rect = imageRect;
					imageElement.Image = image;
					imageElement.CenterImage = true;

					// VerticalRect is always Rectangle.Empty here, so any image with a positive
					// size is marked Scaled.
					imageElement.Scaled = image.Width > VerticalRect.Width || image.Height > VerticalRect.Height;
				}
			}

			if (navigationButtonInfo.hasLeftButton)
				buttonElement1.Rect = rects[LeftButtonIndex];

			if (navigationButtonInfo.hasRightButton)
				buttonElement2.Rect = rects[RightButtonIndex];

			// Order of add is significant for correct rendering!  Immediate elements need to be 
			// added to ChildElements list after indirect/descendant elements.
			//
			// Image
			if ( null != imageElement )
			{
				if ( displayImage )
					headerElement.ChildElements.Add( imageElement );
			}

			// Date
			if ( null != textElement )
			{
				if ( displayText )
					headerElement.ChildElements.Add( textElement );
			}

			// Buttons
			if ( null != buttonElement1 && navigationButtonInfo.hasLeftButton)
				headerElement.ChildElements.Add(buttonElement1);
			if ( null != buttonElement2 && navigationButtonInfo.hasRightButton)
				headerElement.ChildElements.Add(buttonElement2);
		}
		#endregion // HeaderElementPositioningHelper

		#region AppointmentElementPositioningHelper

		/// <summary>
		/// Positions the child elements of an appointment element.
		/// </summary>
		public static void AppointmentElementPositioningHelper(UltraTimelineView control, UIElementsCollection oldElements, AppointmentUIElement appointmentElement, bool startTimeVisible, bool endTimeVisible, EmbeddableEditorBase appointmentEditor, EmbeddableEditorOwnerBase appointmentEditorOwner, AppointmentElementInfo info, ref AppearanceData resolvedAppearance)
		{
			// Builds the appointment's child elements, reusing matching elements from oldElements
			// where possible. While editing, only the subject editor is created.
			AppointmentDisplaySettings displaySettings = control.AppointmentDisplaySettings;
			Appointment appointment = appointmentElement.Appointment;

			// Determine which child elements are shown...
			//
			Rectangle bounds = appointmentElement.RectInsideBorders;
			Rectangle remainder = bounds;

			bool isEditing = control.EmbeddableEditorManager.IsInEditMode(appointment);

			TimelineViewAppointmentTimeVisibility timeVisibility = displaySettings.TimeVisibility;
			bool showImage = !info.ImageSize.IsEmpty;
			Image image = showImage ? resolvedAppearance.Image as Image : null;
			bool showText = !info.SubjectSize.IsEmpty;
			bool showLocation = !info.LocationSize.IsEmpty;
			string locationText = showLocation ? appointment.Location : string.Empty;
			bool showFromArrow = !info.FromArrowSize.IsEmpty;
			bool showToArrow = !info.ToArrowSize.IsEmpty;
			bool showReminder = !info.ReminderSize.IsEmpty;
			bool showRecurrence = !info.RecurrenceSize.IsEmpty;
			bool isVariance = appointment.IsVariance;

			bool showStart = !info.StartTimeSize.IsEmpty;
			bool showEnd = !info.EndTimeSize.IsEmpty;
			bool showStartAndEnd = !info.StartAndEndTimeSize.IsEmpty;

			// Times are either empty or single string plus left, right or center if unknown..
			//
			bool contentOnLeft = ((showStart || showStartAndEnd) && (timeVisibility == TimelineViewAppointmentTimeVisibility.StartDateTime
				|| timeVisibility == TimelineViewAppointmentTimeVisibility.BothSeparate || timeVisibility == TimelineViewAppointmentTimeVisibility.BothOnLeft));

			// Order of the ElementPositioningInfo must match the order of the position value, below.
			//
			const int FromDateContinuationIndex	= 0; const int ToDateContinuationIndex		= FromDateContinuationIndex + 1;
			const int StartTimeIndex= ToDateContinuationIndex		+ 1; const int EndTimeIndex		= StartTimeIndex		+ 1;
			const int RecurrenceIndex = EndTimeIndex	+ 1; const int ReminderIndex = RecurrenceIndex + 1;
			const int ImageIndex				= ReminderIndex + 1;
			const int SubjectIndex			= ImageIndex				+ 1; const int LocationIndex	= SubjectIndex				+ 1;

			// Determine the metrics for the FromArrow, ToArrow, Number, Image, And Text elements.   These numbers
			// are natural sizes, and will be clipped later if not enough room to show them at full size.
			//
			List<ElementPositioningInfo> infos = new List<ElementPositioningInfo>( 9 );

			// FromArrow..
			if ( showFromArrow && !isEditing)
				infos.Add( new ElementPositioningInfo( info.FromArrowSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Left, VAlign.Middle ) );
			else
				infos.Add(ElementPositioningInfo.Empty);

			// ToArrow..
			if ( showToArrow && !isEditing )
				infos.Add( new ElementPositioningInfo( info.ToArrowSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Right, VAlign.Middle ));
			else
				infos.Add( ElementPositioningInfo.Empty );

			// Start and/or End
			//
			if (!isEditing && (showStartAndEnd || showStart || showEnd))
			{
				// The combined start/end text occupies the start slot, and the end slot is kept
				// empty.
				if (showStartAndEnd)
				{
					infos.Add(new ElementPositioningInfo(info.StartAndEndTimeSize, ActivityIndicatorUIElementBase.ElementPadding, contentOnLeft ? HAlign.Left : HAlign.Right, VAlign.Middle));
					infos.Add(ElementPositioningInfo.Empty);
				}
				else
				{
					// Start on left
					if (showStart)
					{
						infos.Add(new ElementPositioningInfo(info.StartTimeSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Left, VAlign.Middle));
						// When only one time is shown, an Empty info is added for the other slot
						// so the index order still holds.
						if (!showEnd)
							infos.Add(ElementPositioningInfo.Empty);
					}

					if (showEnd)
					{
						if (!showStart)
							infos.Add(ElementPositioningInfo.Empty);

						infos.Add(new ElementPositioningInfo(info.EndTimeSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Right, VAlign.Middle));
					}
				}
			}
			else
			{
				infos.Add( ElementPositioningInfo.Empty );
				infos.Add( ElementPositioningInfo.Empty );
			}

			//	Recurrence
			if ( showRecurrence && !isEditing)
				infos.Add( new ElementPositioningInfo( RecurrenceIndicatorUIElement.ElementDefaultSize, ActivityIndicatorUIElementBase.ElementPadding, info.RecurrenceAlignment, VAlign.Middle ) );
			else
				infos.Add( ElementPositioningInfo.Empty );

			//	Reminder
			if ( showReminder && !isEditing)
				infos.Add( new ElementPositioningInfo( ReminderIndicatorUIElement.ElementDefaultSize, ActivityIndicatorUIElementBase.ElementPadding, info.ReminderAlignment, VAlign.Middle ) );
			else
				infos.Add( ElementPositioningInfo.Empty );

			// Image: 
			if ( showImage && !isEditing)
				infos.Add( new ElementPositioningInfo( info.ImageSize, ActivityIndicatorUIElementBase.ElementPadding, resolvedAppearance.ImageHAlign, resolvedAppearance.ImageVAlign ) );
			else
				infos.Add( ElementPositioningInfo.Empty );

			// Text
			if (showText)
			{
				// If neither the left nor the right side is empty, then use the left text align instead of center since we
				// tend to center the subject and left-align the location.
				//
				HAlign textHAlign = showLocation && resolvedAppearance.TextHAlign == HAlign.Center ? HAlign.Left : resolvedAppearance.TextHAlign;
				infos.Add(new ElementPositioningInfo(info.SubjectSize, Size.Empty, textHAlign, resolvedAppearance.TextVAlign));
			}
			else
				infos.Add( ElementPositioningInfo.Empty );

			// Location
			if (showLocation && remainder.Width > 0 && !isEditing)
			{
				// If neither the left nor the right side is empty, then use the left text align instead of center since we
				// tend to center the subject and left-align the location.
				//
				HAlign textHAlign = showText && resolvedAppearance.TextHAlign == HAlign.Center ? HAlign.Left :  resolvedAppearance.TextHAlign;
				infos.Add(new ElementPositioningInfo(remainder.Size, ActivityIndicatorUIElementBase.ElementPadding, textHAlign, resolvedAppearance.TextVAlign));
			}
			else
				infos.Add( ElementPositioningInfo.Empty );

			// determine the rects to position the elements
			List<Rectangle> rects = new List<Rectangle>();

			// Leave room on top, if the display settings need a bar color indicator
			Rectangle adjustedBounds = bounds;
			// The bar color indicator height is taken off the top so the children sit below the
			// indicator strip.
			int top = control.Metrics.BarColorIndicatorHeight;
			bool barColorIndicatorOnTop = (displaySettings.BarColorIndicatorVisibility == TimelineViewBarColorIndicatorVisibility.ShowOnTop);
			if ( barColorIndicatorOnTop )
			{
				adjustedBounds.Height -= top;
				adjustedBounds.Y += top;
			}

			
			Rectangle remainingBounds;
			// Single-line mode keeps the full height available for every element, so top-aligned
			// items do not push later items down.
			ElementPositioningHelper( infos, adjustedBounds, rects, true, out remainingBounds );

			appointmentElement.ChildElements.Clear();

			// Create the UIElements necessary
			//
			for ( int i = 0; i < infos.Count; i++ )
			{
				ElementPositioningInfo currentInfo = infos[i];

				// Empty infos mark hidden parts; no element is created for them.
				if ( currentInfo.size.IsEmpty )
					continue;

				// While editing, only the editor element is created.
				if ( isEditing && i != SubjectIndex )
					continue;

				switch ( i )
				{
					// FromDate
					// ToDate
					//
					case FromDateContinuationIndex:
					case ToDateContinuationIndex:
					{
						bool isFromElement = i == FromDateContinuationIndex;

						// ExtractElement is called with a type, so two elements of the same type
						// (from/to arrows, start/end times) reuse whichever old instance comes
						// first and get re-initialized for their role.
						DateTimeContinuationUIElement dateElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( DateTimeContinuationUIElement ) ) as DateTimeContinuationUIElement;
						if ( null == dateElement )
						{
							dateElement = new DateTimeContinuationUIElement( appointmentElement, isFromElement );
						}
						else
						{
							dateElement.Initialize(isFromElement);
						}

						dateElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( dateElement );
						break;
					}
					// StartTime
					// EndTime
					//
					case StartTimeIndex:
					case EndTimeIndex:
					{
						// The element can display both the start and end time, or start and end separately
						// Determine which at this time...
						//
						bool isStart = i == StartTimeIndex;
						bool isStartAndEnd = !isEditing && showStartAndEnd;

						// The start slot is always a start element and the end slot is always an
						// end element. The combined text marks the element as both.
						bool isStartTextElement = isStart ? true : isStartAndEnd;

						bool isEndTextElement = !isStart ? true : isStartAndEnd;
						
						string dateText = isStartAndEnd ? info.StartAndEndTimeText : isStart ? info.StartTimeText : info.EndTimeText;

						AppointmentTimeUIElement timeElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( AppointmentTimeUIElement) ) as AppointmentTimeUIElement;
						if ( null == timeElement )
						{
							timeElement = new AppointmentTimeUIElement( appointmentElement, dateText, isStartTextElement, isEndTextElement );
						}
						else
						{
							timeElement.Initialize( dateText, isStartTextElement, isEndTextElement );
						}

						timeElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( timeElement );
						break;
					}
					// reminder indicator
					//
					case ReminderIndex:
					{
						ReminderIndicatorUIElement reminderElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( ReminderIndicatorUIElement ) ) as ReminderIndicatorUIElement;
						if ( null == reminderElement )
						{
							reminderElement = new ReminderIndicatorUIElement( appointmentElement );
						}
						else
						{
							reminderElement.Initialize();
						}

						reminderElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( reminderElement );
						break;
					}
					// recurrence indicator
					//
					case RecurrenceIndex:
					{
						RecurrenceIndicatorUIElement recurrenceElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( RecurrenceIndicatorUIElement ) ) as RecurrenceIndicatorUIElement;
						if ( null == recurrenceElement )
						{
							recurrenceElement = new RecurrenceIndicatorUIElement( appointmentElement, isVariance );
						}
						else
						{
							recurrenceElement.Initialize( isVariance );
						}

						recurrenceElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( recurrenceElement );
						break;
					}
					// image
					//
					case ImageIndex:
					{
						ImageUIElement imageElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( ImageUIElement ) ) as ImageUIElement;
						if ( null == imageElement )
							imageElement = new ImageUIElement( appointmentElement, image );
						else
							imageElement.Image = image;

						if ( null != image )
						{
							imageElement.CenterImage = true;
							// Scaled is checked against the element's previous Rect, before the
							// new rect is assigned below.
							imageElement.Scaled = image.Width > imageElement.Rect.Width || image.Height > imageElement.Rect.Height;
						}

						imageElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( imageElement );
						break;
					}
					// subject
					//
					case SubjectIndex:
					{
						// The subject is always rendered through the embeddable editor, both while
						// editing and while only displaying.
						EmbeddableUIElementBase oldEditorElement = ActivityUIElementBase.ExtractElement(oldElements, appointmentEditor.GetEmbeddableElementType()) as EmbeddableUIElementBase;
						UIElement editorElement = appointmentEditor.GetEmbeddableElement(appointmentElement, appointmentEditorOwner, appointment, oldEditorElement);

						editorElement.Rect = rects[i];
						appointmentElement.ChildElements.Add(editorElement);

						break;
					}
					// location
					//
					case LocationIndex:
					{
						AppointmentLocationUIElement locationElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( AppointmentLocationUIElement ) ) as AppointmentLocationUIElement;
						// For example, a location of "Room 5" is shown as "(Room 5)".
						string locationToDisplay = string.Format( "({0})", locationText );
						if ( null == locationElement )
							locationElement = new AppointmentLocationUIElement( appointmentElement, locationToDisplay );
						else
							locationElement.Text = locationToDisplay;

						locationElement.Rect = rects[i];
						appointmentElement.ChildElements.Add( locationElement );
						break;
					}
				}
			}
		}
		#endregion // AppointmentElementPositioningHelper

		#region HolidayElementPositioningHelper

		/// <summary>
		/// Positions the child elements of a holiday element.
		/// </summary>
		public static void HolidayElementPositioningHelper(UltraTimelineView control, UIElementsCollection oldElements, HolidayUIElement holidayElement, bool startTimeVisible, bool endTimeVisible, ref AppearanceData resolvedAppearance)
		{
			// Determine which child elements are shown...
			//
			TimelineViewMetrics metrics = control.Metrics;
			// Builds the holiday's child elements in the same fixed index order as for
			// appointments, reusing old elements by type.
			Rectangle bounds = holidayElement.RectInsideBorders;

			Holiday holiday = holidayElement.Holiday;
			string text = null != holiday ? holiday.Name : string.Empty;
			Image image = resolvedAppearance.Image as Image;

			// Times are either empty or a single string plus left, right or center if unknown..
			//
			bool startTimeOnLeft = !startTimeVisible;
			bool endTimeOnRight = !endTimeVisible;

			// Determine the metrics for the Image, Date ,and Text elements.   These numbers
			// are natural sizes, and will be clipped later if not enough room to show them at full size.
			//

			// We will layout the element as if we are using the available space to show them if we can.
			Size textBounds = TimelineMetricsBase.MeasureString( control, text, resolvedAppearance, true );
			Size dateSize = metrics.ActivityDateSize;
			List<ElementPositioningInfo> infos = new List<ElementPositioningInfo>( 9 );
			// FromDate
			if ( startTimeOnLeft )
				infos.Add( new ElementPositioningInfo( DateTimeContinuationUIElement.ElementDefaultSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Left, VAlign.Middle ) );
			else
				infos.Add(ElementPositioningInfo.Empty);

			// ToDate
			if ( endTimeOnRight )
				infos.Add( new ElementPositioningInfo( DateTimeContinuationUIElement.ElementDefaultSize, ActivityIndicatorUIElementBase.ElementPadding, HAlign.Right, VAlign.Middle ));
			else
				infos.Add( ElementPositioningInfo.Empty );

			// The start and end dates can be displayed only if we have enough space for them.
			//
			int availableWForDate = bounds.Width - textBounds.Width;
			if ( startTimeOnLeft )
				availableWForDate -= DateTimeContinuationUIElement.ElementDefaultSize.Width + ActivityIndicatorUIElementBase.ElementPadding.Width * 2;

			if ( endTimeOnRight )
				availableWForDate -= DateTimeContinuationUIElement.ElementDefaultSize.Width + ActivityIndicatorUIElementBase.ElementPadding.Width * 2;

			bool showStartAndEnd = availableWForDate >= dateSize.Width * 2;

			if ( showStartAndEnd )
			{
				infos.Add( new ElementPositioningInfo( dateSize, Size.Empty, HAlign.Left, VAlign.Middle ) );
				infos.Add( new ElementPositioningInfo( dateSize, Size.Empty, HAlign.Right, VAlign.Middle ) );
			}
			else
			{
				infos.Add( ElementPositioningInfo.Empty );
				infos.Add( ElementPositioningInfo.Empty );
			}

			// Image
			if ( null != image )
				infos.Add( new ElementPositioningInfo( AppointmentDisplaySettings.AppearanceImageSize, ActivityIndicatorUIElementBase.ElementPadding, resolvedAppearance.ImageHAlign, resolvedAppearance.ImageVAlign ) );
			else
				infos.Add( ElementPositioningInfo.Empty );

			// Text
			infos.Add( new ElementPositioningInfo( textBounds, Size.Empty, resolvedAppearance.TextHAlign, resolvedAppearance.TextVAlign ) );

			// determine the rects to position the elements
			List<Rectangle> rects = new List<Rectangle>();

			Rectangle remainingBounds;
			ElementPositioningHelper( infos, bounds, rects, true, out remainingBounds );

			holidayElement.ChildElements.Clear();

			// Order of the ElementPositioningInfo must match the order of the position value, below.
			//
			const int FromDateContinuationIndex = 0; 
			const int ToDateContinuationIndex	= FromDateContinuationIndex + 1;
			const int StartDateIndex= ToDateContinuationIndex		+ 1; 
			const int EndDateIndex				= StartDateIndex		+ 1;
			const int ImageIndex				= EndDateIndex			+ 1;
			const int NameIndex					= ImageIndex			+ 1;
				
			// Guards that the index constants still match the six infos built above.
			Debug.Assert(NameIndex == 5, "Unexpected number of elements for HolidayElementPositioningHelper(). Need to make changes below"); 

			// Create the UIElements necessary
			//
			for ( int i = 0; i < infos.Count; i++ )
			{
				ElementPositioningInfo currentInfo = infos[i];

				if ( currentInfo.size.IsEmpty )
					continue;

				switch ( i )
				{
					// FromDate
					// ToDate
					//
					case FromDateContinuationIndex:
					case ToDateContinuationIndex:
					{
						bool isFromElement = i == FromDateContinuationIndex;

						DateTimeContinuationUIElement dateElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( DateTimeContinuationUIElement ) ) as DateTimeContinuationUIElement;
						if ( null == dateElement )
						{
							dateElement = new DateTimeContinuationUIElement( holidayElement, isFromElement );
						}
						else
						{
							dateElement.Initialize( isFromElement );
						}

						dateElement.Rect = rects[i];
						holidayElement.ChildElements.Add( dateElement );
						break;
					}
					// Start / End Dates
					//
					case StartDateIndex:
					case EndDateIndex:
					{
						// The element can display either the start or the end date
						// Determine which at this time...
						//
						bool isStart = i == StartDateIndex;
						DateTime dateTime = isStart ? holiday.StartDate : holiday.EndDate;
						// Both branches format the same way; only the source date (StartDate or
						// End) differs.
						string countText = isStart ? dateTime.ToShortDateString() : dateTime.ToShortDateString();

						HolidayDateUIElement timeElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( HolidayDateUIElement ) ) as HolidayDateUIElement;
						if ( null == timeElement )
						{
							timeElement = new HolidayDateUIElement( holidayElement, countText, isStart );
						}
						else
						{
							timeElement.Initialize( countText, isStart );
						}

						timeElement.Rect = rects[i];
						holidayElement.ChildElements.Add( timeElement );
						break;
					}
					// image
					//
					case ImageIndex:
					{
						ImageUIElement imageElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( ImageUIElement ) ) as ImageUIElement;
						if ( null == imageElement )
							imageElement = new ImageUIElement( holidayElement, image );
						else
							imageElement.Image = image;

						imageElement.Rect = rects[i];
						holidayElement.ChildElements.Add( imageElement );
						break;
					}
					// name
					//
					case NameIndex:
					{
						HolidayNameUIElement nameElement = ActivityUIElementBase.ExtractElement( oldElements, typeof( HolidayNameUIElement ) ) as HolidayNameUIElement;
						if ( null == nameElement )
							nameElement = new HolidayNameUIElement( holidayElement, text );
						else
							nameElement.Initialize( text );

						nameElement.Rect = rects[i];
						holidayElement.ChildElements.Add( nameElement );
						break;
					}
				}

			}
		}

		#endregion // HolidayElementPositioningHelper

		#region DrawRoundedBorders

		/// <summary>
		/// Draws a 1-pixel border in borderColor, with an optional inner border in borderColor2
		/// when it is not Color.Empty. The left and right sides, with their rounded corners, are
		/// drawn only when named in sides. The top and bottom lines are always drawn, whatever
		/// sides holds.
		/// </summary>
		internal static void DrawRoundedBorders( Graphics gr, Rectangle rect, Color borderColor, Color borderColor2, Border3DSide sides )
		{
			Point pt1 = Point.Empty, pt2 = Point.Empty;

			int left = rect.Left;
			int top = rect.Top;
			// Right and Bottom are exclusive, so subtracting 1 gives the last drawn pixel for
			// DrawLine.
			int right = rect.Right - 1;
			int bottom = rect.Bottom - 1;

			float a = 0f;
			float b = .25f;
			float c = .5f;
			float d = .75f;

			bool leftBorderVisible = 0 != ( sides & Border3DSide.Left );
			bool rightBorderVisible = 0 != ( sides & Border3DSide.Right );

			// left top
			float[] mtx1 = new float[] { 
									   a,   c,   d,
									   c,   d,   b,
									   d,   b,   a,
			};

			// right top
			float[] mtx2 = new float[] { 
									   d,   c,   a,
									   b,   d,   c,
									   a,   b,   d,
			};

			// right bottom
			float[] mtx3 = new float[] { 
									   d,   b,   a,
									   c,   d,   b,
									   a,   c,   d,
			};

			// left bottom
			float[] mtx4 = new float[] { 
									   a,   b,   d,
									   b,   d,   c,
									   d,   c,   a,
			};
			
			// draw the actual border
			//
			using ( Pen borderPen = new Pen( borderColor ) )
			{
				// The top and bottom lines only leave room for a corner where a side border is
				// visible; otherwise they run to the edge.
				int leftOffset = leftBorderVisible ? 3 : 0;
				int rightOffset = rightBorderVisible ? 3 : 0;
				for ( int i = 1; i <= 4; i++ )
				{
					if ( i == 1 && !leftBorderVisible )
						continue;
					if ( i == 3 && !rightBorderVisible )
						continue;

					switch ( i )
					{
						case 1: // left
							pt1 = new Point( left, top + 3 );
							pt2 = new Point( left, bottom - 3 );
							break;
						case 2: // top
							pt1 = new Point( left + leftOffset, top );
							pt2 = new Point( right - rightOffset, top );
							break;
						case 3: // right
							pt1 = new Point( right, top + 3 );
							pt2 = new Point( right, bottom - 3 );
							break;
						case 4: // bottom
							pt1 = new Point( left + leftOffset, bottom );
							pt2 = new Point( right - rightOffset, bottom );
							break;
					}

					gr.DrawLine( borderPen, pt1, pt2 );
				}
			}

			if ( !borderColor2.IsEmpty )
			{
				// The second color is drawn one pixel inside the first. Its lines are inset by 2
				// rather than 3, so both rings meet the same 3x3 corner block.
				left += 1;
				top += 1;
				right -= 1;
				bottom -= 1;

				using ( Pen borderPen = new Pen( borderColor2 ) )
				{
					int leftOffset = leftBorderVisible ? 2 : 0;
					int rightOffset = rightBorderVisible ? 2 : 0;
					for ( int i = 1; i <= 4; i++ )
					{
						if ( i == 1 && !leftBorderVisible )
							continue;
						if ( i == 3 && !rightBorderVisible )
							continue;

						switch ( i )
						{
							case 1: // left
								pt1 = new Point( left, top + 2 );
								pt2 = new Point( left, bottom - 2 );
								break;
							case 2: // top
								pt1 = new Point( left + leftOffset, top );
								pt2 = new Point( right - rightOffset, top );
								break;
							case 3: // right
								pt1 = new Point( right, top + 2 );
								pt2 = new Point( right, bottom - 2 );
								break;
							case 4: // bottom
								pt1 = new Point( left + leftOffset, bottom );
								pt2 = new Point( right - rightOffset, bottom );
								break;
						}

						gr.DrawLine( borderPen, pt1, pt2 );
					}
				}
			}

			// Now draw the rounded edges.
			//
			left = rect.Left;
			top = rect.Top;
			right = rect.Right;
			bottom = rect.Bottom;
			for ( int i = 1; i <= 4; i++ )
			{
				// Corners 1 and 3 are both at the left edge, so they follow the left border;
				// corners 2 and 4 follow the right border.
				if ( !leftBorderVisible )
					if ( i == 1 || i == 3 ) 
						continue;

				if ( !rightBorderVisible )
					if ( i == 2 || i == 4 )
						continue;

				// Corners are numbered 1 = left top, 2 = right top, 3 = left bottom, 4 = right
				// bottom here. That differs from the mtx naming, so mtx3 ("right bottom") is drawn
				// at the left bottom location and mtx4 at the right bottom.
				float[] mtx = 1 == i ? mtx1 : 2 == i ? mtx2 : 3 == i ? mtx3 : mtx4;
				Point location = 1 == i ? new Point( left, top )
					: 2 == i ? new Point( right - 3, top )
					: 3 == i ? new Point( left, bottom - 3 )
					: new Point( right - 3, bottom - 3 );
				
				// The 3x3 corner bitmap is drawn unscaled at the corner's top-left, so each corner
				// covers the 3 pixels that the straight border lines leave out (the lines start at
				// top + 3 and end at bottom - 3).
				using ( Bitmap corner = new Bitmap( 3, 3 ) )
				{
					for ( int j = 0 ; j < mtx.Length ; j++ )
					{
						int x = j % 3;
						int y = j / 3;
						// Each matrix entry scales the border color's alpha (0, .25, .5 or .75).
						// For example, an opaque border (A = 255) gives alpha 191 for a .75 entry
						// and 0 for a 0 entry, which fades the corner to an anti-aliased curve.
						Color pixelColor = Color.FromArgb( (int)( borderColor.A * mtx[j] ), borderColor );
						corner.SetPixel( x, y, pixelColor );
					}

					gr.DrawImageUnscaled( corner, location );
				}
			}
		}

		#endregion // DrawRoundedBorders

		#region FormatStrings

		/// <summary>
		/// Formats appointment's time range.
		/// </summary>
		/// <param name="start">Start DateTime</param>
		/// <param name="end">End DateTime</param>
		/// <param name="format">The format used for both dates</param>
		/// <returns>Formatted string</returns>
		public static string FormatActivityTimeRange( DateTime start, DateTime end, string format )
		{
			string startText = start.ToString( format );
			string endText = end.ToString( format );
			return FormatActivityTimeRange( startText, endText );
		}

		/// <summary>
		/// Formats appointment's time range.
		/// </summary>
		/// <param name="startText">Formatted string for Start Date</param>
		/// <param name="endText">Formatted string for End Date</param>
		/// <returns>Formatted string</returns>
		public static string FormatActivityTimeRange( string startText, string endText )
		{
			// For example, "9:00 AM" and "10:00 AM" give "9:00 AM - 10:00 AM".
			return string.Format( "{0}{1}{2}", startText, " - ", endText );
		}

		#endregion // FormatStrings

		#region EnabledStateFromDateRange

		/// <summary>
		/// Determines whether the date range is enabled based on the MinDate, MaxDate and disabled dates
		/// </summary>
		/// <param name="control">The parent control</param>
		/// <param name="start">The starting value of the range</param>
		/// <param name="end">The ending value of the range</param>
		/// <param name="checkDisabled">A bool indicating whether to check if the date is disabled</param>
		/// <returns>A bool indicating if the date is enabled</returns>
		public static bool EnabledStateFromDateRange(UltraScheduleControlBase control, DateTime start, DateTime end, bool checkDisabled)
		{
			// Overload that discards the closest valid date.
			DateTime checkDate = start;

			return EnabledStateFromDateRange(control, start, end, checkDisabled, out checkDate);
		}

		/// <summary>
		/// Determines whether the date range is enabled based on the MinDate, MaxDate and disabled dates
		/// </summary>
		/// <param name="control">The parent control</param>
		/// <param name="start">The starting value of the range</param>
		/// <param name="end">The ending value of the range</param>
		/// <param name="checkDisabled">A bool indicating whether to check if the date is disabled</param>
		/// <param name="closestValidDate">The closest valid date outside of the range</param>
		/// <returns>A bool indicating if the date is enabled</returns>
		public static bool EnabledStateFromDateRange(UltraScheduleControlBase control, DateTime start, DateTime end, bool checkDisabled, out DateTime closestValidDate)
		{
			// Without a control, the calendar's default min and max dates are used and disabled
			// dates are never checked.
			closestValidDate = start;

			DateTime minDate = control != null ? control.MinDate : UltraCalendarInfo.minDateDefault;
			DateTime maxDate = control != null ? control.MaxDate : UltraCalendarInfo.maxDateDefault;

			// The whole range must lie within [MinDate, MaxDate]. Only start is compared against
			// both limits when picking the closest valid date, so an end past MaxDate with a valid
			// start leaves closestValidDate at start.
			bool isEnabled = start >= minDate && end <= maxDate;

			if (!isEnabled)
			{
				if (start < minDate)
					closestValidDate = minDate;
				else if (start > maxDate)
					closestValidDate = maxDate;
			}

			if (isEnabled)
			{
				if (checkDisabled)
				{
					UltraCalendarInfo ci = control != null ? control.CalendarInfo : null;
					
					// Only the start day is checked against the disabled dates; the later days of
					// the range are not checked.
					if (ci != null)
						isEnabled = ci.IsDateEnabled(start.Date);
				}
			}

			return isEnabled;
		}

		#endregion //EnabledStateFromDateRange
	}
}
