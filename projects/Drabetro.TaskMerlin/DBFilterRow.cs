/*
 * Typed view over a DSDatabase.FilterRow, where every property reads and writes straight through
 * to the underlying DataSet row. It maps the base DBCptRow's generic ID, ParentID, Name, ImageID
 * and stamp members onto filter columns. Flags is a bitmask exposed through one bool property per
 * bit. The Fresh stamp properties use a separate row held by the base, and RowDescription,
 * KeyCondition and RowLabel supply the filter-specific strings the base class asks for.
 */
using System;
using Drabetro.TaskMerlin.DB;
namespace Drabetro.TaskMerlin
{
	public class DBFilterRow : DBCptRow
	{
		public DBFilterRow(DBFilterTable table, DSDatabase.FilterRow row) : base(table, row)
		{
		}

		/// <summary>
		/// Casts the base table reference; it assumes the row was built with a DBFilterTable, as
		/// the constructor requires.
		/// </summary>
		public DBFilterTable Table
		{
			get
			{
				return (DBFilterTable)_Table;
			}
		}

		/// <summary>
		/// Casts the base row, which the constructor supplied as a FilterRow.
		/// </summary>
		public DSDatabase.FilterRow DSRow
		{
			get
			{
				return (DSDatabase.FilterRow)_DSRow;
			}
		}

		/// <summary>
		/// A row distinct from DSRow, read and written only by the Fresh stamp overrides below.
		/// </summary>
		internal DSDatabase.FilterRow FreshDSRow
		{
			get
			{
				return (DSDatabase.FilterRow)_DSFreshRow;
			}
		}

		/// <summary>
		/// The base class's generic ID is this row's FilterID.
		/// </summary>
		public override int ID
		{
			get
			{
				return FilterID;
			}
			set
			{
				FilterID = value;
			}
		}

		/// <summary>
		/// The generic parent link maps onto ParentFilterID.
		/// </summary>
		public override int ParentID
		{
			get
			{
				return ParentFilterID;
			}
			set
			{
				ParentFilterID = value;
			}
		}

		public override string Name
		{
			get
			{
				return DSRow.Name;
			}
			set
			{
				DSRow.Name = value;
			}
		}

		public override int ImageID
		{
			get
			{
				return DSRow.ImageID;
			}
			set
			{
				DSRow.ImageID = value;
			}
		}

		public int FilterID
		{
			get
			{
				return DSRow.FilterID;
			}
			set
			{
				DSRow.FilterID = value;
			}
		}

		public int ParentFilterID
		{
			get
			{
				return DSRow.ParentFilterID;
			}
			set
			{
				DSRow.ParentFilterID = value;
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

		public string Description
		{
			get
			{
				return DSRow.Description;
			}
			set
			{
				DSRow.Description = value;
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

		public string Query
		{
			get
			{
				return DSRow.Query;
			}
			set
			{
				DSRow.Query = value;
			}
		}

		public string SortBy
		{
			get
			{
				return DSRow.SortBy;
			}
			set
			{
				DSRow.SortBy = value;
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

		/// <summary>
		/// Stored as an int column. The cast does no range check, so an unknown number comes back
		/// as an unnamed enum value.
		/// </summary>
		public DBFilter.EditorType EditorType
		{
			get
			{
				return (DBFilter.EditorType)DSRow.EditorType;
			}
			set
			{
				DSRow.EditorType = (int)value;
			}
		}

		public bool Parentheses
		{
			get
			{
				return DSRow.Parentheses;
			}
			set
			{
				DSRow.Parentheses = value;
			}
		}

		public string Template
		{
			get
			{
				return DSRow.Template;
			}
			set
			{
				DSRow.Template = value;
			}
		}

		public string SortByTemplate
		{
			get
			{
				return DSRow.SortByTemplate;
			}
			set
			{
				DSRow.SortByTemplate = value;
			}
		}

		/// <summary>
		/// The raw bitmask; the Flags_ properties below each read or change one bit of it.
		/// </summary>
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
		/// Values are single bits, and 8 is not assigned, so these accessors never touch that bit.
		/// </summary>
		[Flags()]
		public enum FlagFields
		{
			SearchCurrent = 1,
			SearchFolder = 2,
			PublicFilter = 4,
			IncludeArchives = 16,
			IncludeBin = 32,
			SearchKindAll = 64,
			SearchKindAny = 128
		}

		/// <summary>
		/// Each setter ORs or masks out only its own bit. Example: Flags 5 (SearchCurrent plus
		/// PublicFilter) becomes 4 when this is set false, and 7 when Flags_SearchFolder is set
		/// true.
		/// </summary>
		public bool Flags_SearchCurrent
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.SearchCurrent) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.SearchCurrent : DSRow.Flags & ~(int)FlagFields.SearchCurrent;
			}
		}

		public bool Flags_SearchFolder
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.SearchFolder) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.SearchFolder : DSRow.Flags & ~(int)FlagFields.SearchFolder;
			}
		}

