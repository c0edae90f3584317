using System.Drawing;
using System.IO;

namespace Drabetro.TaskMerlin.Resources.Application
{
	/// <summary>
	/// The application's icon resource. The icon file is not part of the source, so App is a
	/// blank (transparent) placeholder icon of 48x48 pixels.
	/// </summary>
	internal class Application
	{
		private const int Size = 48;
		private static Icon app;

		internal static Icon App
		{
			get
			{
				if (app == null) app = new Icon(new MemoryStream(BlankIcon()));
				return app;
			}
		}

		/// <summary>
		/// An .ico file of one 32-bit image, all pixels transparent.
		/// </summary>
		private static byte[] BlankIcon()
		{
			int pixels = Size * Size * 4;
			int mask = (Size + 31) / 32 * 4 * Size;
			int image = 40 + pixels + mask;
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((short)0); w.Write((short)1); w.Write((short)1);
			w.Write((byte)Size); w.Write((byte)Size); w.Write((byte)0); w.Write((byte)0);
			w.Write((short)1); w.Write((short)32); w.Write(image); w.Write(22);
			w.Write(40); w.Write(Size); w.Write(Size * 2); w.Write((short)1); w.Write((short)32);
			w.Write(0); w.Write(pixels + mask); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
			w.Write(new byte[pixels]);
			byte[] andMask = new byte[mask];
			for (int i = 0; i < mask; i++) andMask[i] = 0xFF;
			w.Write(andMask);
			w.Flush();
			return ms.ToArray();
		}
	}
}
