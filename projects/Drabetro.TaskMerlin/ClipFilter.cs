/*
 * Carries one filter row as a serializable record; the ID, ParentID and Name overrides map the
 * ClipDB members onto FilterID, ParentFilterID and a private name field.
 */
using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Serializable plain record for a filter row; the public fields mirror the Filter table columns.
	/// </summary>
	[Serializable]
	[DoNotObfuscate]
	public class ClipFilter : ClipDB
	{
		public int FilterID;
		public int ParentFilterID;
		public bool Folder;
		private string mName;
		public string Description;
		public int OwnedByID;
		public int ImageID;
		public string Query;
		public string SortBy;
		public int DefaultOrder;
		public int EditorType;
		public bool Parentheses;
		public string Template;
		public string SortByTemplate;
		public int Flags;
		public int ActorIDStamp;
		public int ComputerIDStamp;
		public DateTime DateStamp;

		/// <summary>
		/// Setting ID through the ClipDB base writes FilterID itself, so both always hold the same
		/// value.
		/// </summary>
		public override Int32 ID
		{
			get { return FilterID; }
			set { FilterID = value; }
		}
		public override Int32 ParentID
		{
			get { return ParentFilterID; }
			set { ParentFilterID = value; }
		}
		public override String Name
		{
			get { return mName; }
			set { mName = value; }
		}

		/// <summary>
		/// Text columns start as empty strings rather than null, and DateStamp takes the time of
		/// creation; numbers and flags keep their zero defaults.
		/// </summary>
		public ClipFilter()
		{
			Description = String.Empty;
			Query = String.Empty;
			SortBy = String.Empty;
			Template = String.Empty;
			SortByTemplate = String.Empty;
			DateStamp = DateTime.Now;
		}
	}
}
