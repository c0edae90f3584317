namespace Infragistics.Win.UltraWinEditors
{
    using System.Windows.Forms;

    using Infragistics.Win;

    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    using AccessibleObject = System.Windows.Forms.AccessibleObject;
    using AccessibleStates = System.Windows.Forms.AccessibleStates;
    using AccessibleRole = System.Windows.Forms.AccessibleRole;

    partial 
    class UltraOptionSet
    {
        #region UltraOptionSetControlAccessibleObject

        /// <summary>
        /// Accessible object for the <see cref="UltraOptionSet"/> control.
        /// </summary>
        protected class UltraOptionSetControlAccessibleObject : ControlAccessibleObject
        {
            #region Member Vars

            /// <summary>
            /// Member variable storing the accessible object of the primary edit element
            /// </summary>
            private AccessibleObject editor;

            #endregion // Member Vars

            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="ownerControl">The option set control that owns this accessible object.</param>
            public UltraOptionSetControlAccessibleObject(UltraOptionSet ownerControl )
                : base( ownerControl )
            {
            }
            #endregion // Constructor	

            #region Overrides

            #region Role

            /// <remarks>
            /// <para class="body">Gets the role for this accessible object.</para>
            /// </remarks>
            public override AccessibleRole Role
            {
                get
                {
                    // If a role was set explicitly on the control, it takes precedence over the
                    // default List role.
                    if ( this.Owner.AccessibleRole != AccessibleRole.Default )
                        return Owner.AccessibleRole;

                    return AccessibleRole.List;
                }
            }
            #endregion // Role

            #region GetChild
            /// <param name="index">The index of the child.</param>
            /// <returns>The child accessible object.</returns>
            /// <remarks>
            /// <para class="body">Overrides GetChild. Returns a specific child object based on the passed in index.</para>
            /// </remarks> 
            public override AccessibleObject GetChild(int index)
            {
                // index 0 is the editor for UltraOptionSet
                if ( index == 0 )
                {
                    // The editor's accessible object is created on first request and then reused.
                    if ( this.editor == null )
                        this.editor = ((UltraOptionSet)this.Owner).OptionSetEditor.CreateAccessibilityInstance( this, ((UltraOptionSet)this.Owner).OwnerInfo, this.Owner );

                    return editor;
                }

                // After the editor, index 1 is the focused item while the control has focus.
                // Otherwise the indexes shift down, matching GetChildCount.
                index--;
                if ( 0 == index && this.Owner.Focused )
                {
                    return GetFocused();
                }

                // The checked item comes next. Its position is 1 or 2, depending on focus.
                if ( this.Owner.Focused )
                    index--;
                if ( 0 == index && ( ( UltraOptionSet ) this.Owner ).CheckedItem != null )
                {
                    return GetSelected();
                }

                // Indexes past the children listed here are passed on to the base, shifted past
                // them.
                if ( ( ( UltraOptionSet ) this.Owner ).CheckedItem != null )
                    index--;
                return base.GetChild ( index );
            }
            #endregion // GetChild

            #region GetChildCount
            /// <returns>The number of child objects.</returns>
            ///<remarks>
            ///<para class="body">Overrides GetChildCount. Returns the number of child objects that belong to this accessible object.</para>
            /// </remarks>
            public override int GetChildCount()
            {
                // The editor child is always present. The focused child and the checked child are
                // each added only when they apply. For example, focused with an item checked gives
                // 3.
                int count = 1 + 
                    (this.Owner.Focused                            ? 1 : 0 ) + 
                    ( ((UltraOptionSet)this.Owner).CheckedItem != null ? 1 : 0 );

                return count;
            }
            #endregion // GetChildCount

            #region Value
            /// <remarks>
            /// <para class="body">Gets the text associated with the accessible object.</para>
            /// </remarks>
            public override string Value
            {
                get
                {
                    // The count is always at least 1, so the value always comes from the editor
                    // child.
                    if (this.GetChildCount() > 0)
                        return this.GetChild(0).Value;

                    return base.Value;
                }

                set
                {
                    if (this.GetChildCount() > 0)
                        this.GetChild(0).Value = value;

                    // The value is also passed to the base after the editor child has been
                    // updated.
                    base.Value = value;
                }
            }
            #endregion // Value

            #region GetFocused

            // We need to override these methods because contol accessible object implementation
            // returns its own state for the focused inner child.
            //

            /// <summary>
            /// Returns the AccessibleObject that represents the focused <see cref="ValueListItem"/> of the option set.
            /// </summary>
            /// <returns>AccessibleObject that represents the focused <see cref="ValueListItem"/> of the option set.</returns>
            public override AccessibleObject GetFocused()
            {
                // Delegates to the editor child, because the base would report the control itself
                // as the focused object.
                return this.GetChild(0).GetFocused();
            }
            #endregion // GetFocused

            #region GetSelected

            /// <summary>
            /// Returns the AccessibleObject that represents the selected <see cref="ValueListItem"/> of the option set.
            /// </summary>
            /// <returns>AccessibleObject that represents the selected <see cref="ValueListItem"/> of the option set.</returns>
            public override AccessibleObject GetSelected()
            {
                return this.GetChild(0).GetSelected();
            }
            #endregion // GetSelected

            #endregion Overrides
        }
        #endregion // UltraOptionSetControlAccessibleObject

        #region OptionSetEditorUIAutomationStub class

        internal class OptionSetEditorUIAutomationStub : Infragistics.Win.UIAutomation.Stubs.EditorControlUIAProviderStub
        {
            internal OptionSetEditorUIAutomationStub(UltraOptionSet ultraOptionSet, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
                : base(ultraOptionSet, editor, editorOwner)
            {
            }

            private UltraOptionSet UltraOptionSet { get { return this.UltraControl as UltraOptionSet; } }
        }

        #endregion //OptionSetEditorUIAutomationStub class
    }
}
