using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using Drabetro.TaskMerlin.Cpts.Item;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;
using String = System.String;

namespace Drabetro.TaskMerlin
{ 
    /// <summary>
    /// Prints the details of a project as a table.
    /// </summary>
    internal class ProjectDetailsPreview : PrintPreviewBase
    {
        // Contains the list item fields
        private CptList itemFields;

        // The root item
        private ItemCpt rootItem;

        // The list of cpts to print
        private CptList printItems;

        // The actor managing the print job
        private ActorCpt ActorCpt;

        // The current cpt that is being printed
        private ItemCpt CurrentCpt;

        // Position control
        private int printIndex;

        // The struct containing drawing objects for printing
        private PrintBrushes brushes;

        // List of field widths
        List<int> fieldWidths;
        /// <summary>
        /// Width of the leading item column, taken from the first entry of the widths list passed
        /// to the constructor.
        /// </summary>
        int itemWidth;


        // The size of fixed fields to factor on resizing
        protected float ContentWidth;

        // Scale change
        protected float ScaleFactor = 1.0f;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDetailsPreview"/> class.
        /// </summary>
        /// <param name="actorCpt">The actor managing the print job.</param>
        /// <param name="root">The root item.</param>
        /// <param name="items">The items to print.</param>
        /// <param name="fields">The item fields to print.</param>
        /// <param name="widths">The item width followed by the field widths.</param>
        /// <param name="printBrushes">The drawing objects for printing.</param>
        internal ProjectDetailsPreview(ActorCpt actorCpt, ItemCpt root, CptList items, CptList fields, List<int> widths, PrintBrushes printBrushes)
            : base()
        {
            SetLandscape();
            
            Document.BeginPrint += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            // The page handler overrides the base page event; it draws one page of rows and
            // decides whether another page follows.
            Document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
            Document.EndPrint += new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
			
            PreviewTitle = "Print Project Details Preview";
            PreviewNotificationTitle = "Print Project Details Preview Notification";
            
            // Save the stuff
            this.ActorCpt = actorCpt;
            rootItem = root;
            printItems = items;
            itemFields = fields;
            brushes = printBrushes;
            ContentWidth = 0;
			
            // ContentWidth sums every entry, including the item width, before that entry is
            // removed; it is the unscaled table width used to decide scaling.
            foreach (int width in widths) {
                ContentWidth += width;
            }

            // Set the item width
            try {
                // An empty widths list makes the indexer throw, and that exception is replaced
                // with a message naming the cause.
                itemWidth = Convert.ToInt32(widths[0]);
                // The list passed in is changed in place: after this it holds only the field
                // widths, aligned by index with itemFields.
                widths.RemoveAt(0);
            }
            catch {
                throw new Exception("LSpacing insufficient for fields provided (it is empty)");
            }
            fieldWidths = widths;
            
            // Each field needs a width at the same index; more widths than fields is accepted and
            // the extras are ignored.
            if (itemFields.Count > widths.Count) {
                if (itemFields.Count == widths.Count + 1) {
                    throw new Exception("LSpacing insufficient for fields provided (missing one entry)");
                }
                else {
                    throw new Exception("LSpacing insufficient for fields provided");
                }
            }
        }

        /// <summary>
        /// Handlers are detached only when disposing, so the document no longer holds references
        /// back into this preview.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // Detach event handlers
                Document.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
                Document.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
                Document.EndPrint -= new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Called on printing start.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        protected override void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // printIndex resets on each print run, so a preview followed by a real print starts
            // again from the first item.
            base.OnBeginPrint(sender, e);
            
            // Initialize
            printIndex = 0;
        }

        /// <summary>
        /// Called to print another page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        protected override void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(sender, e);
            
            // Call the mandatory printing routine
            PrintPageContent(sender, e);
            
