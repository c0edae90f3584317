/*
 * Wraps one item row of the typed dataset and exposes its stored columns, its extra joined or
 * computed columns and a flags bit field as typed properties. Nullable properties turn DBNull into
 * null and back. Many setters compare before writing, so an unchanged value leaves the row
 * untouched. Content compresses text that holds an RTF picture marker, keeps the plain text in a
 * per-row cache and reports each compression phase through the owning table. Date setters keep
 * matching short-date columns that hold only the date part, and the due date also refreshes an
 * overdue-by day count that the table can update again through the internal refresh methods.
 */
using System;

using System.Data;

using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;

using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Item-specific row over the shared base row. It narrows the base's table, row and component
	/// accessors to the item types and maps the generic ID, ParentID and Name members onto item
	/// columns.
	/// </summary>
	public class DBItemRow : DBCptRow
	{		
		/// <summary>
		/// Helper created in the constructor with a back-reference to this row. Dispose sets it to
		/// null, so it cannot be used after disposal.
		/// </summary>
		public DBItemRowData Data;

		#region Class Events - Housekeeping
		//==========================================================================================
		internal DBItemRow(DBItemTable table, DSDatabase.ItemRow row) : base (table, row)
		{
			// Passing this during construction means the helper gets the row before any of its
			// properties have been used.
			Data = new DBItemRowData(this);
		}

		/// <summary>
		/// Managed references are released only on an explicit dispose, not from a finalizer. Base
		/// cleanup runs last either way.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Data = null;
			}
			base.Dispose (disposing);
		}
		//==========================================================================================
		#endregion

		#region Properties (Row)
		//==========================================================================================
		public new DBItemTable Table
		{
			get
			{
				// Hides the base Table with the item table type. The cast is valid because the
				// constructor takes a DBItemTable.
				return (DBItemTable)_Table;
			}
		}

		/// <summary>
		/// Typed view of the base row. Nearly every property in this class reads or writes through
		/// it.
		/// </summary>
		public new DSDatabase.ItemRow DSRow
		{
			get
			{
				return (DSDatabase.ItemRow)_DSRow;
			}
		}

		/// <summary>
		/// Typed view of the base's fresh row. The Fresh stamp properties and FailureMessage read
		/// it to compare against or report on the latest stored state.
		/// </summary>
		internal new DSDatabase.ItemRow FreshDSRow
		{
			get
			{
				return (DSDatabase.ItemRow)_DSFreshRow;
			}
		}
		//==========================================================================================
		public override int ID
		{
			get
			{
				// The generic key used by the base maps onto the item's own key column, so setting
				// ID changes ItemID.
				return ItemID;
			}
			set
			{
				ItemID = value;
			}
		}

		public override int ParentID
		{
			get
			{
				return ParentItemID;
			}
			set
			{
				ParentItemID = value;
			}
		}

		public override string Name
		{
			get
			{
				// The generic display name is the item's summary text, so tree or list code that
				// sets Name rewrites Summary.
				return Summary;
			}
			set
			{
				Summary = value;
			}
		}

		public override int ImageID
		{
			get
			{
				return ItemTypeImageID;
			}
			set
			{
				// The image comes from a joined item-type column, so the setter always throws. To
				// change the icon, change the item type instead.
				throw new Exception("Can only set Item ImageID via Attributes");
			}
		}
		//==========================================================================================
		public int ItemID
		{
			get
			{
				return DSRow.ItemID;
			}
			set
			{
				DSRow.ItemID = value;
			}
		}

		public int ItemTypeID
		{
			get
			{
				return DSRow.ItemTypeID;
			}
			set
			{
				DSRow.ItemTypeID = value;
			}
		}

		public int ParentItemID
		{
			get
			{
				return DSRow.ParentItemID;
			}
			set
			{
				DSRow.ParentItemID = value;
			}
		}

		public int LinkedToItemID
		{
			get
			{
				return DSRow.LinkedToItemID;
			}
			set
			{
				DSRow.LinkedToItemID = value;
			}
		}

		public bool IsOwnerItem
		{
			get
			{
				return DSRow.IsOwnerItem;
			}
			set
			{
				DSRow.IsOwnerItem = value;
			}
		}

		public int ForeColor
		{
			get
			{
				return DSRow.ForeColor;
			}
			set
			{
				// Writes only on change, so setting the same colour again causes no column write
				// and raises no change events for it.
				if (DSRow.ForeColor != value)
					DSRow.ForeColor = value;
			}
		}

		public int BackColor
		{
			get
			{
				return DSRow.BackColor;
			}
			set
			{
				if (DSRow.BackColor != value)
					DSRow.BackColor = value;
			}
		}

		public int ChildForeColor
		{
			get
			{
				return DSRow.ChildForeColor;
			}
			set
			{
				if (DSRow.ChildForeColor != value)
					DSRow.ChildForeColor = value;
			}
		}

		public int ChildBackColor
		{
			get
			{
				return DSRow.ChildBackColor;
			}
			set
			{
				if (DSRow.ChildBackColor != value)
					DSRow.ChildBackColor = value;
			}
		}

		public bool Folder
		{
			get
			{
				return DSRow.Folder;
			}
			set
			{
				DSRow.Folder = value;
			}
		}

		public int DefaultOrder
		{
			get
			{
				return DSRow.DefaultOrder;
			}
			set
			{
				DSRow.DefaultOrder = value;
			}
		}

		public string Summary
		{
			get
			{
				return DSRow.Summary;
			}
			set
			{
				DSRow.Summary = value;
			}		
		}
		//==========================================================================================
		private bool contentCached = false;
		/// <summary>
		/// Plain text of compressed content, valid only while contentCached is true. Content and
		/// ContentCached keep the two fields in step.
		/// </summary>
		private string cachedContent = null;
		/// <summary>
		/// Setting this to false also drops the cached string, so a later Content read must
		/// decompress the row again.
		/// </summary>
		internal bool ContentCached
		{
			get {return contentCached;}
			set {
				if (!value)
					cachedContent = null;
				contentCached = value;
			}
		}

		private bool ContainsPicture(string text)
		{
			// Tests for the RTF picture control word. Only content with an embedded picture gets
			// compressed. A null argument throws from IndexOf.
			bool containsPicture = !(text.IndexOf(@"\pict") == -1);
			
			return containsPicture;
		}
		
		/// <summary>
		/// When Flags_Compressed is set, the row holds compressed text and this getter returns the
		/// cached plain text. Otherwise it returns the row value unchanged.
		/// </summary>
		public string Content
		{
			get
			{
				if (Flags_Compressed)
				{
					if (!ContentCached)
					{
						try
						{
							// Cleared first so that, if decompression throws, the catch block
							// rather than stale text decides what is cached.
							cachedContent = null;
							Table.RaiseCompression(this, DBItemTable.CompressionPhase.Decompressing);
							cachedContent = Compression.Decompress(DSRow.Content);
							ContentCached = true;
							Table.RaiseCompression(this, DBItemTable.CompressionPhase.Decompressed);
						}
						catch (Exception err)
						{
							// On failure, an empty string is cached and marked valid, so later
							// reads return empty without retrying or showing the message box
							// again.
							cachedContent = string.Empty;
							ContentCached = true;
							Table.RaiseCompression(this, DBItemTable.CompressionPhase.Error);
							MessageBox.Show(err.Message, "Error decompressing Content field data");
						}
					}
					return cachedContent;
				}
				else
					return DSRow.Content;
			}
			set
			{
				// A null value throws in ContainsPicture before anything is stored or any phase is
				// raised.
				if (ContainsPicture(value))
				{
					try
					{
						// Invalidates the old cache before the row changes, so a read during the
						// Compressing notification decompresses the still-unchanged row value.
						ContentCached = false;
						Table.RaiseCompression(this, DBItemTable.CompressionPhase.Compressing);
						string compressed = Compression.Compress(value);
						string decompressed = Compression.Decompress(compressed);
						// The flag is set before the row value and cache, so the Compressed
						// notification sees a row that is fully compressed.
						Flags_Compressed = true;
						DSRow.Content = compressed;
						// The original text is cached directly, so the next read needs no
						// decompression.
						cachedContent = value;
						ContentCached = true;
						Table.RaiseCompression(this, DBItemTable.CompressionPhase.Compressed);
					}
					catch (Exception err)
					{
						// If compression fails, the text is stored uncompressed with the flag
						// cleared, and the value is still saved.
						Flags_Compressed = false;
						ContentCached = false;
						DSRow.Content = value;
						Table.RaiseCompression(this, DBItemTable.CompressionPhase.Error);
						MessageBox.Show(err.Message, "Error compressing Content field data");
					}
				}
				else
				{
					// Text without a picture is always stored plain. The flag is cleared so a
					// previously compressed row is not decompressed later.
					Flags_Compressed = false;
					ContentCached = false;
					DSRow.Content = value;
				}
			}
		}

		public string ContentText
		{
			get
			{
				return DSRow.ContentText;
			}
			set
			{
				DSRow.ContentText = value;
			}
		}


		public int StatusID
		{
			get
			{
				return DSRow.StatusID;
			}
			set
			{
				DSRow.StatusID = value;
			}
		}

		public int PriorityID
		{
			get
			{
				return DSRow.PriorityID;
			}
			set
			{
				DSRow.PriorityID = value;
			}
		}

		public int ImpactID
		{
			get
			{
				return DSRow.ImpactID;
			}
			set
			{
				DSRow.ImpactID = value;
			}
		}

		public int ContextID
		{
			get
			{
				return DSRow.ContextID;
			}
			set
			{
				DSRow.ContextID = value;
			}
		}

		public int OwnedByID
		{
			get
			{
				return DSRow.OwnedByID;
			}
			set
			{
				DSRow.OwnedByID = value;
			}
		}

		public int AssignedToID
		{
			get
			{
				return DSRow.AssignedToID;
			}
			set
			{
				DSRow.AssignedToID = value;
			}
		}

		public int ContactID
		{
			get
			{
				return DSRow.ContactID;
			}
			set
			{
				DSRow.ContactID = value;
			}
		}

		/// <summary>
		/// True only when both start and end dates are set. Either one null keeps the item off the
		/// calendar.
		/// </summary>
		public bool IsOnCalendar
		{
			get
			{
				return (DateStart != null
					&& DateEnd != null);
			}
		}


		public System.DateTime? DateStart
		{
			get
			{
				if (DSRow.IsDateStartNull())
					return null;
				else
					return DSRow.DateStart;
			}
			set
			{
				// Null becomes DBNull in the row. A value is passed through
				// Time.DateTimeWithoutSeconds before it is stored, and the other nullable date
				// setters follow the same pattern.
				if (value == null)
					DSRow.SetDateStartNull();
				else
					DSRow.DateStart = Time.DateTimeWithoutSeconds((System.DateTime)value);
			}
		}

		public System.DateTime? DateEnd
		{
			get
			{
				if (DSRow.IsDateEndNull())
					return null;
				else
					return DSRow.DateEnd;
			}
			set
			{
				if (value == null)
					DSRow.SetDateEndNull();
				else
					DSRow.DateEnd = Time.DateTimeWithoutSeconds((System.DateTime)value);
			}
		}

		public System.DateTime? DateDue
		{
			get
			{
				if (DSRow.IsDateDueNull())
					return null;
				else
					return DSRow.DateDue;
			}
			set
			{
				if (value == null)
					DSRow.SetDateDueNull();
				else
					DSRow.DateDue = Time.DateTimeWithoutSeconds((System.DateTime)value);
			}
		}

		public System.DateTime? DateNotify
		{
			get
			{
				if (DSRow.IsDateNotifyNull())
					return null;
				else
					return DSRow.DateNotify;
			}
			set
			{
				if (value == null)
					DSRow.SetDateNotifyNull();
				else
					DSRow.DateNotify = Time.DateTimeWithoutSeconds((System.DateTime)value);
			}
		}
        
        public double Progress
        {
            get
            {
                return DSRow.Progress;
            }
            set
            {
                DSRow.Progress = value;
            }
        }
        
        /// <summary>
        /// Like the other nullable numeric properties here, it maps the row's null test and setter
        /// to a C# nullable value.
        /// </summary>
        public double? TimeEstimated
        {
            get
            {
                if (DSRow.IsTimeEstimatedNull())
                    return null;
                else
                    return DSRow.TimeEstimated;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeEstimatedNull();
				else
					DSRow.TimeEstimated = (double)value;
            }
        }
        
        public int? TimeEstimatedUnits
        {
            get
            {
                if (DSRow.IsTimeEstimatedUnitsNull())
                    return null;
                else
                    return DSRow.TimeEstimatedUnits;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeEstimatedUnitsNull();
				else
					DSRow.TimeEstimatedUnits = (int)value;
            }
        }
        
        public double? TimeSpent
        {
            get
            {
                if (DSRow.IsTimeSpentNull())
                    return null;
                else
                    return DSRow.TimeSpent;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeSpentNull();
				else
					DSRow.TimeSpent = (double)value;
            }
        }
        
        public int? TimeSpentUnits
        {
            get
            {
                if (DSRow.IsTimeSpentUnitsNull())
                    return null;
                else
                    return DSRow.TimeSpentUnits;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeSpentUnitsNull();
				else
					DSRow.TimeSpentUnits = (int)value;
            }
        }
        
        public double? TimeRemaining
        {
            get
            {
                if (DSRow.IsTimeRemainingNull())
                    return null;
                else
                    return DSRow.TimeRemaining;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeRemainingNull();
				else
					DSRow.TimeRemaining = (double)value;
            }
        }
        
        public int? TimeRemainingUnits
        {
            get
            {
                if (DSRow.IsTimeRemainingUnitsNull())
                    return null;
                else
                    return DSRow.TimeRemainingUnits;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeRemainingUnitsNull();
				else
					DSRow.TimeRemainingUnits = (int)value;
            }
        }
        
        public double? PlannedValue
        {
            get
            {
                if (DSRow.IsPlannedValueNull())
                    return null;
                else
                    return DSRow.PlannedValue;
            }
            set
            {
				if (value == null)
					DSRow.SetPlannedValueNull();
				else
					DSRow.PlannedValue = (double)value;
            }
        }
        
        public double? ActualCost
        {
            get
            {
                if (DSRow.IsActualCostNull())
                    return null;
                else
                    return DSRow.ActualCost;
            }
            set
            {
				if (value == null)
					DSRow.SetActualCostNull();
				else
					DSRow.ActualCost = (double)value;
            }
        }
        
        public double? EarnedValue
        {
            get
            {
                if (DSRow.IsEarnedValueNull())
                    return null;
                else
                    return DSRow.EarnedValue;
            }
            set
            {
				if (value == null)
					DSRow.SetEarnedValueNull();
				else
					DSRow.EarnedValue = (double)value;
            }
        }
        
        public int CreatedByID
        {
            get
            {
                return DSRow.CreatedByID;
            }
            set
            {
                DSRow.CreatedByID = value;
            }
        }
        
        public int ModifiedByID
        {
            get
            {
                return DSRow.ModifiedByID;
            }
            set
            {
                DSRow.ModifiedByID = value;
            }
        }
        
        public System.DateTime DateCreated
        {
            get
            {
                return DSRow.DateCreated;
            }
            set
            {
                DSRow.DateCreated = value;
            }
        }
        
        public System.DateTime DateModified
        {
            get
            {
                return DSRow.DateModified;
            }
            set
            {
                DSRow.DateModified = value;
            }
        }
        
        public string Tag
        {
            get
            {
                return DSRow.Tag;
            }
            set
            {
                DSRow.Tag = value;
            }
        }
        
        public int Flags
        {
            get
            {
                return DSRow.Flags;
            }
            set
            {
                DSRow.Flags = value;
            }
        }
        
		/// <summary>
		/// Bit values packed into the Flags column. For example, Flags = 5 means SetColor and
		/// Compressed are set. Clearing Compressed gives 5 &amp; ~4 = 1.
		/// </summary>
		[Flags]
        public enum FlagFields
        {
        	None = 0,
        	SetColor = 1,
        	SetChildColor = 2,
        	Compressed = 4
        }
        
        /// <summary>
        /// Sets or clears only bit 1 and leaves the other bits in Flags unchanged.
        /// </summary>
        private bool SetColorFlag
        {
            get
            {
                return ((DSRow.Flags & (int)FlagFields.SetColor) != 0);
            }
            set
            {
                if (value)
                    DSRow.Flags = DSRow.Flags | (int)FlagFields.SetColor;
                else
                    DSRow.Flags = DSRow.Flags & ~(int)FlagFields.SetColor;
            }
        }

        public bool Flags_SetColor
        {
            get
            {
                return SetColorFlag;
            }
            set
            {
                // Skips the write when the bit already matches, so the Flags column is not
                // rewritten needlessly.
                if (SetColorFlag != value)
                    SetColorFlag = value;
            }
        }
        
        private bool SetChildColorFlag
        {
            get
            {
                return ((DSRow.Flags & (int)FlagFields.SetChildColor) != 0);
            }
            set
            {
                if (value)
                    DSRow.Flags = DSRow.Flags | (int)FlagFields.SetChildColor;
                else
                    DSRow.Flags = DSRow.Flags & ~(int)FlagFields.SetChildColor;
            }
        }

        public bool Flags_SetChildColor
        {
            get
            {
                return SetChildColorFlag;
            }
            set
            {
                if (SetChildColorFlag != value)
                    SetChildColorFlag = value;
            }
        }
        
        /// <summary>
        /// Content reads this bit to decide whether the row value must be decompressed. Changing it
        /// directly without changing the row content makes the two disagree.
        /// </summary>
        public bool Flags_Compressed
        {
            get
            {
                return ((DSRow.Flags & (int)FlagFields.Compressed) != 0);
            }
            set
            {
                if (value)
                    DSRow.Flags = DSRow.Flags | (int)FlagFields.Compressed;
                else
                    DSRow.Flags = DSRow.Flags & ~(int)FlagFields.Compressed;
            }
        }
        
        public override int ComputerIDStamp
        {
            get
            {
                return DSRow.ComputerIDStamp;
            }
            set
            {
                DSRow.ComputerIDStamp = value;
            }
        }
        
        public override int ActorIDStamp
        {
            get
            {
                return DSRow.ActorIDStamp;
            }
            set
            {
                DSRow.ActorIDStamp = value;
            }
        }
        
        public override DateTime DateStamp
        {
            get
            {
                return DSRow.DateStamp;
            }
            set
            {
                DSRow.DateStamp = value;
            }
        }


		public new ItemCpt Cpt
		{
			get
			{
				// The base stores the component untyped. The getter casts it to ItemCpt, so a
				// component of another type throws on read.
				return (ItemCpt)CptValue;
			}
			set
			{
				CptValue = value;
			}
		}

		#endregion

		#region Properties (Joined Row)
		//==========================================================================================
		public string ParentSummary
		{
			get
			{
				// Joined columns are read by direct cast. A DBNull in any of them throws
				// InvalidCastException, so the table must fill them before they are read.
				return (string)DSRow[Table.Columns.ParentSummaryColumn];
			}
		}

		public string Status
		{
			get
			{
				return (string)DSRow[Table.Columns.StatusColumn];
			}
		}

		public string Priority
		{
			get
			{
				return (string)DSRow[Table.Columns.PriorityColumn];
			}
		}

		public int PriorityOrder
		{
			get
			{
				return (int)DSRow[Table.Columns.PriorityOrderColumn];
			}
		}

		public string Impact
		{
			get
			{
				return (string)DSRow[Table.Columns.ImpactColumn];
			}
		}

		public string Context
		{
			get
			{
				return (string)DSRow[Table.Columns.ContextColumn];
			}
		}

		public string OwnedBy
		{
			get
			{
				return (string)DSRow[Table.Columns.OwnedByColumn];
			}
		}

		public string AssignedTo
		{
			get
			{
				return (string)DSRow[Table.Columns.AssignedToColumn];
			}
		}

		public string Contact
		{
			get
			{
				return (string)DSRow[Table.Columns.ContactColumn];
			}
		}

		public string ModifiedBy
		{
			get
			{
				return (string)DSRow[Table.Columns.ModifiedByColumn];
			}
		}

		public string CreatedBy
		{
			get
			{
				return (string)DSRow[Table.Columns.CreatedByColumn];
			}
		}

		public string ItemTypeName
		{
			get
			{
				return (string)DSRow[Table.Columns.ItemTypeNameColumn];
			}
		}

		public int ItemTypeImageID
		{
			get
			{
				return (int)DSRow[Table.Columns.ItemTypeImageIDColumn];
			}
		}

		public bool Access
		{
			get
			{
				return (bool)DSRow[Table.Columns.AccessColumn];
			}
			set
			{
				// Access, Archived, Deleted, Search, Linked and the other joined setters write
				// only on change, to avoid needless column writes and change events.
				if ((bool)DSRow[Table.Columns.AccessColumn] != value)
					DSRow[Table.Columns.AccessColumn] = value; 
			}
		}

		public bool Archived
		{
			get
			{
				return (bool)DSRow[Table.Columns.ArchivedColumn];
			}
			set
			{
				if ((bool)DSRow[Table.Columns.ArchivedColumn] != value)
					DSRow[Table.Columns.ArchivedColumn] = value; 
			}
		}

		public bool Deleted
		{
			get
			{
				return (bool)DSRow[Table.Columns.DeletedColumn];
			}
			set
			{
				if ((bool)DSRow[Table.Columns.DeletedColumn] != value)
					DSRow[Table.Columns.DeletedColumn] = value; 
			}
		}

		public bool Search
		{
			get
			{
				return (bool)DSRow[Table.Columns.SearchColumn];
			}
			set
			{
				if ((bool)DSRow[Table.Columns.SearchColumn] != value)
					DSRow[Table.Columns.SearchColumn] = value; 
			}
		}

		public int OwnerItemID
		{
			get
			{
				return (int)DSRow[Table.Columns.OwnerItemIDColumn];
			}
			set
			{
				if ((int)DSRow[Table.Columns.OwnerItemIDColumn] != value)
					DSRow[Table.Columns.OwnerItemIDColumn] = value; 
			}
		}

		public string OwnerItemSummary
		{
			get
			{
				return (string)DSRow[Table.Columns.OwnerItemSummaryColumn];
			}
		}

		public bool Linked
		{
			get
			{
				return (bool)DSRow[Table.Columns.LinkedColumn];
			}
			set
			{
				if ((bool)DSRow[Table.Columns.LinkedColumn] != value)
					DSRow[Table.Columns.LinkedColumn] = value; 
			}
		}
		
		/// <summary>
		/// TotalTime is a column on the item table rather than a typed dataset column, so the null
		/// test goes through DataRow.IsNull with that column.
		/// </summary>
		private bool IsTotalTimeNull()
		{
			return DSRow.IsNull(Table.Columns.TotalTimeColumn);
		}
		
		public double? TotalTime
		{
			get
			{
				// The null check comes first, because unboxing DBNull to a double? would throw.
				if (!IsTotalTimeNull())
					return (double?)DSRow[Table.Columns.TotalTimeColumn];
				else
					return null;
			}
		}
		
		public int? TotalTimeUnits
        {
            get
            {
                if (DSRow.IsTimeSpentUnitsNull())
                    return null;
                else
                    return DSRow.TimeSpentUnits;
            }
            set
            {
				if (value == null)
					DSRow.SetTimeSpentUnitsNull();
				else
					DSRow.TimeSpentUnits = (int)value;
            }
        }
			
		
		public int DisplayedForeColor
		{
			get
			{
				return (int)DSRow[Table.Columns.DisplayedForeColorColumn];
			}
			set
			{
				if ((int)DSRow[Table.Columns.DisplayedForeColorColumn] != value)
					DSRow[Table.Columns.DisplayedForeColorColumn] = value; 
			}
		}

		public int DisplayedBackColor
		{
			get
			{
				return (int)DSRow[Table.Columns.DisplayedBackColorColumn];
			}
			set
			{
				if ((int)DSRow[Table.Columns.DisplayedBackColorColumn] != value)
					DSRow[Table.Columns.DisplayedBackColorColumn] = value; 
			}
		}

		public System.DateTime? DateReminder
		{
			get {return GetDate(Table.Columns.DateReminderColumn);}
			set 
			{
				SetDate(Table.Columns.DateReminderColumn, value); 
				// Writes the full reminder time first and then derives the short date from it.
				// Reversing the two lines would copy the old date.
				UpdateShortDateReminder();
			}
		}

		public System.DateTime? DateRecurrence
		{
			get {return GetDate(Table.Columns.DateRecurrenceColumn);}
			set 
			{
				SetDate(Table.Columns.DateRecurrenceColumn, value); 
				UpdateShortDateRecurrence();
			}
		}

		public System.DateTime? DateCompleted
		{
			get {return GetDate(Table.Columns.DateCompletedColumn);}
			set
			{
				SetDate(Table.Columns.DateCompletedColumn, value); 
				UpdateShortDateCompleted();
			}
		}

		public string TreeOrder
		{
			get
			{
				return (string)DSRow[Table.Columns.TreeOrderColumn];
			}
			set
			{
				if ((string)DSRow[Table.Columns.TreeOrderColumn] != value)
					DSRow[Table.Columns.TreeOrderColumn] = value; 
			}
		}
		//==========================================================================================
		#endregion

		#region Transition
		//==========================================================================================
		private System.DateTime? GetDate(DataColumn column)
		{
			// Shared reader for the date columns that are not typed members of the dataset row.
			// DBNull becomes null.
			if (!DSRow.IsNull(column))
			{
				return (System.DateTime)DSRow[column];
			}
			else
				return null;
		}

		/// <summary>
		/// Removes the time of day. For example, 14:35 on some day becomes midnight of that day,
		/// and null stays null.
		/// </summary>
		private System.DateTime? GetShortDate (DataColumn column)
		{
			System.DateTime? result = GetDate(column);
			if (result == null)
				return null;
			else
			{
				System.DateTime dt = (System.DateTime)result;
				return dt.Date;
			}
		}

		/// <summary>
		/// Writes only when the stored value differs. Null clears a non-null column, and null to
		/// null does nothing.
		/// </summary>
		private void SetDate(DataColumn column, System.DateTime? value)
		{
			if (value == null)
			{
				if (!DSRow.IsNull(column))
					DSRow[column] = System.DBNull.Value;
			}
			else
			{
				// A null column always takes the new value, because comparing against DBNull would
				// fail the cast.
				if (DSRow.IsNull(column))
					DSRow[column] = value;
				else if ((System.DateTime)DSRow[column] != (System.DateTime)value)
					DSRow[column] = value;
			}
		}

		/// <summary>
		/// Copies the date part of the right-hand source column into the left-hand short-date
		/// column, clearing it when the source is null.
		/// </summary>
		private void SetShortDate(DataColumn lhColumn, DataColumn rhColumn)
		{
			SetDate(lhColumn, GetShortDate(rhColumn)); 
		}

		/// <summary>
		/// Recomputes every short-date column from its full date. The due step also refreshes
		/// OverdueBy.
		/// </summary>
		internal void UpdateShortDates()
		{
			UpdateShortDateCreated();
			UpdateShortDateModified();
			UpdateShortDateStart();
			UpdateShortDateEnd();
			UpdateShortDateDue();
			UpdateShortDateNotify();
			UpdateShortDateReminder();
			UpdateShortDateRecurrence();
			UpdateShortDateCompleted();
		}

		private void UpdateShortDateCreated()
		{
			SetShortDate(Table.Columns.ShortDateCreatedColumn, Table.DSTable.DateCreatedColumn);
		}

		private void UpdateShortDateModified()
		{
			SetShortDate(Table.Columns.ShortDateModifiedColumn, Table.DSTable.DateModifiedColumn);
		}

		private void UpdateShortDateStart()
		{
			SetShortDate(Table.Columns.ShortDateStartColumn, Table.DSTable.DateStartColumn);
		}

		private void UpdateShortDateEnd()
		{
			SetShortDate(Table.Columns.ShortDateEndColumn, Table.DSTable.DateEndColumn);
		}

		private void UpdateShortDateDue()
		{
			// The short due date must be written before UpdateOverdueBy, because that method reads
			// the short column, not the full due date.
			SetShortDate(Table.Columns.ShortDateDueColumn, Table.DSTable.DateDueColumn);
			UpdateOverdueBy();
		}

		private void UpdateShortDateNotify()
		{
			SetShortDate(Table.Columns.ShortDateNotifyColumn, Table.DSTable.DateNotifyColumn);
		}

		private void UpdateShortDateReminder()
		{
			SetShortDate(Table.Columns.ShortDateReminderColumn, Table.Columns.DateReminderColumn);
		}

		private void UpdateShortDateRecurrence()
		{
			SetShortDate(Table.Columns.ShortDateRecurrenceColumn, Table.Columns.DateRecurrenceColumn);
		}

		private void UpdateShortDateCompleted()
		{
			SetShortDate(Table.Columns.ShortDateCompletedColumn, Table.Columns.DateCompletedColumn);
		}

		/// <summary>
		/// Stores only the date part of the given time, and writes only when that date differs from
		/// the stored one.
		/// </summary>
		internal void SetShortDateCurrent(System.DateTime dt)
		{
			System.DateTime today = dt.Date;
			if ((System.DateTime)DSRow[Table.Columns.ShortDateCurrentColumn] != today)
				DSRow[Table.Columns.ShortDateCurrentColumn] = today;
		}

		/// <summary>
		/// Day count from the short due date to today. It is positive when past due, zero on the
		/// due day and negative before it.
		/// </summary>
		internal void UpdateOverdueBy()
		{
			System.DateTime? dueDate = GetShortDate(Table.Columns.ShortDateDueColumn);

			if (dueDate == null)
			{
				if (!DSRow.IsNull(Table.Columns.OverdueByColumn))
					DSRow[Table.Columns.OverdueByColumn] = System.DBNull.Value;
			}
			else
			{
				// Worked example: a due date three days before today gives 3, and two days after
				// today gives -2.
				int overdueBy = (DateTime.Today.Subtract((System.DateTime)dueDate)).Days;
				// A boxed comparison, so a DBNull in the column never equals the count and is
				// always replaced.
				if (!object.Equals(DSRow[Table.Columns.OverdueByColumn], overdueBy))
					DSRow[Table.Columns.OverdueByColumn] = overdueBy; 
			}
		}

		internal void SetDateCurrent(System.DateTime value)
		{
			// Unlike SetShortDateCurrent, this keeps the full value, including the time of day.
			if ((System.DateTime)DSRow[Table.Columns.DateCurrentColumn] != value)
				DSRow[Table.Columns.DateCurrentColumn] = value;
		}

		/// <summary>
		/// Access holds whether the login actor's permissions let it see the item.
		/// </summary>
		internal void CalculateAccess()
		{
			// Goes through the Access setter, so the column is written only when accessibility has
			// changed.
			Access = Table.Cpt(DSRow).IsAccessible;
		}

		/// <summary>
		/// Copies the login actor's name and ID into per-row columns. Each is written only when it
		/// differs.
		/// </summary>
		internal void SetLoginUser(ActorCpt actorCpt)
		{
			if ((string)DSRow[Table.Columns.LoginUserColumn] != actorCpt.Name)
				DSRow[Table.Columns.LoginUserColumn] = actorCpt.Name;
			if ((int)DSRow[Table.Columns.LoginUserIDColumn] != actorCpt.ID)
				DSRow[Table.Columns.LoginUserIDColumn] = actorCpt.ID; 
		}

		internal void SetRepeats(RepeatType value)
		{
			// The Repeats column is true only for RepeatType.Period. Every other repeat type
			// stores false.
			if ((bool)DSRow[Table.Columns.RepeatsColumn] != (value == RepeatType.Period))
				DSRow[Table.Columns.RepeatsColumn] = (value == RepeatType.Period);
		}
		//==========================================================================================
		#endregion
		
		#region Stamping (using datarow)
		//==========================================================================================
		protected override int FreshComputerIDStamp
		{
			// Points the base's fresh stamp accessors at the typed fresh row. The two neighbouring
			// properties do the same for actor and date.
			get {return FreshDSRow.ComputerIDStamp;}
			set {FreshDSRow.ComputerIDStamp = value;}
		}

		protected override int FreshActorIDStamp
		{
			get {return FreshDSRow.ActorIDStamp;}
			set {FreshDSRow.ActorIDStamp = value;}
		}

		protected override System.DateTime FreshDateStamp
		{
			get {return FreshDSRow.DateStamp;}
			set {FreshDSRow.DateStamp = value;}
		}
		//==========================================================================================
		#endregion

		#region Row Errors
		//==========================================================================================
		protected override string RowDescription
		{
			// Gives row descriptions for messages, such as "Item #42".
			get {return "Item #" + ItemID.ToString();}
		}

		protected override string KeyCondition
		{
			// Builds a filter-style condition on the key column, such as "ItemID=42" for item 42.
			get {return "ItemID=" + ItemID.ToString();}
		}

		protected override string RowLabel
		{
			get {return "item";}
		}

		/// <summary>
		/// A stale row, changed by another user, gets a message naming that user and the blocked
		/// action. Every other state uses the base message.
		/// </summary>
		protected override string FailureMessage
		{
			get
			{
				string result = string.Empty;
				if (State == DBRowState.Stale)
				{
					// Chooses the verb from the operation: Test gives "open", Delete gives
					// "remove", and anything else gives "save".
					string operation = "save";
					if (Operation == DBRowOperation.Test)
						operation = "open";
					else if (Operation == DBRowOperation.Delete)
						operation = "remove";

					// The other user comes from the fresh row's ModifiedByID, which holds the
					// latest stored modifier rather than this row's own value.
					string modifiedBy = Table.Database.Tables.Actor.FindShortName((int)FreshDSRow[Table.DSTable.ModifiedByIDColumn]);

					result = "Unable to " + operation + " " + RowLabel + " because user \"" + modifiedBy + "\" has modified it.";
				}
				else
					result = base.FailureMessage;

				return result;
			}
		}

		/// <summary>
		/// Sets the modifier and modification time inside one edit, then passes the actor and
		/// computer stamps to the base Modify.
		/// </summary>
		private void StampModified(ActorCpt actorCpt, int computerIDStamp)
		{
			BeginEdit();
			ModifiedByID = actorCpt.ID;
			DateModified = DateTime.Now;
			EndEdit();
			Modify(actorCpt.ID, computerIDStamp);
		}

		/// <summary>
		/// Stamps the row as modified by the given actor. If the row is then not OK, it calls
		/// MakeOK and tries once more. A second failure calls MakeOK again and stops, so there are
		/// at most two attempts.
		/// </summary>
		internal void Touch(ActorCpt actorCpt, int computerIDStamp)
		{
			StampModified(actorCpt, computerIDStamp);
			if (!OK)
			{
				MakeOK();
				StampModified(actorCpt, computerIDStamp);
				if (!OK)
					MakeOK();
			}
		}
		//==========================================================================================
		#endregion
	}
}
