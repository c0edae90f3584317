/*
 * Gives report printers a shared print and preview setup: it owns a PrintDocument, shows the print
 * or preview dialog over it, and supplies fonts, page numbers and a page footer. A subclass hooks
 * OnBeginPrint, OnPrintPage and OnEndPrint to the document's events. The fonts exist only from
 * OnBeginPrint until OnEndPrint, so DrawPageFooter and all page drawing must run inside that span.
 * The chosen printer and the preview window size are read from ItemPrinter and written back to it,
 * so later dialogs start with them.
 */
using System; 
using System.Windows.Forms; 
using System.Drawing; 
using System.Drawing.Printing; 
  
namespace Drabetro.TaskMerlin 
{ 
	/// <summary> 
	/// Base print class 
	/// </summary> 
	internal class PrintPreviewBase
	{ 
		#region Member Variables 
  
		/// <summary>
		/// Created in the constructor and released only by Dispose(bool); the dialogs only borrow
		/// it.
		/// </summary>
		protected PrintDocument Document; 
		/// <summary>
		/// Starts at 1 and is advanced by IncrementPageNumber, which DrawPageFooter calls after
		/// drawing each footer.
		/// </summary>
		protected int PageNumber; 
		/// <summary>
		/// All four fonts are null outside a print run: OnBeginPrint creates them and OnEndPrint
		/// disposes and clears them.
		/// </summary>
		protected Font BodyFont; 
		protected Font BoldFont; 
		protected Font TitleFont; 
		protected Font ItemFont; 
		private bool Disposed; 
		protected string PreviewTitle; 
		protected string PreviewNotificationTitle; 
  
		#endregion Member Variables 
  
		#region Constructors 
  
		internal PrintPreviewBase()
		{ 
			PreviewTitle = "Print Preview"; 
			PreviewNotificationTitle = "Print Preview Notification"; 
			PageNumber = 1; 
			Document = new PrintDocument(); 
			Document.DocumentName = "PrintDocument"; 
		} 
  
		#endregion Constructors 
  
		#region IDisposable interface 
  
		public void Dispose()
		{ 
			// The Disposed flag makes a second call do nothing.
			if(this.Disposed) 
				return; 
			this.Dispose(true); 
			GC.SuppressFinalize(this); 
		} 
  
		protected virtual void Dispose(bool disposing)
		{ 
			if(this.Disposed) 
				return; 
  
			if(disposing) 
			{ 
				Document.Dispose(); 
				Document = null; 
			} 
			Disposed = true; 
		} 
  
		#endregion IDisposable interface 
  
		#region Print Methods 
  
		/// <summary> 
		/// Print with options (you will be prompted) 
		/// </summary> 
		internal virtual void Print()
		{ 
			try 
			{ 
				PrintDialog dlg = new PrintDialog(); 
				dlg.Document = this.Document; 
  
				// A remembered printer name preselects that printer; an empty name leaves the
				// dialog's default.
				if(ItemPrinter.printerName != String.Empty) 
					dlg.PrinterSettings.PrinterName = ItemPrinter.printerName; 
  
				DialogResult rv = dlg.ShowDialog(); 
				if(rv == DialogResult.OK) 
				{ 
					// Saved only when the user confirms, so a cancelled dialog keeps the earlier
					// choice.
					ItemPrinter.printerName = dlg.PrinterSettings.PrinterName;
					this.Document.Print(); 
				} 
                // The dialog is detached before it is disposed, leaving the document owned by this
                // object.
                dlg.Document = null;
				dlg.Dispose(); 
			} 
			catch(Exception ex) 
			{ 
				MessageBox.Show(ex.Message, "Print Notification");
			} 
		} 
  
		/// <summary> 
		/// Show a print preview 
		/// </summary> 
		internal virtual void ShowPrintPreview()
		{ 
			try 
			{ 
				PrintPreviewDialog pv = new PrintPreviewDialog(); 
  
				// PrintPreviewDialog is a Form, so the window size and caption are set through the
				// Form view.
				Form pvForm = pv;
				pvForm.Width = ItemPrinter.previewWidth; 
				pvForm.Height = ItemPrinter.previewHeight; 
				pvForm.Text = this.PreviewTitle;  
  
				pv.Document = this.Document; 
  
				DialogResult rv = pv.ShowDialog(); 
                     
				if(rv == DialogResult.OK) 
					this.Document.Print(); 
  
				// The size after the dialog closes, including any resize by the user, is stored
				// for the next preview.
				ItemPrinter.previewWidth = pvForm.Width; 
				ItemPrinter.previewHeight = pvForm.Height; 
  
                pv.Document = null;
				pv.Dispose(); 
			} 
			catch(Exception ex) 
			{ 
				MessageBox.Show(ex.Message, "Print Preview Notification"); 
			} 
		} 
  
