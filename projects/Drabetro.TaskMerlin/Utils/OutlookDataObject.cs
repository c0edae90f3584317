using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Reads the files that Outlook puts on a data object when messages or attachments are dragged or
	/// copied: their names from "FileGroupDescriptorW", and their contents from "FileContents", one
	/// file at a time. Any other format is read from the data object as it is.
	/// </summary>
	class OutlookDataObject
	{
		// FILEGROUPDESCRIPTORW is a count followed by one FILEDESCRIPTORW of 592 bytes per file; the
		// file name, 260 UTF-16 characters ending in a zero, starts 72 bytes into each descriptor.
		private const int DescriptorSize = 592;
		private const int NameOffset = 72;
		private const int NameLength = 260;

		private readonly System.Windows.Forms.IDataObject dataObject;

		public OutlookDataObject(System.Windows.Forms.IDataObject dataObject)
		{
			this.dataObject = dataObject;
		}

		/// <summary>
		/// "FileGroupDescriptorW" gives the file names (string[]), "FileContents" the files'
		/// contents in the same order (MemoryStream[]).
		/// </summary>
		public object GetData(string format)
		{
			switch (format)
			{
				case "FileGroupDescriptorW":
					return ReadFileNames();
				case "FileContents":
					return ReadFileContents(ReadFileNames().Length);
			}
			return dataObject.GetData(format);
		}

		private string[] ReadFileNames()
		{
			byte[] group = ((MemoryStream)dataObject.GetData("FileGroupDescriptorW")).ToArray();
			string[] fileNames = new string[BitConverter.ToInt32(group, 0)];
			for (int i = 0; i < fileNames.Length; i++)
			{
				string name = Encoding.Unicode.GetString(group, 4 + i * DescriptorSize + NameOffset, NameLength * 2);
				fileNames[i] = name.Substring(0, name.IndexOf('\0'));
			}
			return fileNames;
		}

		/// <summary>
		/// Windows Forms hands out only the first file of "FileContents"; each file is asked for by
		/// its index through the data object's COM interface.
		/// </summary>
		private MemoryStream[] ReadFileContents(int count)
		{
			System.Runtime.InteropServices.ComTypes.IDataObject comDataObject =
				(System.Runtime.InteropServices.ComTypes.IDataObject)dataObject;
			MemoryStream[] contents = new MemoryStream[count];
			for (int i = 0; i < count; i++)
			{
				FORMATETC format = new FORMATETC();
				format.cfFormat = (short)System.Windows.Forms.DataFormats.GetFormat("FileContents").Id;
				format.dwAspect = DVASPECT.DVASPECT_CONTENT;
				format.lindex = i;
				format.tymed = TYMED.TYMED_ISTREAM | TYMED.TYMED_HGLOBAL;
				STGMEDIUM medium;
				comDataObject.GetData(ref format, out medium);
				try
				{
					contents[i] = new MemoryStream(ReadMedium(medium));
				}
				finally
				{
					ReleaseStgMedium(ref medium);
				}
			}
			return contents;
		}

		private static byte[] ReadMedium(STGMEDIUM medium)
		{
			if (medium.tymed == TYMED.TYMED_ISTREAM)
			{
				IStream stream = (IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
				System.Runtime.InteropServices.ComTypes.STATSTG statistics;
				// 1 is STATFLAG_NONAME: the size is all that is wanted.
				stream.Stat(out statistics, 1);
				byte[] data = new byte[statistics.cbSize];
				stream.Read(data, data.Length, IntPtr.Zero);
				Marshal.ReleaseComObject(stream);
				return data;
			}
			IntPtr memory = GlobalLock(medium.unionmember);
			try
			{
				byte[] data = new byte[(int)GlobalSize(medium.unionmember)];
				Marshal.Copy(memory, data, 0, data.Length);
				return data;
			}
			finally
			{
				GlobalUnlock(medium.unionmember);
			}
		}

		[DllImport("ole32.dll")]
		private static extern void ReleaseStgMedium(ref STGMEDIUM medium);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GlobalLock(IntPtr memory);

		[DllImport("kernel32.dll")]
		private static extern bool GlobalUnlock(IntPtr memory);

		[DllImport("kernel32.dll")]
		private static extern UIntPtr GlobalSize(IntPtr memory);
	}
}