		public bool Flags_PublicFilter
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.PublicFilter) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.PublicFilter : DSRow.Flags & ~(int)FlagFields.PublicFilter;
			}
		}

		public bool Flags_IncludeArchives
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.IncludeArchives) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.IncludeArchives : DSRow.Flags & ~(int)FlagFields.IncludeArchives;
			}
		}

		public bool Flags_IncludeBin
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.IncludeBin) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.IncludeBin : DSRow.Flags & ~(int)FlagFields.IncludeBin;
			}
		}

		/// <summary>
		/// SearchKindAll and SearchKindAny are separate bits, so nothing here stops both being set
		/// at once.
		/// </summary>
		public bool Flags_SearchKindAll
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.SearchKindAll) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.SearchKindAll : DSRow.Flags & ~(int)FlagFields.SearchKindAll;
			}
		}

		public bool Flags_SearchKindAny
		{
			get
			{
				return (DSRow.Flags & (int)FlagFields.SearchKindAny) != 0;
			}
			set
			{
				DSRow.Flags = value ? DSRow.Flags | (int)FlagFields.SearchKindAny : DSRow.Flags & ~(int)FlagFields.SearchKindAny;
			}
		}

		/// <summary>
		/// The stamps the base class uses, mapped to the current row's columns.
		/// </summary>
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

		/// <summary>
		/// Casts the base's CptValue; the setter accepts only a FilterCpt, so reads stay castable.
		/// </summary>
		internal FilterCpt Cpt
		{
			get
			{
				return (FilterCpt)CptValue;
			}
			set
			{
				CptValue = value;
			}
		}

		/// <summary>
		/// Same stamp columns as above, but on FreshDSRow rather than DSRow.
		/// </summary>
		protected override int FreshComputerIDStamp
		{
			get
			{
				return FreshDSRow.ComputerIDStamp;
			}
			set
			{
				FreshDSRow.ComputerIDStamp = value;
			}
		}

		protected override int FreshActorIDStamp
		{
			get
			{
				return FreshDSRow.ActorIDStamp;
			}
			set
			{
				FreshDSRow.ActorIDStamp = value;
			}
		}

		protected override DateTime FreshDateStamp
		{
			get
			{
				return FreshDSRow.DateStamp;
			}
			set
			{
				FreshDSRow.DateStamp = value;
			}
		}

		/// <summary>
		/// Example: FilterID 42 gives "Filter #42".
		/// </summary>
		protected override string RowDescription
		{
			get
			{
				string t;
				t = "Filter #" + FilterID.ToString();
				return t;
			}
		}

		/// <summary>
		/// Example: FilterID 42 gives "FilterID=42", a key condition built from the column name.
		/// </summary>
		protected override string KeyCondition
		{
			get
			{
				string t;
				t = "FilterID=" + FilterID.ToString();
				return t;
			}
		}

		protected override string RowLabel
		{
			get
			{
				string t;
				t = "filter";
				return t;
			}
		}
	}
}
