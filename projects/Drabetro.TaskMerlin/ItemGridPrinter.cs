/*
 * Prints and previews a grid of items as paged text, laying out one page per PrintPage event from
 * a DataView and the grid's column styles. The constructor wires the PrintDocument's BeginPrint,
 * PrintPage and EndPrint events. OnPrintInit resets the row and page counters and creates the
 * fonts, and OnEndPrint disposes them, so the fonts exist only while a print job runs. OnPrintPage
 * calls the private Print overload, which advances the shared CurrentRow by reference, and sets
 * HasMorePages until every row has been consumed. The ScaleFactor is computed on page one and kept
 * in a field for the later pages of the same job.
 */
using static Drabetro.TaskMerlin.DB.DSDatabase;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;
using Object = System.Object;

namespace Drabetro.TaskMerlin;

/// <summary>
/// Class for printing and print previewing the Item Grid
/// </summary>
internal class ItemGridPrinter
{
    /// <summary>
    /// Owned by this printer; its three events are hooked in the constructor and unhooked in
    /// Dispose(bool).
    /// </summary>
    private PrintDocument PrintDocument;

    /// <summary>
    /// Regular and bold versions of the grid font from settings (cells and headers), plus a 12pt
    /// bold Tahoma title font; all three are null outside a print job.
    /// </summary>
    private Font PrintFont1, PrintFont2, PrintFont3;
    /// <summary>
    /// Index into Data of the next row to print; it is passed by reference into Print so each page
    /// continues where the previous one stopped.
    /// </summary>
    private int CurrentRow;
    private int CurrentPage;

    private string Message = "Items";
    /// <summary>
    /// Shrink factor applied to every page when the column widths exceed the printable width; 1.0
    /// means no scaling.
    /// </summary>
    private float ScaleFactor = 1.0f;

    private DataView Data;
    private DataGridTableStyle TableStyle;
    private Image MessageImage;
    private DBCptLayers DBLayers;
    private ActorCpt ActorCpt;

    private bool Disposed;

    #region Constructor and Destructor

