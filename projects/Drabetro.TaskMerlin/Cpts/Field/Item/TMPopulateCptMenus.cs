/*
 * Builds filter strings that choose which item field components appear in a combo-box menu or a
 * tree view, then hands each string to the general Cpts.Control populate methods. Both entry
 * points copy the layer root's children and sort the copy. For the menu, BuildModeFilter groups
 * the children by mode (Self, Parent, Owner) into labelled category groups, and BuildCategoryIDs
 * fills each group with the IDs of filterable children. The tree view instead uses one flat list
 * of editable self-mode IDs. Nothing is kept between calls; every string is rebuilt from the layer
 * each time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Cpts.Field.Item
{
    using Riverview;
    using Columns;
    using Utils;

    // *****************************************************
    public class
    Control
    // *****************************************************
    {
        /// <summary>
        /// With selfOnly set, the filter holds only the Self groups; otherwise the Parent and Owner
        /// groups follow them in one outer group.
        /// </summary>
        public static void
        PopulateComboBoxMenu(
            ItemFieldCptLayer   layer,
            ComboBoxMenu        cbMenu,
            bool                selfOnly
        )
        {
            List<Cpt>       sortedChildCpts;
            string          selfCategoryIDs;
            string          parentCategoryIDs;
            string          ownerCategoryIDs;

            string          filterString;
            bool            disableCptSelection;
            bool            enableMultipleSelection;
            bool            enableSelectThisRef;
            DisplayStyle    displayStyle;
            bool            clickOnHeader;

            // GetRange returns a new list, so sorting it leaves the order of the root's own child
            // list untouched.
            sortedChildCpts =
               ((List<Cpt>)layer.Root.ChildList).GetRange(
                   0, ((List<Cpt>)layer.Root.ChildList).Count);
            // The sort order decides the order of IDs inside every group, because BuildCategoryIDs
            // walks this list from start to end.
            sortedChildCpts.Sort(layer.Root.CompareHeaderName);

            // All three mode strings come from the same sorted list and differ only in which mode
            // a child's settings must match.
            selfCategoryIDs = BuildModeFilter(sortedChildCpts, ItemColumnMode.Self);
            parentCategoryIDs = BuildModeFilter(sortedChildCpts, ItemColumnMode.Parent);
            ownerCategoryIDs = BuildModeFilter(sortedChildCpts, ItemColumnMode.Owner);

            filterString = string.Empty;
            if (selfOnly)
            {
                // For example, a Self string S gives the filter "+(S)".
                filterString = "+(" + selfCategoryIDs + ")";
            }
            else
            {
                    // The shape is "+(S,-,+Parent:(P),-,+Owner:(O))", where S, P and O are the
                    // three mode strings; a mode with no matching fields still keeps its labelled
                    // groups.
                    filterString =				"+("
                                 + 					selfCategoryIDs
                                 + 					",-,"
                                 + 					"+Parent:("
                                 + 						parentCategoryIDs
                                 + 					"),-,"
                                 + 					"+Owner:("
                                 + 						ownerCategoryIDs
                                 + 					")"
                                 + 				")";
            }

            // The menu is fixed to single selection, with no "select this" entry, no header
            // clicking and full-path display.
            disableCptSelection = false;
            enableMultipleSelection = false;
            enableSelectThisRef = false;
            displayStyle = DisplayStyle.FullPath;
            clickOnHeader = false;

            // The layer's HeaderName is passed as the last argument.
            Drabetro.TaskMerlin.Cpts.Control.PopulateComboBoxMenu(
                layer,
                cbMenu,
                disableCptSelection,
                enableMultipleSelection,
                enableSelectThisRef,
                displayStyle,
                clickOnHeader,
                filterString,
                layer.HeaderName
            );
        }

        // *******************************************************
        private static string
        BuildModeFilter(List<Cpt> sortedChildCpts, ItemColumnMode mode)
        // *******************************************************
        {
            // The label stays empty for Self and for any mode other than Parent or Owner, so Self
            // groups read "+Item(" while Parent groups read "+Parent:Item(".
            string      modeLabel = string.Empty;

            if (mode == ItemColumnMode.Parent)
            {
                modeLabel = "Parent:";
            }
            else if (mode == ItemColumnMode.Owner)
            {
                modeLabel = "Owner:";
            }

            // Every category group is written even when it has no IDs. For example, in Parent mode
            // with Identification IDs 3 and 7 and General ID 5, the first group is
            // "+Parent:Item(+Parent:ID(3,7),-,5)", and an empty time category gives
            // ",+Parent:Time()". The Date group holds the Date IDs followed by a nested "Date and
            // Time" group.
            string      result =
                          string.Empty
                        + 				"+" + modeLabel + "Item("
                        + 					"+" + modeLabel + "ID(" + BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.Identification, mode) + ")"
                        + 					",-,"
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.General, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Attribute("
                        + 					"+" + modeLabel + "ID(" + BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.AIdent, mode) + ")"
                        + 					",-,"
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.AGen, mode)
                        + 				")"
                        + 				",+" + modeLabel + "People("
                        + 					"+" + modeLabel + "ID(" + BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.RIdent, mode) + ")"
                        + 					",-,"
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.RGen, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Link("
                        + 					"+" + modeLabel + "ID(" + BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.LIdent, mode) + ")"
                        + 					",-,"
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.LGen, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Owner("
                        + 					"+" + modeLabel + "ID(" + BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.OIdent, mode) + ")"
                        + 					",-,"
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.OGen, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Date("
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.Date, mode)
                        + 					",-,"
                        + 					"+" + modeLabel + "Date and Time("
                        + 						BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.DTime, mode)
                        + 					")"
                        + 				")"
                        + 				",+" + modeLabel + "Time("
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.Time, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Value("
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.Value, mode)
                        + 				")"
                        + 				",+" + modeLabel + "Misc("
                        + 					BuildCategoryIDs(sortedChildCpts, ItemColumnCategory.Extra, mode)
                        + 				")"
            ;

            return result;
        }

        // *******************************************************
        private static string
        BuildCategoryIDs(List<Cpt> sortedChildCpts, ItemColumnCategory category, ItemColumnMode mode)
        // *******************************************************
        {
            // Returns a comma-separated list of the IDs of children that can be filtered and match
            // both the mode and the category, in list order; for example, matching children 4 and
            // 9 give "4,9". It returns an empty string when nothing matches.
            string          result = string.Empty;

            TMItemFieldSettings   itemFieldSetting;

            // The foreach casts each Cpt to ItemFieldCpt, so the list must hold only that type.
            foreach (ItemFieldCpt childCpt in sortedChildCpts)
            {
                itemFieldSetting = childCpt.DBRow.Data.TMField;
                if (itemFieldSetting.CanFilter && (itemFieldSetting.Mode == mode) && (itemFieldSetting.Category == category))
                {
                    // A comma goes only between IDs, never before the first one.
                    if (result != string.Empty)
                    {
                        result += ",";
                    }
                    result += childCpt.ID.ToString();
                }
            }

            return result;
        }

        // ** TreeView *************************************************
        public static void
        PopulateTreeView(
            ItemFieldCptLayer   layer,
            TreeView            treeView
        )
        {
            // The tree view filter is one flat "+(...)" group with no categories.
            List<Cpt>       sortedChildCpts;
            string          filterString;
            int             cptID;

            sortedChildCpts =
               ((List<Cpt>)layer.Root.ChildList).GetRange(
                   0, ((List<Cpt>)layer.Root.ChildList).Count);
            // This list is sorted with CompareNameCptHeaderName, not with the header-name comparer
            // the menu uses.
            sortedChildCpts.Sort(layer.Root.CompareNameCptHeaderName);

            filterString = string.Empty;
            foreach (ItemFieldCpt child in sortedChildCpts)
            {
                // A child is included only when it is its own permission field, can be edited and
                // is in Self mode.
                if ((child.Equals(child.PermissionFieldCpt))
                    && child.DBRow.Data.TMField.CanEdit
                    && (child.DBRow.Data.TMField.Mode == ItemColumnMode.Self))
                {
                    cptID = (int)child.ID;
                    if (filterString.Length > 0)
                    {
                        filterString += ",";
                    }
                    filterString += cptID.ToString();
                }
            }

            // For example, IDs 2 and 8 give "+(2,8)"; with no match the result is "+()".
            filterString = "+(" + filterString + ")";

            Drabetro.TaskMerlin.Cpts.Control.PopulateTreeView(
                layer,
                treeView,
                filterString,
                0,
                null,
                layer.NameCptHeaderName
            );
        }
    }
}
