using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	#region DateHeaderAreaDateUIElement class

	/// <summary>
	/// Element for the date portion of the header area.
	/// </summary>
	public class DateHeaderAreaDateUIElement : TextUIElement
	{
		/// <summary>
		/// Text starts empty; the header area sets it and switches on MultiLine when it lays out
		/// the caption.
		/// </summary>
		public DateHeaderAreaDateUIElement( DateHeaderAreaUIElement parent )
            : base( parent, string.Empty )
		{
		}
	}
	#endregion DateHeaderAreaDateUIElement class

    #region DateHeaderAreaUIElement class

	/// <summary>
	/// UIElement for the calendar date header area.
	/// </summary>
	public class DateHeaderAreaUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// Calendar header info
		/// </summary>
		private DateHeaderInfo headerInfo;

		/// <summary>
		/// Date caption ui element
		/// </summary>
		private DateHeaderAreaDateUIElement dateCaptionElement;

		/// <summary>
		/// Day caption ui element
		/// </summary>
		private DateHeaderDayNameUIElement dayCaptionElement;

		/// <summary>
		/// Monthy view multi date header element.
		/// </summary>
		private ScheduleControlPlaceHolderUIElement monthViewMultiElement;
		
		#endregion Member Variables
        
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">parent ui element</param>
		internal DateHeaderAreaUIElement( UIElement parent )
            : base( parent )
		{
		}

		#endregion Constructor

		#region Properties

		#region Public Properties
		
		#endregion Public Properties

		#region Internal Properties

		// Print control
		internal UltraSchedulePrintControl PrintControl
		{
			get
			{
				return this.Control as UltraSchedulePrintControl;
			}
		}

		// Date Header Print Document
		internal UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				return this.PrintControl.PrintDocument;
			}
		}

		/// <summary>
		/// Must be set before layout; with null the header shows no children.
		/// </summary>
		internal DateHeaderInfo HeaderInfo
		{
			get
			{
				return this.headerInfo;
			}
			set
			{
				this.headerInfo = value;
			}
		}
		#endregion Internal Properties

		#region Private Properties

		/// <summary>
		/// Gets the date caption element. This will lazy-create it if necessary.
		/// </summary>
		private DateHeaderAreaDateUIElement DateCaptionElement
		{
			get
			{
				if ( this.dateCaptionElement == null )
				{
					this.dateCaptionElement = new DateHeaderAreaDateUIElement( this );
				}

				return this.dateCaptionElement;
			}
		}
		
		/// <summary>
		/// Gets the day caption element. This will lazy-create it if necessary.
		/// </summary>
		private DateHeaderDayNameUIElement DayCaptionElement
		{
			get
			{
				if ( this.dayCaptionElement == null )
				{
					this.dayCaptionElement = new DateHeaderDayNameUIElement( this );
				}

				return this.dayCaptionElement;
			}
		}

		/// <summary>
		/// Gets the month view multi date header element. This will lazy-create it if necessary.
		/// </summary>
		private ScheduleControlPlaceHolderUIElement MonthViewMultiElement
		{
			get
			{
				if ( this.monthViewMultiElement == null )
				{
					// This placeholder always has the MonthViewMultiDateHeader type, whatever the
					// section style.
					this.monthViewMultiElement = new ScheduleControlPlaceHolderUIElement( this, SchedulePlaceHolderType.MonthViewMultiDateHeader );
				}

				return this.monthViewMultiElement;
			}
		}
		
		#endregion Private Properties

		#endregion Properties

		#region Methods
		#endregion Methods

        #region Overridden Methods

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
            // The border is always solid; setting it throws.
            set { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// Resolves the date header area appearance.
        /// </summary>
        /// <param name="appearance">A reference to the structure to be resolved.</param>
        /// <param name="requestedProps">The flags that define which structure properties are being resolved.</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.PrintDocument.ResolveDateHeaderAreaAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Determines the number of child elements by examining the appropriate state and appearance properties.
        /// </summary>
        protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			DateHeaderInfo info = this.headerInfo;
			// With no header info the previous child elements stay as they were, because the clear
			// comes later.
			if ( info == null )
				return;

			// adjust for inner padding
			if ( info.HasPadding )
				rect = info.Padding.AdjustRect( rect, false );

			// element order for calendar headers is
			//
			// [spc] MonthViewMulti
			// [spc] DateCaption + DayCaption

			this.ChildElements.Clear( );

			// MonthViewMulti?
			if ( info.IncludeMonthViewMulti && info.DisplayMonthViewMulti )
			{
				// Only the size comes from the info; the position is set by the two align calls
				// below, docked right and vertically centred.
				Rectangle mvmRect = new Rectangle( Point.Empty, info.MonthViewMultiSize );

				// docked right
				DrawUtility.AdjustHAlign( HAlign.Right,  ref  mvmRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref  mvmRect, rect );

				this.MonthViewMultiElement.Rect = mvmRect;
				this.ChildElements.Add( this.MonthViewMultiElement );
				// Captions get the width left of the month overview.
				rect.Width -= mvmRect.Width;
			}

			// date captions?
			if ( info.DisplayDateCaptions )
			{
				// date caption?
				if ( info.DateCaption != null )
				{
					// The date caption goes above the day caption; each takes its fixed height
					// from the info and moves the remaining area down.
					int height = info.DateCaptionHeight;

					Rectangle captionRect = new Rectangle( rect.Left, rect.Top, rect.Width, height );
					this.DateCaptionElement.Rect = captionRect;

					// Assign the text
					this.DateCaptionElement.Text = info.DateCaption;
					// Captions for ranges hold a line break, so multi-line text is needed to show
					// both dates.
					this.DateCaptionElement.MultiLine = true;
					
					this.ChildElements.Add( this.DateCaptionElement );

					rect.Y += height;
					rect.Height -= height;
				}

				// day caption?
				if ( info.DayCaption != null )
				{
					int height = info.DayCaptionHeight;

					Rectangle captionRect = new Rectangle( rect.Left, rect.Top, rect.Width, height );
					this.DayCaptionElement.Rect = captionRect;

					// Assign the text
					this.DayCaptionElement.Text = info.DayCaption;
					this.ChildElements.Add( this.DayCaptionElement );

					rect.Y += height;
					rect.Height -= height;
				}
			}
		}
		#endregion Overridden Methods
	}
	#endregion DateHeaderAreaUIElement class
}
