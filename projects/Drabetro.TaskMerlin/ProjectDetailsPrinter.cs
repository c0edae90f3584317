using System; 
using System.Collections; 
using System.Collections.Generic; 
using System.Windows.Forms; 
using System.Drawing; 
using System.Drawing.Printing; 
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils; 

namespace Drabetro.TaskMerlin
{ 
	/// <summary> 
	/// Prints the ItemList with fold-over text 
	/// </summary> 
	internal class ProjectDetailsPrinter : PrintPreviewBase
	{ 
		#region Member Variables 

		RichTextBoxTE richTextBox; 
        int noteLength; 
        int firstCharOnPage; 
		bool continued; 
		bool splitField;
		CptList fields; 
		ItemCpt rootItem; 
		CptList items; 
		ActorCpt ActorCpt;
		/// <summary>
		/// Computed once per printer instance and kept across runs; ComputeColumnWidths returns
		/// early once filled.
		/// </summary>
		Hashtable columnWidths;
		Hashtable labelWidths;
		ItemCpt CurrentCpt;
		ItemCpt lastItem; 
		int itemIndex; 
		ItemFieldCpt currentField; 
		/// <summary>
		/// Holds wrapped lines of the current field still to be printed, carried over when a field
		/// splits across pages.
		/// </summary>
		Queue lineQueue;
		PrintBrushes brushes;
  
		#endregion Member Variables 
  
		#region Constructors 
  
		/// <summary>
		/// Archive and bin items are dropped from the list passed in unless the root itself is in
		/// the archives or the bin; the caller's list is changed in place.
		/// </summary>
		internal ProjectDetailsPrinter(ActorCpt actorCpt, ItemCpt root, CptList itemList, CptList fieldList, PrintBrushes printBrushes)
		{ 
			// Attach the PrintDocument events we want to handle 
			// These will cause the following members to be invoked: 
			//  OnBeginPrint 
			//  OnPrintPage 
			//  OnEndPrint 
			Document.BeginPrint += new PrintEventHandler(this.OnBeginPrint); 
			Document.PrintPage += new PrintPageEventHandler(this.OnPrintPage); 
			Document.EndPrint += new PrintEventHandler(this.OnEndPrint); 
  
			PreviewTitle = "Print Project Details Preview"; 
			PreviewNotificationTitle = "Print Project Details Preview Notification"; 
  
			this.ActorCpt = actorCpt; 
			this.rootItem = root; 
			this.items = itemList; 
			this.fields = fieldList; 
			this.brushes = printBrushes; 

			// remove archives items from list
			ItemCptLayer layer = rootItem.Layer;
			ItemCpt oArchivesCpt = layer.InvariantCpts.ArchivesCpt;
			ItemCpt oBinCpt = layer.InvariantCpts.BinCpt;
			bool bRootIsArchiveFolder = oArchivesCpt == rootItem || layer.InvariantCpts.IsInArchives(rootItem);
			bool bRootIsBinFolder = oBinCpt == rootItem || layer.InvariantCpts.IsInBin(rootItem);

			// remove archive items when we are not displaying the root ArchiveFolder
			if (!bRootIsArchiveFolder)
			{
				// Walks backwards so RemoveAt does not shift items still to be checked.
				for (int i = this.items.Count - 1; i >= 0; i--)
				{
					ItemCpt oItemCpt = (ItemCpt)this.items[i];
					if (oItemCpt == oArchivesCpt || layer.InvariantCpts.IsInArchives(oItemCpt))
						this.items.RemoveAt(i);
				}
			}
			// remove bin items when we are not displaying the root BinFolder
			if (!bRootIsBinFolder)
			{
				for (int i = this.items.Count - 1; i >= 0; i--)
				{
					ItemCpt oItemCpt = (ItemCpt)this.items[i];
                    if (oItemCpt == oBinCpt || layer.InvariantCpts.IsInBin(oItemCpt)) this.items.RemoveAt(i);
				}
			}
			this.richTextBox = new RichTextBoxTE(); 
		} 
  