            // Indicate whether this is the last page
            e.HasMorePages = true;
            // Pages continue until every item has been consumed by PrintPageContent; with no items
            // the first page is also the last.
            if (printIndex >= printItems.Count) {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Prepares the page for printing.
        /// </summary>
        /// <param name="e">The event args.</param>
        /// <param name="font">The current font.</param>
        /// <param name="layout">The preparation structure.</param>
        /// <param name="extraSpace">bool is extra space desired</param> 
        private void PreparePage(System.Drawing.Printing.PrintPageEventArgs e, System.Drawing.Font font, ref PageLayout layout, bool extraSpace)
        {
            // Unscaled page edges are divided by ScaleFactor so that, once the graphics are
            // scaled, the table spans the margin area. Example: a 700 wide margin area and content
            // 1000 wide give a factor of 0.7, so the edges cover 1000 units.
            float xShift, requiredWidth, fieldWidth;
            // Resize in case table not wide enough
            if (ContentWidth > 0) {
                Rectangle pageRect = e.MarginBounds;
                if (pageRect.Width < ContentWidth) {
                    // ScaleFactor is only ever reduced here and never reset to 1, so a smaller
                    // value carries over to later pages of the same preview.
                    ScaleFactor = e.MarginBounds.Width / ContentWidth;
                }
            }
            
            // Set sizes
            layout.LineHeight = font.GetHeight(e.Graphics);			// Height of one line
            // Rows get 20% more height than one text line.
            layout.RowHeight = layout.LineHeight * 1.2f;			// Item height
            layout.Left = e.MarginBounds.Left / ScaleFactor;
            layout.Right = e.MarginBounds.Right / ScaleFactor;
            layout.Top = e.MarginBounds.Top / ScaleFactor;
            layout.Bottom = e.MarginBounds.Bottom / ScaleFactor;
            
            // Calculates an x-shift to align the table to the centre
            if (extraSpace) {
                requiredWidth = itemWidth;
                foreach (int width in fieldWidths) {
                    fieldWidth = width;
                    requiredWidth += fieldWidth;
                }
                
                // When the table is as wide as the area, or wider, it is left aligned; otherwise
                // both edges move in by half the spare width. Example: a 1000 area and an 800
                // table give a shift of 100 on each side.
                if (requiredWidth >= layout.Right - layout.Left) {
                    xShift = 0;
                }
                else {
                    xShift = (layout.Right - layout.Left - requiredWidth) / 2f;
                }
                layout.Left = layout.Left + xShift;
                layout.Right = layout.Right - xShift;
            }
        }
        
        /// <summary>
        /// The entry point of the print process - it calls all other methods
        /// to cause the page to be printed..
        /// </summary>
        /// <param name="e">The event args.</param>
        private void PrintPageContent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            PageLayout layout;
            
            // Output page
            layout = new PageLayout();
            // The layout is computed in scaled units and must be prepared before ScaleTransform,
            // which uses the same ScaleFactor.
            PreparePage(e, BodyFont, ref layout, true);
            
            // Do screen scaling transforms first
            e.Graphics.ScaleTransform(ScaleFactor, ScaleFactor);

            // Adjust the top
            float x = layout.Left;
            float y = layout.Top;
            
            // Output the name of the project
            CptLayer Layer = rootItem.Layer;
            String projectName;
            float nameWidth;
            // The project title and icon appear only on the first page; later pages start directly
            // with the summary header.
            if (PageNumber == 1) {
                projectName = rootItem.Name;
                nameWidth = e.Graphics.MeasureString(projectName, TitleFont).Width;
                // Centres the 16 pixel icon together with the title text.
                x = layout.Left + (layout.Right - layout.Left - 16 - nameWidth) / 2;
                Utils.Drawing.PrintImageWithTransparency(e.Graphics, rootItem.ImageCopy, (int)x, (int)y + 2, 16, 16);
                x = x + 16;
                e.Graphics.DrawString(projectName, TitleFont, System.Drawing.Brushes.Black, x, y);
                y = y + 2 * TitleFont.GetHeight(e.Graphics);
            }
            
            // Draw the summary heading
            float headerTop = y;
            PrintSummaryHeader(e, layout, y);
            // The +3 matches the header background height drawn in PrintSummaryHeader.
            y = y + layout.RowHeight + 3;
            Pen gridPen = new Pen(brushes.GridColor);
            
            // Loop printing rows...
            while (y < layout.Bottom - layout.LineHeight * 4) {
                // Stop printing
                if (printIndex >= printItems.Count) {
                    // Rows stop when items run out or when fewer than four lines of space remain
                    // above the bottom edge.
                    break;
                }
                
                // Indicate the CPT being printed
                CurrentCpt = (ItemCpt)printItems[printIndex];
                
                // Print the row
                PrintRow(e, layout, CurrentCpt, y);
                
                // Draw a baseline
                e.Graphics.DrawLine(gridPen, layout.Left, y, layout.Right, y);
                
                // Increment the y-axis location
                y = y + Math.Max(layout.RowHeight, 18);
                // printIndex is kept across pages, so the next page continues with the following
                // item.
                printIndex++;
            }
            
            // Release some drawing stuff
            gridPen.Dispose();
            // The column lines are drawn after the rows, so they cover the row backgrounds and
            // span from the header to the last row.
            gridPen = null;
            
            // Draw the columns
            DrawColumnLines(e, layout, headerTop, y + 1);
            
            // Undo the transform
            e.Graphics.ResetTransform();
            
            // Set back again to indicate that it has not been altered
            PreparePage(e, BodyFont, ref layout, false);
            
            // Output page footers
            DrawPageFooter(sender, e);
        }

