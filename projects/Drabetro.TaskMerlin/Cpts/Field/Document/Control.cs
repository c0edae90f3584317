using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.Cpts.Field.Document
{
	/// <summary>
	/// Document specific control functions.
	/// </summary>
    class Control
    {
        /// <summary>
        /// Adds the editable dynamic document types to the tree view.
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="treeView"></param>
        internal static void PopulateTreeView(f layer, System.Windows.Forms.TreeView treeView)
        {
            // Get a list of the dynamic document types
            List<Cpt> documentTypes = layer.Sz.aib.GetRange(0, layer.Sz.aib.Count);
            // GetRange gives a shallow copy, so sorting here leaves the order of layer.Sz.aib
            // untouched.
            documentTypes.Sort(new Comparison<Cpt>(layer.Sz.cxp));

            string documentTypeIDs = String.Empty;
            // The foreach casts each Cpt to NL, so an entry of another type throws
            // InvalidCastException.
            foreach (NL dbRow in documentTypes)
            {
                // Only editable types in Self mode that equal their own dqo are offered in the
                // tree.
                if (dbRow.Equals(dbRow.dqo) && dbRow.dqj.Data.ble.CanEdit && dbRow.dqj.Data.ble.Mode == Columns.DocumentColumnMode.Self)
                {
                    Int32 rowID = (Int32)dbRow.ID;
                    // Commas go only between IDs, giving e.g. "3,7,12".
                    if (documentTypeIDs.Length > 0) documentTypeIDs += ",";
                    documentTypeIDs += rowID.ToString();
                }
            }

            // populate the control
            documentTypeIDs = "+(" + documentTypeIDs + ")";

            // With no qualifying type the spec is just "+()". With IDs 3 and 7 it is "+(3,7)".
            Cpts.Control.PopulateTreeView(layer, treeView, documentTypeIDs, 0, new Rh(layer.blm));
        }

		/// <summary>
		/// Adds the dynamic document types to the controls dropdown menu.
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="menu"></param>
		/// <param name="isFlatView">True to list only the document's own types.</param>
        internal static void PopulateComboBoxMenu(f layer, ComboBoxMenu menu, Boolean isFlatView)
        {
            // Get a list of the dynamic document types
            List<Cpt> cpts =layer.Sz.aib.GetRange(0, layer.Sz.aib.Count);
            // This list is ordered by layer.Sz.Qs, while the tree view uses cxp.
            cpts.Sort(new Comparison<Cpt>(layer.Sz.Qs));

            // Add the predefined document types
            String sourceIDs = GetCategorizedIDs(cpts, Columns.DocumentColumnMode.Self);
            String parentIDs = GetCategorizedIDs(cpts, Columns.DocumentColumnMode.Parent);
            String ownerIDs = GetCategorizedIDs(cpts, Columns.DocumentColumnMode.OwnerDocument);

            // populate the control
            String documentTypeIDs = String.Empty;
            // Flat view keeps only the Self-mode groups. Otherwise the Parent and Owner groups
            // follow, each split off by a "-" item.
            if (isFlatView)
                documentTypeIDs = "+(" + sourceIDs  + ")";
            else
                documentTypeIDs = "+(" + sourceIDs + ",-,+Parent:(" + parentIDs + "),-,+Owner:(" + ownerIDs + "))";

            Cpts.Control.afz(layer, menu, false, false, false, Utils.DisplayStyle.Name, false, documentTypeIDs, new Rh(layer.bll));
        }

        /// <summary>
        /// Builds the document IDs grouped by category for the given mode.
        /// </summary>
        /// <param name="collection">The Cpts collection.</param>
        /// <param name="mode">The filter mode.</param>
        /// <returns>The document IDs grouped by category.</returns>
        private static String GetCategorizedIDs(List<Cpt> collection, Columns.DocumentColumnMode mode)
        {
            // All seven category groups are always emitted, and an empty one appears as e.g.
            // "+Link()".
            return "+Document(" + GetDocumentTypeIDs(collection, "Document", mode)
                + "),+Attribute(" + GetDocumentTypeIDs(collection, "Attribute", mode)
                + "),+People(" + GetDocumentTypeIDs(collection, "People", mode)
                + "),+Link(" + GetDocumentTypeIDs(collection, "Link", mode)
                + "),+Owner(" + GetDocumentTypeIDs(collection, "Owner", mode)
                + "),+Date/Time(" + GetDocumentTypeIDs(collection, "Date/Time", mode)
                + "),+Misc(" + GetDocumentTypeIDs(collection, "Misc", mode)
                + ")";
        }

        /// <summary>
        /// Populates a comma seperated list of document IDs filtered by container.
        /// </summary>
        /// <param name="collection">The Cpts collection.</param>
        /// <param name="category">The category to filter by.</param>
        /// <param name="mode">The filter mode.</param>
        /// <returns>A comma seperated list of document IDs.</returns>
        private static String GetDocumentTypeIDs (List<Cpt> collection, String category, Columns.DocumentColumnMode mode)
        {
            String ids = String.Empty;
            
            TMDocumentFieldSettings settings;
            foreach (NL cpt in collection)
            {
                settings = cpt.dqj.Data.ble;
                // Menus need only CanView, where the tree needs CanEdit. The category match is
                // exact and case-sensitive.
                if ( settings.CanView && settings.Mode == mode && settings.Category == category)
                {

                    if (ids != String.Empty) ids += ",";
                    ids += ((Int32)cpt.ID).ToString();
                }
            }
            return ids;
        }
    }
}