		#endregion Print Methods 
  
		#region PrintDocument Methods 
  
		protected void SetLandscape()
		{ 
			Document.DefaultPageSettings.Landscape = true; 
		} 
  
		#endregion PrintDocument Methods 
  
		#region Event Handlers 
  
		protected virtual void OnBeginPrint(object sender, PrintEventArgs args)
		{ 
			// Font: http://www.microsoft.com/typography/fonts/family.aspx?FID=178 
			// "Tahoma" is similar to "MS Sans Serif" but has more chars 
			string fontName = "Tahoma";

			float fontSize = 8.25f;

			BodyFont = new Font(fontName, fontSize); 
			BoldFont = new Font(fontName, fontSize, FontStyle.Bold);
			TitleFont = new Font(fontName, 12f, FontStyle.Bold);
			ItemFont = new Font(fontName, 10f, FontStyle.Bold);
			// name the print at least 
			Document.DocumentName = "TaskMerlin.pdf";
		} 
  
		/// <summary>
		/// Draws nothing; a subclass overrides it to lay out each page and set HasMorePages.
		/// </summary>
		protected virtual void OnPrintPage(object sender, PrintPageEventArgs args)
		{ }

		#endregion Event Handlers 
  
		#region Utilities 
  
		protected int GetPageNumber()
		{ 
			return (PageNumber); 
		} 
  
		protected void IncrementPageNumber()
		{ 
			PageNumber++; 
		} 
  
		protected void DrawPageFooter(object sender, PrintPageEventArgs args)
		{ 
			// position for page number footer 
			float fontHeight = BodyFont.GetHeight(args.Graphics); 
			float left, right; 
			float bottom; 
			float y; 
			Pen linePen; // Just to draw a line above the footer 
			string footer; 
			float textWidth, textX; 
  
			left = args.MarginBounds.Left; 
			right = args.MarginBounds.Right; 
			bottom = args.MarginBounds.Bottom; 
  
			// The rule sits two font heights above the bottom margin and the text one and a half
			// heights above it; with a font height of 13 and a bottom of 1000, the line is at 974
			// and the text at 980.5.
			y = bottom - fontHeight * (float)2.0; 
			linePen = new Pen(Color.Black, (float)1.0); 
			// we need to define each line separately as these 
			// PrintX routines refuse to respect the Left and Right page boundaries 
			args.Graphics.DrawLine(linePen, new Point((int)left, (int)y),  
				new Point(args.MarginBounds.Right, (int)y)); 
			linePen.Dispose(); 
			linePen = null; 
  
			y = bottom - fontHeight * (float)1.5; 
			footer = DateTime.Today.ToString(Utils.Time.ShortDateFormat) + " : Page " + PageNumber.ToString();  
			footer += App.LicenseChecker.bqd;
			textWidth = args.Graphics.MeasureString(footer, BodyFont).Width; 
			// Centres the footer between the margins: with left 100, right 750 and a text width of
			// 150, textX is 100 + 500/2 = 350.
			textX = left + (right - left - textWidth)/(float)2.0; 
  
			args.Graphics.DrawString(footer, BodyFont, Brushes.Black, textX, y); 
			// Numbering advances here, so each page must draw its footer exactly once for the next
			// page to get the right number.
			IncrementPageNumber(); 
		} 
  
		protected virtual void OnEndPrint(object sender, PrintEventArgs args)
		{ 
			BodyFont.Dispose(); 
			BodyFont = null; 
			BoldFont.Dispose(); 
			BoldFont = null; 
			TitleFont.Dispose(); 
			TitleFont = null; 
			ItemFont.Dispose(); 
			ItemFont = null; 
		} 
		#endregion Utilities 
	} 
}