		#endregion Constructors 
  
		#region IDisposable interface 
  
		protected override void Dispose(bool disposing)
		{ 
			if(disposing) 
			{ 
				richTextBox.Dispose(); 
				richTextBox = null; 
  
				Document.BeginPrint -= new PrintEventHandler(this.OnBeginPrint); 
				Document.PrintPage -= new PrintPageEventHandler(this.OnPrintPage); 
				Document.EndPrint -= new PrintEventHandler(this.OnEndPrint); 
			} 
			 
			base.Dispose (disposing);
		} 
  
		#endregion IDisposable interface 
  
		#region Print Methods 
  
		internal override void ShowPrintPreview() 
		{
			base.ShowPrintPreview();
		} 
  
		#endregion Print Methods 
  
		#region Event Handlers 
  
		private void ResetPosition()
		{ 
			this.CurrentCpt = this.rootItem; 
			this.lastItem = this.rootItem; 
			this.itemIndex = 0; // item index 
		} 
  
		/// <summary>
		/// Everything a page loop resumes from is reset here so a repeat print or preview starts at
		/// item zero.
		/// </summary>
		protected override void OnBeginPrint(object sender, PrintEventArgs args)
		{ 
			base.OnBeginPrint(sender, args); 
  
			ResetPosition(); 

			continued = false; 
			splitField = false;
			lineQueue = new Queue();
		} 
  
		protected override void OnPrintPage(object sender, PrintPageEventArgs args)
		{ 
			base.OnPrintPage(sender, args); 
  
			ComputeColumnWidths(sender, args); 
			PrintItems(sender, args); 
			// More pages follow until every item has been consumed by PrintItems.
			args.HasMorePages = true; 
			if(itemIndex >= items.Count) 
				args.HasMorePages = false; 
		} 

        /// <summary>
        /// Returns false without drawing when the wrapped name would not fit above the four-line
        /// bottom reserve; otherwise draws icon, background band and name lines and advances x and
        /// y.
        /// </summary>
        private bool PrintItemHeader(object sender, PrintPageEventArgs args, PageLayout layout, 
            ref float x, ref float y)
        {
            float height = 16F;
            string namePrefix = CurrentCpt.Name;
            if (this.continued) namePrefix += " [...]";
            namePrefix = Truncate(namePrefix, 500);
            bool isFolder = this.CurrentCpt.DBRow.Folder;
            Queue queue = new Queue();
            WrapText(queue, namePrefix, args, x, layout.Right);

            // Extra height beyond the first line; a one-line name adds zero.
            float over = layout.RowHeight * (queue.Count - 1);
            // not enough room for second line
            if (y + over >=
                          (layout.Bottom) - layout.LineHeight * 4)
            {
                return false;
            }
            if (queue.Count > 0)
            {
                // this is different because we don't keep 
                // a handle on the ImageList and the ItemCpt 
                // won't give us one (so far)
                // so pass this on to the Drawing class
                Drawing.PrintImageWithTransparency(args.Graphics,
                    this.CurrentCpt.Layer.ImageList,
                      this.CurrentCpt.ImageIndex, (int)x, (int)y + 2, 16, 16);

                // Text starts 26 units right of the icon: the 16 unit image plus 10 of padding.
                x += height + 10; // White space between image and text
                if (isFolder)
                {
                    args.Graphics.FillRectangle(this.brushes.BorderBrush, x, y - 3,
                          (layout.Right - x), layout.RowHeight * queue.Count);
                }
                else
                {
                    args.Graphics.FillRectangle(this.brushes.SummaryBackBrush, x, y - 3,
                          (layout.Right - x), layout.RowHeight * queue.Count);
                }
                while (queue.Count > 0)
                {
                    string s = (string)queue.Dequeue();
                    if (isFolder)
                    {
                        args.Graphics.DrawString(s, this.ItemFont,
                            this.brushes.LineBrush, x, y);
                    }
                    else
                    {
                        args.Graphics.DrawString(s, this.ItemFont,
                            this.brushes.SummaryTextBrush, x, y);
                    }
                    y += this.ItemFont.GetHeight(args.Graphics) * 1.5f;
                }
            }
            else
            {
                y += layout.RowHeight;
            }
            return true;
        }