        protected override void OnEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnEndPrint(sender, e);
        }

        /// <summary>
        /// Draw the column lines.
        /// </summary>
        /// <param name="e">The event args.</param>
        /// <param name="layout">The page layout.</param>
        /// <param name="headerTop">The top of the summary header.</param>
        /// <param name="bottom">The bottom of the table.</param>
        private void DrawColumnLines(System.Drawing.Printing.PrintPageEventArgs e, PageLayout layout, float headerTop, float bottom)
        {
            Pen gridPen;
            Pen blackPen;
            float x;
            float nextX;
            int index;
            int width;
            
            // Create a pen for drawing lines
            gridPen = new Pen(brushes.GridColor);
            gridPen.Width = 1;
            
            // Create another pen for drawing lines
            blackPen = Pens.Black;
            // The width is set on gridPen, not blackPen; Pens.Black is a shared system pen.
            gridPen.Width = 1;

            // Move to next item
            x = layout.Left + itemWidth;
            
            // Draw line at top of rectangle
            e.Graphics.DrawLine(blackPen, layout.Left, headerTop + layout.RowHeight + 3, layout.Right, headerTop + layout.RowHeight + 3);
            
            // Draw line at bottom of rectangle
            e.Graphics.DrawLine(gridPen, layout.Left, bottom, layout.Right, bottom);
            
            // Step through the column positions...
            foreach (ItemFieldCpt field in itemFields) {
                // Draw the column separator
                e.Graphics.DrawLine(gridPen, x, headerTop, x, bottom);
                
                // IndexOf finds the first match, so a field listed twice would take the width of
                // its first position.
                index = itemFields.IndexOf(field);
                width = fieldWidths[index];
                
                // Move to next item
                nextX = x + width;
                // Columns are clipped at the right edge, and later columns are skipped once the
                // edge is reached.
                if (nextX > layout.Right) {
                    nextX = layout.Right;
                }
                x = nextX;
                
                // Break if above the end
                if (x >= layout.Right) {
                    break;
                }
            }
            
            // Release some drawing stuff
            gridPen.Dispose();
            gridPen = null;
        }

        /// <summary>
        /// Prints the summary header bar.
        /// </summary>
        /// <param name="e">The event args.</param>
        /// <param name="layout">The page layout.</param>
        /// <param name="top">The top of the header.</param>
        private void PrintSummaryHeader(System.Drawing.Printing.PrintPageEventArgs e, PageLayout layout, float top)
        {
            // Locate the item row
            float left = layout.Left;
            float right = layout.Right;
            
            // Background...
            e.Graphics.FillRectangle(brushes.SummaryBackBrush, left, top, right + 1 - left, layout.RowHeight + 3);
            
            // Print the summary text
            String summaryText = "Summary";
            // Summary text is confined to the item column width.
            RectangleF textRect = new System.Drawing.RectangleF(left, top + 3, (Single)itemWidth, layout.RowHeight);
            e.Graphics.DrawString(summaryText, BoldFont, brushes.SummaryTextBrush, textRect);
            
            // Print the column labels...
            float x = left + itemWidth;
            float nextX = 0;
            int index;
            
            foreach (ItemFieldCpt field in itemFields) {
                index = itemFields.IndexOf(field);
                int width = fieldWidths[index];
                
                // Move to next item
                nextX = x + width;
                if (nextX > right) {
                    nextX = right;
                }
                
                // Print the column text 
                String headerName = field.HeaderName;
                // Each header label is clipped to its column, or to whatever remains before the
                // right edge.
                textRect.Width = nextX - x;
                textRect.X = x + 1;
                e.Graphics.DrawString(headerName, BoldFont, brushes.SummaryTextBrush, textRect);

                // Break if above the end
                x = nextX;
                if (x >= right) {
                    break;
                }
            }
        }

        /// <summary>
        /// Print a row in the printout.
        /// </summary>
        /// <param name="e">The event args.</param>
        /// <param name="layout">The page layout.</param>
        /// <param name="item">The item to print.</param>
        /// <param name="top">The top of the row.</param>
        private void PrintRow(System.Drawing.Printing.PrintPageEventArgs e, PageLayout layout, ItemCpt item, float top)
        {
            int iconWidth = 17;

            // Setup an index of the level
            int indent = (int)(item.Level - rootItem.Level) * 16 + 1;
			
            // Print project level
            float rowTop = top;
            float right = layout.Right;
			
            // Set up the item cell
            String name = item.Name;
            ItemCellDetails summaryCell;
            System.Drawing.Color foreColor;
            System.Drawing.Brush textBrush;
            summaryCell = new ItemCellDetails(item, item.Cells.Summary.FieldCpt);
            foreColor = summaryCell.ForeColor;
            textBrush = null;
            // A highlight colour takes precedence over item colours; without item colours the text
            // is black.
            if (summaryCell.Highlight) {
                textBrush = new System.Drawing.SolidBrush(summaryCell.HighlightColor);
            }
            else {
                if (ActorCpt.Settings.ShowItemColors) {
                    textBrush = new System.Drawing.SolidBrush(foreColor);
                }
                else {
                    textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                }
            }
            
            // Draw the color bar
            System.Drawing.Color backColor;
            System.Drawing.Brush backBrush;
            backColor = summaryCell.BackColor;
			
            if (ActorCpt.Settings.ShowItemColors) {
                backBrush = new System.Drawing.SolidBrush(backColor);
                // The colour bar starts at the indent, so the tree indentation stays blank.
                e.Graphics.FillRectangle(backBrush, (Single)((int)layout.Left + indent), top, right + 1 - layout.Left - indent, layout.RowHeight + 3);
                backBrush.Dispose();
                backBrush = null;
            }
         
            Utils.Drawing.PrintImageWithTransparency(e.Graphics, item.Layer.ImageList, item.ImageIndex, (int)layout.Left + indent, (int)top + 2, 16, 16);
			
            // Print the item
            RectangleF textRect = new RectangleF(layout.Left + indent + iconWidth, rowTop + 1f, (float)(itemWidth - 1 - indent - iconWidth), layout.RowHeight);
            e.Graphics.DrawString(name, BodyFont, textBrush, textRect);
			
            float x = layout.Left + itemWidth;
            float nextX;
            int index;
            int width;
            TMItemFieldSettings TMField;
            ItemCellDetails cell;
            bool showImage;
            int imageSpace;
            Rectangle colorRect;
            System.Drawing.Brush colorBrush;
            int percent;
            float fraction;
            System.Drawing.Brush progressBrush;
            
            // Loop through print columns
            foreach (ItemFieldCpt field in itemFields) {
                index = itemFields.IndexOf(field);
                width = fieldWidths[index];
				
                // Move to next item
                nextX = x + width;
                if (nextX > right) {
                    nextX = right;
                }
				
                // Draw if not last
                TMField = field.DBRow.Data.TMField;
                cell = new ItemCellDetails(item, field);
                showImage = TMField.SupportsImages && TMField.ShowImage;
                imageSpace = 0;
                if (showImage) {
                    Utils.Drawing.PrintImageWithTransparency(e.Graphics, cell.Image, (int)x, (int)top + 2, 16, 16);
                    x = x + iconWidth;
                    imageSpace = 20;
                    // imageSpace is limited by textRect.Width, which still holds the previous
                    // column's width at this point.
                    if (imageSpace > textRect.Width) {
                        imageSpace = (int)textRect.Width;
                    }
                }

                // Print the text
                textRect.Width = nextX - x + 2;
                textRect.X = x - 1;

                // Test whether a colour column, then exit
                if (TMField.IsColor) {
                    colorRect = new Rectangle((int)x + 3, (int)top + 3, 10, (int)textRect.Height - 6);
                    // The ForeColor column shows the cell's fore colour; other colour columns show its
                    // back colour.
                    colorBrush = new System.Drawing.SolidBrush(field.ID == ItemColumn.ForeColor ? cell.ForeColor : cell.BackColor);
                    e.Graphics.FillRectangle(colorBrush, colorRect);
                    colorBrush.Dispose();
                    colorBrush = null;
                    e.Graphics.DrawRectangle(System.Drawing.Pens.LightGray, colorRect);
                    
                    // A special-case for completion - need to slightly modify the appearance
                }
                else {
                    if (field.ID == ItemColumn.Progress) {
                        percent = Convert.ToInt32(cell.MappingValue);
                        fraction = percent / (float)100;
                        // At 0% nothing is drawn, not even the percentage text. Example: at 50% in
                        // a 60 wide cell the bar is 26 wide (0.5×62−4, rounded).
                        if (fraction > 0) {
                            progressBrush = new System.Drawing.SolidBrush(ItemGridColumn.ProgressBarColor);
                            e.Graphics.FillRectangle(progressBrush, x + 2, top + 2, Convert.ToInt32(fraction * textRect.Width - 4), textRect.Height - 4);
                            progressBrush.Dispose();
                            progressBrush = null;
                            e.Graphics.DrawString(percent.ToString() + "%", BodyFont, System.Drawing.Brushes.Black, new RectangleF(x + imageSpace, top + 1, textRect.Width - imageSpace, textRect.Height));
                        }

                    }
                    else {
                        // Text is drawn when the field asks for it or when no image was drawn, and
                        // only if the cell is wider than the image space.
                        if (TMField.ShowText || !showImage) {
                            if (textRect.Width > imageSpace) {
                                e.Graphics.DrawString(cell.Text, BodyFont, textBrush, textRect);
                            }
                        }
                    }
                }

                // Move to the next position
                x = nextX;
                if (x >= right) {
                    break;
                }
            }
            
            // Release the brush
            textBrush.Dispose();
            textBrush = null;
        }
    }
}
