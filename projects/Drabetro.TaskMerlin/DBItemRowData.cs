/*
 * Parses a DBItemRow's Data string into XmlItemSettings when built and on Read, exposing them
 * through Item with Recurrence and Repeat re-linked after each parse; Write stores the serialized
 * settings back in the row.
 */
namespace Drabetro.TaskMerlin
{
	public class DBItemRowData
	{
		private DBItemRow DBRow;
		private XmlItemSettings Settings;
		public DBItemSettings Item;
		
		internal DBItemRowData(DBItemRow row)
		{
			this.DBRow= row;
			this.Settings= new XmlItemSettings();
			this.Item= new DBItemSettings(this.Settings.ItemSettings);
			this.Read();
		}
		
		public string RawData
		{
			get { return this.DBRow.DSRow.Data; }
			set { this.DBRow.DSRow.Data= value; }
		}
		
		public void Read()
		{
			try
			{
				if (this.DBRow.DSRow == null)
				{
					return;
				}
				this.Settings.Read (this.DBRow.DSRow.Data);
			}
			catch
			{
				// If parsing fails, the current settings overwrite Data and are then parsed back.
				this.Write();
				this.Settings.Read (this.DBRow.DSRow.Data);
			}
			this.Item.Item= this.Settings.ItemSettings;
			this.Item.Recurrence.Recurrence= this.Settings.ItemSettings.Recurrence;
			this.Item.Repeat.Repeat= this.Settings.ItemSettings.Repeat;
		}
		
		public void Write()
		{
			this.DBRow.DSRow.Data= this.Settings.Write();
		}
	}
} // namespace