		/// <summary>
		/// Drains lineQueue for one field, labelling only its first line; on reaching the bottom
		/// reserve it sets continued, and splitField when lines remain so the next page resumes
		/// mid-field.
		/// </summary>
		private void PrintField(object sender, PrintPageEventArgs args, PageLayout layout, 
            ref float x, ref float y, ItemFieldCpt field, string label, float labelWidth) 
		{ 
			bool first = true; 
			bool image = false;
			if (lineQueue.Count > 0) 
			{
				while (lineQueue.Count > 0)
				{
					string line = (string)lineQueue.Dequeue(); 
					// An empty queued line is skipped without drawing, so blank values print
					// no row.
					if (line == string.Empty) 
						continue; 

					args.Graphics.FillRectangle(this.brushes.AlternateBrush, x, y - 3,
						  (layout.Right - x), layout.RowHeight);

					int imageX = 0;
					if (first)
					{
                        TMItemFieldSettings settings = field.DBRow.Data.TMField;
						if (settings.SupportsImages && settings.ShowImage)
						{
							imageX = 18;
							ItemCellDetails details = new ItemCellDetails(this.CurrentCpt, field);
							Drawing.PrintImageWithTransparency(args.Graphics, details.Image,
								(int)(x + 10 + labelWidth), (int)y, 16, 16);
							image = true;
						}

						args.Graphics.DrawString(label, this.BodyFont,
							this.brushes.Text,
							(x + 10), y);
						first = false;
					}
					
					args.Graphics.DrawString(line, this.BodyFont, this.brushes.Text, x + imageX + 10 + labelWidth, y);
					if (image)
					{
					    image = false;
						// A row carrying the 16 unit image is at least 18 high so the next row
						// clears it.
						y += Math.Max(layout.RowHeight, 18f);
					}
					else
					{
						y += layout.RowHeight;
					}
					 
					if (y >= (layout.Bottom) - layout.LineHeight * 4) 
					{ 
						continued = true; 
						
						if (lineQueue.Count == 0)
						{
							splitField = false;
							return;
						}
						else
						{
							splitField = true;
							return;
						}
					} 
				}
			} 
			else 
			{
				args.Graphics.FillRectangle(this.brushes.AlternateBrush, x, y - 3,
					  (layout.Right - x), layout.RowHeight);
				
				args.Graphics.DrawString(label, this.BodyFont, this.brushes.Text, x + 10, y); 
				y += layout.RowHeight; 
				if (y >= (layout.Bottom) - layout.LineHeight * 4) 
				{ 
					continued = true; 
					splitField = false;
					return;
				} 
			} 
			continued = false; 
			splitField = false;
		} 
  
