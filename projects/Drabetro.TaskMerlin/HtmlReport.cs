/*
 * Builds a standalone XHTML report as a string from a tree of items and a set of field columns,
 * with each column's pixel width taken from a spacing list and colors taken from print brushes.
 * The constructor checks the widths against the columns and trims both to a maximum page width.
 * BuildStyles turns those widths and brushes into CSS, BuildBody turns each listed item into a
 * table row, and Render joins the template pieces, building styles or body first if either is
 * still empty. GetImageIndexes walks the same tree and field list, so a caller can produce the PNG
 * files that the rows name by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Drabetro.TaskMerlin.Columns;
using System.Drawing;

namespace Drabetro.TaskMerlin
{
    class HtmlReport
    {
        #region Internal Methods
        /// <summary>
        /// The first entry of lSpacing is the summary column's width and is removed from the
        /// caller's list; entry i that remains is the width for sList[i]. Extra spacing entries are
        /// allowed, but fewer than the field count throws. A non-positive maxWidth turns off
        /// trimming.
        /// </summary>
        internal HtmlReport(ActorCpt actorCpt, ItemCpt rootItem, CptList lList, CptList sList, List<int>
           lSpacing, PrintBrushes brushes, bool doImages, int maxWidth)
        {
            //Global parameters.
            m_actorCpt = actorCpt;
            m_rootItem = rootItem;
            m_lList = lList;
            m_sList = sList;
            m_brushes = brushes;
            m_doImages = doImages;
            m_maxWidth = maxWidth;

            //Column widths.
            try
            {
                m_iWidth = lSpacing[0]; //Column zero width.
                m_iWidth = lSpacing[0];
                lSpacing.RemoveAt(0);
            }
            catch { throw new Exception("LSpacing insufficient for fields provided (it is empty)"); }
            m_lSpacing = lSpacing;


            //check columns fit
            if (m_sList.Count > lSpacing.Count)
            {
                if (m_sList.Count == lSpacing.Count + 1)
                {
                    throw new Exception("LSpacing insufficient for fields provided (missing one entry)");
                }
                else
                {
                    throw new Exception("LSpacing insufficient for fields provided");
                }
            }

            //trim columns
            if (m_maxWidth > 0)
            {
                // iOffset is the running right edge of the columns kept so far, starting after the
                // summary column.
                int iOffset = m_iWidth;
                // A summary column wider than the page is clamped to the page, and every field
                // column is dropped.
                if (iOffset > m_maxWidth)
                {
                    m_iWidth = m_maxWidth;
                    m_sList.RemoveRange(0, m_sList.Count);
                    m_lSpacing.RemoveRange(0, m_lSpacing.Count);
                }
                else
                {
                    // Example: summary 100, spacing [50, 80, 40], max 200. Column 0 ends at 150.
                    // Column 1 would end at 230, so it is cut to 50, and everything after it is
                    // dropped, leaving [50, 50].
                    for (int i = 0; i < m_lSpacing.Count; i++)
                    {
                        if (iOffset + m_lSpacing[i] > m_maxWidth)
                        {
                            m_lSpacing[i] = m_maxWidth - iOffset;
                            // When the previous column already ends exactly at the maximum, the
                            // column has been cut to 0 and i is not advanced, so the removal below
                            // drops it as well.
                            if (m_maxWidth > iOffset) i++;
                            m_lSpacing.RemoveRange(i, m_lSpacing.Count - i);
                            // The field list is cut to the same length, which keeps widths and
                            // columns paired by index.
                            if (i < m_sList.Count) m_sList.RemoveRange(i, m_sList.Count - i);
                            break;
                        }
                        else
                        {
                            iOffset += m_lSpacing[i];
                        }
                    }
                }
            }

            //Other
            body = "";
            styles = "";
            Html = "";
            setHtmlTemplates();
        }

        /// <summary>
        /// The CSS uses the trimmed widths. Call it only after construction has finished trimming.
        /// </summary>
        public void BuildStyles()
        {
            int indent = CalculateIndent();
            styles = BuildHtmlBody(indent);
        }

        /// <summary>
        /// The title is the HTML-encoded root item name followed by today's date in the current
        /// culture's short format. Rows come from m_lList in its stored order, not from walking the
        /// tree.
        /// </summary>
        public void BuildBody()
        {
            body = m_rootHPageTitle + HttpUtility.HtmlEncode(m_rootItem.Name) + " - " + DateTime.Today.ToShortDateString() + m_rootHPageTitleEnd;
            body += BuildHtmlHeaderInTable();

            m_itemIndex = 0;
            while (m_itemIndex < m_lList.Count)
            {
                // Every entry of m_lList must be an ItemCpt, or this cast throws.
                m_currentCpt = (ItemCpt)m_lList[m_itemIndex];
                body += BuildHtmlTableRow(m_currentCpt);
                m_itemIndex++;
            }
            body += BuildHtmlTableEnd();
        }

        /// <summary>
        /// A body or styles value set to anything non-empty beforehand is used as it is. Only empty
        /// ones are rebuilt here.
        /// </summary>
        public void Render()
        {
            if ("" == body) BuildBody();
            if ("" == styles) BuildStyles();

            Html = "";
            Html += BuildHtmlStart();
            Html += styles;
            Html += BuildHtmlStyleEnd();
            Html += body;
            Html += BuildHtmlEnd();
        }

        /// <summary>
        /// Returns indexes in depth-first order, starting with the root item. For each item, its
        /// own image comes first, then one entry per image-showing field. When m_doImages is false
        /// the list is empty.
        /// </summary>
        public List<int> GetImageIndexes()
        {
            return RecurseGetColourIndexes(m_rootItem);
        }

        /// <summary>
        /// Recurses once per child level, so a very deep tree means a deep call stack.
        /// </summary>
        private List<int> RecurseGetColourIndexes(ItemCpt itemToList)
        {
            List<int> indexList = new List<int>();

            //Add the items cell images to the report first.
            if (m_doImages)
            {
                // An item that is not a Cpt throws InvalidCastException here.
                indexList.Add(itemToList.ImageIndex);
            }

            //Add the items fields to the report.
            foreach (ItemFieldCpt field in m_sList)
            {
                TMItemFieldSettings settings = field.DBRow.Data.TMField;
                ItemCellDetails cellDetails = new ItemCellDetails(itemToList, field);
                if (m_doImages && settings.SupportsImages && settings.ShowImage)
                {
                    indexList.Add(cellDetails.ImageIndex);
                }
            }

            //Recursivly add all our children
            foreach (ItemCpt child in itemToList.ChildList)
            {
                indexList.AddRange(RecurseGetColourIndexes(child));
            }

            return indexList;
        }
        #endregion

        #region Private
        /// <summary>
        /// Returns RRGGBB in uppercase hex without '#'. A null brush gives white. Each channel is
        /// padded to two digits as it is prepended. For example, R=0x0A, G=0, B=5 goes "05", then
        /// "005" padded to "0005", then "A0005" padded to "0A0005".
        /// </summary>
        private string BrushToHex(Brush brush)
        {
            SolidBrush soBrush = (SolidBrush)brush;
            if (soBrush == null) return "FFFFFF";

            string result;

            result = soBrush.Color.B.ToString("X");
            if (result.Length < 2) result = "0" + result;

            result = soBrush.Color.G.ToString("X") + result;
            if (result.Length < 4) result = "0" + result;

            result = soBrush.Color.R.ToString("X") + result;
            if (result.Length < 6) result = "0" + result;

            return result;
        }
        /// <summary>
        /// Bracketed tokens are placeholders filled in with string.Replace, which replaces every
        /// occurrence. In the body template, [INDENT] appears twice, so both margins get the same
        /// value.
        /// </summary>
        private void setHtmlTemplates()
        {
            m_rootH = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">\r\n" +
"<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"en\" lang=\"en\">\r\n" +
"<head>\r\n" +
"<meta http-equiv=\"Content-Type\" content=\"text/html;charset=utf-8\" />\r\n" +
"<title>[PAGETITLE]</title>\r\n" +
"<style type=\"text/css\">\r\n";
            m_rootHBody = "  body {\r\n" +
"    font-family: Georgia, \"Times New Roman\", Times, serif;\r\n" +
"    margin-left:[INDENT]px;\r\n" +
"    margin-right:[INDENT]px;\r\n" +
"    color: #000000;\r\n" +
"    background-color: #ffffff }\r\n" +
"  table.report {\r\n" +
"    color: #000000;\r\n" +
"    white-space: nowrap;\r\n" +
"    background-color: #[TABLEBORDER];\r\n" +
"    font-size:14px; }\r\n" +
"  table.report th {\r\n" +
"    background-color: #[TITLEBG];\r\n" +
"    color: #[TITLETEXT] }\r\n";
            // One CSS class per column. col0 is the summary column, and colN for N ≥ 1 is field
            // N-1. The fixed width and hidden overflow clip text that is too long.
            m_rootHAddNewCol = "  div.col[COLNUM] {\r\n" +
"    width: [COLWIDTH]px;\r\n" +
"    overflow:hidden;\r\n" +
"    height: 20px; }\r\n";
            m_rootHStart = "</style>\r\n" +
"</head>\r\n" +
"<body>\r\n";
            m_rootHPageTitle = "  <h1>";
            m_rootHPageTitleEnd = "</h1>\r\n";
            m_rootHTableStart = "  <table class=\"report\">\r\n";
            m_rootHTableTr = "    <tr>\r\n";
            m_rootHAddTh = "      <th><div class=\"col[COLNUM]\" style=\"text-align: left\">[CELLTEXT]</div></th>\r\n";
            m_rootHTableTrEnd = "    </tr>\r\n";
            m_rootHTableItemTr = "    <tr style=\"color: #[FORECOLOR]; background-color: #[BACKCOLOR]\">\r\n";
            // The image file name is just the index plus ".png", so the image files must be
            // written beside the HTML under those names.
            m_rootHAddTdImage = "      <td><div class=\"col[COLNUM]\" style=\"margin-left: [MARGINLEFT]px\"><img src=\"[IMAGEINDEX].png\" alt=\"[IMAGEALTTEXT]\"/>&nbsp;[CELLTEXT]</div></td>\r\n";
            m_rootHAddTd = "      <td><div class=\"col[COLNUM]\" style=\"margin-left: [MARGINLEFT]px\">[CELLTEXT]</div></td>\r\n";
            m_rootHTableItemTrEnd = "    </tr>\r\n";
            m_rootHTableEnd = "  </table>\r\n";
            m_rootHEnd = "</body>\r\n" +
"</html>\r\n";
        }
        private string BuildHtmlStart()
        {
            return m_rootH.Replace("[PAGETITLE]", "TaskMerlin Report");
        }
        /// <summary>
        /// taskMarginW becomes the left and right body margin, which centers the table when the
        /// page is wider than the columns.
        /// </summary>
        private string BuildHtmlBody(int taskMarginW)
        {
            string htmlBody = "";

            htmlBody = m_rootHBody.Replace("[INDENT]", taskMarginW.ToString());
            htmlBody = htmlBody.Replace("[TABLEBORDER]", BrushToHex(m_brushes.GridColor));
            htmlBody = htmlBody.Replace("[TITLEBG]", BrushToHex(m_brushes.SummaryBackBrush));
            htmlBody = htmlBody.Replace("[TITLETEXT]", BrushToHex(m_brushes.SummaryTextBrush));
            htmlBody = htmlBody.Replace("[FOLDERBG]", BrushToHex(m_brushes.BorderBrush));
            htmlBody = htmlBody.Replace("[FOLDERTEXT]", BrushToHex(m_brushes.LineBrush));
            htmlBody = htmlBody.Replace("[ITEMBG]", BrushToHex(m_brushes.AlternateBrush));
            htmlBody = htmlBody.Replace("[ITEMTEXT]", BrushToHex(m_brushes.Text));
            htmlBody = htmlBody.Replace("[ALTITEMBG]", BrushToHex(m_brushes.HighlightBrush));
            htmlBody = htmlBody.Replace("[ALTITEMTEXT]", BrushToHex(m_brushes.Text));

            string sColStyle = m_rootHAddNewCol;
            sColStyle = sColStyle.Replace("[COLNUM]", "0");
            sColStyle = sColStyle.Replace("[COLWIDTH]", m_iWidth.ToString());
            htmlBody += sColStyle;

            int colnum = 0;
            // The HTML class number is the list position plus one, because col0 is already taken
            // by the summary column.
            foreach (ItemFieldCpt field in m_sList)
            {
                colnum = m_sList.IndexOf(field);
                int colnumHTML = colnum + 1;
                int iWidth = m_lSpacing[colnum];

                sColStyle = m_rootHAddNewCol;
                sColStyle = sColStyle.Replace("[COLNUM]", colnumHTML.ToString());
                sColStyle = sColStyle.Replace("[COLWIDTH]", iWidth.ToString());
                htmlBody += sColStyle;
            }
            return htmlBody;
        }
        private string BuildHtmlStyleEnd()
        {
            return m_rootHStart;
        }
        private string BuildHtmlEnd()
        {
            return m_rootHEnd;
        }
        private string BuildHtmlTableEnd()
        {
            return m_rootHTableEnd;
        }
        /// <summary>
        /// Centers the columns inside maxWidth. Example: maxWidth 800 with a total column width of
        /// 600 gives an indent of 100 on each side. It stays 0 when maxWidth is not positive or the
        /// columns fill or overflow it.
        /// </summary>
        private int CalculateIndent()
        {
            int indent = 0;
            if (m_maxWidth > 0)
            {
                int totalWidth = m_iWidth;
                foreach (int width in m_lSpacing)
                {
                    totalWidth += width;
                }
                if (totalWidth < m_maxWidth)
                {
                    indent = (m_maxWidth - totalWidth) / 2;
                }
            }
            return indent;
        }
        /// <summary>
        /// A single header row. "Summary" heads column 0, and each field's HeaderName heads its own
        /// column, in the same order as the CSS classes.
        /// </summary>
        private string BuildHtmlHeaderInTable()
        {
            string header = m_rootHTableStart;

            string sTitle = "Summary";
            header += m_rootHTableTr;

            string sSummaryTh = m_rootHAddTh;
            sSummaryTh = sSummaryTh.Replace("[COLNUM]", "0");
            sSummaryTh = sSummaryTh.Replace("[CELLTEXT]", sTitle); //"Summary"
            header += sSummaryTh;

            int colnum;
            foreach (ItemFieldCpt field in m_sList)
            {
                colnum = m_sList.IndexOf(field);
                int colnumHTML = colnum + 1;
                string sTitleField = field.HeaderName;

                sSummaryTh = m_rootHAddTh;
                sSummaryTh = sSummaryTh.Replace("[COLNUM]", colnumHTML.ToString());
                sSummaryTh = sSummaryTh.Replace("[CELLTEXT]", sTitleField);
                header += sSummaryTh;
            }

            header += m_rootHTableTrEnd;
            return header;

        }
        /// <summary>
        /// The row's colors apply to every cell. Only the summary cell is indented by tree depth.
        /// </summary>
        private string BuildHtmlTableRow(ItemCpt itemToList)
        {
            string ritem = "";
            // 16 px per level below the report root, plus 1. An item two levels below the root
            // gets 33 px.
            int marginleft = (int)(itemToList.Level - m_rootItem.Level) * 16 + 1;
            string cellText = HttpUtility.HtmlEncode(itemToList.Name);

            ItemCellDetails cellDetails = new ItemCellDetails(itemToList, itemToList.Cells.Summary.FieldCpt);

            Color cellMarkWithColor = cellDetails.ForeColor;
            Brush cellForeColor = null;
            // Foreground priority: a highlight color first, then the item's own color when item
            // colors are enabled, otherwise black.
            if (cellDetails.Highlight == true)
            {
                cellForeColor = new SolidBrush(cellDetails.HighlightColor);
            }
            else if (m_actorCpt.Settings.ShowItemColors == true)
            {

                cellForeColor = new SolidBrush(cellMarkWithColor);

            }
            else
            {
                cellForeColor = new SolidBrush(Color.Black);
            }

            Color bgColor = cellDetails.BackColor;

            Brush cellBackColor = null;
            if (m_actorCpt.Settings.ShowItemColors == true)
            {
                cellBackColor = new SolidBrush(bgColor);
            }
            else
            {
                cellBackColor = new SolidBrush(Color.White);
            }

            // <tr [TRCOLOR]>colour row
            string ritemSect = m_rootHTableItemTr;
            // Each temporary brush is disposed as soon as its hex value has been read.
            ritemSect = ritemSect.Replace("[FORECOLOR]", BrushToHex(cellForeColor));
            cellForeColor.Dispose();
            ritemSect = ritemSect.Replace("[BACKCOLOR]", BrushToHex(cellBackColor));
            cellBackColor.Dispose();
            ritem += ritemSect;

            // Start cell  
            string colImgName = "icon";

            // The "icon" alt text is used for both the summary image and the field images.
            if (m_doImages)
            {
                ritem += BuildHtmlItemCell(0, cellText, itemToList.ImageIndex, colImgName, marginleft);
            }
            else
            {
                ritem += BuildHtmlItemCell(0, cellText, marginleft);
            }

            foreach (ItemFieldCpt field in m_sList)
            {
                int colnum = m_sList.IndexOf(field);
                int colnumHTML = colnum + 1;

                TMItemFieldSettings settings = field.DBRow.Data.TMField;

                ItemCellDetails cellDetails2 = new ItemCellDetails(itemToList, field);
                string dataText = HttpUtility.HtmlEncode(cellDetails2.Text);

                // Color fields report -1 as text, which would mean no color, and a progress of
                // zero would also show a value. Both cases show an empty cell instead. The check
                // runs on the already encoded text, which "-1" passes through unchanged.
                if (settings.IsColor && dataText == "-1")
                {
                    dataText = String.Empty;
                }
                else if (field.ID == ItemColumn.Progress && itemToList.DBRow.Progress == 0)
                {
                    dataText = String.Empty;
                }

                // The same three conditions decide inclusion in RecurseGetColourIndexes, so every
                // image this row names is also in GetImageIndexes.
                if (m_doImages == true && settings.SupportsImages == true && settings.ShowImage == true)
                {
                    colImgName = "icon";
                    ritem += BuildHtmlItemCell(colnumHTML, dataText, cellDetails2.ImageIndex, colImgName, marginleft);
                }
                else
                {
                    ritem += BuildHtmlItemCell(colnumHTML, dataText, marginleft);
                }
            }

            ritem += m_rootHTableItemTrEnd;



            return ritem;
        }
        /// <summary>
        /// Only column 0 keeps the tree indent. Field columns are forced to a zero margin.
        /// </summary>
        private string BuildHtmlItemCell(int colNum, string cellText, int imageIndex, string imageAltText, int marginLeft) //Cell with image
        {
            string itemText = m_rootHAddTdImage;
            if (colNum > 0)
            {
                marginLeft = 0;
            }



            itemText = itemText.Replace("[COLNUM]", colNum.ToString());
            itemText = itemText.Replace("[MARGINLEFT]", marginLeft.ToString());
            itemText = itemText.Replace("[IMAGEINDEX]", imageIndex.ToString());
            itemText = itemText.Replace("[IMAGEALTTEXT]", imageAltText);
            itemText = itemText.Replace("[CELLTEXT]", cellText);



            return itemText;
        }

        /// <summary>
        /// Same margin rule as the image version, but without the img element and its nbsp
        /// separator.
        /// </summary>
        private string BuildHtmlItemCell(int colNum, string cellText, int marginLeft) //Cell without image
        {
            /*
                Cell in HTML
                <td>
	                <div class="col1" style="margin-left: 0px">
		                hello world
	                </div>
                </td>
            */
            string item = m_rootHAddTd;
            if (colNum > 0)
            {
                marginLeft = 0;
            }


            item = item.Replace("[COLNUM]", colNum.ToString());
            item = item.Replace("[MARGINLEFT]", marginLeft.ToString());
            item = item.Replace("[CELLTEXT]", cellText);


            return item;
        }
        #endregion

        #region Members
        ActorCpt m_actorCpt;
        ItemCpt m_rootItem;
        /// <summary>
        /// The row being written and its position in m_lList are stored only while BuildBody loops.
        /// </summary>
        ItemCpt m_currentCpt;
        int m_itemIndex;
        CptList m_lList;
        CptList m_sList;
        string m_rootH;
        string m_rootHBody;
        string m_rootHAddNewCol;
        string m_rootHStart;
        string m_rootHPageTitle;
        string m_rootHPageTitleEnd;
        string m_rootHTableStart;
        string m_rootHTableTr;
        string m_rootHAddTh;
        string m_rootHTableTrEnd;
        string m_rootHTableItemTr;
        string m_rootHAddTdImage;
        string m_rootHAddTd;
        string m_rootHTableItemTrEnd;
        string m_rootHTableEnd;
        string m_rootHEnd;
        /// <summary>
        /// Width of column 0 in pixels, possibly clamped to m_maxWidth.
        /// </summary>
        int m_iWidth;
        int m_maxWidth;
        /// <summary>
        /// Field column widths with column 0 removed. Entry i goes with m_sList[i].
        /// </summary>
        List<int> m_lSpacing;
        PrintBrushes m_brushes;
        bool m_doImages;
        /// <summary>
        /// These stay public and writable. An empty string means "rebuild on Render".
        /// </summary>
        public string body;
        public string styles;
        public string Html;
        #endregion
    }
}
