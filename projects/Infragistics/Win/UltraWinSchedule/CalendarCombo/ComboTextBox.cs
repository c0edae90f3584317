#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win.Misc;

#endregion //Using directives
namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{  
	#region ComboTextBox

	// This class is no longer used now that we are not using a nested control
	[ToolboxItem(false)]
	[Obsolete("This class is no longer used. The UltraCalendarCombo now utilizes an EditorWithText to manage editing the value.")]
	public class ComboTextBox : TextBox
	{
		#region Constants

		// 'F4' key
		private const int VK_F4 = 0x73;
		// 'Tab' key
		private const int VK_TAB = 0x9;
		// 'Page Up' key
		private const int VK_PRIOR = 0x21;
		// 'Page Down' key
		private const int VK_NEXT = 0x22;
		// 'End' key
		private const int VK_END = 0x23;
		// 'Home' key
		private const int VK_HOME = 0x24;
		// 'UpArrow' key
		private const int VK_UP = 0x26;
		// 'DownArrow' key
		private const int VK_DOWN = 0x28;
		// 'Escape' Key
		private const int VK_ESCAPE = 0x1B;
		// key down
		private const Int32 WM_KEYDOWN = 0x100;
		// key up
		private const Int32 WM_KEYUP = 0x101;
		// key press
		private const Int32 WM_CHAR = 0x102;
		// left button down
		private const Int32 WM_LBUTTONDOWN = 0x201;
		// right button down
		private const Int32 WM_RBUTTONDOWN = 0x204;
		// 'LeftArrow' key
		private const int VK_LEFT = 0x25;
		// 'RightArrow' key
		private const int VK_RIGHT = 0x27;
		// 'Enter' key
		private const int VK_ENTER = 0x0D;
		// context menu
		private const Int32 WM_CONTEXTMENU = 0x7B;

		#endregion Constants

		#region Instance Members

		/// <summary>
		/// Reference to the combo, for accessing its behaviors
		/// </summary>
		private UltraCalendarCombo combo;

		#endregion //Instance Members

		internal ComboTextBox(UltraCalendarCombo combo)
		{
			// A combo is required because every forwarded event and message check goes through it.
			if (combo == null) { throw new ArgumentNullException(); }
			this.combo = combo;

			// initialize properties
			this.AutoSize = false;
			// No border and no tab stop: the box sits inside the combo, which draws the frame and
			// owns the tab order.
			this.BorderStyle = BorderStyle.None;
			this.HideSelection = true;
			// A MaxLength of 0 places no limit on the length of the text.
			this.MaxLength = 0;
			this.Multiline = false;
			this.TabStop = false;
		}

		#region Event Handlers and Handler Helpers
		#region OnClick

		/// <summary>
		/// Forwards the click to the combo
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e) 
		{
			// Click, text and mouse events are raised here first and then forwarded to the combo.
			base.OnClick(e);

			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.Click, e);
		}
		#endregion //OnClick

		#region OnDoubleClick

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);

			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.DoubleClick, e);
		}

		#endregion //OnDoubleClick

		#region OnKeyDown

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Key events go to the combo before the base raises them here, so the combo sees each
			// key first.
			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.KeyDown, e);

			base.OnKeyDown(e);
		}
		#endregion //OnKeyDown

		#region OnKeyPress

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.KeyPress, e);

			base.OnKeyPress(e);
		}

		#endregion //OnKeyPress

		#region OnKeyUp

		protected override void OnKeyUp(KeyEventArgs e)
		{
			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.KeyUp, e);

			base.OnKeyUp(e);
		}
		#endregion //OnKeyUp

		#region OnTextChanged

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.TextChanged, e);
		}
		#endregion //OnTextChanged

		#region OnMouseDown

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Mouse positions are recalculated for the combo so its handlers get coordinates
			// relative to itself.
			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.MouseDown, this.ConvertTextMouseArgsToCombo( e ));
		}
		#endregion //OnMouseDown

		#region OnMouseHover

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);

			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.MouseHover, e);
		}
		#endregion //OnMouseHover

		#region OnMouseMove

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);


			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.MouseMove, this.ConvertTextMouseArgsToCombo(e));
		}
		#endregion //OnMouseMove

		#region OnMouseUp

		protected override void OnMouseUp(MouseEventArgs e)
		{
			
			base.OnMouseUp(e);

			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.MouseUp, this.ConvertTextMouseArgsToCombo( e ));

		}
		#endregion //OnMouseUp

		#region OnMouseWheel

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);


			this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.MouseWheel, this.ConvertTextMouseArgsToCombo(e));
		}
		#endregion //OnMouseWheel

		#region OnGotFocus

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Gaining focus selects the whole text, so typing replaces the value.
			this.SelectAll();

			// fix the highlighting
			// invalidate our parent to ensure that the highlighted text is repositioned correctly
			if ( this.combo != null )
				this.combo.Invalidate();


		}
		#endregion //OnGotFocus

		#region WndProc

		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
		protected override void WndProc(ref Message msg) 
		{
			bool ignore = false;

			try 
			{	
				switch( msg.Msg )
				{
					case WM_CONTEXTMENU:
						// The context menu message is dropped only when the combo turns off the
						// edit menu and no ContextMenu has been assigned; otherwise the default
						// menu appears.
						if ( this.combo.UseEditContextMenu == false 
							&& this.ContextMenu == null )
							ignore = true;
						break;

						// making sure we get the mouse down even
						// if the mouse down is over the embedded edit 
						//
					case WM_LBUTTONDOWN:
					case WM_RBUTTONDOWN:
						// A first click on an unfocused box with the calendar closed only moves
						// focus here and is swallowed, so the text box sees no mouse down for it.
						if ( this.Focused == false 
							&& this.combo.DroppedDown == false )
						{
							ScheduleUtilities.FocusIGControl(this);
							ignore = true;
						}
						break;
				}
			} 
			catch {}

			if ( ignore == false )
				base.WndProc( ref msg );
		}
		#endregion //WndProc

		#region PreProcessMessage

		[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public override bool PreProcessMessage(ref Message msg) 
		{
			// Every WM_KEYDOWN returns here without reaching the base: either the key is forwarded
			// to the combo as KeyDown and true is returned, or false is returned so normal
			// processing continues.
			if (msg.Msg == WM_KEYDOWN) 
			{
				switch ((int) msg.WParam) 
				{
					case VK_TAB:
						// The Tab key can be processed, so we indicate
						// that we handled the message, but we make sure to send a
						// KeyDown message to the combo.
						//
						// As an extra precaution we demand AllWindows security to continue.
						//
						try 
						{
							UIPermission windowPermission = new UIPermission(UIPermissionWindow.AllWindows);
							if ( Utilities.CanAssert )
								windowPermission.Assert();							
							// When the assert succeeds the demand passes; without it, the demand
							// depends on the callers' permissions, and a failing demand returns
							// false so Tab is left unhandled and not forwarded.
							windowPermission.Demand();
						}
						catch (SecurityException) 
						{
							return false;
						}
						break;

					case VK_ENTER:
					case VK_ESCAPE:
						break;

					case VK_UP:
					case VK_DOWN:
						// are we key navegation?
						break;

					case VK_F4:
						// allow dropping down
						break;

					// Only Tab, Enter, Escape, Up, Down and F4 pass this first filter, so the
					// Home, End, Left and Right cases below are never reached from here.
					default:
						return false;
				}

				Keys keyCode;

				switch ((int) msg.WParam) 
				{
					case VK_HOME:
						keyCode = Keys.Home;
						break;

					case VK_END:
						keyCode = Keys.End;
						break;

					case VK_UP:
						keyCode = Keys.Up;
						break;

					case VK_DOWN:
						keyCode = Keys.Down;
						break;

					case VK_LEFT:
						keyCode = Keys.Left;
						break;

					case VK_RIGHT:
						keyCode = Keys.Right;
						break;

					case VK_ESCAPE:
						keyCode = Keys.Escape;
						break;

					case VK_F4:
						keyCode = Keys.F4;
						break;

					case VK_TAB:
						keyCode = Keys.Tab;
						break;

					case VK_ENTER:
						keyCode = Keys.Return;
						break;

					default:
						return false;
				}

				// Control.ModifierKeys is read when the message is preprocessed, so Shift+Tab
				// reaches the combo as Tab with Shift set.
				keyCode |= Control.ModifierKeys;
				KeyEventArgs e = new KeyEventArgs(keyCode);
				this.combo.ForwardMessage(UltraCalendarCombo.ForwardableMessages.KeyDown, e);
				// Returning true marks the message as handled, so the text box itself never gets a
				// KeyDown for these keys.
				return true;
			}
			return base.PreProcessMessage(ref msg);
		}
		#endregion //PreProcessMessage

		#region IsInputKey

		protected override bool IsInputKey(Keys keyData)
		{
			//We need to add these so that they will indicate to the control that it should pass them
			//on to the PreProcessMessage method.
			if ((keyData & Keys.Up) == Keys.Up)
				return true;

			else if ((keyData & Keys.Down) == Keys.Down)
				return true;

			if ((keyData & Keys.Left) == Keys.Left)
				return true;

			else if ((keyData & Keys.Right) == Keys.Right)
				return true;

			if ((keyData & Keys.F4) == Keys.F4)
				return true;

			if ((keyData & Keys.Return) == Keys.Return)
				return true;

			if ((keyData & Keys.Tab) == Keys.Tab)
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion //IsInputKey

		#region ConvertTextMouseArgsToCombo


		/// <summary>
		/// Helper method to convert Text mouse coordinates to combo mouse coordinates for firing events from child to parent.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		private MouseEventArgs ConvertTextMouseArgsToCombo(MouseEventArgs e) 
		{
			// The point goes from text box client coordinates to screen and then to combo client
			// coordinates; a text box at (5,3) within the combo turns (10,4) into (15,7).
			Point p = new Point(e.X, e.Y);

			// convert coordinates into combo coordinates
			p = this.PointToScreen(p);
			p = this.combo.PointToClient(p);

			// Button, click count and wheel delta are passed through unchanged.
			return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}
		#endregion //ConvertTextMouseArgsToCombo
		#endregion //Event Handlers and Handler Helpers
	}
	#endregion ComboTextBox
}