		/// <summary>
		/// Renders as much of the note as fits from firstCharOnPage; when text remains it flags
		/// continued and splitField so the next page resumes at the stored character.
		/// </summary>
		private void PrintNote(object sender, PrintPageEventArgs args, PageLayout layout, 
            ref float x, ref float y, float indent)
		{
            int noteLeft = (int)x + (int)indent;

            // Width runs from the indented left edge to the right margin, then is inset 3 on each
            // side.
            int noteWidth = (int)(args.MarginBounds.Right - (double)noteLeft);
			Rectangle noteBounds = new Rectangle(noteLeft + 3, (int)y + 3, noteWidth-6, 
				(int)(
					(args.MarginBounds.Bottom - layout.LineHeight * 1.5f * 2) 
					- y)-6); 

			// source: http://support.microsoft.com/kb/322791/en-us 
			int iFirstCharacterOnPage = this.firstCharOnPage;
			this.firstCharOnPage = this.richTextBox.FormatRange(false, args, this.firstCharOnPage, this.richTextBox.TextLength, noteBounds); 

			if (this.firstCharOnPage < this.noteLength) 
			{ 
				continued = true; 
				splitField = true;
				return; 
			} 

			// The height of the final note portion is measured so the next item starts right below
			// the text rather than at the bottom of the box.
			float noteHeight = MeasureTextHeight(noteBounds, iFirstCharacterOnPage, args); 
			noteHeight += layout.RowHeight / 2; // White space between the text box and the next item

			// Clamped between one row and the available box height.
			if (noteHeight > noteBounds.Height) 
				noteHeight = noteBounds.Height; 
			
			if (noteHeight < layout.RowHeight) 
				noteHeight = layout.RowHeight; 

			y += noteHeight; 
            
			// Note state is cleared only once the whole note has printed.
			this.firstCharOnPage = 0; 
			this.noteLength = 0; 
			this.richTextBox.FormatRangeDone(); 

			if (y >= (layout.Bottom) - layout.LineHeight * 4)  
			{ 
				continued = false; 
				splitField = false;
				return; 
			} 

			splitField = false;
			continued = false; 
		} 
		private void InitLayout(PrintPageEventArgs args, Font font, ref PageLayout layout)
		{ 
			layout.LineHeight = font.GetHeight(args.Graphics); 
			layout.RowHeight = layout.LineHeight * 1.2f;
			
			layout.Left = args.MarginBounds.Left; 
			layout.Right = args.MarginBounds.Right; 
			layout.Top = args.MarginBounds.Top; 
			layout.Bottom = args.MarginBounds.Bottom; 

		} 
  
