/*
 * Prints an RCalendar control on a single landscape page, either through the print dialog or
 * through a preview. The PrintDocument's events drive the work: BeginPrint creates the fonts,
 * PrintPage draws a title, the calendar scaled to fit and a footer, and EndPrint disposes the
 * fonts. DrawPage therefore depends on BeginPrint running first. The chosen printer name and the
 * preview window size are kept in static ItemPrinter fields, so they carry over between printers.
 * Print and preview errors are shown in a message box instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
    internal class CalendarPrinter
    {
        RCalendar Calendar;
        DBCptLayers DBLayers;

        PrintDocument Document;
        Font TextFont, BoldFont, TitleFont;

        bool Disposed = false;

        internal CalendarPrinter(RCalendar e, DBCptLayers dbLayers)
        {
            Calendar = e;
            DBLayers = dbLayers;
            Document = new PrintDocument();
            Document.DocumentName = "PrintCalendar";
            Document.BeginPrint += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            Document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
            Document.EndPrint += new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
        }

        public void Dispose()
        {
            // Repeated calls return at once because of the Disposed flag.
            if (Disposed) return;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Disposed) return;

            if (disposing)
            {
                // Removing freshly created delegates works because delegates to the same method
                // and target compare equal.
                Document.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
                Document.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
                Document.EndPrint -= new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
                Document.Dispose();
                Document = null;
            }

            Disposed = true;
        }

        internal void Print()
        {
            try
            {
                PrintDialog d = new PrintDialog();
                d.Document = Document;
                // A stored printer name is preselected, and the dialog's choice is stored back
                // only when the user confirms.
                if(ItemPrinter.printerName != string.Empty)
                {
                    d.PrinterSettings.PrinterName = ItemPrinter.printerName;
                }
                DialogResult r = d.ShowDialog();
                if (r == DialogResult.OK)
                {
                    ItemPrinter.printerName = d.PrinterSettings.PrinterName;
                    Document.Print();
                }
                d.Document = null;
                d.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Print Calendar Notification");
            }
        }

        internal void ShowPreview()
        {
            try
            {
                PrintPreviewDialog d = new PrintPreviewDialog();
                // Width, Height and Text are set through the Form reference to the dialog.
                Form f = d;
                f.Width = ItemPrinter.previewWidth;
                f.Height = ItemPrinter.previewHeight;
                f.Text = "Print Calendar Preview";
                d.Document = Document;
                DialogResult r = d.ShowDialog();
                if (r == DialogResult.OK)
                {
                    Document.Print();
                }
                // The window size is saved even when the preview is cancelled, so the next preview
                // opens at that size.
                ItemPrinter.previewWidth = f.Width;
                ItemPrinter.previewHeight = f.Height;
                d.Document = null;
                d.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Print Calendar Preview Notification");
            }
        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            string font = "Tahoma";
            float fontSize = 8.25f;
            TextFont = new Font(font, fontSize);
            BoldFont = new Font(font, fontSize, FontStyle.Bold);
            TitleFont = new Font(font, 12.0f, FontStyle.Bold);
            Document.DocumentName = "TaskMerlin.pdf";
            // Landscape is set before the first PrintPage, so the page is laid out landscape.
            Document.DefaultPageSettings.Landscape = true;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            DrawPage(sender, e);
            // Everything fits on one page, so no further pages are requested.
            e.HasMorePages = false;
        }

        private void DrawPage(object sender, PrintPageEventArgs e)
        {
            float lineheight = TextFont.GetHeight(e.Graphics);
            float left, right, top, bottom, x, y;
            left = e.MarginBounds.Left;
            right = e.MarginBounds.Right;
            top = e.MarginBounds.Top;
            bottom = e.MarginBounds.Bottom;
            x = left;
            y = top;

            string txt = DBLayers.Filter.InvariantCpts.CalendarCpt.Name;
            e.Graphics.DrawString(txt, TitleFont, Brushes.Black, x, y);

            // Two title heights are reserved above the calendar and two text lines below it for
            // the footer.
            int topOffset = (int)(TitleFont.GetHeight(e.Graphics) * 2.0f);
            int bottomOffset = (int)(lineheight * 2.0f);
            int maxWidth = e.MarginBounds.Width;
            int maxHeight = e.MarginBounds.Height - (topOffset + bottomOffset);
            float multiplierX = (float)maxWidth / (float)Calendar.ClientSize.Width;
            float multiplierY = (float)maxHeight / (float)Calendar.ClientSize.Height;
            int constrainedWidth = 0;
            int constrainedHeight = 0;
            // The smaller ratio is used on both axes so the calendar keeps its proportions. For a
            // 1000 by 700 area and a 500 by 500 calendar, X is 2.0 and Y is 1.4, so both become
            // 1.4.
            if (multiplierX < multiplierY)
            {
                constrainedHeight = Calendar.ClientSize.Height;
                multiplierY = multiplierX;
            }
            else
            {
                constrainedWidth = Calendar.ClientSize.Width;
                multiplierX = multiplierY;
            }
            float dx = 1.0f / multiplierX;
            float dy = 1.0f / multiplierY;

            Rectangle r = e.MarginBounds;

            r.Y += topOffset;
            r.Height -= (topOffset + bottomOffset);

            // The target rectangle is divided by the scale because ScaleTransform multiplies
            // coordinates later. The constrained axis is then set to the calendar's own size, so
            // in the example the width becomes 500 and the height is 700 / 1.4 = 500.
            r.X = (int)((float)r.X * dx);
            r.Y = (int)((float)r.Y * dy);
            r.Width = (int)((float)r.Width * dx);
            r.Height = (int)((float)r.Height * dy);

            if (constrainedWidth > 0)
            {
                r.Width = constrainedWidth;
            }
            else
            {
                r.Height = constrainedHeight;
            }

            // The fixed offsets are handed to the renderer in unscaled units, together with the
            // scale factors.
            Calendar.Renderer.PrintOffsetX = (int)((float)100.0f * dx);
            Calendar.Renderer.PrintOffsetY = (int)((float)140.0f * dy);
            Calendar.Renderer.PrintScaleX = multiplierX;
            Calendar.Renderer.PrintScaleY = multiplierY;

            e.Graphics.ScaleTransform(multiplierX, multiplierY);
            Calendar.Print(e.Graphics, r);
            // The transform is reset so the footer is drawn in page units, clipped to the margins.
            e.Graphics.ResetTransform();

            e.Graphics.SetClip(e.MarginBounds);
            y = (float)(bottom - (lineheight * 1.5f));

            // The footer is today's short date followed by LicenseChecker.bqd, centred between the
            // margins 1.5 lines above the bottom margin.
            txt = DateTime.Today.ToString(Utils.Time.ShortDateFormat);
            txt += App.LicenseChecker.bqd;
            float textwidth = e.Graphics.MeasureString(txt, TextFont).Width;
            x = left + (right - left - textwidth) / 2.0f;
            e.Graphics.DrawString(txt, TextFont, Brushes.Black, x, y);
        }

        private void OnEndPrint(object sender, PrintEventArgs e)
        {
            // The fonts are created again at each BeginPrint, so they are released after each job.
            TextFont.Dispose();
            TextFont = null;

            BoldFont.Dispose();
            BoldFont = null;

            TitleFont.Dispose();
            TitleFont = null;
        }
    }
}
