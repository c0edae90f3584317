/*
 * Prints or previews a list of items. Each item starts on a new page, and its rich-text content
 * flows onto as many further pages as it needs. Print and ShowPreview hand the shared
 * PrintDocument to a dialog, and the document's events then drive the work. OnBeginPrint creates
 * the fonts and selects the first item. Each OnPrintPage loads the item's content and draws one
 * page through DrawPage. OnEndPrint releases the fonts. The current item, its index, the page
 * number and the content offset are fields, so they carry from one page event to the next.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using String = System.String;
using Exception = System.Exception;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using Drabetro.Interop.Outlook;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Utils;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin {
	/// <summary>
	/// Holds the per-run print state for one set of items; the static printer name and preview size
	/// are shared by all instances.
	/// </summary>
	internal class ItemPrinter {
		/// <summary>
		/// Remembers the last printer chosen in the print dialog; an empty value leaves the dialog
		/// on its own default printer.
		/// </summary>
		internal static string printerName = "";
		private PrintDocument printDocument;
		private Font regularFont, boldFont, titleFont;
		private ActorCpt ActorCpt;
		private CptList items;
		private bool nameOnly;
		private ItemCpt CurrentCpt;
		private int itemIndex;
		/// <summary>
		/// Page number within the current item, not within the whole run; SelectItem resets it to 1
		/// and DrawPage increments it.
		/// </summary>
		private int pageNumber;
		/// <summary>
		/// Preview window size, written back after each preview closes so the next preview opens at
		/// the size the user left.
		/// </summary>
		internal static int previewWidth = 800, previewHeight = 600;
		/// <summary>
		/// Off-screen rich text box that holds the current item's content and lays it out into each
		/// page's free area.
		/// </summary>
		private RichTextBoxEx contentBox;
		/// <summary>
		/// Character index in contentBox where the next page's content starts; FormatRange advances
		/// it page by page.
		/// </summary>
		private int contentPosition;
		private bool Disposed;

		/// <summary>
		/// Only wires the PrintDocument events; nothing is printed or measured until Print or
		/// ShowPreview runs the document.
		/// </summary>
		internal ItemPrinter(ActorCpt actorCpt, CptList items, bool nameOnly) {
			ActorCpt = actorCpt;
			this.items = items;
			this.nameOnly = nameOnly;
			CurrentCpt = null;
			itemIndex = 0;
			printDocument = new PrintDocument();
			printDocument.DocumentName = "PrintItem";
			printDocument.BeginPrint += new PrintEventHandler(OnBeginPrint);
			printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
			printDocument.EndPrint += new PrintEventHandler(OnEndPrint);
			contentBox = new RichTextBoxEx();
		}

		/// <summary>
		/// The Disposed flag makes repeated calls do nothing.
		/// </summary>
		public void Dispose() {
			if (Disposed) return;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			if (Disposed) return;
			if (disposing) {
				contentBox.Dispose();
				contentBox = null;
				// Removing with new delegate instances works because delegates compare equal when
				// target and method match.
				printDocument.BeginPrint -= new PrintEventHandler(OnBeginPrint);
				printDocument.PrintPage -= new PrintPageEventHandler(OnPrintPage);
				printDocument.EndPrint -= new PrintEventHandler(OnEndPrint);
				printDocument.Dispose();
				printDocument = null;
			}
			Disposed = true;
		}

		/// <summary>
		/// Pre-selects the remembered printer, and stores the user's choice back only when the
		/// dialog returns OK. Any exception, including one raised during printing, is shown in a
		/// message box rather than thrown.
		/// </summary>
		internal void Print() {
			try {
				PrintDialog printDialog = new PrintDialog();
				printDialog.Document = printDocument;
				if (printerName != "") printDialog.PrinterSettings.PrinterName = printerName;
				DialogResult dialogResult = printDialog.ShowDialog();
				if (dialogResult == DialogResult.OK) {
					printerName = printDialog.PrinterSettings.PrinterName;
					printDocument.Print();
				}
				printDialog.Document = null;
				printDialog.Dispose();
			} catch (Exception exception) {
				MessageBox.Show(exception.Message, "Print Item Notification");
			}
		}

		/// <summary>
		/// Shows the document in a preview window sized from the remembered width and height; an OK
		/// result also sends it to the printer.
		/// </summary>
		internal void ShowPreview() {
			try {
				PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
				Form form = printPreviewDialog;
				form.Width = previewWidth;
				form.Height = previewHeight;
				form.Text = "Print Item Preview";
				printPreviewDialog.Document = printDocument;
				DialogResult dialogResult = printPreviewDialog.ShowDialog();
				if (dialogResult == DialogResult.OK) printDocument.Print();
				// Size is stored back whatever the dialog result was.
				previewWidth = form.Width;
				previewHeight = form.Height;
				printPreviewDialog.Document = null;
				printPreviewDialog.Dispose();
			} catch (Exception exception) {
				MessageBox.Show(exception.Message, "Print Item Preview Notification");
			}
		}

		/// <summary>
		/// Runs at the start of every print or preview run. Fonts are created here each time
		/// because OnEndPrint disposes them, so a preview followed by a print gets fresh fonts.
		/// </summary>
		private void OnBeginPrint(object sender, PrintEventArgs e) {
			string fontName = "Tahoma";
			float fontSize = 8.25f;
			regularFont = new Font(fontName, fontSize);
			boldFont = new Font(fontName, fontSize, FontStyle.Bold);
			titleFont = new Font(fontName, 12f, FontStyle.Bold);
			// Replaces the name set in the constructor for this and every later run.
			printDocument.DocumentName = "TaskMerlin.pdf";
			// An empty item list cancels the run before any page is requested.
			if (!SelectItem(0)) e.Cancel = true;
		}

		/// <summary>
		/// Moves to the item at index and resets pageNumber and contentPosition, so the item starts
		/// on page 1 with its content from the beginning. It returns false past the end of the
		/// list, which is how OnPrintPage ends the job.
		/// </summary>
		private bool SelectItem(int index) {
			itemIndex = index;
			if (itemIndex >= items.Count) return false;
			CurrentCpt = (ItemCpt)items[itemIndex];
			pageNumber = 1;
			contentPosition = 0;
			return true;
		}

		/// <summary>
		/// Formats a value with the unit text, its placement and the decimal places from the item's
		/// layer field settings.
		/// </summary>
		private static string ValueQuantityString(ItemCpt cpt, double? value) {
			FieldsSettings fieldsSettings = cpt.Layer.DBLayers.DBSettings.Fields;
			return Time.ValueQuantityString(value, fieldsSettings.ValueUnits, fieldsSettings.ValueUnitsPrepend, fieldsSettings.ValueDecimalPlaces);
		}

	    private string DateString(DateTime? value) {
	        return Time.FormatDate(value, ActorCpt.Settings.DateTimeFormat);
	    }

	    /// <summary>
	    /// Content is loaded only on an item's first page, so later pages keep the same text and
	    /// continue from contentPosition. More pages follow while text remains; otherwise the next
	    /// item is selected. Example: with three items where the second needs two pages, the job
	    /// has four pages.
	    /// </summary>
	    private void OnPrintPage(object sender, PrintPageEventArgs e) {
			if (pageNumber == 1) RTF.LoadRtf(contentBox, CurrentCpt.DBRow.Content);
			DrawPage(sender, e);
			if (contentPosition < contentBox.TextLength) e.HasMorePages = true; else e.HasMorePages = SelectItem(itemIndex + 1);
		}


		/// <summary>
		/// Lays out one page from the top margin down: icon and title, then the two-column field
		/// grid unless nameOnly is set. The dates, times, values, audit rows and folder totals come
		/// only on the item's first page. The rich text fills the remaining space and a footer
		/// closes the page; y tracks the next free vertical position throughout.
		/// </summary>
		private void DrawPage(object sender, PrintPageEventArgs e) {
			var height = regularFont.GetHeight(e.Graphics);
			var left = e.MarginBounds.Left;
			var right = e.MarginBounds.Right;
			var top = e.MarginBounds.Top;
			var bottom = e.MarginBounds.Bottom;
			float x = left;
			float y = top;

			// Row pitch is 1.2 regular line heights.
			var heightWithSpace = height * 1.2f;

			// 16 by 16 icon, moved 2 units down to sit level with the title text; the title then
			// starts 26 units right of the margin.
			Drawing.PrintImageWithTransparency(e.Graphics, CurrentCpt.Layer.ImageList, CurrentCpt.ImageIndex, (int) x, (int) y + 2, 16, 16);

			var num = 16;
			x += num + 10;

			var name = CurrentCpt.Name;

			e.Graphics.DrawString(name, titleFont, Brushes.Black, x, y);
			y += 2f*titleFont.GetHeight(e.Graphics);

			if (!nameOnly) {
				// Label column width is the width of "Assigned To:" in bold plus 20%. x2/x3 are
				// label and value in the left half, and x4/x5 the same in the right half. Example:
				// margins 100 to 750 put x4 at 425.
				var num3 = e.Graphics.MeasureString("Assigned To:", boldFont).Width * 1.2f;
				var x2 = left;
				var x3 = x2 + num3;
				var x4 = left + (right - left) / 2f;
				var x5 = x4 + num3;

				e.Graphics.DrawString("ID:", boldFont, Brushes.Black, x2, y);
				e.Graphics.DrawString(CurrentCpt.ID.ToString(), regularFont, Brushes.Black, x3, y);
				e.Graphics.DrawString("Type:", boldFont, Brushes.Black, x4, y);
				e.Graphics.DrawString(CurrentCpt.DBRow.ItemTypeName, regularFont, Brushes.Black, x5, y);
				// Each two-field row advances y only if at least one of its fields was drawn, so a
				// pair of empty fields takes no space.
				y += heightWithSpace;
				if (CurrentCpt.DBRow.AssignedTo != "") {
					e.Graphics.DrawString("Assigned To:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.AssignedTo, regularFont, Brushes.Black, x3, y);
				}
				if (CurrentCpt.DBRow.OwnedBy != "") {
					e.Graphics.DrawString("Owned By:", boldFont, Brushes.Black, x4, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.OwnedBy, regularFont, Brushes.Black, x5, y);
				}
				if (CurrentCpt.DBRow.AssignedTo != "" || CurrentCpt.DBRow.OwnedBy != "") y += heightWithSpace;
				if (CurrentCpt.DBRow.Status != "") {
					e.Graphics.DrawString("Status:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.Status, regularFont, Brushes.Black, x3, y);
				}
				if (CurrentCpt.DBRow.Context != "") {
					e.Graphics.DrawString("Context:", boldFont, Brushes.Black, x4, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.Context, regularFont, Brushes.Black, x5, y);
				}
				if (CurrentCpt.DBRow.Status != "" || CurrentCpt.DBRow.Context != "") y += heightWithSpace;
				if (CurrentCpt.DBRow.Priority != "") {
					e.Graphics.DrawString("Priority:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.Priority, regularFont, Brushes.Black, x3, y);
				}
				if (CurrentCpt.DBRow.Impact != "") {
					e.Graphics.DrawString("Impact:", boldFont, Brushes.Black, x4, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.@Impact, regularFont, Brushes.Black, x5, y);
				}
				if (CurrentCpt.DBRow.Priority != "" || CurrentCpt.DBRow.Impact != "") y += heightWithSpace;

				// Half a line of space above and below the separator rule.
				y += height * 0.5f;
				Pen pen = new Pen(Color.Black, 1f);
				e.Graphics.DrawLine(pen, new Point(x2, (int) y), new Point(e.MarginBounds.Right, (int) y));
				pen.Dispose();
				pen = null;
				y += height * 0.5f;

				// Continuation pages of an item skip everything from here and show only the title
				// block before the content.
				if (pageNumber == 1) {
					if (CurrentCpt.DBRow.DateStart != null) {
						e.Graphics.DrawString("Start Date:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateStart), regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.DateEnd != null) {
						e.Graphics.DrawString("End Date:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateEnd), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.DateStart != null || CurrentCpt.DBRow.DateEnd != null) y += heightWithSpace;
					if (CurrentCpt.DBRow.DateDue != null) {
						e.Graphics.DrawString("Due Date:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateDue), regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.DateNotify != null) {
						e.Graphics.DrawString("Notify Date:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateNotify), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.DateDue != null || CurrentCpt.DBRow.DateNotify != null) y += heightWithSpace;
					// Progress is shown only when greater than zero, so a progress of 0 leaves the
					// slot empty.
					if (CurrentCpt.DBRow.Progress > 0.0) {
						e.Graphics.DrawString("Progress:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(CurrentCpt.DBRow.Progress.ToString() + "%", regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.DateCompleted != null) {
						e.Graphics.DrawString("Completed:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateCompleted), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.Progress > 0.0 || CurrentCpt.DBRow.DateCompleted != null) y += heightWithSpace;
					if (CurrentCpt.DBRow.TimeEstimated != null) {
						e.Graphics.DrawString("Time Est:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(Time.FormatDuration(CurrentCpt.DBRow.TimeEstimated, CurrentCpt.DBRow.TimeEstimatedUnits), regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.TotalTime != null) {
						e.Graphics.DrawString("Total Time:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(Time.FormatDuration(CurrentCpt.DBRow.TotalTime, CurrentCpt.DBRow.TotalTimeUnits), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.TimeEstimated != null || CurrentCpt.DBRow.TotalTime != null) y += heightWithSpace;
					if (CurrentCpt.DBRow.TimeSpent != null) {
						e.Graphics.DrawString("Time Spent:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(Time.FormatDuration(CurrentCpt.DBRow.TimeSpent, CurrentCpt.DBRow.TimeSpentUnits), regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.TimeRemaining != null) {
						e.Graphics.DrawString("Time Left:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(Time.FormatDuration(CurrentCpt.DBRow.TimeRemaining, CurrentCpt.DBRow.TimeRemainingUnits), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.TimeSpent != null || CurrentCpt.DBRow.TimeRemaining != null) y += heightWithSpace;
					if (CurrentCpt.DBRow.PlannedValue != null) {
						e.Graphics.DrawString("Planned Value:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(ValueQuantityString(CurrentCpt, CurrentCpt.DBRow.PlannedValue), regularFont, Brushes.Black, x3, y);
					}
					if (CurrentCpt.DBRow.ActualCost != null) {
						e.Graphics.DrawString("Actual Cost:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(ValueQuantityString(CurrentCpt, CurrentCpt.DBRow.ActualCost), regularFont, Brushes.Black, x5, y);
					}
					if (CurrentCpt.DBRow.PlannedValue != null || CurrentCpt.DBRow.ActualCost != null) y += heightWithSpace;
					// Earned value sits alone on its row, so it advances y itself.
					if (CurrentCpt.DBRow.EarnedValue != null) {
						e.Graphics.DrawString("Earned Value:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(ValueQuantityString(CurrentCpt, CurrentCpt.DBRow.EarnedValue), regularFont, Brushes.Black, x3, y);
						y += heightWithSpace;
					}

					// Blank row before the creation and modification rows, which are always drawn.
					y += heightWithSpace;

					e.Graphics.DrawString("Created:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateCreated), regularFont, Brushes.Black, x3, y);
					e.Graphics.DrawString("By:", boldFont, Brushes.Black, x4, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.CreatedBy, regularFont, Brushes.Black, x5, y);
					y += heightWithSpace;

					e.Graphics.DrawString("Modified:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(DateString(CurrentCpt.DBRow.DateModified), regularFont, Brushes.Black, x3, y);
					e.Graphics.DrawString("By:", boldFont, Brushes.Black, x4, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.ModifiedBy, regularFont, Brushes.Black, x5, y);
					y += heightWithSpace;
					e.Graphics.DrawString("Owner Item:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.OwnerItemSummary, regularFont, Brushes.Black, x3, y);
					y += heightWithSpace;

					e.Graphics.DrawString("Parent Item:", boldFont, Brushes.Black, x2, y);
					e.Graphics.DrawString(CurrentCpt.DBRow.ParentSummary, regularFont, Brushes.Black, x3, y);
					y += heightWithSpace;

					if (CurrentCpt.DBRow.Tag != "") {
						e.Graphics.DrawString("Tag:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(CurrentCpt.DBRow.Tag, regularFont, Brushes.Black, x3, y);
						y += heightWithSpace;
					}
					// Blank row after the tag, then folder totals for items marked as folders.
					y += heightWithSpace;
					if (CurrentCpt.DBRow.Folder) {
						e.Graphics.DrawString("Children:", boldFont, Brushes.Black, x2, y);
						e.Graphics.DrawString(CurrentCpt.NumberOfChildren.ToString(), regularFont, Brushes.Black, x3, y);
						e.Graphics.DrawString("Descendents:", boldFont, Brushes.Black, x4, y);
						e.Graphics.DrawString(CurrentCpt.NumberOfDescendents.ToString() + " items (" + CurrentCpt.NumberOfAccessibleDescendentFolders.ToString() + " folders)", regularFont, Brushes.Black, x5, y);
						y += heightWithSpace;
						// Each folder total below is null when its aggregate is zero, and its
						// label is then left out.
						String complete = GetProgress();
						if (complete != null) {
							e.Graphics.DrawString("  Progress:", boldFont, Brushes.Black, x2, y);
							e.Graphics.DrawString(complete, regularFont, Brushes.Black, x3, y);
							y += heightWithSpace;
						}
						var timeEst = GetTime(ItemColumn.TimeEstimated, ItemColumn.TimeEstimatedUnits);
						if (timeEst != null) {
							e.Graphics.DrawString("  Time Est:", boldFont, Brushes.Black, x2, y);
							e.Graphics.DrawString(timeEst, regularFont, Brushes.Black, x3, y);
						}
						var totalTime = GetTime(ItemColumn.TotalTime, ItemColumn.TotalTimeUnits);
						if (totalTime != null) {
							e.Graphics.DrawString("  Total Time:", boldFont, Brushes.Black, x4, y);
							e.Graphics.DrawString(totalTime, regularFont, Brushes.Black, x5, y);
						}
						if (timeEst != null || totalTime != null) y += heightWithSpace;

						var timeSpent = GetTime(ItemColumn.TimeSpent, ItemColumn.TimeSpentUnits);
						if (timeSpent != null) {
							e.Graphics.DrawString("  Time Spent:", boldFont, Brushes.Black, x2, y);
							e.Graphics.DrawString(timeSpent, regularFont, Brushes.Black, x3, y);
						}
						var timeLeft = GetTime(ItemColumn.TimeRemaining, ItemColumn.TimeRemainingUnits); 
						if (timeLeft != null) {
							e.Graphics.DrawString("  Time Left:", boldFont, Brushes.Black, x4, y);
							e.Graphics.DrawString(timeLeft, regularFont, Brushes.Black, x5, y);
						}
						if (timeSpent != null || timeLeft != null) y += heightWithSpace;

						String plannedValue = GetEVM(ItemColumn.PlannedValue);
						if (plannedValue != null) {
							e.Graphics.DrawString("  Planned Value:", boldFont, Brushes.Black, x2, y);
							e.Graphics.DrawString(plannedValue, regularFont, Brushes.Black, x3, y);
						}
						String actualValue = GetEVM(ItemColumn.ActualCost);
						if (actualValue != null) {
							e.Graphics.DrawString("  Actual Cost:", boldFont, Brushes.Black, x4, y);
							e.Graphics.DrawString(actualValue, regularFont, Brushes.Black, x5, y);
						}
						if (plannedValue != null || actualValue != null) y += heightWithSpace;

						String earnedValue = GetEVM(ItemColumn.EarnedValue);
						if (earnedValue != null) {
							e.Graphics.DrawString("  Earned Value:", boldFont, Brushes.Black, x2, y);
							e.Graphics.DrawString(earnedValue, regularFont, Brushes.Black, x3, y);
							y += heightWithSpace;
						}
						y += heightWithSpace;
					}
				}
			}
			
			// Renders content from contentPosition into a box that starts at y and ends three line
			// heights above the bottom margin, and keeps the returned index for the next page.
			// Example: height 10, bottom 1000 and y 400 give a box 570 high.
			contentPosition = contentBox.FormatRange(false, e, contentPosition, contentBox.TextLength, new Rectangle(e.MarginBounds.Left + 2, (int) y, e.MarginBounds.Right - e.MarginBounds.Left, (int) (e.MarginBounds.Bottom - height*1.5f*2f - y)));
			
			// Footer rule sits two line heights above the bottom margin and the footer text 1.5
			// line heights above it, below the content box.
			y = bottom - height*2f;
			var pen2 = new Pen(Color.Black, 1f);
			e.Graphics.DrawLine(pen2, new Point(left, (int) y), new Point(e.MarginBounds.Right, (int) y));
		    pen2.Dispose();
			pen2 = null;
			y = bottom - height*1.5f;
			// Today's date in Time.ShortDateFormat, the page number within the item, then the
			// App.LicenseChecker value. It is all appended before measuring so the centring counts
			// the whole string.
			var s2 = System.DateTime.Today.ToString(Time.ShortDateFormat) + " : Page " + pageNumber.ToString();
            s2 += App.LicenseChecker.bqd;
			float width = e.Graphics.MeasureString(s2, regularFont).Width;
			// Centres the text: x = left + (right - left - width) / 2.
			x = left + (right - left - width)/2f;
			e.Graphics.DrawString(s2, regularFont, Brushes.Black, x, y);
			// A second page of the same item then sees pageNumber above 1 and skips the first-page
			// fields.
			pageNumber++;
		}



		/// <summary>
		/// Ends the rich text box's layout session and disposes the fonts; OnBeginPrint creates
		/// them again for the next run.
		/// </summary>
		private void OnEndPrint(object sender, PrintEventArgs e) {
			contentBox.FormatRangeDone();
			regularFont.Dispose();
			regularFont = null;
			boldFont.Dispose();
			boldFont = null;
			titleFont.Dispose();
			titleFont = null;
		}

		/// <summary>
		/// Divides the aggregate from GetFullTime by 60 and labels it with the name Time.UnitName
		/// gives for Hours at that amount. Example: 90 becomes 1.5, shown as "1.5" plus that unit
		/// name. Zero returns null so the row is omitted.
		/// </summary>
		private string GetTime(ItemColumn timeField, ItemColumn unitsField) {
			var fullTimeInMinutes = CurrentCpt.GetFullTime(timeField, unitsField)/60.0;
		    var unit = TimeUnit.Hours;

            if (fullTimeInMinutes == 0) return null;
			// "0.##" keeps at most two decimals and drops trailing zeros, so 2.0 prints as "2".
			var result = fullTimeInMinutes.ToString("0.##");
		    var unitsString = Time.UnitName(fullTimeInMinutes, ((int) unit));
            return result + " " + unitsString;
		}

		/// <summary>
		/// Average progress of the item, formatted like "37.5%". Zero returns null so the folder
		/// progress row is skipped.
		/// </summary>
		private String GetProgress() {
			var value = CurrentCpt.GetAverageProgress();
			if (value == 0) return null;
			return value.ToString("0.##") + "%";
		}

		/// <summary>
		/// Aggregated value for the given column, formatted with the same layer settings as
		/// ValueQuantityString. Zero returns null so the row is omitted.
		/// </summary>
		private String GetEVM(ItemColumn evmField) {
			double result = CurrentCpt.GetFullEVM(evmField);
			if (result == 0) return null;
			FieldsSettings fs = CurrentCpt.Layer.DBLayers.DBSettings.Fields;
			return Time.ValueQuantityString(result, fs.ValueUnits, fs.ValueUnitsPrepend, fs.ValueDecimalPlaces);
		}

	}
}