		/// <summary>
		/// Prints as many items as fit on one page, resuming from saved state, and always ends with
		/// exactly one footer.
		/// </summary>
		private void PrintItems(object sender, PrintPageEventArgs args)
		{ 
			PageLayout layout; 
			layout = new PageLayout(); 

			this.InitLayout(args, this.BodyFont, ref layout); 
			
			float x = layout.Left; 
			float y = layout.Top; 

			// we only have 1 title block - use it for first page only 
			if(base.GetPageNumber() == 1) 
			{ 
				string title = rootItem.Name; 
				// Work out where to centralize the text 
				float titleWidth = args.Graphics.MeasureString(title, this.TitleFont).Width; 
				// Centres the icon plus title together; the 16 accounts for the icon drawn before
				// the title.
				x = (layout.Left + (layout.Right - layout.Left - 16.0F - titleWidth)/(float)2.0); 

                Drawing.PrintImageWithTransparency(args.Graphics, rootItem.ImageCopy,
                    (int)x, (int)y + 2, 16, 16);

				x += 16.0F; // White space to the right of the image
				args.Graphics.DrawString(title, this.TitleFont, Brushes.Black, 
					x, (float)y); 
				y += 2.0F * (float)this.TitleFont.GetHeight(args.Graphics); 
			} 

			// Stops with five body lines left, leaving room for the four-line reserve and the
			// footer.
			while(y < layout.Bottom - layout.LineHeight * 5) 
			{
				// This pagination processing needs a little explanation.  
				// Since a single ItemCpt may span many pages we have to track this page by page 
				// The sequence of the processing logic is critical, particularly the breakCondition checks.
				// If we reach a point where something gets split and the end is at the page boundary we need to 
				// breakout of the pagination loop, but be able to pickup from where we left off when called again. 

				if (this.itemIndex >= this.items.Count)
					break;

				CurrentCpt = (ItemCpt)this.items[this.itemIndex]; 
  
				// Big time kludge - but we need to start each line with some spacing
				// with the left margin - while all the underlying calculations are simpler
				// when we assume that x = 0. So instead of each line starting at 0 we will
				// trash what we learned and do a pretend x = (0 * 16 * 2)
				float lineHeight = 16.0F;

				int nIndex = 0; 
				x = layout.Left + (nIndex * lineHeight * 2); 

                bool finished = PrintItemHeader(sender, args, layout, ref x, ref y);
                // A header that will not fit moves to the next page, except at the page top, where
                // it would never fit and would loop forever.
                if (!finished && y != layout.Top)
                {
                    // We couldn't fit anything reasonable onto this page we'll skip to the next...  Note that 
                    // because we track fields rather than ItemCpt we can pickup where we left off on the next page.  
                    // If we ever got here a second time for the same ItemCpt we would be stuck....
                    this.continued = false; 
					this.splitField = false;
					this.DrawPageFooter(sender, args);
					return; 
				} 

				bool headingColumn = true; 
				string notAttribute;
				string attribute;
				float labelWidth;

				foreach (ItemFieldCpt field in this.fields)  
				{
					// On a resumed item, fields before the one that split are skipped; a fully
					// printed field is skipped too.
					if (this.continued) 
					{ 
						if (field != this.currentField)
							continue; 

						this.continued = false; 
						if (field.ID == ItemColumn.Content) 
						{ 
							// continue with the next line
							if (!splitField)
								continue;
							else
								headingColumn = false;
						} 
						else if (!splitField)
						{
							splitField = false;
							continue; 
						}
					} 
  
					this.currentField = field; 

					// Compare the size of the prefix name vs others. The largest is a 
					// consistent indent for all items based on the header size, not each item
					// so store these as we compute them as a loop per item is rudundant
					labelWidth = 0;
					this.GetFieldText(field, CurrentCpt, out notAttribute, out attribute, ref labelWidth);
					// The 5 unit gap keeps the value column clear of the label.
					float maxWidth = this.GetLabelWidth(notAttribute, args) + 5.0f;

					if (field.ID == ItemColumn.Content) 
					{
						// this is the last field, so display the print friendly consolidated view
						if (headingColumn)
						{
							// Convert the rtf to text
							Drabetro.TaskMerlin.Utils.RTF.LoadRtf(this.richTextBox, this.CurrentCpt.DBRow.Content); 
							// noteLength is the original text length, taken before the trailing
							// spacing is appended, so PrintNote stops once the real content is
							// printed.
							noteLength = (this.richTextBox.TextLength); 
							this.richTextBox.SelectionStart = this.richTextBox.TextLength;
							// Add some trailing space post rtf conversion
							// http://msdn2.microsoft.com/en-us/library/system.windows.forms.richtextbox.seltext.aspx
							richTextBox.SelectedRtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\uc1 \line \tab }"; 
                        }
					} 
					else if (!splitField)
					{
						WrapText(this.lineQueue, attribute, args, x + 10 + maxWidth, 
							layout.Right); 
					}

                    if (field.ID == ItemColumn.Content)
                    {
                        this.PrintNote(sender, args, layout, ref x, ref y, 36);

                        if (this.continued) 
						{ 
							this.DrawPageFooter(sender, args); 
							return; 
						} 

						continue;
					}

					this.PrintField(sender, args, layout, ref x, ref y, field, notAttribute, maxWidth);  
					
					if (this.continued) 
					{ 
						this.DrawPageFooter(sender, args); 
						return; 
					} 
				}
				// The item counts as done only after every field printed without a page break.
				this.lastItem = this.CurrentCpt; 
				this.itemIndex += 1; // item index 

				y += layout.RowHeight; 
				if (this.itemIndex >= this.items.Count)
					break;

				// Draw a separating line between items - trying to match Display items style
                int adjustment = (int)(y - layout.RowHeight / 2);
					
				Pen separatorPen = new Pen(Color.LightGray, (float)1.0);  // actual lightgray
				// we need to define each line separately as these 
				// PrintX routines refuse to respect the Left and Right page boundaries 
				args.Graphics.DrawLine(separatorPen, new Point(args.MarginBounds.Left, adjustment),  
					new Point(args.MarginBounds.Right, adjustment)); 
				separatorPen.Dispose(); 
				separatorPen = null; 
			} 
			this.DrawPageFooter(sender, args); 
		} 
  
