/*
 * ComboBoxMenu is a user control that acts like a combo box whose list is an ImageContextMenu
 * popup. It shows the choice either in a painted panel (DropDownList style) or in an editable
 * TextBox (DropDown style), and a small button toggles the menu. A choice arrives through
 * MenuItem_Click, through arrow or letter keys on the panel, or through the SelectedItem property,
 * and each path raises SelectedValueChanged and ComboTextChanged; only a click also raises
 * SelectionChangeCommitted. In CanCheck mode the shown text is built from every checked menu item,
 * and SelectedItems holds those items. NonTextNumericUpDown keeps its own numeric value, parsed
 * from the edit text as it is typed, and DGNumericUpDown adds pluggable dialog-key handling and
 * its own Ctrl+C and key-preview handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	public class ComboBoxMenu : UserControl
	{
		private Panel3D pnlValue;
		private DropDownButton btnSelect;
		private TextBox txtValue;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Only DropDown selects the text box; every other ComboBoxStyle, including this default,
		/// uses the painted panel.
		/// </summary>
		private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDownList;
		/// <summary>
		/// These three sizes are captured once in Initialize after the first layout;
		/// RestoreSettings rescales them each time the control becomes visible.
		/// </summary>
		private int m_lastTxtValueHeight;
		private int m_lastPnlValueHeight;
		private Size m_lastBtnSetDateSize;
		/// <summary>
		/// Stays false until Initialize has stored the sizes, so OnVisibleChanged never restores
		/// from zero sizes.
		/// </summary>
		private bool m_didLoadSettings = false;
		private ImageContextMenu m_dropDownMenu;
		private bool	m_canCheck;
		/// <summary>
		/// Rebuilt by CreateText in CanCheck mode and painted in order by pnlValue_PaintChecked;
		/// outside CanCheck mode it is not refilled.
		/// </summary>
		private ArrayList	m_selectedItems = new ArrayList();
		public bool CanSelectOnlyTaggedItems = true; //if true then the menuitem Value must be valid
		public ImageMenuItem UntaggedSelectedItem; //when CanSelectOnlyTaggedItems is true and an untagged item is clicked then it is stored here
		private ImageMenuItem m_selectedItem;
		/// <summary>
		/// These three delegates back the custom add/remove events declared further down.
		/// </summary>
		private EventHandler m_comboTextChanged = null;
		private EventHandler m_selectedValueChanged = null;
		private EventHandler m_selectionChangeCommitted = null;

		private void InitializeComponent()
		{
			this.btnSelect = new DropDownButton();
			this.pnlValue = new Panel3D();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(88, 26);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(17, 18);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.TabStop = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			this.btnSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseUp);
			this.btnSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseDown);
			// 
			// pnlValue
			// 
			this.pnlValue.BackColor = System.Drawing.SystemColors.Window;
			this.pnlValue.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.pnlValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlValue.BorderStyleType = Drabetro.Riverview.BorderStyleType.StyleNormal;
			this.pnlValue.Location = new System.Drawing.Point(16, 24);
			this.pnlValue.Name = "pnlValue";
			this.pnlValue.Size = new System.Drawing.Size(64, 21);
			this.pnlValue.TabIndex = 3;
			this.pnlValue.TabStop = true;
			this.pnlValue.PanelKeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlValue_PanelKeyDown);
			this.pnlValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlValue_MouseUp);
			this.pnlValue.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlValue_Paint);
			this.pnlValue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlValue_MouseMove);
			this.pnlValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlValue_MouseDown);
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(16, 56);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(64, 20);
			this.txtValue.TabIndex = 4;
			this.txtValue.Text = "";
			this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
			this.txtValue.TextChanged += new System.EventHandler(this.ComboBoxMenu_TextChanged);
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyUp);
			//
			// this
			//
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.pnlValue);
			this.Controls.Add(this.txtValue);
			this.Name = "ComboBoxMenu";
			this.Size = new System.Drawing.Size(121, 80);
			this.LocationChanged += new System.EventHandler(this.ComboBoxMenu_LocationChanged);
			this.EnabledChanged += new System.EventHandler(this.ComboBoxMenu_EnabledChanged);
			this.Resize += new System.EventHandler(this.ComboBoxMenu_Resize);
			this.Load += new System.EventHandler(this.ComboBoxMenu_Load);
			this.Enter += new System.EventHandler(this.ComboBoxMenu_Enter);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBoxMenu_KeyUp);
			this.Leave += new System.EventHandler(this.ComboBoxMenu_Leave);
			this.ResumeLayout(false);

		}

		public ComboBoxMenu()
		{
			Initialize(null);
		}

		/// <summary>
		/// The images are handed to the ImageContextMenu created in Initialize.
		/// </summary>
		public ComboBoxMenu(List<Image> images)
		{
			Initialize(images);
		}

		private void Initialize(List<Image> images)
		{
			// This call is required by the Windows.Forms Designer.
			//
			this.DoubleBuffered = true;
			InitializeComponent();

			// The menu is created after InitializeComponent, so handlers wired there never see it
			// as null.
			m_dropDownMenu = new ImageContextMenu(images);

			// With visual styles the panel draws its own border, and the button grows by 2 by 1
			// pixels to fit it.
			if(Utils.IsVisualStylesEnabled)
			{
				pnlValue.BorderStyle = BorderStyle.None;
				pnlValue.DrawBorder = true;
				btnSelect.Size = new Size(btnSelect.Width + 2, btnSelect.Height + 1);
			}
			// Starts hidden because the default style is DropDownList, which shows the panel
			// instead.
			txtValue.Visible = false;

			AdjustLayout();

			// Recorded after AdjustLayout so the stored heights are the laid-out ones.
			m_lastTxtValueHeight = txtValue.Height;
			m_lastPnlValueHeight = pnlValue.Height;
			m_lastBtnSetDateSize = btnSelect.Size;
			m_didLoadSettings = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (m_didLoadSettings && Visible == true)
			{
				// Assigning the property to itself reruns the setter, which picks the visible
				// child and lays it out again.
				DropDownStyle = DropDownStyle;
				RestoreSettings();
			}
		}

		private void RestoreSettings()
		{
			txtValue.Height = Utils.ScaledY(m_lastTxtValueHeight);
			pnlValue.Height = Utils.ScaledY(m_lastPnlValueHeight);
			
			btnSelect.Width = Utils.ScaledY(m_lastBtnSetDateSize.Width);
			// The button keeps its original gap to the panel height: with panel 21 and button 18
			// the gap is 3, so a panel scaled to 26 gives a button height of 23. The width above
			// is scaled with ScaledY, the vertical factor.
			btnSelect.Height = pnlValue.Height - (m_lastPnlValueHeight - m_lastBtnSetDateSize.Height);
			AdjustLayout();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// No key counts as an input key of this control itself; keys are handled by the child
			// panel's PanelKeyDown.
			return false;
		}

		private void txtValue_KeyDown(object c,KeyEventArgs e)
		{
		}

		private void pnlValue_PanelKeyDown(object c,KeyEventArgs e)
		{
			// Keys are ignored in CanCheck mode and when nothing is selected, because navigation
			// starts from the selected item's position in its owning strip.
			if(m_canCheck)
				return;
			if(m_selectedItem == null)
				return;
			ToolStrip ts = m_selectedItem.Owner;
			if(ts == null)
				return;
			int index = ts.Items.IndexOf(m_selectedItem);

			if(e.KeyCode == Keys.Up)
			{
				// Walks upward past entries that are not ImageMenuItems and, when only tagged
				// items may be chosen, past untagged ones. If no item qualifies, the selection
				// stays and the key is still marked handled.
				while(index > 0)
				{
					System.Windows.Forms.ToolStripItem tsi = ts.Items[index -1];
					if(!(tsi is Drabetro.Riverview.ImageMenuItem))
					{
						index--;
						continue;
					}
					ImageMenuItem imi = (ImageMenuItem)tsi;
					if(CanSelectOnlyTaggedItems)
					{
						if(imi.Tag == null)
						{
							index--;
							continue;
						}
					}
					this.SelectedItem = imi;
					break;
				}
				e.Handled = true;
				return;
			}

			if(e.KeyCode == Keys.Down)
			{
				// Same walk downward: with items [A, separator, B] and A selected, Down skips the
				// separator at index 1 and selects B.
				while(index < ts.Items.Count -1)
				{
					System.Windows.Forms.ToolStripItem tsi = ts.Items[index +1];
					if(!(tsi is Drabetro.Riverview.ImageMenuItem))
					{
						index++;
						continue;
					}
					ImageMenuItem imi = (ImageMenuItem)tsi;

					if(CanSelectOnlyTaggedItems)
					{
						if(imi.Tag == null)
						{
							index++;
							continue;
						}
					}
					this.SelectedItem = imi;
					break;
				}
				e.Handled = true;
				return;
			}
		
			// Only keys whose name is a single character, such as the letters, search for a
			// matching item; the key counts as handled whenever a match is found, even if that
			// match is untagged and therefore not selected.
			string k = e.KeyCode.ToString ();
			if (k.Length == 1) 
			{
				MenuCharCommand cmd = MenuCharCommand.Execute;
				ImageMenuItem imf = SelectedItem.FindItemByKey(k[0],false,ref cmd,true); //search down one level
				if(imf != null)
				{
					if(!CanSelectOnlyTaggedItems || imf.Tag != null)
						SelectedItem = imf;
					e.Handled = true;
				}
			}
		}

		private void txtValue_KeyUp(object c,KeyEventArgs e)
		{
		}

		private void ComboBoxMenu_KeyUp(object c,KeyEventArgs e)
		{
			e.Handled = true;
		}

		public override string Text
		{
			get{ return txtValue.Text; }
			set
			{ 
				// The handler is detached while writing so this assignment does not raise
				// ComboTextChanged; in CanCheck mode the value is first turned into checks and the
				// text is rebuilt from them.
				txtValue.TextChanged -= new EventHandler(ComboBoxMenu_TextChanged);
				txtValue.Text = ChangeMultipleStateText(value);
				txtValue.TextChanged +=new EventHandler(ComboBoxMenu_TextChanged);
			}
		}

		public ImageContextMenu DropDownMenu
		{
			get	{ return m_dropDownMenu;}
			set	{ m_dropDownMenu = value; }
		}

		public System.Windows.Forms.ToolStripItem ImageMenuItem(int index)
		{
			// Returns a top-level menu entry by position; the collection indexer throws for an
			// index out of range.
			return this.m_dropDownMenu.Items[index];
		}

		public  ComboBoxStyle DropDownStyle
		{
			get { return m_dropDownStyle; }
			set
			{ 
				m_dropDownStyle = value;
				if(m_dropDownStyle == ComboBoxStyle.DropDown)
				{
					// Only the child that matches the style is visible, and the layout is sized to
					// that child.
					txtValue.Visible = true;
					pnlValue.Visible = false;
					AdjustLayout();
					txtValue.Invalidate();
				}
				else
				{
					pnlValue.Visible = true;
					txtValue.Visible = false;
					AdjustLayout();
					pnlValue.Invalidate();
				}
				
			}
		}

		public bool CanCheck
		{
			get { return m_canCheck; }
			set { m_canCheck = value; }
		}

		public ArrayList SelectedItems
		{
			// Returns the live list itself, so its contents change each time CreateText runs.
			get { return m_selectedItems; }
		}

		public ImageMenuItem SelectedItem
		{
			get { return m_selectedItem;}
			set
			{
				// Stored before Text is set, so CreateText in CanCheck mode and the paint code
				// read the new item. Setting the property clears UntaggedSelectedItem.
				m_selectedItem = value;
				UntaggedSelectedItem = null;
				if(m_selectedItem != null)
				{
					Text = m_selectedItem.Text;
				}
				else
				{
					txtValue.Text = string.Empty;
				}
				if(m_dropDownStyle == ComboBoxStyle.DropDown)
				{
					if(m_selectedItem != null)
					{
						txtValue.Text = m_selectedItem.Text;
					}
					else txtValue.Text = string.Empty;
				}
				else
				{
					pnlValue.Invalidate();
				}
				// Raises SelectedValueChanged and then ComboTextChanged, but not
				// SelectionChangeCommitted, which only MenuItem_Click raises.
				OnItemSelected();
				if(this.m_comboTextChanged != null)
					this.m_comboTextChanged(this,EventArgs.Empty);
			}
		}

		/// <summary>
		/// Whether the control treats its menu as open; ShowMenu sets it and Leave clears it. It
		/// drives the toggle on mouse down and hides the focus highlight while the menu is open.
		/// </summary>
		private bool m_isVisible;

		/// <summary>
		/// Focuses whichever child shows the value. A true state opens the menu just below the
		/// control's bottom-left corner; false only clears the flag and repaints.
		/// </summary>
		private void ShowMenu(bool state)
		{
			m_isVisible = state;
			if(m_dropDownStyle == ComboBoxStyle.DropDown)
				txtValue.Focus();
			else
			{
				pnlValue.Focus();
				pnlValue.Invalidate();
			}
			if(state)
			{
				if(m_dropDownMenu != null)
				{
					m_dropDownMenu.Show(this,new Point(0,this.Height));
				}
				pnlValue.Refresh();
			}
		}

		/// <summary>
		/// Runs before any SelectedValueChanged subscribers, so a subclass sees the change first.
		/// </summary>
		protected virtual void OnSelectedValueChanged(EventArgs e)
		{
		}

		private void OnItemSelected()
		{
			OnSelectedValueChanged(EventArgs.Empty);
			if(m_selectedValueChanged != null)
				m_selectedValueChanged(this, EventArgs.Empty);
		}

		public event EventHandler SelectedValueChanged
		{
			add { m_selectedValueChanged += value; }
			remove { m_selectedValueChanged -= value; }
		}

		public event EventHandler SelectionChangeCommitted
		{
			add { m_selectionChangeCommitted += value; }
			remove { m_selectionChangeCommitted -= value; }
		}

		public event EventHandler ComboTextChanged
		{
			add { m_comboTextChanged += value; }
			remove { m_comboTextChanged -= value; }
		}

		private void btnSelect_Click(object c, EventArgs e)
		{
		}

		private void btnSelect_MouseDown(Object c, MouseEventArgs e)
		{
			if(this.DesignMode)
				return;
			if(e.Button == MouseButtons.Left)
			{
				// The button is pressed only when opening; a second press toggles the flag back
				// through ShowMenu.
				if(!m_isVisible)
				{
					btnSelect.DownPress();
				}
				ShowMenu(!m_isVisible);
			}
		}

		private void btnSelect_MouseUp(Object c, MouseEventArgs e)
		{
		}

		private void pnlValue_MouseDown(Object c, MouseEventArgs e)
		{
			if(this.DesignMode)
				return;
			if(e.Button == MouseButtons.Left)
			{
				if(!m_isVisible)
				{
					btnSelect.DownPress();
				}
				ShowMenu(!m_isVisible);
			}
		}

		private void pnlValue_MouseUp(Object c, MouseEventArgs e)
		{
		}

		private void pnlValue_MouseMove(Object c, MouseEventArgs e)
		{
		}

		/// <summary>
		/// In CanCheck mode "Red, Blue" becomes "Red,Blue" and is split. Each leaf item whose text
		/// matches a piece gets checked; other checks are left as they are. The result is rebuilt
		/// from all checked items, so with Green already checked and menu order Red, Green, Blue it
		/// becomes "Red, Green, Blue".
		/// </summary>
		private string ChangeMultipleStateText(string newT)
		{
			if(m_canCheck)
			{
				newT = newT.Replace(", ", ",");
				string[] txtChoices = newT.Split(",".ToCharArray());
				ImageMenuItem imi;
				foreach(string str in txtChoices)
				{
					imi = this.FindMenuItem(str,true);
					if(imi != null)
						imi.Checked = true;
				}
				return CreateText();
			}
			else return newT;
		}
	
		public string CreateText()
		{
			string text = string.Empty;
			if(!m_canCheck)
				text = m_selectedItem != null ? m_selectedItem.Text : string.Empty;
			else
			{
				// Cleared first because FilterItemsByCheckState uses the list's count to decide
				// whether a separator is needed.
				m_selectedItems.Clear();
				text = FilterItemsByCheckState(this.DropDownMenu.Items, text);
			}

			return text;
		}

		/// <summary>
		/// Depth-first, each parent before its children. The first checked item starts the text and
		/// later ones are appended after ", ", so checked items A then B give "A, B".
		/// </summary>
		private string FilterItemsByCheckState(System.Windows.Forms.ToolStripItemCollection items, string text)
		{
			foreach(System.Windows.Forms.ToolStripItem tsi in items)
			{
				if(!(tsi is Drabetro.Riverview.ImageMenuItem))
					continue;
				ImageMenuItem mi = (ImageMenuItem)tsi;
				if(mi.Checked)
				{
					if(m_selectedItems.Count == 0)
						text = mi.Text;
					else text += ", " + mi.Text;
					m_selectedItems.Add(mi);
				}
				text = FilterItemsByCheckState(mi.DropDownItems, text);
			}
			return text;
		}

		public void MenuItem_KeySelect(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The sender must be an ImageMenuItem. If only tagged items may be chosen, an untagged
		/// item closes the menu without changing the text. It is exposed as UntaggedSelectedItem
		/// only while SelectedValueChanged handlers run, until SelectedItem is set.
		/// </summary>
		public void MenuItem_Click(object sender, EventArgs e)
		{
			ImageMenuItem mi = (ImageMenuItem)sender;
			// The selection is stored in the field directly, not through the SelectedItem setter,
			// so the events that setter would raise are raised explicitly below.
			if(!CanSelectOnlyTaggedItems || mi.Tag != null)
			{
				m_selectedItem = mi;
				if(m_selectedItem == null)
					return;
				// Checkable items toggle on each click, so clicking a checked item unchecks it.
				if(m_selectedItem.CanCheck)
					m_selectedItem.Checked = !m_selectedItem.Checked;
			}
			else
			{
				UntaggedSelectedItem = mi;	
				if(UntaggedSelectedItem == null)
					return;
			}


			ShowMenu(false);
			if(!CanSelectOnlyTaggedItems || mi.Tag != null)
			{
				// Text is rebuilt from the menu's check states; in CanCheck mode the Text setter
				// parses it again, which only re-checks items that are already checked.
				Text = CreateText();

				if(m_dropDownStyle == ComboBoxStyle.DropDown)
				{
					txtValue.Text = Text;
				}
				else
				{
					pnlValue.Invalidate();
				}
			}
			// Runs for untagged clicks too, while UntaggedSelectedItem still holds the clicked
			// item.
			OnItemSelected();
			if(!CanSelectOnlyTaggedItems || mi.Tag != null)
			{
				if(m_comboTextChanged != null)
					m_comboTextChanged(this, EventArgs.Empty);

				if(m_selectionChangeCommitted != null)
					m_selectionChangeCommitted(this, EventArgs.Empty);
				// Holding Ctrl in CanCheck mode reopens the menu so several items can be toggled
				// in a row.
				if(m_canCheck && Control.ModifierKeys == Keys.Control)
					ShowMenu(true);
			}
			UntaggedSelectedItem = null;
		}

		bool m_specialEnabled = false;
		public bool SpecialEnabled
		{
			get { return m_specialEnabled; }
			set { m_specialEnabled = value; }
		}
		private void ComboBoxMenu_EnabledChanged(object c, EventArgs e)
		{
			btnSelect.Enabled = Enabled;
			// SpecialEnabled hides the button, and the paint methods keep normal colours for a
			// disabled control when it is set.
			btnSelect.Visible = !SpecialEnabled;
			pnlValue.Enabled = Enabled;
			txtValue.Enabled = Enabled;
			btnSelect.Invalidate();
			pnlValue.Invalidate();
			txtValue.Invalidate();
		}

		private void ComboBoxMenu_Enter(object c, EventArgs e)
		{
			if(m_dropDownStyle == ComboBoxStyle.DropDown)
			{
				txtValue.Focus();
				txtValue.SelectAll();
			}
			else
			{
				pnlValue.Focus();
				pnlValue.Invalidate();
			}
		}

		private void ComboBoxMenu_TextChanged(object c, EventArgs e)
		{
			// Forwards the text box's change with the text box as sender, unlike the SelectedItem
			// and MenuItem_Click paths, which pass this control.
			if(m_comboTextChanged != null)
				m_comboTextChanged(c, e);
		}

		private void ComboBoxMenu_Resize(object c, EventArgs e)
		{
			AdjustLayout();
		}

		private void ComboBoxMenu_LocationChanged(object c, EventArgs e)
		{
			AdjustLayout();
		}

		protected void pnlValue_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(this.m_canCheck)
				pnlValue_PaintChecked(sender, e);
			else
				pnlValue_PaintUnchecked(sender, e);
		}

		/// <summary>
		/// Paints the single selected item: grey background when disabled (unless SpecialEnabled),
		/// a highlight bar when the panel has focus and the menu is closed, and text shifted 16
		/// pixels right when the item has a valid image.
		/// </summary>
		protected void pnlValue_PaintUnchecked(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = pnlValue.ClientRectangle;
			Color forColour = this.ForeColor;
			int adjustLeft = 1;
			int adjustTop = 1;
			int adjustHeight = 0;
			if(Utils.IsVisualStylesEnabled)
			{
				adjustLeft = 2;
				adjustTop = 2;
				adjustHeight = -2;
			}
			if(!pnlValue.Enabled && !SpecialEnabled)
			{
				forColour = SystemColors.GrayText;
				e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), r);
			}
			if(m_selectedItem == null)
				return;
			string itemText = m_selectedItem.Text;
			bool isValidImage = m_selectedItem.IsValidImageIndex;
			int imageIndex = m_selectedItem.ImageIndex;

			int imageOffset = isValidImage ? 16 : 0;
			if(!m_isVisible && pnlValue.Focused)
			{
				e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), r.Left + adjustLeft, r.Top + adjustTop, r.Width, r.Height - adjustTop + adjustHeight);
				e.Graphics.DrawString(itemText, this.Font, new SolidBrush(SystemColors.HighlightText),
					r.Left + adjustLeft + imageOffset + 2, r.Top + adjustTop + 1);

			}
			else
			{
				e.Graphics.DrawString(itemText, this.Font, new SolidBrush(forColour),
					r.X + adjustTop + imageOffset, r.Top + adjustTop + 1);
			}
			if(isValidImage)
				e.Graphics.DrawImage(m_selectedItem.Image,r.X + adjustLeft + 1, r.Top + adjustTop,16, 16);
		}

		/// <summary>
		/// Paints every item in SelectedItems side by side. Each one moves the pen right by its
		/// image offset plus 4 plus the measured text width, so an item with an image and text
		/// measuring 30 pixels puts the next one 50 pixels later.
		/// </summary>
		protected void pnlValue_PaintChecked(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = pnlValue.ClientRectangle;
			Point pt = r.Location;
			Color forColour = this.ForeColor;
			int adjustLeft = 1;
			int adjustTop = 1;
			int adjustHeight = 0;
			if(Utils.IsVisualStylesEnabled)
			{
				adjustLeft = 2;
				adjustTop = 2;
				adjustHeight = -2;
			}
			if(!pnlValue.Enabled && !SpecialEnabled)
			{
				forColour = SystemColors.GrayText;
				e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), r);
			}

			if(!m_isVisible && pnlValue.Focused)
			{
				e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), r.Left + adjustLeft, r.Top + adjustTop, r.Width, r.Height - adjustTop + adjustHeight);
			}
			foreach(ImageMenuItem imi in m_selectedItems)
			{
				string itemText = imi.Text;
				bool isValidImage = imi.IsValidImageIndex;
				int imageIndex = imi.ImageIndex;

				int imageOffset = isValidImage ? 16 : 0;
				if(!m_isVisible && pnlValue.Focused)
				{
					e.Graphics.DrawString(itemText, this.Font, new SolidBrush(SystemColors.HighlightText),
						pt.X + adjustLeft + imageOffset + 2, r.Top + adjustTop + 1);

				}
				else
				{
					e.Graphics.DrawString(itemText, this.Font, new SolidBrush(forColour),
						pt.X + adjustLeft + imageOffset, r.Top + adjustTop + 1);
				}
				if(isValidImage)
				{
					e.Graphics.DrawImage(imi.Image,pt.X + adjustLeft + 1, r.Top + adjustTop,16, 16);
				}
				pt.X += imageOffset + 4 + (int)e.Graphics.MeasureString(itemText, this.Font).Width;
			}
		}

		private void ComboBoxMenu_Load(object sender, System.EventArgs e)
		{
		}

		private void ComboBoxMenu_Leave(object sender, System.EventArgs e)
		{
			// In DropDown style the typed text is pushed through the Text setter, which in
			// CanCheck mode checks the matching items and rewrites the text.
			m_isVisible = false;
			if(m_dropDownStyle == ComboBoxStyle.DropDown)
				this.Text = this.txtValue.Text;
			else pnlValue.Invalidate();
		}

		/// <summary>
		/// positions the child controls and sets the height of the control
		/// </summary>
		private void AdjustLayout()
		{
			// The first offset shifts the button left from the right edge and the second moves it
			// down from the top. Without visual styles, a width of 121 and a button 17 wide give
			// position (102, 2).
			int hAdjust = -2;
			int wAdjust = 2;
			if(Utils.IsVisualStylesEnabled)
			{
				hAdjust = -1;
				wAdjust = 1;
			}
			if(m_dropDownStyle == ComboBoxStyle.DropDown)
			{
				if(txtValue != null && btnSelect != null) //make sure txtValue has been created
				{
					txtValue.Width = this.Width;
					txtValue.Location = new Point(0, 0);
					btnSelect.Location = new Point(txtValue.Width - btnSelect.Width + hAdjust,wAdjust);
					// The control's height always follows the visible child's height, so a height
					// set from outside is overridden on the next layout.
					this.Height = txtValue.Height;
				}
			}
			else
			{
				if(pnlValue != null && btnSelect != null) //make sure pnlValue has been created
				{
					pnlValue.Width = this.Width;
					pnlValue.Location = new Point(0, 0);
					btnSelect.Location = new Point(pnlValue.Width - btnSelect.Width + hAdjust,wAdjust);
					this.Height = pnlValue.Height;
				}
			}
		}

		#region public utilities
		/// <summary>
		/// Searches depth-first and returns the first ImageMenuItem whose text matches exactly.
		/// With nodesOnly only items without children can match, but their children are still
		/// searched. Returns null when there is no menu or no match.
		/// </summary>
		public ImageMenuItem FindMenuItem(string text, bool nodesOnly)
		{
			if(DropDownMenu != null)
				return FindMenuItem(DropDownMenu.Items, text, nodesOnly);
			return null;
		}
		private ImageMenuItem FindMenuItem(System.Windows.Forms.ToolStripItemCollection items, string text, bool nodesOnly)
		{
			foreach(System.Windows.Forms.ToolStripItem tsi in items)
			{
				if(!(tsi is Drabetro.Riverview.ImageMenuItem))
					continue;
				ImageMenuItem mi = (ImageMenuItem)tsi;
				if(!nodesOnly || mi.DropDownItems.Count == 0)
				{
					if(mi.Text == text)
						return mi;
				}
				ImageMenuItem rt = FindMenuItem(mi.DropDownItems, text, nodesOnly);
				if(rt != null)
					return rt;
			}
			return null;
		}
		#endregion
	}

	/// <summary>
	/// Implements a special NumericUpDown that does not expose its Text property.
	/// </summary>
	public class NonTextNumericUpDown : System.Windows.Forms.NumericUpDown
	{
		#region members
		private const string c_textUnsupported = "The Text property is not supported. Use the Value property.";
		/// <summary>
		/// Kept apart from base.Value: it follows every parsable, in-range edit as it is typed,
		/// while base.Value changes only through the setter, the spin buttons or validation on
		/// leave.
		/// </summary>
		private decimal m_numericValue;
		#endregion

		#region construction
		public NonTextNumericUpDown() : base()
		    {
		    }
		#endregion

		#region Properties
		/// <summary>
		/// Hides the inherited Text only for references typed as this class; internally the code
		/// still reads base.Text.
		/// </summary>
		public new string Text 
		{
			get 
			{ 
				throw new NotSupportedException(c_textUnsupported); 
			}
			set 
			{
				throw new NotSupportedException(c_textUnsupported); 
			}
		}
		/// <summary>
		/// Reads the typed value at once; the setter goes through base.Value, whose OnValueChanged
		/// copies it back into the field.
		/// </summary>
		public new decimal Value
		{
			get
			{
				return m_numericValue;
			}
			set
			{
				base.Value = value;
			}
		}
		#endregion Properties
		#region Events
		protected override void OnTextChanged(EventArgs e)
		{
			// Each keystroke reparses the text, so Value follows the edit box before focus leaves.
			UpdateEditText(false);
			base.OnTextChanged(e);
		}
		protected override void OnValueChanged(EventArgs e)
		{
			m_numericValue = base.Value;
			base.OnValueChanged(e);
		}
		protected override void OnLeave(EventArgs e)
		{
			// Leaving runs the base validation, which commits the text into base.Value and clamps
			// it.
			UpdateEditText(true);
			base.OnLeave(e);
		}
		/// <summary>
		/// On every focus, not only on Enter, the text is selected so typing replaces it: a grid
		/// cell's spinner keeps the focus while its Edit rewrites the text, which drops the selection.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			this.Select(0, base.Text.Length);
			base.OnGotFocus(e);
		}
		/// <summary>
		/// Validation requests only reparse the text into the field; the base validation runs from
		/// OnLeave.
		/// </summary>
		protected override void ValidateEditText()
		{
			UpdateEditText(false);
		}
		#endregion Events

		#region methods
		/// <summary>
		/// With doValidate the base validation runs and its result is copied. Otherwise the text is
		/// parsed, and text that cannot be parsed or lies out of range leaves the field unchanged:
		/// with Minimum 0 and Maximum 10, "12" is ignored, while "7" sets 7 and raises ValueChanged
		/// if the old value differed.
		/// </summary>
		private void UpdateEditText(bool doValidate)
		{
			decimal oldValue = m_numericValue;
			decimal editValue = 0;
			bool updateValue = true;
			if (doValidate)
			{
				base.ValidateEditText();
				m_numericValue = base.Value;
			}
			else
			{
				try
				{
					// Validate entered value.
					editValue = decimal.Parse(base.Text);
					if (editValue < this.Minimum)	{updateValue = false;}
					else if (editValue > this.Maximum) {updateValue = false;}	}
				catch 
				{
					updateValue = false;
				}
				// Update numeric value and raise edit value event. 
				if (updateValue)
				{
					m_numericValue = editValue;
					if (this.m_numericValue != oldValue)
					{
						OnEditValueChanged(EventArgs.Empty);
					}
				}
			}
		}
		#endregion methods
		#region newEvents
		private void OnEditValueChanged(EventArgs e)
		{
			// Calls the base method directly, skipping this class's OnValueChanged, which would
			// overwrite the parsed value with the older base.Value.
			base.OnValueChanged(e);
		}
		#endregion newEvents
	}

	/// <summary>
	/// Extend NumericUpDown to provide our own keyhandling (tab, enter etc.)
	/// </summary>
	public class DGNumericUpDown : NonTextNumericUpDown
	{
		//local event handler for custome keyhandling
		public event ProcessDialogKeyHandler OnProcessDialogKey;
		
		/// <summary>
		/// A subscribed handler sees the key first; if it sets the suppress flag its return value
		/// is used, otherwise the base processing runs.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if(OnProcessDialogKey != null)
			{
				bool supress = false;
				bool rv = OnProcessDialogKey(keyData, ref supress);
				if (supress)
					return rv;
			}

			return base.ProcessDialogKey(keyData);
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Control | Keys.C:             // Handle Ctrl-C
					// The edit box copies its selection (Mono's SendKeys sent Ctrl+Insert without its Ctrl).
					foreach (Control part in Controls)
						if (part is TextBoxBase) ((TextBoxBase)part).Copy();
					// Returning true marks Ctrl+C as processed, so it goes no further.
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		protected override bool ProcessKeyPreview(ref Message msg)
		{
			// Tab is reported as handled here, so the edit box never acts on it. Other keys return
			// false and skip base preview handling, so ancestors never see them first (Mono's
			// DataGrid took a typed digit for the start of a new edit and committed the box).
			if ( msg.WParam == (IntPtr)Keys.Tab)
				return true;

			switch ((Keys) (int) msg.WParam) 
			{
				case Keys.Home:
				case Keys.End:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
					return false;
			
				default:
					break;
			}
			return false;
		}
	}
}
