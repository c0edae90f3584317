using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Derived class for <see cref="ActivityUIElement"/> which is used for <see cref="Note"/> purposes.
	/// </summary>
	public class NoteUIElement : ActivityUIElement
	{
		private System.Windows.Forms.AccessibleObject	accessibleObject;


		/// <summary>
		/// Constructor for the NoteUIElement class.
		/// </summary>
		/// <param name="parent"></param>
		public NoteUIElement(UIElement parent) : base(parent)
		{
		}


		/// <summary>
		/// Constructor for the NoteUIElement class.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="note"></param>
		public NoteUIElement(UIElement parent, Note note) : base(parent)
		{
			this.Initialize(note);
		}


		/// <summary>
		/// Initializes the NoteUIElement object
		/// </summary>
		public void Initialize(Note note)
		{
			this.PrimaryContext = note;
		}

		#region SelectableItem
		/// <summary>
		/// Retrieves the underlying Note object. (Read-only)
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				return this.Note;
			}
		}
		#endregion SelectableItem

		#region Selected

		/// <summary>
		/// Returns true if the note is currently selected.
		/// </summary>
		protected internal override bool Selected
		{
			get
			{
				return this.Note.Selected;
			}
		}
		#endregion Selected

		

		#region PositionChildElements
		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are captured before the collection is cleared so AddChildUIElements
			// can reuse the existing embeddable element instead of building a new one on every
			// layout pass.
			UIElementsCollection oldElements = this.ChildElements;

			// Nulling the field makes ChildElements hand back a fresh, empty collection, so every
			// child is added again below in the order it is drawn.
			if ( this.childElementsCollection != null )
			{
				this.childElementsCollection = null;
			}

			this.AddChildUIElements( oldElements );
			
		}
		#endregion // PositionChildElements

		#region OnMouseEnter
		/// <summary>
		/// For internal use only.  Overridden to display the Activity and/or note's full name in a tool tip.
		/// </summary>
		/// <remarks>
		/// Called when the mouse enters the element.
		/// </remarks>
		protected override void OnMouseEnter()
		{
			try
			{
				UltraMonthViewSingleBase ultraMonthViewSingleBase = (UltraMonthViewSingleBase)this.Control;
				if (ultraMonthViewSingleBase.ViewStyleResolved == ViewStyle.Office2007)
				{
					return;
				}

				if (ultraMonthViewSingleBase.EditorInfoProvider.IsInEditMode)
				{
					return;
				}

				// Fix issue whereby the note's description is never displayed when the 
				// note's description is wider than the note.
				bool fullyVisible = true;
				// When no embeddable element has been created yet, the text counts as fully
				// visible and no tooltip is shown.
				EmbeddableUIElementBase uie = (EmbeddableUIElementBase)this.GetDescendant( typeof(EmbeddableUIElementBase) );
				if ( uie != null )
				{
					fullyVisible = uie.IsDataFullyVisible;
				}
				// A multiline description always gets a tooltip, even when the single visible line
				// looks like it fits.
				fullyVisible = this.Note.IsDescriptionMultiline ? false : fullyVisible;
				if ( fullyVisible )
					return;
				

				Form form = ScheduleUtilities.FindForm(ultraMonthViewSingleBase);
				// Edit mode is tested again here next to the other suppressing conditions: a form
				// that is not the active form, an activity drag, or note tooltips switched off.
				if (ultraMonthViewSingleBase.EditorInfoProvider.IsInEditMode ||
					(form != null && ScheduleUtilities.ActiveForm != form) ||
					ultraMonthViewSingleBase.isDraggingActivity ||
					!ultraMonthViewSingleBase.ShouldDisplayNoteTooltips)
				{
					return;
				}

				string noteToolTip = "";
				// The tooltip text is capped at Note.MAX_TOOLTIPTEXT_LENGTH characters plus an
				// ellipsis; for example, a cap of 100 turns a 250-character description into 100
				// characters followed by "...".
				if (this.Note.Description.Length > Note.MAX_TOOLTIPTEXT_LENGTH)
				{
					noteToolTip = this.Note.Description.Substring(0, Note.MAX_TOOLTIPTEXT_LENGTH) + "...";
				}
				else
				{
					noteToolTip = this.Note.Description;
				}
				
				// Force the tooltip to be displayed on top of the note itself since the
				// mouse will be hovering over the note and the Note's tooltip which obviously
				// adhears to the mouse location limits would cause the tooltip to never appear.
				//
				ultraMonthViewSingleBase.toolTip.ToolTipText = noteToolTip;

				// Rect is in control client coordinates, so its top-left corner is converted to
				// screen coordinates for the tooltip.
				System.Drawing.Point pt = ultraMonthViewSingleBase.PointToScreen( new System.Drawing.Point(Rect.X, Rect.Y) );
				System.Drawing.Rectangle	noteRect = this.Rect;

				// The MonthView's tooltip is configured to support MinimumWidth,
				// but the max width is the width of the Note's CalendarArea.
				noteRect.Width = UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH; 

				noteRect.X = pt.X;
				noteRect.Y = pt.Y;

				ultraMonthViewSingleBase.toolTip.Show( noteRect );

			}
			finally
			{
				// The base handler runs in finally so it still happens after every early return
				// above.
				base.OnMouseEnter ();
			}
		}
		#endregion OnMouseEnter
		#region OnMouseLeave

		/// <summary>
		/// For internal use only.  Overridden to hide tooltip.
		/// </summary>
		/// <remarks>
		/// Called when the mouse leaves the element.  
		/// </remarks>
		protected override void OnMouseLeave()
		{
			UltraMonthViewSingleBase monthViewSingle = (UltraMonthViewSingleBase) this.Control;

			// The control may be missing here, so the tooltip is hidden only when both the control
			// and its tooltip exist.
			if (monthViewSingle != null && monthViewSingle.toolTip != null)
			{
			    monthViewSingle.toolTip.Hide();
			}

			base.OnMouseLeave ();
		}
		#endregion OnMouseLeave

		#region InitAppearance
		/// <summary>
		/// Called to give the element a chance to resolve its Appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData to populate</param>
		/// <param name="requestedProps">The property flags specifying which
		/// properties are being requested.</param>
		/// <remarks>
		/// Override this method to resolve the <see cref="Infragistics.Win.AppearanceData"/> for
		/// the element. The appearance and requestedProps params are references
		/// to structures that contain the current resolved values and requested
		/// properties. You may set the values of these strutures without regard
		/// to whether or not a particular property setting is currently set in the
		/// structure or if the property was included in the requestedProps object - the
		/// framework will check these things when the method returns and update the
		/// appropriate structures automatically.
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, 
												ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingleBase monthViewSingle = (UltraMonthViewSingleBase) this.Control;
			monthViewSingle.ResolveNoteAppearance( this.Note, 
				ref appearance,
				ref requestedProps );
		}
		#endregion InitAppearance
		#region Note
		/// <summary>
		/// Retrieves a reference to the underlying Note object. (Read-only)
		/// </summary>
		public Note Note
		{
			get
			{
				return (Note)this.PrimaryContext;
			}
		}
		#endregion
		#region AddChildUIElements
		/// <summary>
		/// Add embedded UI Elements as child elements for this UI element.
		/// </summary>
		/// <param name="oldElements"></param>
		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			UltraMonthViewSingleBase ultraMonthViewSingleBase = (UltraMonthViewSingleBase)this.Control;
			AppearanceData activityAppearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.None;
			// This assignment replaces the zero value set on the line above; all render and cursor
			// properties are requested.
			requestedProps = AppearancePropFlags.AllRenderAndCursor;

			ultraMonthViewSingleBase.ResolveNoteAppearance( this.Note,
				ref activityAppearance,
				ref requestedProps );

			ImageUIElement ie = null;
			// The image element is added and aligned only when the resolved appearance sets an
			// Image.
			if ( activityAppearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				System.Drawing.Image img = (System.Drawing.Image)activityAppearance.Image;
				if ( img != null )
				{
					ie = new ImageUIElement( this, img );
				
					this.ChildElements.Add( ie );
					ultraMonthViewSingleBase.AlignImageUIElement( ie, 
									ultraMonthViewSingleBase.ConvertHAlignVAlignToContentAlignment( 
										activityAppearance.ImageHAlign,
										activityAppearance.ImageVAlign ) );
				}
			}
            
			// Determine the Font-to-use (which is based off of the BaseFont of the control). 
			Font	fontToUse = ultraMonthViewSingleBase.Font;
			Font	resolvedFont = null;
			if ( activityAppearance.HasFontData  )
			{
				// resolvedFont is remembered separately so that only a font created here gets
				// disposed at the end, never the control's own Font.
				resolvedFont = activityAppearance.CreateFont( fontToUse );
				if ( resolvedFont != null )
					fontToUse = resolvedFont;
			}

			Infragistics.Win.UltraWinSchedule.Note	note = this.Note;
			//NOTE: we don't need to resolve the appearance here; that was done above
			IEditableActivity ia = note;
			EmbeddableEditorBase editor = ultraMonthViewSingleBase.EditorInfoProvider.GetEditor(ia);
			// Reusing the matching element from the previous layout keeps the same embeddable
			// element for this note across layout passes.
			EmbeddableUIElementBase existingElement = UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true, note )
				as EmbeddableUIElementBase;

			bool includeEditElements = ultraMonthViewSingleBase.ShouldIncludeEditElements(note);

			EmbeddableUIElementBase teui = 
				ultraMonthViewSingleBase.EditorInfoProvider.GetEditor( note ).GetEmbeddableElement ( 
					this, ultraMonthViewSingleBase.EmbeddableEditorOwner,
					note,
					includeEditElements,
					false,
					false, false,
					existingElement );

			Rectangle noteRect = this.RectInsideBorders;

			// Without an image the editor fills the whole area inside the borders.
			if ( ie == null )
			{
				teui.Rect = this.RectInsideBorders;
			}
			else
			{
				int     left     = noteRect.Left,
						top      = noteRect.Top,
						width    = noteRect.Width,
						height   = noteRect.Height;

				// A left-aligned image shifts the editor right by the image width; a right-aligned
				// image only narrows it; any other alignment leaves the editor at full size and
				// overlapping the image.
				if ( activityAppearance.ImageHAlign == HAlign.Left )
				{
					left  += ie.Rect.Width;
					width -= ie.Rect.Width;
				}
				else if ( activityAppearance.ImageHAlign == HAlign.Right )
				{
					width -= ie.Rect.Width;
				}

				teui.Rect = new Rectangle(left, top, width, height);
			}

			// This applies only while the default editor is in edit mode for this note.
			if ( ultraMonthViewSingleBase.IsDefaultEditorInUse(note) && ultraMonthViewSingleBase.EditorInfoProvider.IsActivityInEditMode(note) )
			{
				Rectangle curRect = teui.Rect;
				int width = Math.Max(curRect.Width, Infragistics.Win.UltraWinSchedule.Note.EDIT_MODE_RECT_WIDTH);
				int height = Math.Max(curRect.Height, Infragistics.Win.UltraWinSchedule.Note.EDIT_MODE_RECT_HEIGHT);
				teui.Rect = new Rectangle(curRect.Left, curRect.Top, width, height);
				teui.Rect = curRect;

				EditorWithText ewt = teui.Editor as EditorWithText;

				// While the default text editor is editing, Enter is accepted as input so a note
				// can hold more than one line.
				if ( ewt != null )
					ewt.AcceptsReturn = true;
			}

			this.ChildElements.Add( teui );

			// The font is disposed only after the editor element has been built and its rectangle
			// set.
			if ( resolvedFont != null )
				resolvedFont.Dispose ();

		}		
		#endregion AddChildUIElements



		#region IsAccessibleElement

		/// <summary>
		/// For internal use only -- overriden to indicate this element
		/// supports accessibility.
		/// </summary>
		public override bool IsAccessibleElement
		{ 
			get { return true; }
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Retrieves the AccessibilityObject for this UIElement.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Since we want to cache our reference to the object, we need to
				// do it here and not just within the AccessibleObject property
				if (this.accessibleObject == null)
				{
					// An UltraMonthViewSingle creates the accessible object itself; any other
					// control falls back to NoteAccessibleObject.
					UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;
					if (null != monthViewSingle)
					{
						this.accessibleObject = monthViewSingle.CreateAccessibilityInstance(this);
					}
					else
					{
						this.accessibleObject = new NoteUIElement.NoteAccessibleObject(this).AccessibleObject;
					}
				}
				return this.accessibleObject;
			}
		}

		#endregion // AccessibilityInstance

		#region NoteAccessibleObject

		/// <summary>
		/// NoteAccessibleObject wraps access to control features of the NoteUIElement.        
		/// </summary>
		public class NoteAccessibleObject : AccessibleObjectWrapper
		{
			// -------------------------------------------------------------------------
			#region Private Variables (NoteAccessibleObject)

			private NoteUIElement		noteUIElement;            

			#endregion //Private Variables

			// -------------------------------------------------------------------------
			#region Constructor (NoteAccessibleObject)

			
			/// <summary>
			/// Initializes a new NoteAccessibleObject
			/// </summary>
			/// <param name="noteUIElement">The NoteUIElement to which this accessible object pertains</param>
			public NoteAccessibleObject(NoteUIElement noteUIElement)
			{
				if (null == noteUIElement)
					throw new ArgumentNullException("noteUIElement");

				this.noteUIElement = noteUIElement;
			}
			#endregion //Constructor

			#region Bounds (NoteAccessibleObject)

			/// <summary>
			/// Returns the bounding rectangle of the noteUIElement in screen coordinates.
			/// </summary>
			public override System.Drawing.Rectangle Bounds 
			{
				get 
				{ 
					Control control = this.noteUIElement.Control;
					// Without a window handle there are no screen coordinates, so an empty
					// rectangle is returned; State treats that as Offscreen.
					if (control == null || !control.IsHandleCreated)
						return Rectangle.Empty;

					// ClipRect is the visible part of the element, so a note that is partly
					// clipped reports only its visible area.
					return control.RectangleToScreen( noteUIElement.ClipRect );
				}
			}
			#endregion //Bounds

			#region GetChild (NoteAccessibleObject)

			/// <summary>
			/// Returns the indexed child of the noteUIElement
			/// </summary>
			/// <param name="index">The index of the child to retrieve</param>
			/// <returns>The accessible object of the indexed child</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// A note exposes no accessible children, which matches GetChildCount returning 0.
				return null;
			}
			#endregion //GetChild

			#region GetChildCount (NoteAccessibleObject)

			/// <summary>
			/// Returns the number of children that the noteUIElement contains
			/// </summary>
			/// <returns>The number of children the noteUIElement contains</returns>
			public override int GetChildCount()
			{
				return 0;
			}
			#endregion //GetChildCount

			#region GetMarshallingControl (NoteAccessibleObject)

			/// <summary>
			/// Returns the noteUIElement's control object
			/// </summary>
			/// <returns>The noteUIElement.Control object</returns>
			protected override Control GetMarshallingControl()
			{
				return noteUIElement.Control;
			}
			#endregion //GetMarshallingControl

			#region GetSelected (NoteAccessibleObject)

			/// <summary>
			/// Returns this object if it is selected, otherwise returns null
			/// </summary>
			/// <returns>This object if it is selected otherwise null</returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
					return null;

				return this.AccessibleObject;
			}
			#endregion //GetSelected
			
			#region Name (NoteAccessibleObject)

			/// <summary>
			/// Returns or sets the name of the accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					// A Name set explicitly wins; otherwise the name is built from the description
					// with the note's date on a second line.
					if (name != null && name.Length > 0)
						return name;

					StringBuilder sb = new StringBuilder();
					sb.Append( "Note: " );

					sb.Append( this.noteUIElement.Note.Description  );					
					// Appended a newline so that the date would show up on the next line
					sb.Append(Environment.NewLine);
					sb.Append( noteUIElement.Note.Date.ToLongDateString() );
					return sb.ToString();
				}
				set 
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Navigate (NoteAccessibleObject)

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The move direction</param>
			/// <returns>An accessible object.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				// We have a helper method now rather than re-writing the Activity
				// relation navigation in each place.
				IAccessibleDayUIElement dayElement = this.noteUIElement.GetAncestor(typeof(IAccessibleDayUIElement)) as IAccessibleDayUIElement;
				// Without a day ancestor no sibling activities can be found, so navigation returns
				// null rather than calling the base.
				if (dayElement == null)
					return null;

				// The base navigation is used only when activity navigation finds no target.
				AccessibleObject result = UltraMonthViewSingleBase.NavigateActivities(dayElement, this.noteUIElement, navdir);
				if (result != null)
					return result;


				return base.Navigate( navdir );
			}
			#endregion //Navigate

			#region Parent (NoteAccessibleObject)

			/// <summary>
			/// Returns the accessible object that is the parent of the noteUIElement
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{ 
					// The accessible parent is the day element whose date matches the note,
					// searched for under the month area, and not simply the element's direct UI
					// parent.
					MonthAreaUIElement monthAreaUIElement = (MonthAreaUIElement)noteUIElement.GetAncestor( typeof(MonthAreaUIElement) );
					if (monthAreaUIElement == null)
						return null;

					DayUIElement dayUIElement = (DayUIElement)monthAreaUIElement.GetDescendant( typeof(DayUIElement), this.noteUIElement.Note.Date );
					if (dayUIElement == null)
						return null;

					return dayUIElement.AccessibilityInstance;
				}
			}
			#endregion //Parent

			#region Role (NoteAccessibleObject)

			/// <summary>
			/// Returns the role of the noteUIElement.
			/// </summary>
			public override AccessibleRole Role
			{
				get 
				{ 
					return AccessibleRole.Text;
				}
			}
			#endregion //Role

			#region Select (NoteAccessibleObject)

			/// <summary>
			/// Selects an accessible object or modifies the selection in a container.
			/// </summary>
			/// <param name="flags">A bitwise enumerator that combines the flag values that indicate what selection to modify</param>
			public override void Select(AccessibleSelection flags)
			{
				ISelectionManager selectionManager = this.noteUIElement.Control as ISelectionManager;
			}
			#endregion //Select

			#region State (NoteAccessibleObject)
			/// <summary>
			/// Returns the state of the theme accessibility object.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{ 
					Note note = this.noteUIElement.Note;
					AccessibleStates state = AccessibleStates.None;

					UltraMonthViewSingleBase ctrl = this.noteUIElement.Control as UltraMonthViewSingleBase;
					if (null == ctrl)
						return state;

					// Disabled takes priority, so a disabled control reports Unavailable even when
					// it is also hidden.
					if (false == ctrl.Enabled)
					{
						state |= AccessibleStates.Unavailable;
					}
					else if (false == ctrl.Visible ||
						false == note.Visible)
					{
						state |= AccessibleStates.Invisible ;
					}
					else
					{					
						state |= AccessibleStates.Selectable;

						// Use the note object itself instead of its UI element
						if ( note.Selected )
							state |= AccessibleStates.Selected;
					}


					// We need to consider whether or not our Activity UIE actually composes
					// and lies within it's bounds
					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

				
					return state;
				}
			}
			#endregion //State

			#region Value (NoteAccessibleObject)

			/// <summary>
			/// Returns or sets the value of the noteUIElement.
			/// </summary>
			public override string Value
			{
				get
				{
					return noteUIElement.Note.Description;
				}
				set
				{
					// Setting Value writes straight through to the note's Description.
					noteUIElement.Note.Description = value;
				}
			}
			#endregion //Value

		}
		#endregion //NoteAccessibleObject

		#region UIRole

		/// <summary>
		/// Gets a <see cref="Infragistics.Win.AppStyling.UIRole"/> object that, based on the underlying <see cref="Infragistics.Win.AppStyling.Role"/> object,
		/// provides access to various UI functions available in the <see cref="Infragistics.Win.AppStyling"/> namespace.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase controlRole = scheduleControl != null ? scheduleControl.ScheduleControlRole : null;
				return controlRole.GetRole(ScheduleControlBaseApplicationStylingRole.ScheduleNote);
			}
		}

		#endregion //UIRole

	}
}
