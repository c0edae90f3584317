using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	#region MemoItemUIElement

	/// <summary>
	/// Default UIElement for the memos of an appointment.
	/// </summary>
	public class MemoItemUIElement : UIElement
	{
		private MemoItem memoItem;
		
		internal MemoItemUIElement( SchedulePrintControlUIElement parent ) : base( parent ) { }
		#region Properties

		/// <summary>
		/// Returns the Appointment for this element.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				if ( this.memoItem == null )
					return null;

				return this.memoItem.Appointment;
			}
		}

		#endregion //Properties

		#region Methods

		#region Initialize

		internal void Initialize( MemoItem item )
		{
			this.memoItem = item;
			this.PrimaryContext = item == null ? null : (object)item.Appointment;
		}

		#endregion //Initialize

		#region PositionLabelAndValueElements

		/// <summary>
		/// Places one label cell and one value cell side by side at the top of workRect and returns
		/// workRect with that row's height taken off its top. For example, a workRect at Y=100 with
		/// Height=300 and a row height of 20 comes back at Y=120 with Height=280.
		/// </summary>
		private Rectangle PositionLabelAndValueElements( ArrayList oldElements, string label, string value, int labelWidth, int valueWidth, int height, Rectangle workRect )
		{
			string labelStr = label;
			string valueStr = value;

			// Label and value elements are taken from the previous child list before new ones are
			// created, so existing elements are reused across layout passes.
			object o = UIElement.ExtractExistingElement( oldElements, typeof( MemoFieldLabelUIElement ), true );
			MemoFieldLabelUIElement labelElement = ( o as MemoFieldLabelUIElement );

			if ( labelElement == null )
				labelElement = new MemoFieldLabelUIElement( this );
			labelElement.Text = labelStr;

			Rectangle rect = new Rectangle( workRect.X, workRect.Y, labelWidth, height );
			labelElement.Rect = rect;
			this.ChildElements.Add( labelElement );

			o = UIElement.ExtractExistingElement( oldElements, typeof( MemoFieldValueUIElement ), true );
			MemoFieldValueUIElement valueElement = ( o as MemoFieldValueUIElement );

			if ( valueElement == null )
				valueElement = new MemoFieldValueUIElement( this );
			valueElement.Text = valueStr;

			// The value cell starts 5 pixels past the label column. This matches the buffer that
			// PositionChildElements takes off valueWidth, so the value cell ends at the right edge
			// of workRect.
			rect = new Rectangle( workRect.X + labelWidth + 5, workRect.Y, valueWidth, height );
			valueElement.Rect = rect;
			this.ChildElements.Add( valueElement );

			workRect.Height -= height;
			workRect.Y += height;

			return workRect;
		}

		#endregion //PositionLabelAndValueElements

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the schedule in print preview.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old child list is detached and the collection is nulled, so ChildElements builds
			// a fresh list. Elements needed again are pulled out of oldElements, and any left
			// there are dropped.
			ArrayList oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			this.ChildElements.Clear();
			// A null item leaves the element with no children, so nothing is drawn for it.
			MemoItem item = this.memoItem;

			if ( item == null )
				return;

			Rectangle workRect = this.RectInsideBorders;
			int labelWidth = item.LabelColumnWidth;

			int buffer = 5;

			// The value column gets the width left over after the label column and the 5 pixel
			// gap. For example, a width of 400 and a label column of 80 leave 315. A label column
			// wider than the rect gives a negative width.
			int valueWidth = workRect.Width - ( labelWidth + buffer );

			// Each field is shown only when its height is positive, so a height of zero is the way
			// to hide that row.
			if ( item.TitleHeight > 0 )
			{
				object o = UIElement.ExtractExistingElement( oldElements, typeof( MemoTitleUIElement ), true );
				MemoTitleUIElement titleElement = ( o as MemoTitleUIElement );

				if ( titleElement == null )
					titleElement = new MemoTitleUIElement( this );
				titleElement.Text = item.OwnerName;

				Rectangle rect = new Rectangle( workRect.X, workRect.Y, workRect.Width, item.TitleHeight );

				titleElement.Rect = rect;
				this.ChildElements.Add( titleElement );

				// 15 pixels of space are left below the title, on top of the title's own height.
				workRect.Height -= item.TitleHeight + 15;
				workRect.Y += item.TitleHeight + 15;
			}

			if ( item.SubjectHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_Subject" ), item.Subject, labelWidth, valueWidth, item.SubjectHeight, workRect );
			}

			if ( item.LocationHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_Location" ), item.Location, labelWidth, valueWidth, item.LocationHeight, workRect );
			}

			// A 15 pixel gap follows a group only if at least one row of that group was placed.
			// The subject and location, start and end, and recurrence groups each follow this
			// rule.
			if ( item.LocationHeight > 0 || item.SubjectHeight > 0 )
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			if ( item.StartHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_Start" ), item.Start, labelWidth, valueWidth, item.StartHeight, workRect );
			}

			if ( item.EndHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_End" ), item.End, labelWidth, valueWidth, item.EndHeight, workRect );
			}

			if ( item.StartHeight > 0 || item.EndHeight > 0 )
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			if ( item.RecurrenceHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_Recurrence" ), item.Recurrence, labelWidth, valueWidth, item.RecurrenceHeight, workRect );
			}

			if ( item.RecurrencePatternHeight > 0 )
			{
				workRect = this.PositionLabelAndValueElements( oldElements, SR.GetString( "PrintMemoLabel_RecurrencePattern" ), item.RecurrencePattern, labelWidth, valueWidth, item.RecurrencePatternHeight, workRect );
			}

			if ( item.RecurrenceHeight > 0 || item.RecurrencePatternHeight > 0 )
			{
				workRect.Height -= 15;
				workRect.Y += 15;
			}

			// The description goes last and spans the full width with no label. workRect is not
			// reduced after it, because nothing is placed below it.
			if ( item.DescriptionHeight > 0 )
			{
				object o = UIElement.ExtractExistingElement( oldElements, typeof( MemoFieldDescriptionUIElement ), true );
				MemoFieldDescriptionUIElement descriptionElement = ( o as MemoFieldDescriptionUIElement );

				if( descriptionElement == null )
					descriptionElement = new MemoFieldDescriptionUIElement( this );
				descriptionElement.Text = item.Description;

				Rectangle rect = new Rectangle( workRect.X, workRect.Y, workRect.Width, item.DescriptionHeight );

				descriptionElement.Rect = rect;
				this.ChildElements.Add( descriptionElement );
			}
		}

		#endregion //PositionChildElements

		#endregion //Methods
	}

	#endregion //MemoItemUIElement

	#region MemoTitleUIElement

	/// <summary>
	/// Default UIElement for the title of a memo.
	/// </summary>
	public class MemoTitleUIElement : TextUIElement
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public MemoTitleUIElement( MemoItemUIElement parent ) : base( parent, String.Empty ) { }

		#region Properties

		/// <summary>
		/// Returns null when the owning control is not an UltraSchedulePrintControl. InitAppearance
		/// and DrawBorders dereference it without checking.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.Printing.UltraSchedulePrintControl PrintControl
		{
			get { return this.Control as UltraSchedulePrintControl; }
		}

		#endregion Properties

		#region Methods

		#region InitAppearance

		// The appearance of the print document is always used for memo titles.
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.PrintControl.PrintDocument.ResolveMemoTitleAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region DrawBorders

		/// <summary>
		/// Draws the appearance object's <see cref="AppearanceDataBase.BorderColor"/>, if it is set.
		/// </summary>
		/// <param name="drawParams">Parameters that will be used to draw the element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// The bottom 4 pixels of the title are filled with the border color as a solid bar.
			// RectInsideBorders removes the same 4 pixels, so the text does not overlap the bar.
			Rectangle rect = this.Rect;
			rect.Y = rect.Y + rect.Height - 4;
			rect.Height = 4;

			AppearanceData borderAppearance = new AppearanceData( );
			borderAppearance.BackColor = drawParams.AppearanceData.BorderColor;
			Rectangle invalidRect = Rectangle.Intersect( rect, drawParams.InvalidRect );

			DrawUtility.DrawBackColor( this.Control, drawParams.Graphics, ref borderAppearance, rect, invalidRect, true, drawParams.AlphaBlendMode, this.PrintControl.PrintDocument.PrintColorStyle );
		}

		#endregion //DrawBorders

		#region RectInsideBorders

		/// <summary>
		/// Returns <see cref="UIElement.Rect"/> modified to remove border areas around it.		
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;
				rect.Height -= 4;

				return rect;
			}
		}

		#endregion //RectInsideBorders

		#endregion //Methods
	}

	#endregion //MemoTitleUIElement

	#region NotesAreaHeaderUIElement

	/// <summary>
	/// Default UIElement for the Notes area header.
	/// </summary>
	public class NotesAreaHeaderUIElement : TextUIElement
	{
		/// <summary>
		/// Height of the solid bottom border of the header.
		/// </summary>
		internal const int NotesAreaHeaderBorderHeight = 1;

		#region Constructor

		/// <summary>
		/// Instantiates a new NotesAreaHeaderUIElement.
		/// </summary>
		public NotesAreaHeaderUIElement( UIElement parent, string text ) : base( parent, text ) { }

		#endregion //Constructor

		#region Methods

		#region InitAppearance

		// The appearance of the print document is always used for the notes area header.
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraSchedulePrintControl printControl = this.Control as UltraSchedulePrintControl;

			if ( printControl != null )
			{
				printControl.PrintDocument.ResolveNotesAreaHeaderAppearance( ref appearance, ref requestedProps );
			}
		}

		#endregion //InitAppearance

		#endregion //Methods

		#region Properties

		#region BorderStyle

		/// <summary>
		/// Returns the border style, which is always <b>Solid</b>.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion //BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the border sides, which is always <b>Bottom</b>.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.Bottom; }
		}

		#endregion //BorderSides

		#region DrawsBackColor

		/// <summary>
		/// Returns true since the element draws its back color.
		/// </summary>
		protected override bool DrawsBackColor
		{
			get { return true; }
		}

		#endregion //DrawsBackColor

		#endregion //Properties
	}

	#endregion //NotesAreaHeaderUIElement

	#region NotesAreaUIElement

	/// <summary>
	/// Default UIElement for the Notes area.
	/// </summary>
	public class NotesAreaUIElement : UIElement
	{
		private bool drawLines;
		private TextUIElement textElement;

		#region Constructor

		/// <summary>
		/// Instantiates a new NotesAreaUIElement.
		/// </summary>
		public NotesAreaUIElement( UIElement parent ) : base( parent ) { }

		#endregion //Constructor

		#region Properties

		#region DrawLines

		/// <summary>
		/// Returns or sets a bool indicating whether it is drawing the lines for the NotesArea.
		/// </summary>
		public bool DrawLines
		{
			get { return this.drawLines; }
			set { this.drawLines = value; }
		}

		#endregion //DrawLines

		#region TextElement

		/// <summary>
		/// Created lazily and then kept, so the same header instance is positioned again on each
		/// layout pass.
		/// </summary>
		private TextUIElement TextElement
		{
			get
			{
				if ( null == this.textElement )
				{
					this.textElement = new NotesAreaHeaderUIElement( this, SR.GetString( "PrintNotesAreaHeader" ) );
				}

				return this.textElement;
			}
		}

		#endregion //TextElement

		#region PrintControl

		private UltraSchedulePrintControl PrintControl
		{
			get { return this.Control as UltraSchedulePrintControl; }
		}

		#endregion //PrintControl


		#region BorderStyle

		/// <summary>
		/// Returns the border style, which is always <b>Solid</b>.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion //BorderStyle

		#endregion //Properties

		#region Methods

		#region DrawBorders

		/// <summary>
		/// Draws the appearance object's <see cref="AppearanceBase.BorderColor"/>, if it is set.
		/// </summary>
		/// <param name="drawParams">Parameters that will be used to draw the element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders( ref drawParams );

			if ( this.DrawLines == true )
			{
				// Draw the lines
				Font textFont = drawParams.Font;

				// Measure a sample text
				string measureText = "Wj";
				// The height of "Wj" sets the spacing of the ruled lines, and 1 pixel is added to
				// each row. PositionChildElements measures the same way for the header, so the
				// header takes up exactly one line.
				Size textSize = Size.Ceiling( DrawUtility.MeasureString( drawParams.Graphics, measureText, textFont, GdiDrawStringFlags.MeasureTrailingSpaces ) );

				// Create lines slightly larger for each row
				int lineHeight = textSize.Height + 1;

				Rectangle remainingRect = this.RectInsideBorders;
				UIElementBorderStyle borderStyle = this.BorderStyle;
				// The ruling starts below the header only when the header sits at the top of the
				// area. Otherwise lines start at the top.
				if (this.ChildElements.Contains(this.TextElement))
				{
					Rectangle textRect = this.TextElement.Rect;
					if (textRect.Top == remainingRect.Top)
					{
						// The top of the text element is equal to the top of the remaining rectangle
						// so the text element is being drawn in the notes area. Adjust the top and
						// height of the remaining rectangle by the height of the textrect.
						remainingRect.Y += textRect.Height;
						remainingRect.Height -= textRect.Height;
					}
				}

				// Create the initial baseline rect
				Rectangle lineRect = new Rectangle( remainingRect.Left, remainingRect.Top, remainingRect.Width, lineHeight );

				// While the initial rectangle is within the notes area...
				while ( remainingRect.Bottom > lineRect.Bottom )
				{
					// Draw a baseline in that rect
					drawParams.DrawBorders( borderStyle, Border3DSide.Bottom, Color.Black, lineRect, drawParams.InvalidRect );

					// Adjust the next lineRect
					lineRect.Y += lineHeight;
				}
			}
		}

		#endregion //DrawBorders

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.PrintControl.PrintDocument.ResolveNotesAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the schedule in print preview.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraSchedulePrintControl printControl = this.PrintControl;

			this.ChildElements.Clear();
			Rectangle workingRect = this.RectInsideBorders;

			// Use the font of the print control
			Font textFont = printControl.Font;

			// Measure a sample text
			string measureText = "Wj";
			// Measured with the print document's measurement graphics and the control's font, not
			// the font used when drawing. This keeps layout the same for preview and print.
			Size textSize = Size.Ceiling( DrawUtility.MeasureString( printControl.PrintDocument.GetMeasurementGraphics(), measureText, textFont, GdiDrawStringFlags.MeasureTrailingSpaces ) );

			// Increase the textSize slightly
			textSize.Height += 1;

			// Create the rect for the text element in the notes area
			Rectangle textElementRect = new Rectangle( workingRect.Left, workingRect.Top, workingRect.Width, textSize.Height );	

			// Set the text element rect and add it to the child elements collection
			this.TextElement.Rect = textElementRect;
			this.ChildElements.Add( this.TextElement );
		}

		#endregion //PositionChildElements

		#endregion //Methods
	}

	#endregion //NotesAreaUIElement
}