    //----------------------------------------------------------------------
    /// <summary>
    /// Construct a new Item Grid Printer
    /// </summary>
    /// <param name="actorCpt">Actor component</param>
    /// <param name="message">Message to print</param>
    /// <param name="messageImage">Message Image to print</param>
    /// <param name="data">Data of Item Grid</param>
    /// <param name="tableStyle">Item Table Style</param>
    internal ItemGridPrinter(ActorCpt actorCpt, string message, Image messageImage,
                               DataView data, DataGridTableStyle tableStyle)
    {
        this.Data = data;
        this.TableStyle = tableStyle;
        this.ActorCpt = actorCpt;
        DBLayers = actorCpt.Layer.DBLayers;
        Message = message;
        MessageImage = messageImage;

        PrintDocument = new PrintDocument();
        PrintDocument.DocumentName = "PrintGrid";
        PrintDocument.DefaultPageSettings.Landscape = this.ActorCpt.Settings.PrintItemGridInLandscape;

        PrintDocument.BeginPrint += new PrintEventHandler(OnPrintInit);
        PrintDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
        PrintDocument.EndPrint += new PrintEventHandler(OnEndPrint);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Dispose of the Item Grid Printer
    /// </summary>
    public void Dispose()
    {
        // A second call returns at once, so disposing twice does not unhook or dispose the
        // document again.
        if (Disposed)
            return;

        Dispose(true);
        GC.SuppressFinalize(this);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Dispose method
    /// </summary>
    /// <param name="disposing">Indicate if we are disposing of the object (true) or finalizing an object (false)</param>
    protected virtual void Dispose(bool disposing)
    {
        if (Disposed)
            return;

        if (disposing)
        {
            // Dispose of managed resources
            PrintDocument.BeginPrint -= new PrintEventHandler(OnPrintInit);
            PrintDocument.PrintPage -= new PrintPageEventHandler(OnPrintPage);
            PrintDocument.EndPrint -= new PrintEventHandler(OnEndPrint);

            // Handlers are removed before disposing so the document no longer references this
            // object.
            PrintDocument.Dispose();
            PrintDocument = null;
        }

        Disposed = true;
    }

    #endregion

    #region External Methods

    //----------------------------------------------------------------------
    /// <summary>
    /// Print the Item Grid
    /// </summary>
    internal void Print()
    {
        try
        {
            // The dialog prints the same PrintDocument that the preview uses, so both paths share
            // the page events.
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = PrintDocument;
            // ItemPrinter.printerName is static and remembers the last chosen printer across
            // dialogs; an empty value leaves the dialog on its default printer.
            if (ItemPrinter.printerName != string.Empty)
                printDialog.PrinterSettings.PrinterName = ItemPrinter.printerName;

            DialogResult result = printDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Saved only when the user confirms, so a cancelled dialog keeps the earlier
                // choice.
                ItemPrinter.printerName = printDialog.PrinterSettings.PrinterName;
                PrintDocument.Print();
            }

            // The document is detached before the dialog is disposed because this printer still
            // owns it.
            printDialog.Document = null;
            printDialog.Dispose();
        }
        catch (Exception exception)
        {
            // Any failure in the dialog or in printing is reported in a message box rather than
            // rethrown.
            MessageBox.Show(exception.Message, "Print Item Grid Notification");
        }
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Print preview the Item Grid
    /// </summary>
    internal void ShowPrintPreview()
    {
        try
        {
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            Form form = printPreview;
            form.Width = ItemPrinter.previewWidth;
            form.Height = ItemPrinter.previewHeight;
            form.Text = "Print Item Grid Preview";
            printPreview.Document = PrintDocument;

            DialogResult result = printPreview.ShowDialog();
            if (result == DialogResult.OK)
                PrintDocument.Print();

            ItemPrinter.previewWidth = form.Width;
            ItemPrinter.previewHeight = form.Height;
            printPreview.Document = null;
            printPreview.Dispose();
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message, "Print Item Grid Preview Notification");
        }
    }

    #endregion

    #region Private Methods

    //----------------------------------------------------------------------
    /// <summary>
    /// Initialise all the information needed to print the document
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="arg">Print event arguments (inc cancellation)</param>
    private void OnPrintInit(Object sender, PrintEventArgs arg)
    {
        // BeginPrint fires for both preview and printing, so fonts and counters are rebuilt for
        // every job.
        string sPrintFont = "Tahoma";
        string sFontName = this.ActorCpt.Settings.ItemGridFontAndColor.FontName;
        float fSize = this.ActorCpt.Settings.ItemGridFontAndColor.FontSize;
        PrintFont1 = new Font(sFontName, fSize);
        PrintFont2 = new Font(sFontName, fSize, FontStyle.Bold);
        PrintFont3 = new Font(sPrintFont, 12, FontStyle.Bold);

        // Resetting here makes a print after a preview start again from row 0 on page 1.
        CurrentRow = 0;
        CurrentPage = 1;
        PrintDocument.DocumentName = "TaskMerlin.pdf";
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Print the page
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="arg">Page event arguments</param>
    private void OnPrintPage(Object sender, PrintPageEventArgs arg)
    {
        // firstPage is true only when CurrentPage is 1, which triggers the scale calculation.
        Print(DBLayers, CurrentPage == 1, CurrentPage, MessageImage, Message,
             Data, ref CurrentRow, PrintFont1, PrintFont2, PrintFont3, TableStyle,
             arg, this.ActorCpt.Settings.ShowItemColors);
        CurrentPage++;

        // Print stops at a row that no longer fits, leaving CurrentRow below Data.Count, so
        // another page is requested; when all rows are consumed the job ends.
        arg.HasMorePages = (CurrentRow < Data.Count);
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Clean up after printing is done
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="arg">Page event arguments</param>
    protected void OnEndPrint(Object sender, PrintEventArgs arg)
    {
        // Fonts created in OnPrintInit are released once the job ends.
        PrintFont1.Dispose();
        PrintFont1 = null;
        PrintFont2.Dispose();
        PrintFont2 = null;
        PrintFont3.Dispose();
        PrintFont3 = null;
    }

    //----------------------------------------------------------------------
    /// <summary>
    /// Print a page of the Item Grid
    /// </summary>
    /// <param name="sender">DBLayers of the data</param>
    /// <param name="firstPage">Define if this is the first page</param>
    /// <param name="currentPage">Number of this physical page</param>
    /// <param name="image">Image of the view title</param>
    /// <param name="message">Title message to print</param>
    /// <param name="editor">Item rows to print</param>
    /// <param name="currentRow">Current row being printed</param>
    /// <param name="printFont1">1st Print Font</param>
    /// <param name="printFont2">2nd Print Font</param>
    /// <param name="printFont3">3rd Print Font</param>
    /// <param name="tableStyle">Table Style of the data</param>
    /// <param name="printEventArgs">Arguments for the print event</param>
    /// <param name="showColor">Define if the text is printed with the item row background colours</param>
    private void Print(DBCptLayers sender, Boolean firstPage, Int32 currentPage, Image image,
                    string message, DataView editor, ref Int32 currentRow, Font printFont1,
                    Font printFont2, Font printFont3, DataGridTableStyle tableStyle,
                    PrintPageEventArgs printEventArgs, Boolean showColor)
    {
        // The regular font's line height drives all vertical spacing on the page: row pitch, gaps
        // and footer position.
        float printLineHeight = printFont1.GetHeight(printEventArgs.Graphics);

        float marginLeft = printEventArgs.MarginBounds.Left;
        float marginRight = printEventArgs.MarginBounds.Right;
        float marginTop = printEventArgs.MarginBounds.Top;
        float marginBottom = printEventArgs.MarginBounds.Bottom;

        float xOffset = 0.0f;
        float yOffset = marginTop;

        // -------------------------------------------
        // Scale factor (if not 1) affects what we see
        // -------------------------------------------
        if (firstPage)
        {
            this.ScaleFactor = 1.0f;
            xOffset = 0.0f;

            // Sums every column width to find the grid's total width; zero-width (hidden) columns
            // add nothing.
            foreach (DataGridColumnStyle columnStyle in tableStyle.GridColumnStyles)
            {
                xOffset += columnStyle.Width;
            }

            if (xOffset > marginRight - marginLeft)
            {
                // Example: columns totalling 900 with a printable width of 650 give 650 / 910,
                // about 0.714; the extra 10 leaves a small right-hand slack.
                ScaleFactor = (marginRight - marginLeft) / (xOffset + 10.0f);
            }
        }

        if (ScaleFactor != 1.0f)
        {
            // The transform applies to all following drawing on this page, including the title,
            // header, rows and footer.
            printEventArgs.Graphics.ScaleTransform(this.ScaleFactor,
               this.ScaleFactor);
            // Only right and bottom are divided, so lines drawn to marginRight in scaled units
            // land at the physical right margin; for example, 750 / 0.714 gives about 1050.
            marginRight /= ScaleFactor;
            marginBottom /= ScaleFactor;
        }

        SizeF size = printEventArgs.Graphics.MeasureString(message, printFont3);
        float iStrWidth = size.Width;
        // Centres the 16-pixel image plus the title; with marginLeft 100, marginRight 750 and a
        // title 200 wide this gives 100 + (650 - 16 - 200) / 2 = 317.
        xOffset = marginLeft + (marginRight - marginLeft - 16 - iStrWidth) / 2;

        // The image is drawn 2 units below the title baseline top, and the text starts just after
        // it.
        Utils.Drawing.PrintImageWithTransparency(printEventArgs.Graphics, image, (int)xOffset, (int)yOffset + 2, 16, 16);
        xOffset += 16;
        // Note 16 is the size of the image, all images are 16 x 16 pixels.
        printEventArgs.Graphics.DrawString(message, printFont3, Brushes.Black, xOffset, yOffset);
        // Leaves a blank line below the title before the column headers.
        yOffset += 2.0f * printFont3.GetHeight(printEventArgs.Graphics);
        xOffset = marginLeft;

        // Headers are drawn only for columns with a positive width, each clipped to its column's
        // rectangle; every style must be an ItemGridColumn for the cast.
        foreach (DataGridColumnStyle columnStyle in tableStyle.GridColumnStyles)
        {
            if (columnStyle.Width > 0)
            {
                string headerText = ((ItemGridColumn)columnStyle).HeaderText;
                SizeF strBounds1 = printEventArgs.Graphics.MeasureString(headerText, printFont2);
                RectangleF rect1 = new RectangleF(xOffset, yOffset, columnStyle.Width,
                  strBounds1.Height);
                printEventArgs.Graphics.DrawString(headerText, printFont2, Brushes.Black, rect1);
                xOffset += columnStyle.Width;
            }
        }

        // Draw Underline
        yOffset += 1.5f * printLineHeight;
        Pen pen = new Pen(Color.Black, 1);
        printEventArgs.Graphics.DrawLine(pen, new Point((int)marginLeft, (int)yOffset),
          new Point((int)marginRight, (int)yOffset));
        pen.Dispose();
        pen = null;

        // Small gap between the black header underline and the first row's separator.
        yOffset += 0.3f * printLineHeight;

        // --------------
        // Print all rows
        // --------------
        while (currentRow < editor.Count)
        {
            pen = new Pen(Color.LightGray, 1);
            printEventArgs.Graphics.DrawLine(pen, new Point((int)marginLeft, (int)yOffset),
               new Point((int)marginRight, (int)yOffset));
            pen.Dispose();
            pen = null;

            // Height of a bold sample string, used as the cell height for text, color swatches and
            // progress bars.
            SizeF size1 = printEventArgs.Graphics.MeasureString("String", printFont2);

            yOffset += (printLineHeight * 0.2f);
            // Reserves 4.5 line heights above the bottom margin for the closing line and footer;
            // with a line height of 20 and a bottom of 1000, rows stop once y passes 910.
            // CurrentRow is not advanced, so that row starts the next page.
            if (yOffset > marginBottom - (((double)printLineHeight) * 1.5d * 3))
            {
                break;
            }
            xOffset = marginLeft;
            //
            // Check if the item is a valid item
            //
            DB.DSDatabase.ItemRow row = (DB.DSDatabase.ItemRow)editor[currentRow].Row;
            // Rows whose component cannot be found are skipped by the else branch: the index
            // advances but no vertical space is used.
            ItemCpt itemCpt = sender.Item.DBTable.Cpt(row);
            if (itemCpt != null)
            {
                // Row-level colors come from the item's summary field; each cell then gets its own
                // details further down.
                ItemCellDetails cellDetails = new ItemCellDetails(itemCpt,
                    itemCpt.Cells.Summary.FieldCpt);
                Color rowForeColor = cellDetails.ForeColor;
                Brush fontBrush = null;

                // -------------------------------------------------------
                // If the item is highlighted, that's the colour of the row
                // -------------------------------------------------------
                if (cellDetails.Highlight)
                {
                    fontBrush = new SolidBrush(cellDetails.HighlightColor);
                }
                else
                {
                    if (showColor)
                    {
                        fontBrush = new SolidBrush(rowForeColor);
                    }
                    else
                    {
                        fontBrush = new SolidBrush(Color.Black);
                    }
                }

                //
                // Fill-in the background colour of the row?
                //
                Color backgroundColor = cellDetails.BackColor;
                // The fill starts at the separator line (0.2 line heights up) and is 1.5 line
                // heights tall, matching the 0.2 + 1.3 row pitch, so consecutive fills meet
                // without gaps.
                if (showColor)
                {
                    Brush cellFillBrush = new SolidBrush(backgroundColor);
                    printEventArgs.Graphics.FillRectangle(cellFillBrush, new RectangleF(marginLeft,
                       yOffset - (printLineHeight * 0.2f), (marginRight - marginLeft), (printLineHeight * 1.5f)));
                    cellFillBrush.Dispose();
                    cellFillBrush = null;
                }

                // ----------------------------
                // Draw each visible cell
                // ----------------------------
                foreach (ItemGridColumn column in tableStyle.GridColumnStyles)
                {
                    if (column.Width > 0)
                    {
                        cellDetails = new ItemCellDetails(itemCpt,
                            column.FieldCpt);

                        // A cell image is drawn only when the field both supports and shows
                        // images.
                        bool showImage = column.Field.SupportsImages && column.Field.ShowImage;
                        int imageXOffset = 0;
                        if (showImage)
                        {
                            // The image is 16 wide unless the column is narrower.
                            int actualWidth = 16;
                            if (actualWidth > column.Width)
                            {
                                actualWidth = column.Width;
                            }

                            Utils.Drawing.PrintImageWithTransparency(printEventArgs.Graphics, cellDetails.Image, (int)xOffset, (int)yOffset,
                               actualWidth, 16);

                            // Text after an image is shifted 20 units right, capped at the column
                            // width.
                            imageXOffset = 20;
                            if (imageXOffset > column.Width)
                            {
                                imageXOffset = column.Width;
                            }
                        }

                        // Color fields draw a 10-wide swatch inset by 3, filled with the fore
                        // color for the ForeColor column and the back color for any other color
                        // column.
                        if (column.Field.IsColor)
                        {
                            Rectangle rect = new Rectangle((int)xOffset + 3, (int)yOffset + 3, 10, (int)size1.Height - 6);
                            Brush colorBrush = new SolidBrush(
                               column.FieldCpt.ID == ItemColumn.ForeColor
                               ? cellDetails.ForeColor : cellDetails.BackColor);
                            printEventArgs.Graphics.FillRectangle(colorBrush, rect);
                            colorBrush.Dispose();
                            colorBrush = null;

                            printEventArgs.Graphics.DrawRectangle(Pens.LightGray, rect);
                        }
                        else if (column.FieldCpt.ID == ItemColumn.Progress)
                        {
                            // MappingValue is read as a percentage; for example, 45 in a 100-wide
                            // column gives a bar of Convert.ToInt32(0.45 * 100 - 4) = 41. Nothing,
                            // not even the label, is drawn for 0 or less.
                            int progress = Convert.ToInt32(cellDetails.MappingValue);
                            float percentage = (float)((float)progress / (float)100);
                            if (percentage > 0)
                            {
                                Brush brush = new SolidBrush(ItemGridColumn.ProgressBarColor);
                                printEventArgs.Graphics.FillRectangle(brush, xOffset + 2, yOffset + 2,
                                   Convert.ToInt32(((float)percentage) * column.Width - 4f),
                                   size1.Height - 4);
                                brush.Dispose();
                                brush = null;

                                printEventArgs.Graphics.DrawString(progress.ToString() + "%", printFont1, Brushes.Black, new RectangleF(xOffset + imageXOffset, yOffset, column.Width - imageXOffset,
                                   size1.Height));
                            }
                        }
                        else if (column.Field.ShowText || !showImage)
                        {
                            // Skips the text when the image offset leaves no width for it.
                            if (column.Width > imageXOffset)
                            {
                                printEventArgs.Graphics.DrawString(cellDetails.Text, printFont1, fontBrush, new RectangleF(xOffset + imageXOffset, yOffset, column.Width - imageXOffset,
                                   size1.Height));
                            }
                        }

                        // Hidden columns never reach here, so only visible widths advance x.
                        xOffset += column.Width;
                    }
                }   // end of foreach (ItemGridColumn column in tableStyle.GridColumnStyles)

                // Together with the 0.2 added at the loop top, each printed row takes 1.5 line
                // heights.
                yOffset += (printLineHeight * 1.3f);
                currentRow++;
                // The row brush is created per row and released once all its cells are drawn.
                fontBrush.Dispose();
                fontBrush = null;
            }
            else
            {
                currentRow++;
            }
        }

        // Draw Underline
        pen = new Pen(Color.Black, 1);
        // Closes the grid under the last printed row on this page.
        printEventArgs.Graphics.DrawLine(pen, new Point((int)marginLeft, (int)yOffset),
          new Point((int)marginRight, (int)yOffset));
        pen.Dispose();
        pen = null;

        // --------------------------
        // Add the message at bottom
        // --------------------------
        yOffset += 0.5f * printLineHeight;
        // The footer is pinned 1.5 line heights above the bottom margin, wherever the rows ended.
        yOffset = marginBottom - (printLineHeight * 1.5f);

        // The footer holds today's date in Time.ShortDateFormat and the page number, followed by
        // App.LicenseChecker.bqd as it stands.
        string text = DateTime.Today.ToString(Time.ShortDateFormat) + " : Page " +
          currentPage.ToString();
        text += App.LicenseChecker.bqd;
        float textWidth = printEventArgs.Graphics.MeasureString(text, printFont1).Width;
        // Centred the same way as the title, without the image width.
        xOffset = marginLeft + (marginRight - marginLeft - textWidth) / 2;
        printEventArgs.Graphics.DrawString(text, printFont1, Brushes.Black, xOffset, yOffset);
    }

    #endregion

}
