/*
 * Keeps one T in Data, a new T until read, and moves it whole between memory and Filename with
 * XmlSerializer. Write replaces the file, and Read replaces Data.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A settings file holding one object as XML. A file that cannot be decoded is offered for
	/// re-creation (XmlFileBase.HandleInvalidOperationException).
	/// </summary>
	public abstract class XmlSerializedFile<T> : Drabetro.ProductLib.XmlFileBase where T : new()
	{
		protected T Data = new T();
		private string fileType;

		internal XmlSerializedFile(string filename, string fileType) : base(filename)
		{
			this.fileType = fileType;
		}

		public override void Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (TextWriter writer = new StreamWriter(Filename))
			{
				serializer.Serialize(writer, Data);
			}
		}

		public override void Read()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			InvalidOperationException error = null;
			using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				try
				{
					Data = (T)serializer.Deserialize(fs);
				}
				catch (InvalidOperationException ex)
				{
					error = ex;
				}
			}
			// The error is handled only after the stream is closed, so the file is no longer held.
			// A failed decode leaves Data as it was.
			if (error != null) HandleInvalidOperationException(error, fileType, Filename);
		}
	}
}
