/*
 * Builds one string that lists image IDs grouped under named headings: fixed groups drawn from the
 * HA enumeration, then an optional group for user-supplied images. ID turns each enumeration
 * member into its integer text, and GetImageItemList joins those into "+Heading(id,id,...)"
 * entries separated by commas, with lone "-" entries between some groups. The only thing read from
 * the TMImages argument is how many entries its ImageFileList holds; the files themselves are not
 * inspected. Nothing is cached, so each call rebuilds the whole string.
 */
using System;
using HA = Drabetro.TaskMerlin.Images.Index.HA;

namespace Drabetro.TaskMerlin.Images {
    internal class View {
        /// <summary>
        /// Formats the member's underlying integer in decimal, so the text follows HA's numeric
        /// values: renumbering a member in HA changes its ID in the list.
        /// </summary>
        private static string ID(HA item) {
            return ((int)item).ToString();
        }
        /// <summary>
        /// Returns the fixed groups, plus a user-defined group only when imageList has files;
        /// imageList must not be null, since its ImageFileList is enumerated.
        /// </summary>
        internal static string GetImageItemList(TMImages imageList) {
            // Group order is None, People, Objects, Symbols, Sets, Numbers; within each group IDs
            // appear in the order written here, not sorted by value, and a lone "-" entry
            // separates People from Objects.
            string strItemList = "+None(" + ID(HA.Blank) + "),+People(" + ID(HA.Person1) + "," + ID(HA.Person2) + "," + ID(HA.Person3) + "," +
                ID(HA.Person4) + "," + ID(HA.Person5) + "," + ID(HA.Person6) + "," + ID(HA.Person7) + "," + ID(HA.Person8) + "," +
                ID(HA.Person9) + "," + ID(HA.Person10) + "," + ID(HA.Person11) + "," + ID(HA.Person12) + "," + ID(HA.Person13) + "," +
                ID(HA.Person14) + "," + ID(HA.Person15) + "," + ID(HA.Person16) + "," + ID(HA.Person17) + "," + ID(HA.Person18) + "," +
                ID(HA.Person19) + "," + ID(HA.Person20) + "," + ID(HA.Male) + "," + ID(HA.Female) + "," + ID(HA.People) + "," +
                ID(HA.Person21) + "," + ID(HA.Person22) + "," + ID(HA.Person23) + "," + ID(HA.Development) + "),-,+Objects(" +
                ID(HA.Object1) + "," + ID(HA.Object2) + "," + ID(HA.Object3) + "," + ID(HA.Object4) + "," + ID(HA.Object5) + "," +
                ID(HA.Object6) + "," + ID(HA.Object7) + "," + ID(HA.Object8) + "," + ID(HA.Object9) + "," + ID(HA.Object10) + "," +
                ID(HA.Object11) + "," + ID(HA.Object12) + "," + ID(HA.Object13) + "," + ID(HA.Object14) + "," + ID(HA.Object15) + "," +
                ID(HA.Object16) + "," + ID(HA.Object17) + "," + ID(HA.Object18) + "," + ID(HA.Object19) + "," + ID(HA.Object20) + "," +
                ID(HA.Object21) + "," + ID(HA.Object22) + "," + ID(HA.Object23) + "," + ID(HA.Object24) + "," + ID(HA.Object25) + "," +
                ID(HA.Object26) + "," + ID(HA.Object27) + "," + ID(HA.Object28) + "," + ID(HA.Object29) + "," + ID(HA.Object30) + "," +
                ID(HA.Object31) + "," + ID(HA.Object32) + "," + ID(HA.Object33) + "," + ID(HA.Object34) + "," + ID(HA.Object35) + "," +
                ID(HA.Object36) + "," + ID(HA.Object37) + "," + ID(HA.Object38) + "," + ID(HA.Object39) + "," + ID(HA.Object40) + "," +
                ID(HA.Object41) + "," + ID(HA.Clock) + "," + ID(HA.Object42) + "," + ID(HA.Object43) + "," + ID(HA.Object44) + "," +
                ID(HA.Object45) + "," + ID(HA.Object46) + "," + ID(HA.Object47) + "," + ID(HA.Object48) + "," + ID(HA.Object49) + "," +
                ID(HA.Object50) + "," + ID(HA.Object51) + "," + ID(HA.Object52) + "," + ID(HA.Box) + "," + ID(HA.Object53) + "," +
                ID(HA.Object54) + "," + ID(HA.Object55) + "," + ID(HA.Object56) + "," + ID(HA.Object57) + "," + ID(HA.Object58) + "," +
                ID(HA.Object59) + "," + ID(HA.PC) + "," + ID(HA.Object60) + "," + ID(HA.Object61) + "," + ID(HA.Link) + "," +
                ID(HA.Object62) + "," + ID(HA.Object63) + "," + ID(HA.Object64) + "," + ID(HA.Object65) + "," + ID(HA.Object66) + "," +
                ID(HA.Object67) + "," + ID(HA.Object68) + "," + ID(HA.Thread) + "," + ID(HA.Object69) + "," + ID(HA.Object70) + "," +
                ID(HA.Object71) + "," + ID(HA.CD) + "," + ID(HA.Object72) + "," + ID(HA.Object73) + "," + ID(HA.Object74) + "," +
                ID(HA.Object75) + "," + ID(HA.Object76) + "," + ID(HA.Object77) + "," + ID(HA.Object78) + "," + ID(HA.Object79) + "," +
                ID(HA.Object80) + "," + ID(HA.Object81) + "," + ID(HA.Object82) + "," + ID(HA.Object83) + "," + ID(HA.Object84) + "),+Symbols(" +
                ID(HA.Task) + "," + ID(HA.FileFolder) + "," + ID(HA.Symbol1) + "," + ID(HA.Symbol2) + "," + ID(HA.Project) + "," +
                ID(HA.Symbol3) + "," + ID(HA.Symbol4) + "," + ID(HA.Symbol5) + "," + ID(HA.Symbol6) + "," + ID(HA.Symbol7) + "," +
                ID(HA.Reminders) + "," + ID(HA.Search) + "," + ID(HA.Symbol8) + "," + ID(HA.GenericFilter) + "," + ID(HA.Symbol9) + "," +
                ID(HA.Symbol10) + "," + ID(HA.Symbol11) + "," + ID(HA.Symbol12) + "," + ID(HA.Symbol13) + "," + ID(HA.Symbol14) + "," +
                ID(HA.Form) + "," + ID(HA.Symbol15) + "," + ID(HA.Symbol16) + "," + ID(HA.Symbol17) + "," + ID(HA.Symbol18) + "," +
                ID(HA.Symbol19) + "," + ID(HA.Symbol20) + "," + ID(HA.Warning) + "," + ID(HA.Symbol21) + "," + ID(HA.Symbol22) + "," +
                ID(HA.Symbol23) + "," + ID(HA.Symbol24) + "," + ID(HA.Symbol25) + "," + ID(HA.Symbol26) + "," + ID(HA.Symbol27) + "," +
                ID(HA.Symbol28) + "," + ID(HA.Symbol29) + "," + ID(HA.Symbol30) + "," + ID(HA.Symbol31) + "," + ID(HA.Symbol32) + "," +
                ID(HA.Symbol33) + "," + ID(HA.Symbol34) + "," + ID(HA.Symbol35) + "," + ID(HA.Symbol36) + "," + ID(HA.Symbol37) + "," +
                ID(HA.Symbol38) + "," + ID(HA.Symbol39) + "," + ID(HA.Symbol40) + "," + ID(HA.Minor) + "," + ID(HA.Symbol41) + "," +
                ID(HA.Major) + "," + ID(HA.Symbol42) + "," + ID(HA.Symbol43) + "),+Sets(" +
                ID(HA.Set1) + "," + ID(HA.Set2) + "," + ID(HA.Set3) + "," + ID(HA.Set4) + "," + ID(HA.Set5) + "," + ID(HA.Set6) + "," +
                ID(HA.Set7) + "," + ID(HA.Set8) + "," + ID(HA.Set9) + "," + ID(HA.Set10) + "," + ID(HA.Set11) + "," + ID(HA.Set12) + "," +
                ID(HA.Set13) + "," + ID(HA.Set14) + "," + ID(HA.Set15) + "," + ID(HA.Set16) + "," + ID(HA.Set17) + "," + ID(HA.Set18) + "," +
                ID(HA.Set19) + "," + ID(HA.Set20) + "," + ID(HA.Set21) + "," + ID(HA.Set22) + "," + ID(HA.Set23) + "," + ID(HA.Set24) + "),+Numbers(" +
                ID(HA.Number1) + "," + ID(HA.Number2) + "," + ID(HA.Number3) + "," + ID(HA.Number4) + "," + ID(HA.Number5) + "," +
                ID(HA.Number6) + "," + ID(HA.Number7) + "," + ID(HA.Number8) + "," + ID(HA.Number9) + "," + ID(HA.Number10) + "," +
                ID(HA.Number11) + ")";

            // Kept separate so the user-defined heading can be left out entirely when there are no
            // image files.
            string strUserDefinedList = string.Empty;
            // User-defined IDs are numbered consecutively from 300 in list order: with three files
            // they are 300, 301 and 302.
            int index = 300;
            foreach (ImageFile imageFile in imageList.ImageFileList) {
                // A comma goes before every ID except the first, so the inner list never starts or
                // ends with a separator.
                if (strUserDefinedList != string.Empty) {
                    strUserDefinedList += ",";
                }
                strUserDefinedList += index.ToString();
                index++;
            }

            // With two files the result ends in ",-,+User Defined(300,301)"; with none the
            // built-in string is returned unchanged.
            if (strUserDefinedList != string.Empty) {
                strItemList += ",-,+User Defined(" + strUserDefinedList + ")";
            }

            return strItemList;
        }
    }
}
