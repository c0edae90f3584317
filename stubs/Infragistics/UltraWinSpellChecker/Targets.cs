// Stand-in for the spell-check target interfaces and the text box wrappers of UltraWinSpellChecker.
// A wrapper edits its text box through the selection, so a replacement can be undone, and raises a paint event
// after the text box has painted, on which the as-you-type manager underlines errors.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	public interface ISpellCheckTarget
	{
		Control Control { get; }
		string Text { get; }
		int SelectionStart { get; }
		bool CanUndo { get; }
		bool IsUpdating { get; }
		void BeginUpdate();
		void EndUpdate();
		void Replace(int startIndex, int length, string newText);
		void Undo();
		void EnsureCharacterInView(int index);
	}

	public interface IUltraSpellChecker
	{
		void OnEnterEditMode(EmbeddableEditorBase editor);
		void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges);
		void DrawErrors(object spellCheckTarget, ref UIElementDrawParams drawParams);
		MenuItemDefinition[] GetContextMenuItemsAt(object spellCheckTarget, Point location);
	}

	internal abstract class TextBoxBaseWrapper : NativeWindow, ISpellCheckTarget
	{
		private TextBoxBase textBoxBase;
		private UndoManager undoManager;
		private int updateCount;

		internal event PaintEventHandler Paint;

		internal void SetTextBox(TextBoxBase textBoxBase)
		{
			this.textBoxBase = textBoxBase;
		}

		// Also listens to the text box's window messages.
		protected void AssignTextBoxBase(TextBoxBase textBoxBase)
		{
			this.SetTextBox(textBoxBase);
			if (textBoxBase.IsHandleCreated)
				this.AssignHandle(textBoxBase.Handle);
			textBoxBase.HandleCreated += delegate { this.AssignHandle(textBoxBase.Handle); };
			textBoxBase.HandleDestroyed += delegate { this.ReleaseHandle(); };
		}

		protected virtual UndoManager CreateUndoManger()
		{
			return new UndoManager(this.textBoxBase);
		}

		private UndoManager UndoManager
		{
			get
			{
				if (this.undoManager == null)
					this.undoManager = this.CreateUndoManger();
				return this.undoManager;
			}
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == NativeMethods.WM_PAINT && this.ProcessWmPaint(ref m))
				return;
			base.WndProc(ref m);
		}

		protected virtual bool ProcessWmPaint(ref Message m)
		{
			base.WndProc(ref m);
			using (Graphics g = Graphics.FromHwnd(this.textBoxBase.Handle))
				this.FireControlPaint(new PaintEventArgs(g, this.textBoxBase.ClientRectangle));
			return true;
		}

		protected void FireControlPaint(PaintEventArgs e)
		{
			PaintEventHandler handler = this.Paint;
			if (handler != null)
				handler(this.textBoxBase, e);
		}

		public Control Control { get { return this.textBoxBase; } }
		public string Text { get { return this.textBoxBase.Text; } }
		public int SelectionStart { get { return this.textBoxBase.SelectionStart; } }
		public bool CanUndo { get { return this.UndoManager.CanUndo; } }
		public bool IsUpdating { get { return this.updateCount > 0; } }

		// The text before the first and after the last change of an update is closed into the undo manager,
		// so one Undo takes back the whole update.
		public void BeginUpdate()
		{
			if (this.updateCount++ == 0)
				this.UndoManager.CloseUndoContext();
		}

		public void EndUpdate()
		{
			if (--this.updateCount == 0)
				this.UndoManager.CloseUndoContext();
		}

		public void Replace(int startIndex, int length, string newText)
		{
			this.BeginUpdate();
			this.textBoxBase.Select(startIndex, length);
			this.textBoxBase.SelectedText = newText;
			this.EndUpdate();
		}

		public void Undo()
		{
			this.UndoManager.Undo();
		}

		public void EnsureCharacterInView(int index)
		{
			this.textBoxBase.Select(index, 0);
			this.textBoxBase.ScrollToCaret();
		}
	}

	internal sealed class RichTextBoxWrapper : TextBoxBaseWrapper
	{
		public void AssignRichTextBox(RichTextBox richTextBox)
		{
			this.AssignTextBoxBase(richTextBox);
		}
	}

	// The safe wrappers do not listen to window messages.
	internal sealed class SafeTextBoxWrapper : TextBoxBaseWrapper
	{
		private TextBox textBox;

		public SafeTextBoxWrapper(TextBox textBox)
		{
			this.textBox = textBox;
			this.SetTextBox(textBox);
		}

		protected override UndoManager CreateUndoManger()
		{
			return new TextBoxUndoManager(this.textBox);
		}
	}

	internal sealed class SafeRichTextBoxWrapper : TextBoxBaseWrapper
	{
		public SafeRichTextBoxWrapper(RichTextBox richTextBox)
		{
			this.SetTextBox(richTextBox);
		}
	}

	// The Win32 calls and messages the text box wrapper paints with.
	internal static class NativeMethods
	{
		internal const int WM_PAINT = 0x000F;
		internal const int WM_ERASEBKGND = 0x0014;
		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_CHAR = 0x0102;
		internal const int WM_MOUSEMOVE = 0x0200;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int EM_SCROLLCARET = 0x00B7;
		internal const int SRCCOPY = 0x00CC0020;

		[StructLayout(LayoutKind.Sequential)]
		internal struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public int fErase;
			public int rcPaint_left;
			public int rcPaint_top;
			public int rcPaint_right;
			public int rcPaint_bottom;
			public int fRestore;
			public int fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		[DllImport("user32.dll")]
		internal static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT ps);

		[DllImport("user32.dll")]
		internal static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateRectRgn(int left, int top, int right, int bottom);

		[DllImport("gdi32.dll")]
		internal static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteObject(IntPtr obj);

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		internal static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop);

		[DllImport("gdi32.dll", EntryPoint = "CreateDIBSection")]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFOHEADER bmi, int usage, out IntPtr bits, IntPtr section, int offset);

		// A 32-bit top-down DIB section of the given size; bits, when given, receives the pointer to its pixels.
		internal static IntPtr CreateDibSection(IntPtr hdc, int width, int height, IntPtr[] bits)
		{
			BITMAPINFOHEADER bmi = new BITMAPINFOHEADER();
			bmi.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
			bmi.biWidth = width;
			bmi.biHeight = -height;
			bmi.biPlanes = 1;
			bmi.biBitCount = 32;
			IntPtr pixels;
			IntPtr dib = CreateDIBSection(hdc, ref bmi, 0, out pixels, IntPtr.Zero, 0);
			if (bits != null && bits.Length > 0)
				bits[0] = pixels;
			return dib;
		}
	}
}