		protected override void OnEndPrint(object sender, PrintEventArgs args)
		{ 
			base.OnEndPrint(sender, args); 
			richTextBox.FormatRangeDone(); 
		} 
  
		#endregion Event Handlers 
  
		#region Utilities 
  
		// Binary search for the height needed to print the text 
		// starting at the given character 
		private int MeasureTextHeight(Rectangle bounds, int firstChar, PrintPageEventArgs args) 
		{ 
			int high = bounds.Height; 
			int low = 0; 
			int mid = (high + low)/2; 
			int next = 0; 
			bool done = false; 
			int lastChar = 0; 
  
			while (!done) 
			{ 
				bounds.Height = mid; 
				lastChar = this.richTextBox.FormatRange(true, args, firstChar, this.richTextBox.TextLength, 
					bounds); 
				if (lastChar < this.richTextBox.TextLength) 
					low = mid; 
				else 
					high = mid; 

				next = (high + low)/2; 
				if (Math.Abs(next - mid) < 5) 
				{ 
					done = true; 
					next = Math.Max(next, mid); 
				} 
				else 
				{ 
					mid = next; 
				} 
			} 
			return next + 1; 
		} 

		private float GetLabelWidth(string label, PrintPageEventArgs args) 
		{ 
			if(this.labelWidths==null) 
				this.labelWidths = new Hashtable(); 
  
            if(!this.labelWidths.ContainsKey(label)) 
			{ 
				SizeF size = args.Graphics.MeasureString(label, this.BodyFont,
                    new PointF(0, 0), StringFormat.GenericTypographic);

				this.labelWidths[label] = size.Width; 

			} 
			return (float)this.labelWidths[label]; 
		} 
  
		private void ComputeColumnWidths(object sender, PrintPageEventArgs args) 
		{ 

			// Compute the column width taking into account the Header title and all the data values for the column 
			if(this.columnWidths == null) 
				this.columnWidths = new Hashtable();
            // Widths are computed once; later pages and runs reuse them.
            if (this.columnWidths.Count > 0)
                return;
  
			foreach(ItemFieldCpt field in this.fields) 
			{ 
				// Only do this if it is not already computed because of a prior item row 
				string FieldColumnName = field.Name; 
				if (this.columnWidths.Contains(FieldColumnName)) continue;
				// The Content field is the note and has no column width.
				if ("Content" == FieldColumnName) continue;
  
				this.columnWidths[FieldColumnName] = (float)0; // If we get here we haven't done the column 
				// Uses itemIndex as its loop counter, so ResetPosition afterwards is required
				// before printing resumes.
				this.itemIndex = 0; // item index 

				while (this.itemIndex < this.items.Count) 
				{ 
					this.CurrentCpt = (ItemCpt)this.items[this.itemIndex];

					ItemCellDetails details = new ItemCellDetails(this.CurrentCpt, field);
					string cellText = details.Text;
					if (details.Field.IsColor && cellText == "-1")
						cellText = string.Empty;
					else if (field.ID == ItemColumn.Progress && this.CurrentCpt.DBRow.Progress == 0)
						cellText = string.Empty;

					SizeF size = args.Graphics.MeasureString(cellText, this.BodyFont,
						new PointF(0, 0), StringFormat.GenericTypographic);

					if (size.Width > (float)this.columnWidths[FieldColumnName]) 
						this.columnWidths[FieldColumnName] = size.Width; 

					this.itemIndex += 1; // item index 
				} 
			} 

			// Reset to beginning 
			this.ResetPosition(); 
		} 
  
