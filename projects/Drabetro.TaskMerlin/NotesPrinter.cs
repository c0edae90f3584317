/*
 * Prints the logged-in actor's quick notes, stored as rich text in the actor settings, through a
 * PrintDocument, either from a print dialog or from a preview dialog that can then print.
 * BeginPrint creates the fonts and resets the page number and text position. Each PrintPage loads
 * the notes on page 1, lets the hidden rich text box lay out as much text as fits above a footer,
 * draws a rule and a centred date and page footer, and asks for another page until all text is
 * used. EndPrint releases the formatting and the fonts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;
using Object = System.Object;
using String = System.String;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.App;
namespace Drabetro.TaskMerlin
{
  #region NotesPrinter Class

  class NotesPrinter
  {
    #region Declarations

    private PrintDocument printDocument;
    private Font FNT_PageNumber;
    private Font FNT_Document;
    private Font font;
    private DBCptLayers DBLayers;
    private ActorCpt ActorCpt;
    private Int32 currentPageNumber;
    private RichTextBoxEx rtb;
    /// <summary>
    /// Character index of the next unprinted character; FormatRange returns where it stopped, so
    /// each page continues from the previous one.
    /// </summary>
    private Int32 startPos = 0;
    private Boolean Disposed;

    /// <summary>
    /// These three statics persist the chosen printer and the preview window size across instances;
    /// an empty printerName means the dialog keeps its own default.
    /// </summary>
    internal static String printerName = String.Empty;
    internal static Int32 previewWidth = 800;
    internal static Int32 previewHeight = 600;

    #endregion Declarations
    #region Constructors

    internal NotesPrinter(ActorCpt actorCpt)
    {
      this.ActorCpt = actorCpt;
      this.DBLayers = this.ActorCpt.Layer.DBLayers;

      this.printDocument = new PrintDocument();
      this.printDocument.DocumentName = "PrintNotes";
      this.printDocument.BeginPrint += new PrintEventHandler(this.OnBeginPrint);
      this.printDocument.PrintPage += new PrintPageEventHandler(this.OnPrintPage);
      this.printDocument.EndPrint += new PrintEventHandler(this.OnEndPrint);
      // Never shown; it is only used to load the RTF and lay it out onto the printed pages.
      this.rtb = new RichTextBoxEx();
    }

    #endregion Constructors
    #region Dispose

    public void Dispose()
    {
      if (Disposed)
        return;

      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Unhooks the three print handlers before disposing the document and the text box; the
    /// Disposed flag makes repeated calls do nothing.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
      if (this.Disposed) return;

      if (disposing)
      {
        this.rtb.Dispose();
        this.rtb = null;
        this.printDocument.BeginPrint -= new PrintEventHandler(this.OnBeginPrint);
        this.printDocument.PrintPage -= new PrintPageEventHandler(this.OnPrintPage);
        this.printDocument.EndPrint -= new PrintEventHandler(this.OnEndPrint);
        this.printDocument.Dispose();
        this.printDocument = null;
      }

      this.Disposed = true;
    }

    #endregion Dispose
    #region Interface

    internal void Print()
    {
      try
      {
        PrintDialog printDialog = new PrintDialog();
        printDialog.Document = this.printDocument;
        // Preselects the printer chosen in an earlier dialog.
        if (printerName != String.Empty)
        {
          printDialog.PrinterSettings.PrinterName = printerName;
        }
        DialogResult result = printDialog.ShowDialog();
        if (result == DialogResult.OK)
        {
          printerName = printDialog.PrinterSettings.PrinterName;
          this.printDocument.Print();
        }
        // The document is detached before the dialog is disposed, because the document stays owned
        // by this instance and is disposed in Dispose.
        printDialog.Document = null;
        printDialog.Dispose();
      }
      catch (System.Exception e)
      {
        // Any failure in the dialog or in printing is reported in a message box and not rethrown.
        System.Windows.Forms.MessageBox.Show( e.Message, "Print Notes Notification");
      }
    }
    internal void ShowPrintPreview()
    {
      try
      {
        PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();

        // PrintPreviewDialog is a Form, so size and caption are set through the Form reference.
        Form form = printPreviewDialog;
        form.Width = previewWidth;
        form.Height = previewHeight;
        form.Text = "Print Notes Preview";

        printPreviewDialog.Document = this.printDocument;
        DialogResult result = printPreviewDialog.ShowDialog();
        if (result == DialogResult.OK)
        {
          this.printDocument.Print();
        }

        // The size the user leaves the preview at is reused by the next preview.
        previewWidth = form.Width;
        previewHeight = form.Height;

        printPreviewDialog.Document = null;
        printPreviewDialog.Dispose();
      }
      catch (System.Exception e)
      {
        System.Windows.Forms.MessageBox.Show(e.Message, "Print Notes Preview Notification");
      }

    }

    #endregion Interface
    #region Worker Methods

    private void OnBeginPrint(Object sender, PrintEventArgs e)
    {
      String fontFamily = "Tahoma";
      Single fontSize = 8.25f;
      this.font = new Font(fontFamily, fontSize);
      this.FNT_PageNumber = new Font(fontFamily, fontSize, FontStyle.Bold);
      this.FNT_Document = new Font(fontFamily, 12, FontStyle.Bold);

      this.printDocument.DocumentName = "TaskMerlin.pdf";
      // Resetting here lets one instance render the whole document again, as when a preview is
      // followed by a real print.
      this.currentPageNumber = 1;
      this.startPos = 0;
    }
    private void OnPrintPage(Object sender, PrintPageEventArgs e)
    {
      if (this.currentPageNumber == 1)
      {
        // The notes are read again at the start of every print run, so each run prints their
        // current text.
        RTF.LoadRtf(this.rtb, DBLayers.Database.Tables.ActorSetting.GetActorQuickNotes(ActorCpt.ID));
      }
      PrintPageWithNoFooter(sender, e);

      // More pages are requested while startPos is still short of the text length.
      if (this.startPos >= this.rtb.TextLength)
      {
        e.HasMorePages = false;
      }
      else
      {
        e.HasMorePages = true;
      }
    }

    private void PrintPageWithNoFooter(Object sender, PrintPageEventArgs e)
    {
      Single printFontHeight = this.font.GetHeight(e.Graphics);

      Single marginLeft = e.MarginBounds.Left;
      Single marginRight = e.MarginBounds.Right;
      Single topMargin = e.MarginBounds.Top;
      Single bottomMargin = e.MarginBounds.Bottom;

      Single headerX = marginLeft;
      Single headerY = topMargin;

      // The text area starts 2 units inside the left margin and stops three font heights above the
      // bottom margin; with a font height of 13, top 100 and bottom 1000, it is 861 high, the rule
      // sits at 974 and the footer text at 980.5.
      this.startPos = this.rtb.FormatRange(false, e, this.startPos, this.rtb.TextLength, new Rectangle(e.MarginBounds.Left + 2, (Int32)headerY, e.MarginBounds.Right - e.MarginBounds.Left,(Int32)( e.MarginBounds.Bottom - (printFontHeight * 1.5f) * 2 - headerY)));
      headerY = bottomMargin - printFontHeight * 2;
      Pen blackPen = new Pen(Color.Black, 1);
      e.Graphics.DrawLine(blackPen, new Point((Int32)marginLeft, (Int32)headerY), new Point(e.MarginBounds.Right, (Int32)headerY));
      blackPen.Dispose();
      blackPen = null;
      headerY = bottomMargin - printFontHeight * 1.5f;
      String headerText = DateTime.Today.ToString(Time.ShortDateFormat) + " : Page " + this.currentPageNumber.ToString();
      // The value of App.LicenseChecker.bqd is appended to every footer.
      headerText += App.LicenseChecker.bqd;
      Single headerTextWidth = e.Graphics.MeasureString(headerText, this.font).Width;
      // Centres the footer between the left and right margins using its measured width.
      headerX = marginLeft + ((marginRight - marginLeft - headerTextWidth) / 2.0f);
      e.Graphics.DrawString(headerText, this.font, Brushes.Black, headerX, headerY);
      this.currentPageNumber++;
    }

    private void OnEndPrint(Object sender, PrintEventArgs e)
    {
      this.rtb.FormatRangeDone();
      this.font.Dispose();
      this.font = null;
      this.FNT_PageNumber.Dispose();
      this.FNT_PageNumber = null;
      this.FNT_Document.Dispose();
      this.FNT_Document = null;
    }

    #endregion Worker Methods
  }

  #endregion NotesPrinter Class
}
