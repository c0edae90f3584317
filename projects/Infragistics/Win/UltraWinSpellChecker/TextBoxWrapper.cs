/*
 * Subclasses a TextBox window so its painting can be double buffered, with extra drawing layered
 * on top. AssignTextBox must run first, since the paint, redraw and undo code read the stored
 * TextBox. With EnabledDoubleBuffering off, every message takes the base handling. With it on,
 * WM_PAINT renders into an off-screen bitmap, background erasing is skipped, and typing, clicks
 * over a selection and multiline drag-selection run with redraw switched off.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	#region TextBoxWrapper (internal class)
	internal sealed class TextBoxWrapper : TextBoxBaseWrapper
	{
		/// <summary>
		/// Guards ProcessWmPaint against re-entry; a nested paint while the buffer is being drawn
		/// returns false.
		/// </summary>
		private bool inProcessWmPaint = false;

		bool enabledDoubleBuffering = false;

		private TextBox textBox;

		public TextBoxWrapper( ) : base()
		{
		}

		#region WndProc

		#region AssignTextBox

		public void AssignTextBox ( TextBox textBox ) 
		{
			this.textBox = textBox;
			//call the method in the base class to assign the assigned text box
			this.AssignTextBoxBase( textBox );		
		}
		#endregion //AssignTextBox

		#region CallBaseWndProcWithReDrawDisabled

		/// <summary>
		/// Runs the default handling of m while WM_SETREDRAW is off, so the control's own repaint
		/// during that message is suppressed.
		/// </summary>
		private void CallBaseWndProcWithReDrawDisabled( ref Message m )
		{
			// disable redrawing
			Message msg = Message.Create( m.HWnd, NativeMethods.WM_SETREDRAW, new IntPtr( 0 ), IntPtr.Zero );
			base.WndProc( ref msg );

			// schedule enabling asynchronously
			this.textBox.BeginInvoke( new EnabledRedrawDelegate( EnabledRedraw ), new object [] { m.HWnd } );

			// call base wnd proc
			base.WndProc( ref m );

			// enable redrawing here also - the above invoke may be delayed if the message queue is busy
			EnabledRedraw( m.HWnd );
		}
		#endregion //CallBaseWndProcWithReDrawDisabled

		#region CreateUndoManger
		protected override UndoManager CreateUndoManger()
		{
			return new TextBoxUndoManager(this.textBox);
		}
		#endregion //CreateUndoManger

		#region EnabledDoubleBuffering
		public bool EnabledDoubleBuffering
		{
			get{ return this.enabledDoubleBuffering; }
			set{ this.enabledDoubleBuffering = value; }
		}
		#endregion //EnabledDoubleBuffering

		#region EnabledRedraw
		
		private void EnabledRedraw( IntPtr hWnd )
		{
			// Leaves redraw off while the box is hidden.
			if ( !this.textBox.Visible )
				return;

			// enable redrawing
			Message msg = Message.Create( hWnd, NativeMethods.WM_SETREDRAW, new IntPtr( 1 ), IntPtr.Zero );
			base.WndProc( ref msg );
		}
		#endregion //EnabledRedraw

		#region ProcessWmPaint

		protected override bool ProcessWmPaint( ref Message m )
		{
			if ( !this.EnabledDoubleBuffering )
				return base.ProcessWmPaint( ref m );

			if ( this.inProcessWmPaint )
				return false;

			this.inProcessWmPaint = true;

			Size size = this.textBox.Size;

            Rectangle textClipRect = new Rectangle(Point.Empty, size);

			NativeMethods.PAINTSTRUCT ps = new NativeMethods.PAINTSTRUCT();
            
			// A zero WParam means no DC was supplied; BeginPaint then provides one and its update
			// rectangle becomes the clip, so EndPaint is owed in finally.
			IntPtr hDC = m.WParam;

			bool ownPaintStruct = false;

			if ( hDC == IntPtr.Zero ) 
			{
				hDC = NativeMethods.BeginPaint( this.Handle, ref ps );
				ownPaintStruct = true;

				// For example, left 10, top 5, right 110, bottom 25 gives a 100 by 20 clip at (10,
				// 5).
				textClipRect = new Rectangle( ps.rcPaint_left, ps.rcPaint_top, ps.rcPaint_right - ps.rcPaint_left, ps.rcPaint_bottom - ps.rcPaint_top );
			}

			IntPtr dc = NativeMethods.CreateCompatibleDC( hDC );

			// The buffer covers the whole client size even when only part is being repainted; the
			// final BitBlt copies all of it.
			IntPtr dib = NativeMethods.CreateDibSection( dc, size.Width, size.Height, null );

			IntPtr oldBmp = IntPtr.Zero;

			if ( dib != IntPtr.Zero )
				oldBmp = NativeMethods.SelectObject( dc, dib );

			// ..region
			IntPtr hRegion = NativeMethods.CreateRectRgn( textClipRect.Left, textClipRect.Top, textClipRect.Right, textClipRect.Bottom );

			try
			{
				// ..draw background
				Message bkgMsg = Message.Create( m.HWnd, NativeMethods.WM_ERASEBKGND, dc, IntPtr.Zero );

				Message paintMessage = Message.Create( m.HWnd, NativeMethods.WM_PAINT, dc, IntPtr.Zero );

				// Background and default text go into the buffer first; the clip region is
				// selected only afterwards, so it limits just the custom drawing.
				base.WndProc( ref bkgMsg );
    
				base.WndProc( ref paintMessage );

				if ( hRegion != IntPtr.Zero )
				{
					NativeMethods.SelectClipRgn( dc, hRegion );
					// SelectClipRgn copies the region, so the handle can be deleted at once;
					// zeroing it keeps finally from deleting it again.
					NativeMethods.DeleteObject( hRegion );
					hRegion = IntPtr.Zero;
				}

				// Draw text and other UI elements into DC.
				using ( Graphics g = Graphics.FromHdcInternal( dc ) )
				{
					this.FireControlPaint( new PaintEventArgs( g, textClipRect ) );
				}
				
				// Copy from DC to HWnd DC to complete drawing, double buffered
				NativeMethods.BitBlt( hDC, 0, 0, size.Width, size.Height, dc, 0, 0, NativeMethods.SRCCOPY );
				
				return true;
			}
			finally
			{
				// ..clean up
				NativeMethods.SelectObject( dc, oldBmp );
				NativeMethods.DeleteObject( dib );
				NativeMethods.DeleteDC( dc );

				if ( hRegion != IntPtr.Zero )
					NativeMethods.DeleteObject( hRegion );

				if ( ownPaintStruct ) 
				{
					NativeMethods.EndPaint( this.textBox.Handle, ref ps );
				}

				// Cleared in finally so an exception during drawing does not block later paints.
				this.inProcessWmPaint = false;
			}
		}
		#endregion //ProcessWmPaint
		#endregion //WndProc		

		#region WndProc
		[SuppressMessage( "Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily" )]
		protected override void WndProc( ref Message m )
		{
			if ( !this.EnabledDoubleBuffering )
			{
				base.WndProc( ref m );
				return;		
			}

			switch ( m.Msg )
			{
				// A nonzero result tells Windows the background was erased.
				case NativeMethods.WM_ERASEBKGND:

					// the background is erased while painting into the buffer
					m.Result = new IntPtr( 1 );
					break;

				case NativeMethods.WM_CHAR:

					this.CallBaseWndProcWithReDrawDisabled( ref m );

					// After typing with redraw off, EM_SCROLLCARET keeps the caret in view.
					Message msg = Message.Create( m.HWnd, NativeMethods.EM_SCROLLCARET, IntPtr.Zero, IntPtr.Zero );
					base.WndProc( ref msg );
					break;

				case NativeMethods.WM_LBUTTONDOWN:

					// Only a click while text is selected runs with redraw off.
					if ( this.textBox.SelectionLength > 0 )
					{
						this.CallBaseWndProcWithReDrawDisabled( ref m );
					}
					else
					{
						base.WndProc( ref m );
					}
					break;

				case NativeMethods.WM_MOUSEMOVE:

					if ( Control.MouseButtons != MouseButtons.None ) 
					{
						// Single-line boxes take drag selection through the default handling
						// unchanged.
						if ( !this.textBox.Multiline )
						{
							base.WndProc( ref m );
							break;
						}

						this.CallBaseWndProcWithReDrawDisabled( ref m );

						Message message = Message.Create( m.HWnd, NativeMethods.EM_SCROLLCARET, IntPtr.Zero, IntPtr.Zero );
						base.WndProc( ref message );

						// The caret is scrolled into view and a paint is sent directly, so the
						// drag selection shows right after redraw is restored.
						Message drawMessage = Message.Create( m.HWnd, NativeMethods.WM_PAINT, IntPtr.Zero, IntPtr.Zero );
						base.WndProc( ref drawMessage );
					}
					else
					{
						base.WndProc( ref m );
					}

					break;

				default:

					base.WndProc( ref m );

					break;
			}
		}
		#endregion //WndProc


		#region EnabledRedrawDelegate
		
		private delegate void EnabledRedrawDelegate( IntPtr hWnd );
		
		#endregion //EnabledRedrawDelegate
	}

	#endregion //TextBoxWrapper
}