		/// <summary>
		/// Appends the text as lines that fit between left and right, splitting on newlines first
		/// and then near word breaks.
		/// </summary>
		private void WrapText(Queue q, string cellText, PrintPageEventArgs args, float left, float right) 
		{ 
			if (cellText == "")
			{
				// An empty value still enqueues one empty line, which PrintField skips without
				// drawing.
				q.Enqueue(cellText);
				return; 
			}

			// handle line breaks by breaking the note? 
			if (cellText.IndexOf("\n") != -1) 
			{ 
				// At most 100 parts; anything past the 99th newline stays in the last part.
				string[] parts = cellText.Split(new string[1] {"\n"}, 100, StringSplitOptions.None); 
				foreach (string part in parts) 
				{ 
					this.WrapText(q, part, args, left, right); 
				} 
				return; 
			} 

			if (right < left)
				return; 
  
			// compute the avail space 
			float available = right - left; 
			// Keeps a 5 unit right-hand margin when there is room for one.
			if (available > (float)5.0) 
				available -= 5.0F; 
  
			SizeF textSize = args.Graphics.MeasureString(cellText, this.BodyFont,
                new PointF(0, 0), StringFormat.GenericTypographic);

			// compute the approximate index mark of where we may expect to wrap 
			float maybe = (available / textSize.Width) * cellText.Length; 
			if (0 == textSize.Width) 
			{ 
				q.Enqueue(cellText); 
				return; 
			} 
  
			int ind = Convert.ToInt32(maybe); 
			if (ind < 1) 
				ind = 1; 
			if (ind >= cellText.Length) 
			{ 
				q.Enqueue(cellText); 
				return; 
			} 
  
			// Compute the wrap 
			bool done = false; 
			while (!done) 
			{ 
				int spaceIndex = cellText.LastIndexOf(" ", ind); 
				if (spaceIndex != -1 && spaceIndex < ind) // look for a word break 
					ind = spaceIndex; 
				string candidate = cellText.Substring(0, ind); 
				SizeF candidateSize = args.Graphics.MeasureString(candidate, this.BodyFont,
                    new PointF(0, 0), StringFormat.GenericTypographic);

				if (candidateSize.Width > available) 
				{ 
					// Steps back 3 characters at a time until the head fits; if none fit, a single
					// character is forced so the recursion advances.
					ind -= 3; 
					if (ind <= 0) 
					{ 
						ind = 1; 
						done = true; 
					} 
				} 
				else 
				{ 
					done = true; 
				} 
			} 
  
			// enqueue the new string 
			string head = cellText.Substring(0, ind); 
			q.Enqueue(head); 
			// A space at the break is dropped so the next line does not start with it.
			string tail = cellText[ind] == ' ' ? cellText.Substring(ind + 1) : cellText.Substring(ind); 
			// fix the tail 
			this.WrapText(q, tail, args, left, right); 
		} 
  
		private string Truncate(string text, int maxLength) 
		{ 
			if (text.Length > maxLength) 
				text = text.Substring(0, maxLength) + " [...]";
			return text; 
		} 
  
		private void GetFieldText(ItemFieldCpt field, ItemCpt item, out string label, out string line, ref float labelWidth) 
		{ 
            ItemCellDetails details = new ItemCellDetails(item, field);

			line = details.Text;

			if (details.Field.IsColor && line == "-1")
				line = string.Empty;
			else if (field.ID == ItemColumn.Progress && this.CurrentCpt.DBRow.Progress == 0)
				line = string.Empty;

			line = Truncate(line, 200); 
			label = field.HeaderName + ":";
            TMItemFieldSettings settings = field.DBRow.Data.TMField;
			if (settings.IsDate)
			{
				// Date fields get a fixed 62 unit label width instead of a measured one.
				float dateWidth = 62F;
				labelWidth = dateWidth;
			}
		} 
		#endregion Utilities 
	} 
}
