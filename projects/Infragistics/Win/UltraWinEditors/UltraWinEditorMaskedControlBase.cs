using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win.Touch;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using EmbeddableElementOwnerBase = Infragistics.Win.EmbeddableEditorOwnerBase;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// An editor base class based on the <see cref="UltraTextEditor"/>.
    /// </summary>
    public abstract class UltraWinEditorMaskedControlBase : EditorButtonControlBase, ISupportInitialize
    {
        #region Members

        #region private members

        private static readonly bool defaultAutoSize			    = true;
        private const bool defaultAlwaysInEditMode = false;
        
        private bool autoSize										= UltraWinEditorMaskedControlBase.defaultAutoSize;
        private bool readOnly										= false;
        private bool isInitializing									= false;
        private object nativeWindow									= null;
        private bool alwaysInEditMode								= UltraWinEditorMaskedControlBase.defaultAlwaysInEditMode;
        private MaskedEditTabNavigation tabNavigation               = MaskedEditTabNavigation.NextControl;

        private System.Windows.Forms.Form parentForm				= null;

        private bool inMouseDown = false;
        /// <summary>
        /// Indicates whether the editor should select all of its contents when it gets focus.
        /// </summary>
        protected bool selectAllInGotFocus = false;

        /// <summary>
        /// Indicates whether the control should lay out the ToolStrip owning its overflow when its handle is created.
        /// </summary>
        private bool layoutToolStripOnHandleCreate = false;

        private int cachedSelectionStart = -1;
        private int cachedSelectionLength = -1;
        
        #endregion //Members

        #region Private Class UltraWinEditorMaskedControlBaseNativeWindow

        /// <summary>
        /// NativeWindow used by this control to receive native Window messages.
        /// </summary>
        /// <remarks>
        /// <para class="note">
        /// Note: If using Whidbey and .Net security, the SecurityPermissionFlag.UnmanagedCode assert is 
        /// required.
        /// </para>
        /// </remarks>
        [SecurityPermission( SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        private class UltraWinEditorMaskedControlBaseNativeWindow : NativeWindow
        {
            private UltraWinEditorMaskedControlBase control = null;


            internal UltraWinEditorMaskedControlBaseNativeWindow  ( UltraWinEditorMaskedControlBase control )
            {
                this.control = control;

                // If the handle already exists it is subclassed at once; otherwise subclassing
                // waits for HandleCreated.
                if (control.IsHandleCreated)
                    this.AssignHandle(control.Handle);
                else
                    control.HandleCreated += new EventHandler(control_HandleCreated);
            }


            /// <summary>
            /// Override to provide the logic to be executed by the derived class when a Windows message has been received.  
            /// </summary>
            /// <param name="msg">A reference to a Message object representing the message being dispatched.</param>
            /// <seealso cref="Message"/>
            protected override void WndProc(ref Message msg)
            {
                // handle certain native messages ourselves
                if (Enum.IsDefined(typeof(NativeWindowMethods.WindowMessages), msg.Msg))
                {
                    NativeWindowMethods.WindowMessages windowMessage = (NativeWindowMethods.WindowMessages)msg.Msg;
                    switch (windowMessage)
                    {
                        case NativeWindowMethods.WindowMessages.EM_GETSEL:
                        {
                            int selectionStart;
                            int selectionEnd;

                            if (this.control.InternalEditor.SupportsSelectableText)
                            {
                                selectionStart = this.control.SelectionStart;
                                selectionEnd = selectionStart + this.control.SelectionLength;
                            }
                            else
                            {
                                // Editors that cannot select text report an empty selection at
                                // zero rather than stale cached values.
                                selectionStart = selectionEnd = 0;
                            }

                            // EM_GETSEL may pass null pointers for either out parameter, so each
                            // is written only when non-zero; the packed return value is set
                            // regardless.
                            if (msg.WParam != IntPtr.Zero)
                                System.Runtime.InteropServices.Marshal.WriteInt32(msg.WParam, selectionStart);
                            if (msg.LParam != IntPtr.Zero)
                                System.Runtime.InteropServices.Marshal.WriteInt32(msg.LParam, selectionEnd);

                            // The low-order word of the return value holds the selection start and the high-order word the selection end.
                            msg.Result = new IntPtr(selectionStart + (selectionEnd << 0x10));
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_SETSEL:
                        {
                            // WParam and LParam are pointer sized, so they are widened to Int64
                            // first and then truncated; this keeps -1 intact on both 32- and
                            // 64-bit processes.
                            int selectionStart = (int)msg.WParam.ToInt64();
                            int selectionEnd = (int)msg.LParam.ToInt64();

                            // handle special values first
                            if (selectionStart == 0 && selectionEnd == -1)
                                this.control.SelectAll();
                            else
                            if (selectionStart == -1)
                                this.control.SelectionLength = 0;
                            else
                            {
                                // Native callers may pass the anchor after the caret; swapping
                                // keeps SelectionLength non-negative, since the setter ignores
                                // negative values. For example, 7 and 3 become start 3, length 4.
                                if (selectionStart > selectionEnd)
                                {
                                    int temp = selectionStart;
                                    selectionStart = selectionEnd;
                                    selectionEnd = temp;
                                }

                                this.control.SelectionStart = selectionStart;
                                this.control.SelectionLength = selectionEnd - selectionStart;
                            }
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.WM_CLEAR:
                        {
                            // WM_CLEAR and EM_REPLACESEL are ignored outside edit mode, because
                            // SelectedText only has meaning on the active editor; the message is
                            // still consumed and not passed on.
                            if ( this.control.GetEditor().IsInEditMode )
                                this.control.SelectedText = null;
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_REPLACESEL:
                        {
                            if ( this.control.GetEditor().IsInEditMode )
                            {
                                IntPtr lp = msg.LParam;
                                // LParam points to a null-terminated string in the platform's
                                // default character set, which is why the Auto variant is used.
                                string selectedText = System.Runtime.InteropServices.Marshal.PtrToStringAuto(lp);

                                this.control.SelectedText = selectedText;
                            }
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:
                        {
                            // edit controls always have at least one line, apparently
                            msg.Result = new IntPtr( 1 );
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
                        {
                            // there is only a single line
                            msg.Result = new IntPtr( 0 );
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_LINEINDEX:
                        {
                            // Only line zero exists, so any other line number gets -1, the native
                            // answer for a line that is not there.
                            int lineNumber = (int)msg.WParam.ToInt64();

                            // if we ever go multi-line, we'll need to find the index of the 
                            // nth line, but for now just support index zero
                            if ( lineNumber == 0 )
                                msg.Result = IntPtr.Zero;
                            else
                                msg.Result = new IntPtr( -1 );
                            return;
                        }
                        case NativeWindowMethods.WindowMessages.EM_LINELENGTH:
                        {
                            int charIndex = (int)msg.WParam.ToInt64();
                            int textLength = this.control.Text.Length;

                            // An index past the end of the text yields a length of zero instead of
                            // a negative or out-of-range answer.
                            if ( textLength < charIndex )
                            {
                                msg.Result = IntPtr.Zero;
                                return;
                            }

                            // pass -1 to get the length of the current line, not counting the selected characters
                            if ( charIndex == -1 )
                                msg.Result = new IntPtr( textLength - this.control.SelectionLength );
                            else
                                msg.Result = new IntPtr( textLength );

                            return;
                        }
                    }
                }

                // if we didn't handle the message above, let the base class do it                
                base.WndProc(ref msg);
            }

            private void control_HandleCreated(object sender, EventArgs e)
            {
                // The handler unsubscribes itself first, so a later handle creation does not
                // assign the handle a second time.
                this.control.HandleCreated -= new EventHandler(this.control_HandleCreated);
                this.AssignHandle(this.control.Handle);
            }
        }

        #endregion Private Class 	
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraWinEditorMaskedControlBase"/> class.
        /// </summary>
        protected UltraWinEditorMaskedControlBase()
        {
        }

        #endregion // Constructor

        #endregion // Members

        #region Abstract Methods/Properties

        /// <summary>
        /// Returns the editor object
        /// </summary>
        /// <returns>The appropriate editor object.</returns>
        protected internal abstract Infragistics.Win.EditorWithMask GetEditor();

        /// <summary>
        /// Returns the default display mode for the editor.
        /// </summary>
        /// <returns>The default display mode.</returns>
        protected internal abstract Infragistics.Win.UltraWinMaskedEdit.MaskMode GetMaskDisplayMode();

        /// <summary>
        /// Returns the nullability value for the editor.
        /// </summary>
        protected internal abstract bool GetNullable();

        /// <summary>
        /// Returns the null text value for the editor.
        /// </summary>
        protected internal abstract string GetNullText();

        /// <summary>
        /// Returns the current value for the editor.
        /// </summary>
        protected internal abstract object GetValue();

        /// <summary>
        /// Sets the current value for the editor.
        /// </summary>
        /// <param name="newVal">The new value.</param>
        protected internal abstract void SetValue(object newVal);

        /// <summary>
        /// Returns the main UIElement of the control.
        /// </summary>
        protected internal abstract Infragistics.Win.UIElement GetUIElement();

        internal abstract bool ShouldAutoSizeHeight(out int height);

        /// <summary>
        /// Returns an object to act as the owner for the editor object
        /// </summary>
        protected internal abstract EmbeddableEditorOwnerBase GetOwner();

        /// <summary>
        /// Instruct the editor to enter edit mode if not already in edit mode.
        /// </summary>
        internal abstract bool EnterEditMode();

        #endregion // Abstract Methods/Properties

        #region Internal Properties

        #region ParentForm

        internal System.Windows.Forms.Form ParentForm
        {
            get
            {
                if (this.parentForm == null)
                {
                    this.parentForm = TextEditorControlBase.GetParentForm(this);
                }

                return this.parentForm;
            }
        }

        #endregion // ParentForm
        
        #region DefaultTabNavigation

        /// <summary>
        /// Indicates the default TabNavigation for the control.
        /// </summary>
        protected virtual MaskedEditTabNavigation DefaultTabNavigation
        {
            get
            {
                return MaskedEditTabNavigation.NextControl;
            }
        }

        #endregion // DefaultTabNavigation

        #region ImageTransparentColorResolved

	    internal Color ImageTransparentColorResolved
	    {
            get
            {
                object val;

                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out val))
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent);
                }

                return (Color)val;
            }
	    }

	    #endregion // ImageTransparentColorResolved

        #endregion // Internal Properties

        #region Methods

        #region Public

        /// <summary>
        /// Selects all of the text in the editor.
        /// </summary>
        public void SelectAll()
        {
            EmbeddableEditorBase editor = this.GetEditor();

            // Focus is requested so that the control can enter edit mode. If it still is not in
            // edit mode afterwards, for example because it cannot take focus, nothing is selected.
            if ( editor.IsInEditMode != true )
                this.Focus( );

			if ( editor.IsInEditMode != true )
				return;

            string text = this.Text;
            // Empty text leaves the selection unchanged.
            if ( text.Length == 0 ) 
                return;

            this.SelectionStart = 0;
            this.SelectionLength = text.Length;
        }
		/// <summary>
		/// Gets the read-only set of all the keystrokes assigned to each <see cref="MaskedEditAction"/>.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public MaskedEditState CurrentState
		{
			get
			{
				return this.GetEditor().CurrentState;
			}
		}

		/// <summary>
		/// Gets the set of all the keystrokes assigned to each <see cref="MaskedEditAction"/>.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public Infragistics.Win.UltraWinMaskedEdit.KeyActionMappings KeyActionMappings
		{
			get
			{
				return this.GetEditor().KeyActionMappings;
			}
		}

		/// <summary>
		/// Attempts to perform the specified action through the actions keyboard shortcut for the current state of the editor.
		/// </summary>
		/// <param name="actionCode"><see cref="MaskedEditAction"/> Action code to evaluate</param>
		/// <param name="shift">Indicates if the shift modifier for the action is pressed</param>
		/// <param name="control">Indicates if the control modifier for the action is pressed</param>
		public virtual bool PerformAction( MaskedEditAction actionCode, bool shift, bool control )
		{
			return this.GetEditor().PerformAction( actionCode, shift, control );
		}
        
        /// <summary>
        /// Copies the current selection in the text box to the Clipboard.
        /// </summary>
        public void Copy()
        {
			if ( this.GetEditor().IsInEditMode )
				this.GetEditor().Copy();
        }

        /// <summary>
        /// Moves the current selection in the text editor to the Clipboard.
        /// </summary>
        public void Cut()
        {
			if ( this.GetEditor().IsInEditMode )
				this.GetEditor().Cut();
        }

        /// <summary>
        /// Replaces the current selection in the editor with the contents of the Clipboard.
        /// </summary>
        public void Paste()
        {
			if ( this.GetEditor().IsInEditMode )
				this.GetEditor().Paste();
        }
		
		#endregion // Public

        #region Internal/Protected

        /// <summary>
        /// Autosizes the control based on its font attribute.
        /// </summary>
        protected internal virtual void AutoSizeControl()
        {
            int height;

            if ( this.ShouldAutoSizeHeight(out height) )
                this.SetBounds(this.Left, this.Top, this.Width, height, BoundsSpecified.Height);
        }

        private void ApplyBoundsConstraints( ref Size proposedSize )
        {
            Size minSize = this.MinimumSize;
            Size maxSize = this.MaximumSize;
            // MaximumSize returns Size( 0, 0 ) when there is not maximum size specified.
            // 
            if ( 0 ==  maxSize.Width )
                maxSize.Width = int.MaxValue;
            if ( 0 ==  maxSize.Height )
                maxSize.Height = int.MaxValue;

            // Once all of the conditions are accounted for, we can simply use min and max here to correctly 
            // preserve the original proposed size.
            
            proposedSize.Width = Math.Max(
                minSize.Width,
                Math.Min(proposedSize.Width, maxSize.Width));

            proposedSize.Height = Math.Max(
                minSize.Height,
                Math.Min(proposedSize.Height, maxSize.Height));
        }

        private void LayoutToolStripOwningOverflow()
        {
            // The owning ToolStrip of an overflow is reached through a non-public property via
            // reflection. If that property is not found, or it returns something that is not a
            // ToolStrip, the method does nothing.
            ToolStripOverflow overflow = Infragistics.Win.Utilities.GetParent(this) as ToolStripOverflow;
            if (overflow == null)
                return;

            try
            {
                // Also request MemberAccess permission to be safe.
                ReflectionPermission memberAccessReflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);
                // The MemberAccess assert lets the reflection call succeed under partial trust; a
                // SecurityException just skips the layout.
                memberAccessReflectionPermission.Assert();

                // If this is a ToolStripOverflow, we need to perform layout on the owning ToolStrip.
                // Otherwise the user could alternate between having the control in or out of the overflow
                // and it would end up drawing unnecessary gaps in the layout.
                PropertyInfo property = typeof(ToolStripOverflow).GetProperty("ParentToolStrip", BindingFlags.NonPublic | BindingFlags.Instance);
                if (property == null)
                    return;

                ToolStrip owningOverflow = property.GetValue(overflow, BindingFlags.NonPublic | BindingFlags.Instance, null, null, System.Globalization.CultureInfo.CurrentCulture) as ToolStrip;
                if (owningOverflow == null)
                    return;

                owningOverflow.PerformLayout();
            }
            catch (SecurityException)
            {
            }
        }

        #endregion // Internal/Protected
            
        #endregion // Methods

        #region ISupportInitialize Overrides

        void ISupportInitialize.BeginInit()
        {
            // IsInitializing is true only between BeginInit and EndInit. The flag is set before
            // the hook runs at begin and cleared before it runs at end.
            this.isInitializing = true;
            this.OnBeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;
            this.OnEndInit();
        }

        /// <summary>
        /// Called at the beginning of the initialization phase. This can be overridden in derived classes to
        /// perform the actions that need to be performed before the control is initialized.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Called at the end of initialization phase. This can be overridden in derived classes to
        /// perform the actions that need to be performed after the control has been initialized.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        /// <summary>
        /// Returns whether control is being initialized.
        /// </summary>
        internal bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
        }

        #endregion // ISupportInitialize Overrides
        
        #region EditorButtonControlBase Overrides

        #region SupportsEditorWithMask

        /// <summary>
        /// Indicates this derived implementation returns true, since this class is derived from EditorWithMask.
        /// </summary>
        protected override bool SupportsEditorWithMask
        {
            get { return true; }
        }

        #endregion // SupportsEditorWithMask 
	
        #region OnEnabledChanged

        /// <summary>
        /// called when the Enabled property has changed.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling the control ends edit mode. Re-enabling it re-enters edit mode only when
            // AlwaysInEditMode is set.
            if (!this.Enabled && this.GetEditor().IsInEditMode)
            {
                this.GetEditor().ExitEditMode(false, true);
            }
            else
            if ( this.Enabled && this.AlwaysInEditMode && !this.GetEditor().IsInEditMode )
                this.EnterEditMode();
        }

        #endregion // OnEnabledChanged

		#region OnFontChanged

		/// <summary>
		/// Raises the FontChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged( e );

			this.AutoSizeControl();

			// The child elements are dirtied after autosizing so they are rebuilt with the new
			// font metrics.
			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // OnFontChanged

	
		#region OnParentFontChanged

		/// <summary>
		/// Raises the ParentFontChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnParentFontChanged(EventArgs e)
		{
			this.AutoSizeControl();

			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // OnParentFontChanged
	
		#region OnCreateControl

		/// <summary>
		/// Raises the CreateControl event if necessary.
		/// </summary>
		protected override void OnCreateControl()
		{
			// Edit mode is entered before the base raises CreateControl, so handlers already see
			// the editor in edit mode.
			if ( this.AlwaysInEditMode )
				this.EnterEditMode();

			base.OnCreateControl();
		}

		#endregion // OnCreateControl	
    
		#region GetPreferredSize

        /// <summary>
        /// Returns the height for this control (used to determine if it should autosize).
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// Invokes the <see cref="System.Windows.Forms.Control.GetPreferredSize(Size
		/// )"/> method of the base class but then applies certain constraints to it. 
		/// The <see cref="UltraTextEditor"/> overrides this method so that it 
		/// can tweak the height to ensure that it fits appropriately when the width and/or the height 
		/// is autosized. It also ensures that, when autosized, the height we return meets the 
		/// <see cref="EditorButtonBase.MinimumAutoSizeHeight"/> requirement, if it is non-zero.
		/// </p>
		/// </remarks>
        public override Size GetPreferredSize(Size proposedSize)
        {
			bool autosizingWidth = true;
			bool autosizingHeight = true;
			// Widths and heights of 0 or 1 mean "no constraint" here. They are replaced by a large
			// bound so that clamping works, and the dimension is treated as not autosizing, so the
			// current size is kept.
			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
			{
				proposedSize.Width = 2000000000;
				autosizingWidth = false;
			}

			if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
			{
				proposedSize.Height = 2000000000;
				autosizingHeight = false;
			}
        
			// The first clamp bounds the proposed size; the second clamp re-applies min and max
			// after the width and height have been replaced.
			this.ApplyBoundsConstraints( ref proposedSize );
			Size ret = proposedSize;

            Control parent = Infragistics.Win.Utilities.GetParent(this);

            // For ToolStrip and ToolStripOverflow we don't want to resize the width
            // on preferred layout. This is by design for Visual Studio compatibility.
            // This way in the designer the preferred width is very small but then the
            // user is free to resize it.
            //
            if (autosizingWidth == false || parent is ToolStrip || parent is ToolStripOverflow)
				ret.Width = this.Width;
            
            int height;

            if (this.ShouldAutoSizeHeight(out height))
			{
				// The autosize height is capped by the clamped proposal, so it never exceeds
				// MaximumSize.
				ret.Height = Math.Min( ret.Height, height );
			}
			else if ( ! autosizingHeight )
				ret.Height = this.Height;

			this.ApplyBoundsConstraints( ref ret );

			return ret;
        }

		#endregion // GetPreferredSize
	
		#region OnEnter

		/// <summary>
		/// Raises the Enter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnter(EventArgs e)
        {
			// The select-all on entry is skipped when entry comes from a mouse click, so the caret
			// placed by the click is kept. The flag is reset either way, so it takes effect at
			// most once per arming.
			if ( this.selectAllInGotFocus && ! this.inMouseDown )
				this.SelectAll();

			this.selectAllInGotFocus = false;

			base.OnEnter( e );

        }

        #endregion // OnEnter

        #region OnMouseDown

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">MouseEventArgs that contains event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The finally block guarantees the flag is cleared even if a MouseDown handler throws;
            // otherwise later keyboard entries would never select all.
            this.inMouseDown = true;

			try
			{
				base.OnMouseDown (e);
			}
			finally
			{
				this.inMouseDown = false;
			}
        }

        #endregion // OnMouseDown

        #region OnVisibleChanged

        /// <summary>
        /// Processes the OnVisibleChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
			base.OnVisibleChanged (e);

			// Showing or hiding the control arms select-all for the next focus entry.
			this.selectAllInGotFocus = true;
        }

        #endregion // OnVisibleChanged

        #region SetBoundsCore

        /// <summary>
        /// Performs the work of setting the specified bounds of this control.
        /// </summary>
        /// <param name="x">The new Left property value of the control.</param>
        /// <param name="y">The new Top property value of the control.</param>
        /// <param name="width">The new Width property value of the control.</param>
        /// <param name="height">The new Height property value of the control.</param>
        /// <param name="specified">A bitwise combination of the BoundsSpecified values.</param>
        /// <remarks><para><b>Note</b> Control <see cref="UltraTextEditor"/> overrides this method so that it can 
		/// change the height based on whether the width and/or height are autosized.</para></remarks>
        protected override void SetBoundsCore(
            int x,
            int y,
            int width,
            int height,
            BoundsSpecified specified
        )
        {
            int height2;

            // Autosizing overrides any height passed in, so manual and designer resizes cannot
            // change the height while ShouldAutoSizeHeight returns true.
            if (this.ShouldAutoSizeHeight(out height2))
                height = height2;

            base.SetBoundsCore(x, y, width, height, specified);
        }

        #endregion // SetBoundsCore

		#region OnHandleCreated
		/// <summary>
		/// Raises the HandleCreated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
            // Post a message to recalculted the ToolStrip owningg the ToolStrip this control is 
            // being dropped in when the user turns it on or off in the ToolStripOverflow dropdown.
            if (this.layoutToolStripOnHandleCreate)
            {
                this.BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));
                this.layoutToolStripOnHandleCreate = false;
            }

            // OnHandleCreated and OnHandleDestroyed are not called on recreating the handle.
            if (!this.RecreatingHandle)
                this.CreateSubclasser();
			
			base.OnHandleCreated (e);
		}
		#endregion //OnHandleCreated

		#region OnParentChanged

		/// <summary>
		/// Processes OnParentChanged.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnParentChanged(EventArgs e)
		{
            // reset the flag on every parent change - this needs to be set only if the handle is not created.
            this.layoutToolStripOnHandleCreate = false;
            ToolStripOverflow overflow = Infragistics.Win.Utilities.GetParent(this) as ToolStripOverflow;
            if (overflow != null)
            {
                // If the handle is created, post a message to perform this after all other handle related events have finished.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));
                }
                else
                {
                    this.layoutToolStripOnHandleCreate = true;
                }
            }

			base.OnParentChanged (e);
		}

		#endregion //OnParentChanged
        
        #region InternalEditor

        /// <summary>
		/// Method for getting the editor, which acts as a bridge for the updates made on the editor element.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor
        {
            get { return this.GetEditor(); }
        }

		#endregion // InternalEditor

		#region  EditorOwner

		/// <summary>
        /// Helper method that returns the instance to be used as the editor's owner.
        /// </summary>
        protected override Infragistics.Win.EmbeddableEditorOwnerBase EditorOwner
        {
            get { return this.GetOwner(); }
        }
		#endregion // EditorOwner
	
		#endregion // EditorButtonControlBase Overrides

        #region Base Class Overrides

        #region Text

        /// <summary>
        /// Gets or sets the textual value for the editor.
        /// </summary>
		[ Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override string Text
		{
			get
			{
				if  ( this.GetEditor().IsInEditMode )
					return this.GetEditor().GetText(MaskMode.IncludeBoth);
				else
				{
					object val = this.GetValue();
					return this.GetEditor().DataValueToText( val, this.GetOwner( ), this );
				}
			}

			set
			{
				if ( this.GetEditor().IsInEditMode )
					this.GetEditor().SetText( value );
				else
				{
					// The OnEnter checks this member variable.
					this.selectAllInGotFocus = true;

					this.SetValue(value);

					this.OnTextChanged( new EventArgs());
				}
			}
		}
        #endregion

        #region ReadOnly

        /// <summary>
        /// Gets or sets whether the associated control is read-only.
        /// </summary>
        [ LocalizedCategory("LC_Behavior"), 
        LocalizedDescription("LD_UltraTextEditor_P_ReadOnly")]
        public bool ReadOnly
        {
            get 
            { 
                 return this.readOnly;
            }
            set
            {
                if ( value != this.readOnly )
                {
                    this.readOnly = value;

					this.NotifyPropChange( PropertyID.ReadOnly );
                }
            }
        }

        /// <summary>
        /// Resets the ReadOnly property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetReadOnly()
        {
            this.ReadOnly = false;

			UIElement mainUIElement = this.GetUIElement();
			if ( mainUIElement != null )
			{
                // make sure the child elements are re-created
                //
                mainUIElement.DirtyChildElements();
			}
        }
        #endregion

        #region ShouldSerializeReadOnly

        /// <summary>
        /// Returns true if the property has been changed from its default value.
        /// </summary>
        /// <returns>True if the property has been changed from its default value.</returns>
        /// <seealso cref="ResetReadOnly"/>
        protected bool ShouldSerializeReadOnly()
        {
            // The default is false, so the property is serialized only when it is true.
            return true == this.ReadOnly;
        }

        #endregion

        #region SpinWrap

        /// <summary>
        /// Gets or sets whether spinning past the last value wraps around to the first value.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        [LocalizedDescription("LD_UltraWinEditorMaskedControlBase_P_SpinWrap")]
        public bool SpinWrap
        {
            get
            {
                return this.GetEditor().SpinWrap;
            }
            set
            {
                EditorWithMask editor = this.GetEditor();

                if ( value != editor.SpinWrap )
                {
                    editor.SpinWrap = value;

                    // An external editor, when present, is kept in step so that spinning behaves
                    // the same in both.
                    if ( this.HasExternalEditor )
                        ((EditorWithMask)this.ExternalEditor).SpinWrap = value;

                    this.NotifyPropChange( PropertyID.SpinWrap );
                }
            }
        }

        #endregion // SpinWrap
 
		#region AutoSize

		/// <summary>
		/// Gets or sets a value indicating whether the control should automatically adjust its 
		/// size to fit the height of the text formatted with the current font.
		/// </summary>
        [Browsable(true)]
        [LocalizedDescription("LD_UltraNumericEditorBase_P_AutoSize")]
		[ LocalizedCategory("LC_Behavior"), DefaultValue(true) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public override bool AutoSize
		{
			get 
			{ 
				return this.autoSize;  
			}
			
			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;

                    this.AutoSizeControl();
					
					this.NotifyPropChange( PropertyID.AutoSize );
				}
			}
		}

        /// <summary>
        /// Resets the AutoSize property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoSize()
        {
			// The field is written directly, so unlike the setter this skips AutoSizeControl and
			// the change notification; it only dirties the elements.
			this.autoSize = UltraWinEditorMaskedControlBase.defaultAutoSize;

			UIElement mainUIElement = this.GetUIElement();
			if ( mainUIElement != null )
            {
                // make sure the child elements are re-created
                //
                mainUIElement.DirtyChildElements();
			}
        }

        /// <summary>
        /// Returns true if the property has been changed from its default value.
        /// </summary>
        /// <returns>True if the property has been changed from its default value.</returns>
        /// <seealso cref="AutoSize"/>
        /// <seealso cref="ResetAutoSize"/>
        protected bool ShouldSerializeAutoSize()
        {
            return this.autoSize != UltraWinEditorMaskedControlBase.defaultAutoSize;
        }
		#endregion

		#region AlwaysInEditMode

        /// <summary>
        /// Indicates whether the editor should always be in Edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraNumericEditorBase_P_AlwaysInEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public bool AlwaysInEditMode
        {
            get { return this.alwaysInEditMode; }
            set
            {
                if (this.alwaysInEditMode != value)
                {
                    this.alwaysInEditMode = value;

                    this.NotifyPropChange(PropertyID.AlwaysInEditMode);

                    // Turning the property on enters edit mode immediately. Turning it off does
                    // not leave edit mode.
                    if (this.alwaysInEditMode)
                        this.EnterEditMode();

                    if (this.GetUIElement() != null)
                        this.GetUIElement().DirtyChildElements();
                }
            }
        }

        /// <summary>
        /// Resets the AlwaysEditMode property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAlwaysInEditMode()
        {
			this.AlwaysInEditMode = UltraWinEditorMaskedControlBase.defaultAlwaysInEditMode;
        }

        /// <summary>
        /// Returns true if the property has been changed from its default value.
        /// </summary>
        /// <returns>True if the property has been changed from its default value.</returns>
        /// <seealso cref="AlwaysInEditMode"/>
        /// <seealso cref="ResetAlwaysInEditMode"/>
        protected bool ShouldSerializeAlwaysInEditMode()
        {
            return this.AlwaysInEditMode;
        }
		#endregion

		#region TabNavigation

		/// <summary>
		/// Indicates the enumeration that determines when focus should be moved to the next control in the tab order.
		/// </summary>
        [LocalizedDescription("LD_UltraNumericEditorBase_P_TabNavigation")]
        [LocalizedCategory("LC_Behavior")]
		public MaskedEditTabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}

			set
			{
				if ( this.tabNavigation != value )
				{
					this.tabNavigation = value;

					// The value is pushed to the editor only if one already exists; the field
					// keeps the value in the meantime.
					if ( this.HasInternalEditor )
						this.GetEditor().TabNavigation = value;

					this.NotifyPropChange( PropertyID.TabNavigation );
				}
			}
		}

		/// <summary>
		/// Resets the TabNavigation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabNavigation()
		{
			this.TabNavigation = this.DefaultTabNavigation;
		}

		/// <summary>
		/// Returns true if the property has been changed from its default value.
		/// </summary>
		/// <returns>True if the property has been changed from its default value.</returns>
		/// <seealso cref="TabNavigation"/>
		/// <seealso cref="ResetTabNavigation"/>
		protected bool ShouldSerializeTabNavigation()
		{
			return this.TabNavigation != this.DefaultTabNavigation;
		}

		#endregion // TabNavigation

        #endregion

		#region Selection

		#region SelectedText

		/// <summary>
		/// The portion of the text within a text box control that is currently selected.
		/// </summary>
		[ Browsable(false), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string SelectedText
		{
			get
			{
				return this.GetEditor().SelectedText;
			}

			set
			{
				// Assigning the same text again does nothing and raises no notification.
				if ( value == this.GetEditor().SelectedText )
					return;

				this.GetEditor().SelectedText = value;

				this.NotifyPropChange( PropertyID.SelectedText );
			}
		}

		#endregion // SelectedText 
	
		#region SelectionStart

		/// <summary>
		/// Start position of text selected in the text box.
		/// </summary>
		/// <remarks>
		/// <p class="body">SelectionStart is the position of the first selected character within the text box control. 
		/// If nothing is selected, this property indicates the position where the next character typed will be placed.
		/// </p>
		/// </remarks>
		[ Browsable(false), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int SelectionStart
		{
			get
			{
                EditorWithMask editor = this.GetEditor();
                    
                // Don't use editor's selection related properties to return the Selection* properties.
                // The editor come back and set the active editor's selection start and length to 0 when
                // the editor goes out of edit mode which happens when the control loses input focus.
                // 
                
                if ( !editor.IsInEditMode )
                    return this.cachedSelectionStart;

				return editor.SelectionStart;
			}

			set
			{
				// Setting this causes the EditorWithText to place the selection
				// within the Text string for the editor
				//
                EditorWithMask editor = this.GetEditor();
                bool inEditMode = editor.IsInEditMode;

                int currentSelectionStart = inEditMode ? editor.SelectionStart : this.cachedSelectionStart;

				// Negative values and unchanged values are ignored. Outside edit mode the value is
				// only cached, and select-all on entry is cancelled so the explicit selection
				// survives focus.
				if ( value != currentSelectionStart && value >= 0 )
				{
                    if ( inEditMode )
                    {
                        editor.SelectionStart = value;
                    }
                    else
                    {
                        cachedSelectionStart = value;
                        this.selectAllInGotFocus = false;
                    }                    

				    this.NotifyPropChange(PropertyID.SelectionStart);
				}
			}
		}

		#endregion // SelectionStart
	
		#region SelectionLength

		/// <summary>
		/// Number of characters selected in the text box.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the <b>SelectionLength</b> property is set large enough
		/// that it includes the last character of the text in the edit port, it will
		/// include all characters that mark the end of a line within the selection.
		/// (Otherwise, the selection will not break after the last character in the
		/// edit port even if there is actually a carriage return/line feed marked at
		/// that position.)</p>
		/// </remarks>
		[ Browsable(false), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int SelectionLength
		{
			get
			{
                EditorWithMask editor = this.GetEditor();
                    
                // Don't use editor's selection related properties to return the Selection* properties.
                // The editor come back and set the active editor's selection start and length to 0 when
                // the editor goes out of edit mode which happens when the control loses input focus.
                // 
                if ( !editor.IsInEditMode )
                    return this.cachedSelectionLength;

				return editor.SelectionLength;
			}

			set
			{
                EditorWithMask editor = this.GetEditor();
                bool inEditMode = editor.IsInEditMode;

                int currentSelectionLength = inEditMode ? editor.SelectionLength : this.cachedSelectionLength;

				if ( value != currentSelectionLength && value >= 0 )
				{
                    if ( inEditMode )
                    {
                        editor.SelectionLength = value;
                    }
                    else
                    {
                        cachedSelectionLength = value;
                        this.selectAllInGotFocus = false;
                    }
                    
                    this.NotifyPropChange(PropertyID.SelectionLength);
				}
			}
		}

		#endregion // SelectionLength

        #region ApplyCachedTextSelection

        // We are going to use cached values of the Selection* properties which are returned from their
        // respective property getters when the editor is not in edit mode and keep them insync with the
        // active editor's selection start and length when the editor is in edit mode.
        // We don't want to use the active editor's SelectionStart and SelectionLength properties
        // because when the editor goes out of edit mode which typically happens when it loses
        // input focus it reset the active editor's SelectionStart and SelectionLength to 0.
        // We don't want to reset Selection* properties on the control. We will still make the
        // active editor's SelectionStart and SelectionLength perform their job of selecting
        // the text or replacing the selection so that we don't have to duplicate that logic.
        // 
        internal void ApplyCachedTextSelection( EmbeddableEditorBase editor, bool enteringEditMode )
        {
            if ( null == editor || !editor.SupportsSelectableText )
                return;

            // On entering edit mode the cached selection is applied only when both parts are valid
            // (not -1). Otherwise, and when leaving edit mode, the editor's current selection is
            // copied into the cache.
            if ( enteringEditMode && this.cachedSelectionStart >= 0 && this.cachedSelectionLength >= 0 )
            {
                // When entering edit mode, use the cached values.
                // 
                editor.SelectionStart = this.cachedSelectionStart;
                editor.SelectionLength = this.cachedSelectionLength;
            }
            else
            {
                // Otherwise get the active editor's values and store them in
                // our cached properties.
                // 
                this.cachedSelectionStart = editor.SelectionStart;
                this.cachedSelectionLength = editor.SelectionLength;
            }            
        }

        #endregion // ApplyCachedTextSelection	

		#endregion // Selection

        #region CreateSubclasser
        
        private void CreateSubclasser()
        {
            try
            {
                // Create SecurityPermission wrapper and call Assert so that we don't throw the security exception.
                // 
                // --------------------------------------------------------------------------- 
                System.Security.Permissions.SecurityPermission unmanagedCodePermission = 
                    new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
				
				// Assert is called only when the environment allows it; if subclassing is still
				// denied, the SecurityException is swallowed and the control runs without the
				// native message handling.
				if ( Utilities.CanAssert )
					unmanagedCodePermission.Assert();
                // --------------------------------------------------------------------------- 

                this.CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
            }
        }

        private void CreateSubclasserUnsafe() 
        {
            // The reference is kept in a field so that the subclassing window stays reachable for
            // as long as the control exists.
            this.nativeWindow = new UltraWinEditorMaskedControlBaseNativeWindow(this);
        }
            #endregion

        #region OnTouchProviderRegistrationChanged

        /// <summary>
        /// Called after the control's touch provider registration has changed.
        /// </summary>
        /// <param name="touchProvider">The touch provider with which the element was registered.</param>
        /// <param name="touchProviderListVersion">The version number of the list.</param>
        protected override void OnTouchProviderRegistrationChanged(ITouchProvider touchProvider, int touchProviderListVersion)
        {
            // If we don't re-autosize the control, the height
            // will still be what it was when the editor was not in edit mode.
            this.AutoSizeControl();
            base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }

        #endregion //OnTouchProviderRegistrationChanged

        #region OnTouchProviderStateChange

        /// <summary>
        /// Called when the state of the control's touch provider changes.
        /// </summary>
        /// <param name="invalidate">Whether the control should be invalidated.</param>
        protected override void OnTouchProviderStateChange(bool invalidate)
        {
            // If we don't re-autosize the control, the height
            // will still be what it was when the editor was not in edit mode.
            this.AutoSizeControl();
            base.OnTouchProviderStateChange(invalidate);
        }

        #endregion //OnTouchProviderStateChange
    }
}
