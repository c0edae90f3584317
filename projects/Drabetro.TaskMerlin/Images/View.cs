/*
 * Builds one flat string that lists the built-in image ids from Index.Library under named groups,
 * then adds ids for the images held in a TMImages collection. The private ID helper turns each
 * enum member into its integer value as decimal text, and BuildImageIdList joins those values into
 * a fixed layout of group entries and separators. Built-in ids come from the enum's numeric
 * values. User-defined ids are not read from the images at all; they are numbered from 300 by each
 * image's position in ImageFileList. The class has no fields, so calls share no state and can
 * happen in any order, and each call builds the whole string again.
 */
namespace Drabetro.TaskMerlin.Images {
    /// <summary>
    /// Has only static members and no fields, so it is used without creating an instance, and being
    /// internal it is reachable only from this assembly.
    /// </summary>
    internal class View {
        /// <summary>
        /// Casting to int gives the enum member's underlying value, and ToString writes it as
        /// decimal text. The output therefore depends only on how Index.Library is numbered, so
        /// renumbering that enum changes every id this class emits while the group layout stays the
        /// same.
        /// </summary>
        private static string ID(Index.Library imageId) { return ((int)imageId).ToString(); }
        /// <summary>
        /// Returns a comma-separated list of entries. Each entry is either a group, written as +
        /// then its label then a parenthesised, comma-separated id list, or a lone - between
        /// groups. The result begins "+None(n),+People(a,b,...),-,+Objects(...)", where each letter
        /// stands for a number produced by ID. From images only the ImageFileList count is used. If
        /// images or its list is null, reading or enumerating it throws a NullReferenceException
        /// once the built-in part is done.
        /// </summary>
        internal static string BuildImageIdList(TMImages images) {
            // Every group but the last ends with ")," so the next entry can follow directly.
            // Numbers closes with ")" alone, so with no user images the string does not end in a
            // comma. The "-," after People puts a separator entry between People and Objects.
            // Within a group, ids appear in the order they are added here, not in the enum's
            // numeric order, so reordering these additions reorders a group without changing any
            // id.
            string result = "+None(" + ID(Index.Library.Blank) + "),"
                          + "+People(" + ID(Index.Library.Person1) + ","
                                       + ID(Index.Library.Person2) + ","
                                       + ID(Index.Library.Person3) + ","
                                       + ID(Index.Library.Person4) + ","
                                       + ID(Index.Library.Person5) + ","
                                       + ID(Index.Library.Person6) + ","
                                       + ID(Index.Library.Person7) + ","
                                       + ID(Index.Library.Person8) + ","
                                       + ID(Index.Library.Person9) + ","
                                       + ID(Index.Library.Person10) + ","
                                       + ID(Index.Library.Person11) + ","
                                       + ID(Index.Library.Person12) + ","
                                       + ID(Index.Library.Person13) + ","
                                       + ID(Index.Library.Person14) + ","
                                       + ID(Index.Library.Person15) + ","
                                       + ID(Index.Library.Person16) + ","
                                       + ID(Index.Library.Person17) + ","
                                       + ID(Index.Library.Person18) + ","
                                       + ID(Index.Library.Person19) + ","
                                       + ID(Index.Library.Person20) + ","
                                       + ID(Index.Library.Male) + ","
                                       + ID(Index.Library.Female) + ","
                                       + ID(Index.Library.People) + ","
                                       + ID(Index.Library.Silhouette) + ","
                                       + ID(Index.Library.BlueMan) + ","
                                       + ID(Index.Library.DraftsMan) + ","
                                       + ID(Index.Library.Development) + "),"
                          + "-,"
                          + "+Objects(" + ID(Index.Library.Apple) + ","
                                        + ID(Index.Library.Church) + ","
                                        + ID(Index.Library.Cocktail) + ","
                                        + ID(Index.Library.Molecule) + ","
                                        + ID(Index.Library.Dictionary) + ","
                                        + ID(Index.Library.CheckeredFlag) + ","
                                        + ID(Index.Library.Goblet) + ","
                                        + ID(Index.Library.Headphones) + ","
                                        + ID(Index.Library.PowerDrill) + ","
                                        + ID(Index.Library.Radio) + ","
                                        + ID(Index.Library.TennisBall) + ","
                                        + ID(Index.Library.Yinyang) + ","
                                        + ID(Index.Library.Smiley) + ","
                                        + ID(Index.Library.Aristotle) + ","
                                        + ID(Index.Library.PalmTree) + ","
                                        + ID(Index.Library.Sun) + ","
                                        + ID(Index.Library.Snowflake) + ","
                                        + ID(Index.Library.SoccerBall) + ","
                                        + ID(Index.Library.Fractal) + ","
                                        + ID(Index.Library.Tree) + ","
                                        + ID(Index.Library.Moon) + ","
                                        + ID(Index.Library.Cherry) + ","
                                        + ID(Index.Library.Snowman) + ","
                                        + ID(Index.Library.Car) + ","
                                        + ID(Index.Library.Television) + ","
                                        + ID(Index.Library.Gear) + ","
                                        + ID(Index.Library.Knight) + ","
                                        + ID(Index.Library.Penguin) + ","
                                        + ID(Index.Library.Alien) + ","
                                        + ID(Index.Library.Parthenon) + ","
                                        + ID(Index.Library.Diamond) + ","
                                        + ID(Index.Library.Guitar) + ","
                                        + ID(Index.Library.Palette) + ","
                                        + ID(Index.Library.Die) + ","
                                        + ID(Index.Library.Pencil) + ","
                                        + ID(Index.Library.LightBulb) + ","
                                        + ID(Index.Library.OpenBook) + ","
                                        + ID(Index.Library.RedBook) + ","
                                        + ID(Index.Library.MagnifiedBook) + ","
                                        + ID(Index.Library.Flasks) + ","
                                        + ID(Index.Library.Beaker) + ","
                                        + ID(Index.Library.Clock) + ","
                                        + ID(Index.Library.ColoredBlocks) + ","
                                        + ID(Index.Library.Megaphone) + ","
                                        + ID(Index.Library.ShoppingTrolley) + ","
                                        + ID(Index.Library.PenAndPaper) + ","
                                        + ID(Index.Library.CashRegister) + ","
                                        + ID(Index.Library.GreenBug) + ","
                                        + ID(Index.Library.Hand) + ","
                                        + ID(Index.Library.ClockSmall) + ","
                                        + ID(Index.Library.Scroll) + ","
                                        + ID(Index.Library.Weight) + ","
                                        + ID(Index.Library.World) + ","
                                        + ID(Index.Library.Box) + ","
                                        + ID(Index.Library.BeakerSmall) + ","
                                        + ID(Index.Library.DigitalTimer) + ","
                                        + ID(Index.Library.MagnifyingGlass) + ","
                                        + ID(Index.Library.Objects) + ","
                                        + ID(Index.Library.Ruler) + ","
                                        + ID(Index.Library.Cog) + ","
                                        + ID(Index.Library.WhiteEnvelope) + ","
                                        + ID(Index.Library.PC) + ","
                                        + ID(Index.Library.Telephone) + ","
                                        + ID(Index.Library.OrangeEMail) + ","
                                        + ID(Index.Library.Link) + ","
                                        + ID(Index.Library.Cogs) + ","
                                        + ID(Index.Library.Computer) + ","
                                        + ID(Index.Library.Home) + ","
                                        + ID(Index.Library.Office) + ","
                                        + ID(Index.Library.Feet) + ","
                                        + ID(Index.Library.Board) + ","
                                        + ID(Index.Library.Printer) + ","
                                        + ID(Index.Library.Thread) + ","
                                        + ID(Index.Library.Webcam) + ","
                                        + ID(Index.Library.Wrench) + ","
                                        + ID(Index.Library.Calculator) + ","
                                        + ID(Index.Library.CD) + ","
                                        + ID(Index.Library.Certificate) + ","
                                        + ID(Index.Library.Earth) + ","
                                        + ID(Index.Library.HardDisk) + ","
                                        + ID(Index.Library.Hourglass) + ","
                                        + ID(Index.Library.Heart) + ","
                                        + ID(Index.Library.MobilePhone) + ","
                                        + ID(Index.Library.Movie) + ","
                                        + ID(Index.Library.Signpost) + ","
                                        + ID(Index.Library.Gauge) + ","
                                        + ID(Index.Library.Outbox) + ","
                                        + ID(Index.Library.Diary) + ","
                                        + ID(Index.Library.Money) + ","
                                        + ID(Index.Library.Target) + "),"
                          + "+Symbols(" + ID(Index.Library.Task) + ","
                                        + ID(Index.Library.FileFolder) + ","
                                        + ID(Index.Library.Inbox) + ","
                                        + ID(Index.Library.ProjectsFolder) + ","
                                        + ID(Index.Library.Project) + ","
                                        + ID(Index.Library.Windows) + ","
                                        + ID(Index.Library.InformationQuote) + ","
                                        + ID(Index.Library.MultipleSheets) + ","
                                        + ID(Index.Library.BarGraph) + ","
                                        + ID(Index.Library.BarGraphSheet) + ","
                                        + ID(Index.Library.Reminders) + ","
                                        + ID(Index.Library.Search) + ","
                                        + ID(Index.Library.Calendar1) + ","
                                        + ID(Index.Library.Calendar7) + ","
                                        + ID(Index.Library.Calendar12) + ","
                                        + ID(Index.Library.Calendar31) + ","
                                        + ID(Index.Library.Calendar52) + ","
                                        + ID(Index.Library.GenericFilter) + ","
                                        + ID(Index.Library.ColoredList) + ","
                                        + ID(Index.Library.YellowTag) + ","
                                        + ID(Index.Library.QuoteBubble) + ","
                                        + ID(Index.Library.Thought) + ","
                                        + ID(Index.Library.GreenPlus) + ","
                                        + ID(Index.Library.Recur) + ","
                                        + ID(Index.Library.Repeat) + ","
                                        + ID(Index.Library.Lightning) + ","
                                        + ID(Index.Library.Form) + ","
                                        + ID(Index.Library.Plain) + ","
                                        + ID(Index.Library.Barcode) + ","
                                        + ID(Index.Library.RedArrow) + ","
                                        + ID(Index.Library.RedCross) + ","
                                        + ID(Index.Library.LineGraph) + ","
                                        + ID(Index.Library.Ledger) + ","
                                        + ID(Index.Library.Warning) + ","
                                        + ID(Index.Library.Schema) + ","
                                        + ID(Index.Library.Online) + ","
                                        + ID(Index.Library.List) + ","
                                        + ID(Index.Library.TickOrange) + ","
                                        + ID(Index.Library.TickRed) + ","
                                        + ID(Index.Library.TickGreen) + ","
                                        + ID(Index.Library.TickBlue) + ","
                                        + ID(Index.Library.CheckGreenCircle) + ","
                                        + ID(Index.Library.CheckCircle) + ","
                                        + ID(Index.Library.CheckedBox) + ","
                                        + ID(Index.Library.CheckGreen) + ","
                                        + ID(Index.Library.CheckBlue) + ","
                                        + ID(Index.Library.QuestionMark) + ","
                                        + ID(Index.Library.LargeQuestionMark) + ","
                                        + ID(Index.Library.GreenQuestionMark) + ","
                                        + ID(Index.Library.BlueQuestionMark) + ","
                                        + ID(Index.Library.PurpleQuestionMark) + ","
                                        + ID(Index.Library.OrangeQuestionMark) + ","
                                        + ID(Index.Library.RedQuestionMark) + ","
                                        + ID(Index.Library.Highest) + ","
                                        + ID(Index.Library.High) + ","
                                        + ID(Index.Library.Medium) + ","
                                        + ID(Index.Library.Low) + ","
                                        + ID(Index.Library.Lowest) + ","
                                        + ID(Index.Library.Trivial) + ","
                                        + ID(Index.Library.Minor) + ","
                                        + ID(Index.Library.Moderate) + ","
                                        + ID(Index.Library.Major) + ","
                                        + ID(Index.Library.Critical) + ","
                                        + ID(Index.Library.Extreme) + "),"
                          + "+Sets(" + ID(Index.Library.TicketBlue) + ","
                                     + ID(Index.Library.TicketGray) + ","
                                     + ID(Index.Library.TicketGreen) + ","
                                     + ID(Index.Library.TicketOrange) + ","
                                     + ID(Index.Library.TicketPink) + ","
                                     + ID(Index.Library.TicketPurple) + ","
                                     + ID(Index.Library.TicketRed) + ","
                                     + ID(Index.Library.TicketYellow) + ","
                                     + ID(Index.Library.DotBlue) + ","
                                     + ID(Index.Library.DotGray) + ","
                                     + ID(Index.Library.DotGreen) + ","
                                     + ID(Index.Library.DotOrange) + ","
                                     + ID(Index.Library.DotPink) + ","
                                     + ID(Index.Library.DotPurple) + ","
                                     + ID(Index.Library.DotRed) + ","
                                     + ID(Index.Library.DotYellow) + ","
                                     + ID(Index.Library.StarBlue) + ","
                                     + ID(Index.Library.StarGray) + ","
                                     + ID(Index.Library.StarGreen) + ","
                                     + ID(Index.Library.StarOrange) + ","
                                     + ID(Index.Library.StarPink) + ","
                                     + ID(Index.Library.StarPurple) + ","
                                     + ID(Index.Library.StarRed) + ","
                                     + ID(Index.Library.StarYellow) + "),"
                          + "+Numbers(" + ID(Index.Library.Number0) + ","
                                        + ID(Index.Library.Number1) + ","
                                        + ID(Index.Library.Number2) + ","
                                        + ID(Index.Library.Number3) + ","
                                        + ID(Index.Library.Number4) + ","
                                        + ID(Index.Library.Number5) + ","
                                        + ID(Index.Library.Number6) + ","
                                        + ID(Index.Library.Number7) + ","
                                        + ID(Index.Library.Number8) + ","
                                        + ID(Index.Library.Number9) + ","
                                        + ID(Index.Library.Number10) + ")";
            // User defined
            string userDefined = string.Empty;
            // Numbering starts at 300 and rises by one per image. If any Index.Library value were
            // 300 or more, the same number would appear both in a built-in group and under User
            // Defined, and the two images could not be told apart by id.
            int i = 300;
            // Only each entry's position matters. The first image gets 300, the second 301, and so
            // on, so removing or reordering an image in ImageFileList shifts the id of every image
            // after it.
            foreach (ImageFile imageFile in images.ImageFileList) {
                // The comma goes before every id except the first. Three images give
                // "300,301,302", with no leading or trailing comma.
                if (userDefined != string.Empty)
                    userDefined += ",";
                // The id written is the running counter, so it matches the image's zero-based
                // index in ImageFileList plus 300.
                userDefined += i.ToString();
                // Incremented after each use, so after the loop i equals 300 plus the number of
                // images. With three images it ends at 303, one past the last id written.
                i++;
            }
            // An empty ImageFileList leaves userDefined empty. In that case neither a separator
            // nor a User Defined group is added, rather than an empty "+User Defined()" entry.
            // Otherwise the leading comma joins this part to the closing parenthesis of Numbers,
            // and the - adds a separator before the new group. With three images the result ends
            // in "+Numbers(...),-,+User Defined(300,301,302)".
            if (userDefined != string.Empty)
                result += ",-,+User Defined(" + userDefined + ")";
            // Returned as built and not stored anywhere, so each call reflects the ImageFileList
            // count at the moment of the call. A later call after images are added or removed
            // yields a longer or shorter User Defined group, with ids always counted from 300
            // again.
            return result;
        }
    } // class View
} // namespace
