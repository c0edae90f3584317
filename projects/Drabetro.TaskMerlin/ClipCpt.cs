using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A clip in the older form: the fields every table row holds, written to and read from XML
	/// under TagName; subclasses add their fields in OnWriteXmlData/OnReadXmlData.
	/// </summary>
	[Serializable]
	[DoNotObfuscate]
	public abstract class ClipCpt : Clip
	{
		public string Name = "";
		public string Data = "";
		public int ActorIDStamp = DB.DSDatabase.ID_NULL;
		public int ComputerIDStamp = DB.DSDatabase.ID_NULL;
		public DateTime DateStamp = DateTime.Now;

		public abstract string TagName { get; }

		protected abstract string OnGetText();

		protected virtual void OnWriteXmlData(XmlDataWriter writer)
		{
			writer.Add("Name", Name);
			writer.Add("Data", Data);
			writer.Add("ActorIDStamp", ActorIDStamp);
			writer.Add("ComputerIDStamp", ComputerIDStamp);
			writer.Add("DateStamp", DateStamp);
		}

		protected virtual void OnReadXmlData(XmlDataReader reader)
		{
			Name = reader.Get("Name", Name);
			Data = reader.Get("Data", Data);
			ActorIDStamp = reader.Get("ActorIDStamp", ActorIDStamp);
			ComputerIDStamp = reader.Get("ComputerIDStamp", ComputerIDStamp);
			DateStamp = reader.Get("DateStamp", DateStamp);
		}
	}
}
