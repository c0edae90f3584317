/*
 * Provides image helpers for converting between images, icons and bitmaps and drawing them scaled,
 * plus a string compression round trip. Compression turns each character into two bytes, deflates
 * them with SharpZipLib, pads the result to an even length and packs the bytes back into
 * characters. DecompressString runs the same steps in reverse with inflation.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Drabetro.TaskMerlin.Utils
{
    public class Drawing
    {
        /// <summary>
        /// The cast throws for images that are not bitmaps; GetHicon creates an unmanaged icon
        /// handle that the caller must release with DestroyIcon.
        /// </summary>
        public static System.Drawing.Icon ImageToIcon(Image image) { return System.Drawing.Icon.FromHandle(((Bitmap)image).GetHicon()); }
        public static Bitmap IconToAlphaBitmap(System.Drawing.Icon icon){return WinAPIEngine.IconToAlphaBitmap(icon);}
        public static Bitmap IconToBitmapCopy(System.Drawing.Icon icon,bool transparency)
        {
            // creates a copy of the draw area  from imagelist - not an alpha channel version.
            Bitmap bm = new System.Drawing.Bitmap(icon.Width, icon.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm);
            // Filling first gives pixels the icon does not cover a defined background, either
            // transparent or white.
            g.FillRectangle(new SolidBrush((transparency ? Color.Transparent : Color.White)), new Rectangle(0, 0, bm.Width, bm.Height));
            g.DrawIcon(icon, 0, 0);
            g.Dispose();
            return bm;
        }
        public static void PrintImageWithTransparency(System.Drawing.Graphics g, ImageList imageList, int imageIndex, int x, int y, int width, int height) 
        { 
            Image image = imageList.Images[imageIndex]; 
            PrintImageWithTransparency(g, image, x, y, width, height); 
            // The image taken from the list is disposed here once drawn.
            image.Dispose();
        }
        public static void PrintImageWithTransparency(System.Drawing.Graphics g,Image image, 
                                                      int x,int y,int width,int height)    
        {
            Icon icon = Drabetro.TaskMerlin.Utils.Drawing.ImageToIcon(image);
            Bitmap bm = Drabetro.TaskMerlin.Utils.Drawing.IconToBitmapCopy(icon,true);  // original bitmap - black background
            // The bitmap is stretched to fill the target rectangle of width by height.
            g.DrawImage(bm, new Rectangle(x,y,width,height));
            bm.Dispose();
            // The handle from ImageToIcon is destroyed before the managed wrapper is disposed.
            WinAPIEngine.DestroyIcon(icon);
            icon.Dispose();
        }

        public static Image LoadImage(string filename)
        {
            Image image = null;
            // The extension check ignores case; a name shorter than four characters makes
            // Substring throw.
            if (filename.ToUpper().Substring(filename.Length-4) == ".ICO")
                image = Drabetro.TaskMerlin.Utils.Drawing.IconToBitmapCopy(new Icon(filename),true);
            else
                image = new Bitmap(filename);
            return image;
        }
    }
       
    public class CompressionLegacy
    {
		static private string compressString(string inString)
		{
			byte[] inByteArray = stringToByteArray(inString);
			MemoryStream inMemoryStream = new MemoryStream(inByteArray);
			MemoryStream outCompressedMemoryStream = compressMemoryStream(inMemoryStream);
			byte[] outCompressedByteArray = outCompressedMemoryStream.ToArray();
			string outCompressedString = byteArrayToString(outCompressedByteArray);
			return outCompressedString;
		}

        internal static string DecompressString(string compressedString)
        {
			byte [] compressedByteArray = stringToByteArray (compressedString);
			MemoryStream compressedMemoryStream = new MemoryStream(compressedByteArray);
			MemoryStream decompressedMemoryStream = decompressMemoryStream(compressedMemoryStream);
			byte [] decompressedByteArray = decompressedMemoryStream.ToArray();
			string decompressedString = byteArrayToString (decompressedByteArray);
			return decompressedString;
        }

        static private MemoryStream compressMemoryStream(System.IO.MemoryStream inStream)
        {
            MemoryStream outStream = new MemoryStream();
            DeflaterOutputStream compressionStream = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(outStream, new ICSharpCode.SharpZipLib.Zip.Compression.Deflater());

            // Input is copied into the deflater in chunks of up to 1000 bytes until Read returns
            // zero.
            byte[] buffer = new byte[1000];
            int read = inStream.Read(buffer, 0, 1000);
            while (read > 0)
            {
                compressionStream.Write(buffer, 0, read);
                read = inStream.Read(buffer, 0, 1000);
            }
            // Finish writes the remaining deflated data so the output stream holds the complete
            // result.
            compressionStream.Finish();
            compressionStream.Flush();
            while (outStream.Length % 2 != 0) outStream.WriteByte(0);
            outStream.Seek (0,System.IO.SeekOrigin.Begin);
            return outStream;
        }

        static private MemoryStream decompressMemoryStream (MemoryStream inStream) 
        {
			ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream decompressionStream = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(inStream);
            MemoryStream outStream = new MemoryStream();
            byte [] buffer = new byte [1000];
            // Inflated output is copied in chunks of up to 1000 bytes until the stream is
            // exhausted.
            int read = decompressionStream.Read (buffer, 0, 1000);
            while (read > 0)
            {
                outStream.Write (buffer, 0, read);
                read = decompressionStream.Read (buffer, 0, 1000);
            }
            outStream.Seek(0, System.IO.SeekOrigin.Begin);
            return outStream;
        }

        static private byte[] stringToByteArray (string inString)
        {
			byte [] outByteArray = new byte[inString.Length*2];
			for (int i = 0; i < inString.Length; i++) 
			{
				// Each character becomes two bytes, low byte first; 'A' (0x0041) becomes 0x41 then
				// 0x00.
				outByteArray[i*2] = (byte)inString[i];
				outByteArray[i*2+1] = (byte)(((UInt32)(inString[i]))>>8);
			}
			return outByteArray;
        }

        static private string byteArrayToString(byte[] inByteArray) 
        {
			char [] outCharArray = new char[inByteArray.Length/2];
			for (int i = 0; i < inByteArray.Length/2; i++) 
			{
				// Rebuilds each character as high byte times 256 plus low byte; with an odd count
				// the last byte is dropped, so 5 bytes give 2 characters.
				outCharArray[i] = (char)(inByteArray[i*2+1]*256+inByteArray[i*2]);
			}
			return new string (outCharArray); 
        }

    }
}
