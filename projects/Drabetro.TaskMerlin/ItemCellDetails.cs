using System;
using System.Drawing;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// What a grid, tree, calendar, report or the clipboard shows for one field of an item: its
	/// text, image and colours, and whether the login actor's settings highlight the item.
	/// </summary>
	public class ItemCellDetails
	{
		/// <summary>
		/// PriorityOrder of the "Highest" priority: the default orders run 0 (none) to 5 (highest),
		/// see DBValidateUtils.
		/// </summary>
		private const int HighestPriorityOrder = 5;

		public readonly ItemCpt Cpt;
		public readonly ItemFieldCpt FieldCpt;

		public ItemCellDetails(ItemCpt cpt, ItemFieldCpt fieldCpt)
		{
			Cpt = cpt;
			FieldCpt = fieldCpt;
		}

		public TMItemFieldSettings Field { get { return FieldCpt.DBRow.Data.TMField; } }
		private UserSettings Settings { get { return Cpt.Layer.DBLayers.LoginCpt.Settings; } }

		/// <summary>
		/// The value of the field's display column: empty for none, a date in the login actor's
		/// format, anything else as its plain string.
		/// </summary>
		public string Text
		{
			get
			{
				object value = Cpt.DBRow.DSRow[FieldCpt.DisplayFieldCpt.MappingName];
				if (value == null || value == DBNull.Value) return string.Empty;
				if (value is DateTime) return ((DateTime)value).ToString(Settings.DateTimeFormat);
				return Convert.ToString(value);
			}
		}

		public string ClipboardText { get { return Text; } }

		/// <summary>
		/// The raw value of the field's own column (DBNull where empty).
		/// </summary>
		public object MappingValue { get { return Cpt.DBRow.DSRow[FieldCpt.MappingName]; } }

		public Color ForeColor { get { return Color.FromArgb(Cpt.DBRow.DisplayedForeColor); } }
		public Color BackColor { get { return Color.FromArgb(Cpt.DBRow.DisplayedBackColor); } }

		public bool Highlight { get { return !HighlightColor.IsEmpty; } }

		/// <summary>
		/// The colour of the first highlight that applies: closed, overdue, past its end, highest
		/// priority; Color.Empty for none. A closed item is neither overdue nor past its end.
		/// </summary>
		public Color HighlightColor
		{
			get
			{
				UserSettings settings = Settings;
				DateTime now = DateTime.Now;
				if (Cpt.StatusTypeCpt.DBRow.Flags_Closed)
				{
					return settings.HighlightClosedItems ? Color.FromArgb(settings.HighlightClosedItemsColor) : Color.Empty;
				}
				if (settings.HighlightOverdueItems && Cpt.DBRow.DateDue < now)
					return Color.FromArgb(settings.HighlightOverdueItemsColor);
				if (settings.HighlightPastEndItems && Cpt.DBRow.DateEnd < now)
					return Color.FromArgb(settings.HighlightPastEndItemsColor);
				if (settings.HighlightHighestPriority && Cpt.DBRow.PriorityOrder == HighestPriorityOrder)
					return Color.FromArgb(settings.HighlightHighestPriorityColor);
				return Color.Empty;
			}
		}

		/// <summary>
		/// The image ID held in the field's image column, or -1 where the field shows no image.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				ItemFieldCpt imageFieldCpt = FieldCpt.ImageFieldCpt;
				if (!Field.SupportsImages || imageFieldCpt == null) return -1;
				object value = Cpt.DBRow.DSRow[imageFieldCpt.MappingName];
				return (value == null || value == DBNull.Value) ? -1 : Convert.ToInt32(value);
			}
		}

		public Image Image
		{
			get
			{
				int index = ImageIndex;
				GenericImageList images = Cpt.Layer.SimpleImageList;
				return (index >= 0 && index < images.Count) ? images[index] : null;
			}
		}
	}
}
