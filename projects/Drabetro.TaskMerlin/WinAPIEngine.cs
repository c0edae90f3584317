using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Static wrappers over user32 and kernel32 calls.
  /// </summary>
  public class WinAPIEngine
  {
    #region importedDLLs

    /// <summary>
    /// This structure references a color bitmap and a mask bitmap that are used 
    /// to define an icon or a cursor. The structure is used with the GetIconInfo 
    /// and CreateIconIndirect API functions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct IconInfo
    {
      /// <summary>
      /// Field order and types must follow the native ICONINFO layout, since the struct is
      /// marshalled sequentially.
      /// </summary>
      public bool IsIcon;
      public int XHotspot;
      public int YHotspot;
      public IntPtr MaskBitmap;
      public IntPtr ColorBitmap;
    }

    /// <summary>
    /// Connects to a *.dll library to retrieve information for a bitmap.
    /// </summary>
    /// <param name="hIcon">Icon to check.</param>
    /// <param name="pIconInfo">Where the icon info will be stored.</param>
    /// <returns>True if successful.</returns>
    [DllImport("user32.dll")]
    static extern bool GetIconInfo(IntPtr hIcon, out IconInfo pIconInfo);

    /// <summary>
    /// Disposes of an icon. This method is required in order to
    /// prevent memory leaks. Icons are unmanaged resources.
    /// </summary>
    /// <param name="hIcon">Icon to destroy.</param>
    /// <returns>True if successful.</returns>
    [DllImport("user32.dll", SetLastError = true)]
    extern static int DestroyIcon(IntPtr hIcon);

    /// <summary>
    /// Deletes a GDI object such as a bitmap and frees its system resources.
    /// </summary>
    /// <param name="hObject">Handle of the object to delete.</param>
    /// <returns>True if successful.</returns>
    [DllImport("gdi32.dll")]
    static extern bool DeleteObject(IntPtr hObject);

    /// <summary>
    /// Retrieves information about the volume that contains the given path.
    /// </summary>
    /// <param name="directory">The path of any item on the volume.</param>
    /// <param name="volumeName">Name of the volume if available.</param>
    /// <param name="nameSize">Size of the buffer to store the name in.</param>
    /// <param name="volumeSerialNumber">Out param to store the serial number into.</param>
    /// <param name="maximumComponentLength">Max file component length. Not used.</param>
    /// <param name="fileSystemFlags">File system flag associations.</param>
    /// <param name="fileSystemName">The file system name.</param>
    /// <param name="fsNameSize">Size of the file system name buffer.</param>
    /// <returns>True if successful.</returns>
    [DllImport("kernel32.dll")]
    static extern bool GetVolumeInformation(string directory, StringBuilder volumeName, uint nameSize,
                                                            out uint volumeSerialNumber, out uint maximumComponentLength,
                                                            out uint fileSystemFlags, StringBuilder fileSystemName, uint fsNameSize);

    #endregion

    #region Public Methods

    /// <summary>
    /// Destroys an icon.
    /// </summary>
    /// <param name="ico"></param>
    public static void DestroyIcon(Icon ico)
    {
      try { DestroyIcon(ico.Handle); }
      // Without the Windows icon API (Mono) the icon's Dispose releases it.
      catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { }
    }

    /// <summary>
    /// Converts icon object to image with alpha channel support.
    /// </summary>
    /// <param name="ico"></param>
    /// <returns></returns>
    public static Bitmap IconToAlphaBitmap(Icon ico)
    {
      // Retrieve icon info structure.
      IconInfo ici;
      ici = new IconInfo();
      try { GetIconInfo(ico.Handle, out ici); }
      // Without the Windows icon API (Mono) the icon is drawn as it is.
      catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { return ico.ToBitmap(); }
      // use Bitmap class to import hBitmap to bitmap object
      Bitmap ret = Image.FromHbitmap(ici.ColorBitmap);
      DeleteObject(ici.ColorBitmap);
      DeleteObject(ici.MaskBitmap);
      // Check if the alpha channel must be initialized. Not needed for most icons.
      if (Image.GetPixelFormatSize(ret.PixelFormat) < 32)
        return ico.ToBitmap();
      BitmapData bmpData;
      Rectangle rect = new Rectangle(0, 0, ret.Width, ret.Height);
      bmpData = ret.LockBits(rect, ImageLockMode.ReadOnly, ret.PixelFormat);
      // New bitmap that will hold the data as a bitmap object.
      Bitmap dstBitmap = new Bitmap(bmpData.Width, bmpData.Height, bmpData.Stride,
                                              PixelFormat.Format32bppArgb, bmpData.Scan0);
      bool IsAlphaBitmap = false;
      // Spin through the icon to see if it indeed has alpha data.
      for (int y = 0; y <= bmpData.Height - 1; y++)
      {
        for (int x = 0; x <= bmpData.Width - 1; x++)
        {
          // Each row starts Stride bytes after the previous one and each pixel takes 4 bytes; e.g.
          // stride 128, y 2, x 3 reads offset 268.
          Color pixelColor = Color.FromArgb(Marshal.ReadInt32(bmpData.Scan0,
                                                   (bmpData.Stride * y) + (4 * x)));
          // Only alpha values strictly between 0 and 255 count, so an icon whose pixels are all
          // fully clear or fully opaque takes the ico.ToBitmap() path.
          if (pixelColor.A > 0 & pixelColor.A < 255)
          {
            IsAlphaBitmap = true;
            // This break leaves only the inner loop; the check below ends the outer one.
            break;
          }
        }
        if (IsAlphaBitmap)
          break;
      }
      // Create bitmap image from the icon while the buffer is still locked.
      Bitmap alphaCopy = IsAlphaBitmap ? new Bitmap(dstBitmap) : null;
      ret.UnlockBits(bmpData);
      if (IsAlphaBitmap)
      {
        return alphaCopy;
      }
      else
      {
        // Return form as ico to bitmap.
        return new Bitmap(ico.ToBitmap());
      }
    }

    /// <summary>
    /// Gets the volume serial number for the application.
    /// </summary>
    /// <param name="volumeSerialNumber">Serial number as a hex string.</param>
    /// <returns>True if successful.</returns>
    public static bool GetVolumeSerialNumber(out string volumeSerialNumber)
    {
      // Procedure fields.
      StringBuilder volumeName = new StringBuilder(256);
      // The size passed tells the API how many characters each buffer holds.
      uint nameSize = (uint)volumeName.Capacity;
      uint opSerialNumber = 0;
      uint maximumComponentLength = 0;
      uint fileSystemFlags = 0;
      StringBuilder fileSystemName = new StringBuilder(256);
      uint fsNameSize = (uint)fileSystemName.Capacity;

      // Calling procedure adding the character for the drive.
      string dir = Application.StartupPath[0].ToString() + ":\\";

      bool result = GetVolumeInformation(dir, volumeName, nameSize,
                                            out opSerialNumber, out maximumComponentLength,
                                            out fileSystemFlags, fileSystemName, fsNameSize);
      // Set the param to a hex string.
      volumeSerialNumber = Convert.ToString((long)opSerialNumber, 16).ToUpper();
      return result;
    }

    /// <summary>
    /// Checks whether the given form is the current foreground window.
    /// </summary>
    public static bool IsForegroundWindow(Form form)
    {
      // Only the handles are compared. Reading form.Handle creates the handle if the form has none
      // yet.
      return (ForegroundWindow.Instance.Handle == form.Handle);
    }

    #endregion

    /// <summary>
    /// Calling code can use this to obtain an IWin32Window object
    /// for the current foreground window.
    /// </summary>
    public class ForegroundWindow : IWin32Window
    {
      #region Unmanaged methods

      [DllImport("user32.dll")]
      static extern IntPtr GetForegroundWindow();

      #endregion

      /// <summary>
      /// One shared instance is enough because Handle queries the foreground window on every read.
      /// </summary>
      static ForegroundWindow instance = new ForegroundWindow();
      private ForegroundWindow() {}

      /// <summary>
      /// Static instance property.
      /// </summary>
      public static IWin32Window Instance
      {
        get { return instance; }
      }

      #region IWin32Window Members

      /// <summary>
      /// Gets the handle.
      /// </summary>
      /// <returns>Handle of window.</returns>
      IntPtr IWin32Window.Handle
      {
        // Re-read on each access, so two reads may return different windows.
        get { return GetForegroundWindow(); }
      }

      #endregion
    }
  }
}
