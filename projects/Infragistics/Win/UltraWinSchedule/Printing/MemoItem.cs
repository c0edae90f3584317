/*
 * Holds the text of one appointment's memo fields along with the height reserved for each field,
 * the title height, the label column width and a total height. Nothing here computes a value: the
 * strings and sizes start as null or zero and are filled in by layout code. MemoItemUIElement
 * reads them when positioning its children. It skips any row whose height is not positive, uses
 * OwnerName as the title text, and places each value to the right of the label column.
 */
namespace Infragistics.Win.UltraWinSchedule.Printing
{
	/// <summary>
	/// Module intended to hold the activity fields
	/// </summary>
	internal class MemoItem
	{
	#region Private Data Members

		private PrintManager printManager;
	    private Appointment appointment;
		private string ownerName;
		private string subject;
		private string location;
		private string start;
		private string end;
		private string recurrence;
		private string recurrencePattern;
		private string description;
            
            /// <summary>
            /// When positive, the title shows OwnerName across the full width, and the next row
            /// starts 15 units below the title.
            /// </summary>
            private int titleHeight;
            /// <summary>
            /// Zero hides the subject row. After the subject and location rows, a 15-unit gap
            /// follows if either row is shown. Start and End, and the two recurrence rows, are
            /// grouped the same way.
            /// </summary>
            private int subjectHeight;
            private int locationHeight;
            private int startHeight;
            private int endHeight;
            private int recurrenceHeight;
            private int recurrencePatternHeight;
            /// <summary>
            /// The description has no label and spans the full width. It is placed last, so nothing
            /// is positioned below it.
            /// </summary>
            private int descriptionHeight;
            /// <summary>
            /// Values start 5 units to the right of the label column and get the remaining width.
            /// For example, a 300-wide area with a 60-wide label column leaves 235 for values.
            /// </summary>
            private int labelColumnWidth;

		/// <summary>
		/// Stored exactly as assigned. It is not summed here from the title and field heights.
		/// </summary>
		private int totalHeight;

	#endregion

	#region Constructor

		internal MemoItem( Appointment appointment, PrintManager printManager )
		{
			this.appointment = appointment;
			this.printManager = printManager;
		}
	#endregion

	#region Properties

		#region Appointment

		internal Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}

		#endregion

		#region Description
		internal string Description
		{
			get { return this.description; }
			set { this.description = value;}
		}
		#endregion

        #region Title
            
            internal int TitleHeight
            {
                get { return this.titleHeight; }
                set { this.titleHeight = value; }
            }

        #endregion
		
		#region OwnerName
		internal string OwnerName
		{
			get { return this.ownerName; }
			set { this.ownerName = value;}
		}
		#endregion
        #region Subject

            internal int SubjectHeight
            {
                get { return this.subjectHeight; }
                set { this.subjectHeight = value; }
            }
		
		internal string Subject
		{
			get { return this.subject; }
			set { this.subject = value;}
		}
        #endregion

        #region Location

            internal int LocationHeight
            {
                get { return this.locationHeight; }
                set { this.locationHeight = value; }
            }
		
		internal string Location
		{
			get { return this.location; }
			set { this.location = value;}
		}
		#endregion

        #region Start

            internal int StartHeight
            {
                get { return this.startHeight; }
                set { this.startHeight = value; }
            }
		
		internal string Start
		{
			get { return this.start; }
			set { this.start = value;}
		}
		#endregion

        #region End

            internal int EndHeight
            {
                get { return this.endHeight; }
                set { this.endHeight = value; }
            }
		
		internal string End
		{
			get { return this.end; }
			set { this.end = value;}
		}
		#endregion

        #region Recurrence

            internal int RecurrenceHeight
            {
                get { return this.recurrenceHeight; }
                set { this.recurrenceHeight = value; }
            }
		
		internal string Recurrence
		{
			get { return this.recurrence; }
			set { this.recurrence = value;}
		}
		#endregion

        #region Recurrence Pattern

            internal int RecurrencePatternHeight
            {
                get { return this.recurrencePatternHeight; }
                set { this.recurrencePatternHeight = value; }
            }
		
		internal string RecurrencePattern
		{
			get { return this.recurrencePattern; }
			set { this.recurrencePattern = value;}
		}

        #endregion

            #region Description Height

            internal int DescriptionHeight
            {
                get { return this.descriptionHeight; }
                set { this.descriptionHeight = value; }
            }

            #endregion

            #region Label Column Width

            internal int LabelColumnWidth
            {
                get { return this.labelColumnWidth; }
                set { this.labelColumnWidth = value; }
            }

            #endregion

		#region TotalHeight
            
            internal int TotalHeight
		{
			get { return this.totalHeight; }
			set { this.totalHeight = value;}
		}

		#endregion

	#endregion

	}
}
