using System;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The settings of one item field, kept as XML in the ItemField row's Data (XmlItemFieldSettings).
	/// The *FieldID members name the fields this one is shown, named, filtered, edited and stored
	/// through; after Clear they all name the column itself.
	/// </summary>
	[Serializable]
	public class TMItemFieldSettings
	{
		public ItemColumnMode Mode;
		public ItemColumnCategory Category;
		public string BaseDefaultHeaderText = string.Empty;
		public string BaseCustomHeaderText = string.Empty;
		public string CustomHeaderText = string.Empty;
		public string Description = string.Empty;
		public int DefaultWidth;
		public bool CanView;
		public bool CanEdit;
		public bool CanFilter;
		public bool ReadOnly;
		public bool System;
		public bool CptAvailable;
		public bool SupportsImages;
		public bool ShowImage = true;
		public bool ShowText = true;
		public int BooleanImageIndex;
		public bool IsBoolean;
		public bool IsColor;
		public bool IsDate;
		public bool IsFreeText;
		public bool IsMemo;
		public bool IsNullable;
		public bool IsNumber;
		public bool IsNumericID;
		public bool IsTimePeriod;
		public bool IsTimePeriodUnits;
		public bool IsValue;
		public DateTimeInstant DateDefault;
		public Utils.DisplayStyle DisplayStyle;
		public ItemGridColumnType ColumnType;
		public CellEditType EditType;
		public string SQLFilter = string.Empty;
		public ItemColumn OriginFieldID;
		public ItemColumn PermissionFieldID;
		public ItemColumn MappingFieldID;
		public ItemColumn NameFieldID;
		public ItemColumn DisplayFieldID;
		public ItemColumn FilterFieldID;
		public ItemColumn ImageFieldID;
		public ItemColumn UnitsFieldID;

		/// <summary>
		/// The header of the field in its mode, e.g. "Summary", "Parent Summary", "Owner Item Summary".
		/// </summary>
		public string DefaultHeaderText
		{
			get
			{
				switch (Mode)
				{
					case ItemColumnMode.Parent: return "Parent " + BaseDefaultHeaderText;
					case ItemColumnMode.OwnerItem: return "Owner Item " + BaseDefaultHeaderText;
				}
				return BaseDefaultHeaderText;
			}
		}

		/// <summary>
		/// Resets every setting for column id; the header is the column's name.
		/// </summary>
		public void Clear(ItemColumn id)
		{
			Clear(id, id.ToString());
		}

		/// <summary>
		/// Resets every setting for column id, with the given header; the default header keeps it
		/// when a custom header text is set after.
		/// </summary>
		public void Clear(ItemColumn id, string baseCustomHeaderText)
		{
			Mode = ItemColumnMode.Self;
			Category = 0;
			BaseDefaultHeaderText = BaseCustomHeaderText = baseCustomHeaderText;
			CustomHeaderText = string.Empty;
			Description = string.Empty;
			DefaultWidth = 0;
			CanView = CanEdit = CanFilter = ReadOnly = System = CptAvailable = false;
			SupportsImages = false;
			ShowImage = ShowText = true;
			BooleanImageIndex = 0;
			IsBoolean = IsColor = IsDate = IsFreeText = IsMemo = IsNullable = IsNumber = IsNumericID = false;
			IsTimePeriod = IsTimePeriodUnits = IsValue = false;
			DateDefault = DateTimeInstant.None;
			ColumnType = ItemGridColumnType.None;
			EditType = 0;
			SQLFilter = string.Empty;
			OriginFieldID = PermissionFieldID = MappingFieldID = NameFieldID = id;
			DisplayFieldID = FilterFieldID = ImageFieldID = UnitsFieldID = id;
		}

		/// <summary>
		/// An ID column is edited with the permission of its name column, whose permission field is
		/// its origin: this ID column.
		/// </summary>
		public void SetUsePermissionFieldID(ItemColumn nameFieldID)
		{
			PermissionFieldID = OriginFieldID;
		}
	}
}
