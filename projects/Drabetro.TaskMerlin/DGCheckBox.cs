/*
 * A CheckBox whose key handling leaves navigation keys to normal message dispatch, consumes Tab,
 * lets an internal handler claim dialog keys, and consumes Ctrl+A after clearing the Shift entry
 * in the keyboard state table. The overrides act at different stages of WinForms key routing.
 * PreProcessMessage runs first, and for navigation keys it skips the base preprocessing that would
 * call ProcessCmdKey and ProcessDialogKey. ProcessKeyMessage then decides whether key events are
 * raised at all.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin
{
    public class DGCheckBox:CheckBox
    {
        public DGCheckBox()
        {
        }

        /// <summary>
        /// Optional hook used by ProcessDialogKey. It sets its ref flag to claim a key, and its
        /// return value is used only when it does.
        /// </summary>
        internal event PreProcessKeyHandler DialogKeyFilter;
    
        protected override bool ProcessDialogKey(Keys keyData)
        {

            // If a dialog key handler has been specified, call it
            if (this.DialogKeyFilter==null)
                return base.ProcessDialogKey(keyData);

            // Call the handler to process the dialog key
            bool isHandled=false;
            bool result=this.DialogKeyFilter(keyData,ref isHandled);

            // Return TRUE if the key has been handled, otherwise pass to base class
            if (isHandled) return result;
            return base.ProcessDialogKey(keyData);
        }

   
        public override bool PreProcessMessage(ref Message msg)
        {
            // Check if this is a WM_KEYDOWN message
            if (msg.Msg==WM.KEYDOWN)
            {
                // For WM_KEYDOWN, WParam holds the virtual key code. Returning false here without
                // calling the base means these keys are never treated as command or dialog keys.
                Keys keyCode=(Keys) (int) msg.WParam;
                switch(keyCode)
                {
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                        return false;
                }
            }

            return base.PreProcessMessage (ref msg);
        }


        protected override bool ProcessKeyMessage(ref Message msg)
        {
            // The message type is not checked here. Tab returns true, so it counts as handled and
            // raises no key events. Navigation keys return false and skip the base call, which
            // would offer the message to the parent's ProcessKeyPreview and raise KeyDown,
            // KeyPress or KeyUp.
            Keys keyCode=(Keys) (int) msg.WParam;
            switch(keyCode)
            {
                case Keys.Tab:
                    return true;
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return false;
                default:
                    return  base.ProcessKeyMessage(ref msg);
                    
            }
        }

        protected override bool ProcessCmdKey(ref Message msg,Keys keyData)
        {
            if (msg.Msg==WM.KEYDOWN)
            {
                Keys wp=(Keys) (int) msg.WParam & Keys.KeyCode;
                // The mask strips modifier bits from the key code. The match requires Control to
                // be the only modifier held, so Ctrl+Shift+A falls through to the base.
                if (wp==Keys.A && ModifierKeys==Keys.Control)
                {
                    byte[] keys=new byte[KeyboardNative.KeyStateLength];

                    // Passing the first element by reference gives the callee the start of the
                    // buffer. The entry at index Keys.ShiftKey (16) is zeroed and the table is
                    // written back. Returning true consumes the Ctrl+A.
                    KeyboardNative.ReadKeyboardState(ref keys[0]);
                    keys[(int) Keys.ShiftKey]=0;
                    KeyboardNative.WriteKeyboardState(ref keys[0]);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg,keyData);
        }

    }
}
