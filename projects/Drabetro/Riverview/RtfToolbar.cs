using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.Riverview {
	public class RtfToolbar : System.Windows.Forms.UserControl {
		// Objects
		public System.Windows.Forms.ToolStrip tbEffects;
		public System.Windows.Forms.ToolStripComboBox tbFont;
		private System.Windows.Forms.ToolStripComboBox tbFontSize;
		private System.Windows.Forms.ToolStripButton tbBold;
		private System.Windows.Forms.ToolStripButton tbItalic;
		private System.Windows.Forms.ToolStripButton tbUnderline;
		private System.Windows.Forms.ToolStripButton tbBullet;
		private System.Windows.Forms.ToolStripButton tbNumber;
		private System.Windows.Forms.ToolStripButton tbHyperLink;
		private System.Windows.Forms.ToolStripButton tbTimeStamp;
		private System.Windows.Forms.ToolStripControlHost tbColor;
		private System.Windows.Forms.Panel pColor;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolStripButton tbUnindent;
		private System.Windows.Forms.ToolStripButton tbIndent;
		private System.Windows.Forms.ToolStripButton tbStrikethrough;
		private System.Windows.Forms.ColorDialog cdColor;
		private System.Windows.Forms.ToolStripButton tbCheckBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tbBar;

		//! Created by VS.NET.
		private System.ComponentModel.IContainer components;

		// Constants
		private const string WINGDINGSFONT = "Wingdings 2";
		private const int MAXCHECKBOXES = 1000;

		// Variables
		public static System.Windows.Forms.ToolStripRenderer GlobalRenderer = null;
		public RichTextBoxEx m_RtfBox = null;
		private float m_fCurrentFontSize = 0;
		private string m_sCurrentFontName = string.Empty;
		private bool m_bIsBusy = false;
		private bool m_bIsIgnoringChanges = false;
		private bool m_bResetDesignSize = false;
		private System.Drawing.Size m_designSize;
		private char LEFTBOXCHAR = '£';
		private char RIGHTBOXCHAR = 'R';
		public int HorizontalRuleLength = 200;				// How long to make the horizontal rule. In spaces.
		public bool IgnoreSelection = false;						// Set to true to ignore selection events

		// Public Variables
		public int TextIndent = 20;	// Default indent amount
		public string CustomColors = string.Empty;	// Custom colors from Color Dialog

		// Events
		public event System.EventHandler HyperLinkClicked;
		public event System.EventHandler TimeStampClicked;
		public event System.EventHandler CustomColorsLoading;
		public event System.EventHandler CustomColorsChanged;

		public RtfToolbar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Create the panel
			this.pColor = new System.Windows.Forms.Panel();
			this.pColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pColor.Size = new System.Drawing.Size(16, 16);
			this.pColor.TabIndex = 63;
			this.pColor.Click += new System.EventHandler(this.OnColorClick);
			// Create the control host
			this.tbColor = new System.Windows.Forms.ToolStripControlHost(this.pColor, "tbColor");
			this.tbColor.AutoSize = false;
			this.tbColor.Size = new System.Drawing.Size(16, 16);
			this.tbColor.ToolTipText = "Color";
			// Index 3 places the colour swatch after font, size and the separator, ahead of Bold.
			this.tbEffects.Items.Insert(3, this.tbColor);
			// remember the size
			m_designSize = this.Size;
			// add some of the more popular font sizes
			this.tbFontSize.Items.AddRange(new object[] {
											 "8",
											 "8.5",
											 "9",
											 "10",
											 "11",
											 "12",
											 "14",
											 "16",
											 "18",
											 "20",
											 "22",
											 "24",
											 "26",
											 "28",
											 "36",
											 "48",
											 "72"});
			// The whole size list fits in the dropdown without scrolling; there are 17 entries.
			this.tbFontSize.MaxDropDownItems = tbFontSize.Items.Count;
			this.tbFont.MaxDropDownItems = 24;
			if (GlobalRenderer != null) {
				this.tbEffects.Renderer = GlobalRenderer;
			}
			KryptonManager.GlobalPaletteChanged += new EventHandler(this.OnPaletteChanged);

			// Set only after construction, so the scaled resize happens on the first time the
			// control becomes visible.
			m_bResetDesignSize = true;
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RtfToolbar));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cdColor = new System.Windows.Forms.ColorDialog();
			this.tbEffects = new System.Windows.Forms.ToolStrip();
			this.tbFont = new System.Windows.Forms.ToolStripComboBox();
			this.tbFontSize = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbBold = new System.Windows.Forms.ToolStripButton();
			this.tbItalic = new System.Windows.Forms.ToolStripButton();
			this.tbUnderline = new System.Windows.Forms.ToolStripButton();
			this.tbStrikethrough = new System.Windows.Forms.ToolStripButton();
			this.tbBullet = new System.Windows.Forms.ToolStripButton();
			this.tbNumber = new System.Windows.Forms.ToolStripButton();
			this.tbCheckBox = new System.Windows.Forms.ToolStripButton();
			this.tbUnindent = new System.Windows.Forms.ToolStripButton();
			this.tbIndent = new System.Windows.Forms.ToolStripButton();
			this.tbHyperLink = new System.Windows.Forms.ToolStripButton();
			this.tbTimeStamp = new System.Windows.Forms.ToolStripButton();
			this.tbBar = new System.Windows.Forms.ToolStripButton();
			this.tbEffects.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbEffects
			// 
			this.tbEffects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbEffects.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tbEffects.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tbEffects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
											 this.tbFont,
											 this.tbFontSize,
											 this.toolStripSeparator1,
											 this.tbBold,
											 this.tbItalic,
											 this.tbUnderline,
											 this.tbStrikethrough,
											 this.tbBullet,
											 this.tbNumber,
											 this.tbCheckBox,
											 this.tbUnindent,
											 this.tbIndent,
											 this.tbHyperLink,
											 this.tbTimeStamp,
											 this.tbBar});
			this.tbEffects.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tbEffects.Location = new System.Drawing.Point(0, 0);
			this.tbEffects.Name = "tbEffects";
			this.tbEffects.Size = new System.Drawing.Size(546, 25);
			this.tbEffects.Stretch = true;
			this.tbEffects.TabIndex = 22;
			// 
			// tbFont
			// 
			this.tbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tbFont.Name = "tbFont";
			this.tbFont.Size = new System.Drawing.Size(168, 25);
			this.tbFont.ToolTipText = "Font";
			// 
			// tbFontSize
			// 
			this.tbFontSize.MaxLength = 10;
			this.tbFontSize.Name = "tbFontSize";
			this.tbFontSize.Size = new System.Drawing.Size(75, 25);
			this.tbFontSize.ToolTipText = "Font Size";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbBold
			// 
			this.tbBold.Image = ((System.Drawing.Image)(resources.GetObject("tbBold.Image")));
			this.tbBold.Name = "tbBold";
			this.tbBold.Size = new System.Drawing.Size(23, 22);
			this.tbBold.ToolTipText = "Bold";
			this.tbBold.Click += new System.EventHandler(this.BoldClick);
			// 
			// tbItalic
			// 
			this.tbItalic.Image = ((System.Drawing.Image)(resources.GetObject("tbItalic.Image")));
			this.tbItalic.Name = "tbItalic";
			this.tbItalic.Size = new System.Drawing.Size(23, 22);
			this.tbItalic.ToolTipText = "Italic";
			this.tbItalic.Click += new System.EventHandler(this.ItalicClick);
			// 
			// tbUnderline
			// 
			this.tbUnderline.Image = ((System.Drawing.Image)(resources.GetObject("tbUnderline.Image")));
			this.tbUnderline.Name = "tbUnderline";
			this.tbUnderline.Size = new System.Drawing.Size(23, 22);
			this.tbUnderline.ToolTipText = "Underline";
			this.tbUnderline.Click += new System.EventHandler(this.UnderlineClick);
			// 
			// tbStrikethrough
			// 
			this.tbStrikethrough.Image = ((System.Drawing.Image)(resources.GetObject("tbStrikethrough.Image")));
			this.tbStrikethrough.Name = "tbStrikethrough";
			this.tbStrikethrough.Size = new System.Drawing.Size(23, 22);
			this.tbStrikethrough.ToolTipText = "Strikethrough";
			this.tbStrikethrough.Click += new System.EventHandler(this.StrikethroughClick);
			// 
			// tbBullet
			// 
			this.tbBullet.Image = ((System.Drawing.Image)(resources.GetObject("tbBullet.Image")));
			this.tbBullet.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tbBullet.Name = "tbBullet";
			this.tbBullet.Size = new System.Drawing.Size(23, 22);
			this.tbBullet.ToolTipText = "Bullets";
			this.tbBullet.Click += new System.EventHandler(this.BulletClick);
			// 
			// tbNumber
			// 
			this.tbNumber.Image = ((System.Drawing.Image)(resources.GetObject("tbNumber.Image")));
			this.tbNumber.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tbNumber.Name = "tbNumber";
			this.tbNumber.Size = new System.Drawing.Size(23, 22);
			this.tbNumber.ToolTipText = "Numbers";
			this.tbNumber.Click += new System.EventHandler(this.NumberClick);
			// 
			// tbCheckBox
			// 
			this.tbCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("tbCheckBox.Image")));
			this.tbCheckBox.Name = "tbCheckBox";
			this.tbCheckBox.Size = new System.Drawing.Size(23, 22);
			this.tbCheckBox.ToolTipText = "Check Box";
			this.tbCheckBox.Click += new System.EventHandler(this.CheckBoxClick);
			// 
			// tbUnindent
			// 
			this.tbUnindent.Image = ((System.Drawing.Image)(resources.GetObject("tbUnindent.Image")));
			this.tbUnindent.Name = "tbUnindent";
			this.tbUnindent.Size = new System.Drawing.Size(23, 22);
			this.tbUnindent.ToolTipText = "Decrease Indent";
			this.tbUnindent.Click += new System.EventHandler(this.UnindentClick);
			// 
			// tbIndent
			// 
			this.tbIndent.Image = ((System.Drawing.Image)(resources.GetObject("tbIndent.Image")));
			this.tbIndent.Name = "tbIndent";
			this.tbIndent.Size = new System.Drawing.Size(23, 22);
			this.tbIndent.ToolTipText = "Increase Indent";
			this.tbIndent.Click += new System.EventHandler(this.IndentClick);
			// 
			// tbHyperLink
			// 
			this.tbHyperLink.Image = ((System.Drawing.Image)(resources.GetObject("tbHyperLink.Image")));
			this.tbHyperLink.Name = "tbHyperLink";
			this.tbHyperLink.Size = new System.Drawing.Size(23, 22);
			this.tbHyperLink.ToolTipText = "Hyperlink";
			this.tbHyperLink.Click += new System.EventHandler(this.HyperLinkClick);
			// 
			// tbTimeStamp
			// 
			this.tbTimeStamp.Image = ((System.Drawing.Image)(resources.GetObject("tbTimeStamp.Image")));
			this.tbTimeStamp.Name = "tbTimeStamp";
			this.tbTimeStamp.Size = new System.Drawing.Size(23, 22);
			this.tbTimeStamp.ToolTipText = "Time Stamp";
			this.tbTimeStamp.Click += new System.EventHandler(this.TimeStampClick);
			// 
			// tbBar
			// 
			this.tbBar.Image = ((System.Drawing.Image)(resources.GetObject("tbBar.Image")));
			this.tbBar.Name = "tbBar";
			this.tbBar.Size = new System.Drawing.Size(23, 20);
			this.tbBar.ToolTipText = "Horizontal Rule";
			this.tbBar.Click += new System.EventHandler(this.OnHorizontalBarClick);
			// 
			// RtfToolbar
			// 
			this.Controls.Add(this.tbEffects);
			this.Name = "RtfToolbar";
			this.Size = new System.Drawing.Size(546, 25);
			this.Load += new System.EventHandler(this.InitUi);
			this.Resize += new System.EventHandler(this.OnResize);
			this.tbEffects.ResumeLayout(false);
			this.tbEffects.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				this.tbFont.SelectedIndexChanged -= new System.EventHandler(this.TbFontChanged);
				this.tbFontSize.TextChanged -= new System.EventHandler(this.FontSizeChanged);
				this.pColor.Click -= new System.EventHandler(this.OnColorClick);
				pColor.Dispose();
				tbColor.Dispose();
				// GlobalPaletteChanged is static. Without this unhook, the event would keep a
				// reference to the disposed toolbar.
				KryptonManager.GlobalPaletteChanged -= new EventHandler(this.OnPaletteChanged);

				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Reads the global palette mode through a temporary KryptonManager. Only Office2010Black
		/// gets a custom renderer, built from the Office 2007 black palette. Every other mode falls
		/// back to the manager render mode.
		/// </summary>
		private void OnPaletteChanged(object sender, EventArgs e) {
			KryptonManager manager = new KryptonManager();
			PaletteModeManager paletteMode = manager.GlobalPaletteMode;
			manager.Dispose();

			GlobalRenderer = null;

			if (paletteMode == PaletteModeManager.Office2010Black){
				GlobalRenderer = KryptonManager.RenderOffice2007.RenderToolStrip( KryptonManager.PaletteOffice2007Black );
			} else {
				GlobalRenderer = null;
			}

			if (GlobalRenderer != null){
				this.tbEffects.Renderer = GlobalRenderer;
			} else {
				this.tbEffects.RenderMode = ToolStripRenderMode.ManagerRenderMode;
			}
			this.Invalidate();
		}

		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged (e);
			// Rescales the designer size, 546 by 25, for the current display scale each time the
			// control is shown.
			if (m_bResetDesignSize && Visible) {
				OnSizeChanged();
			}
		}

		private void OnSizeChanged() {
			// resize
			this.Size = new Size(Utils.ScaledX(m_designSize.Width), Utils.ScaledY(m_designSize.Height));
		}

		/// <summary>
		/// Populates the font list.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void InitUi(object sender, System.EventArgs e) {
			// display an appropriate combobox containing the avaliable fonts
			foreach(System.Drawing.FontFamily ff in System.Drawing.FontFamily.Families) {
				try {
					tbFont.Items.Add(ff.Name);
				} catch {}
			}
			tbFont.DropDownWidth = 250;
			Reset();
		}

		/// <summary>
		/// Force an update of the toolbar from the text box surrent selection information
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		public void Reset() {
			if (m_RtfBox != null) {
				// FindStringExact returns -1 for a face that is not listed, which clears the
				// combo's selection.
				tbFont.SelectedIndexChanged -= new System.EventHandler(this.TbFontChanged);
				tbFontSize.TextChanged -= new System.EventHandler(this.FontSizeChanged);
				int find = tbFont.FindStringExact(m_RtfBox.Font.Name);
				tbFont.SelectedIndex = find;
				// For some reason tbFont.SelectedText = m_RtfBox.Font.Name doesn't work, converted to a number above

				tbFontSize.Text = m_RtfBox.Font.Size.ToString();
				tbFont.SelectedIndexChanged += new System.EventHandler(this.TbFontChanged);
				tbFontSize.TextChanged += new System.EventHandler(this.FontSizeChanged);
				tbColor.BackColor = m_RtfBox.SelectionColor;

				// Refreshes the style buttons and the checkbox button from the current caret.
				SelChange(this, EventArgs.Empty);
				KeyUp(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Hook or unhook the events for the rich text box
		/// </summary>
		/// <mod>
		/// Created 13-Jun-05
		/// </mod>
		public RichTextBoxEx RtfBox {
			get {
				return m_RtfBox;
			}
			// Every handler is removed before it is added, so assigning the same box again does
			// not double-subscribe. Assigning null when no box is set does nothing.
			set {
				if (value != null) {
					m_RtfBox = value;
					m_RtfBox.FontChanged -= new System.EventHandler(this.FontChange);
					m_RtfBox.SelectionChanged -= new System.EventHandler(this.SelChange);
					m_RtfBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
					m_RtfBox.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.KeyUp);
					m_RtfBox.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);

					m_RtfBox.FontChanged += new System.EventHandler(this.FontChange);
					m_RtfBox.SelectionChanged += new System.EventHandler(this.SelChange);
					m_RtfBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
					m_RtfBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp);
					m_RtfBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);

					// Re enable toolbar events
					Reset();

				} else {
					if (m_RtfBox != null) {
						m_RtfBox.FontChanged -= new System.EventHandler(this.FontChange);
						m_RtfBox.SelectionChanged -= new System.EventHandler(this.SelChange);
						m_RtfBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
						m_RtfBox.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.KeyUp);
						m_RtfBox.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);

						m_RtfBox = value;
					}
				}
			}
		}

		private void AfterTextBoxChange(RichTextBoxEx TextBox) {
			//Runs after each text box change
		}

		/// <summary>
		/// Determines whether to show the hyperlink button.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		public bool AllowHyperlinks {
			get {
				return tbHyperLink.Visible;
			}
			set {
				tbHyperLink.Visible = value;
			}
		}

		/// <summary>
		/// Determines whether to show the timestamp button.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		public bool AllowTimeStamp {
			get {
				return tbTimeStamp.Visible;
			}
			set {
				tbTimeStamp.Visible = value;
			}
		}


		/// <summary>
		/// Occurs when the current itentation, font, style or color changes.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void FontChange(object sender, System.EventArgs e) {
			if (IgnoreSelection || m_RtfBox == null || m_bIsIgnoringChanges) {return;}
			UpdateFontNameStatus();
			UpdateFontSizeStatus();
		}

		/// <summary>
		/// Processes key down.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
				if (m_RtfBox == null) {return;}
				if (m_RtfBox.ReadOnly) {return;}
				switch (e.KeyData) {
					case Keys.Subtract | Keys.Control:
						UnindentClick(this, EventArgs.Empty);
						break;
					case Keys.Add | Keys.Control:
						IndentClick(this, EventArgs.Empty);
						break;
					case Keys.B | Keys.Control:
						BoldClick(this, EventArgs.Empty);
						break;
					case Keys.I | Keys.Control:
						ItalicClick(this, EventArgs.Empty);
						SendKeys.Send("^Z");
						break;
					case Keys.U | Keys.Control:
						UnderlineClick(this, EventArgs.Empty);
						break;
					case Keys.U | Keys.Shift | Keys.Control:
						StrikethroughClick(this, EventArgs.Empty);
						break;
					// Only lines with an active checkbox get special handling here. Otherwise
					// Return goes through to the box unchanged.
					case (Keys.Return):
						bool isBoxActive = IsActiveBox();
						if (isBoxActive) {
							int index = m_RtfBox.LineFromCharacterIndex(m_RtfBox.SelectionStart);
							int firstChar = m_RtfBox.LineToCharacterIndex(index);
							int selectionStartInLine = m_RtfBox.SelectionStart - firstChar;
							// With the caret within the first three characters of a line that
							// begins with space, box, space, that prefix is deleted. e.Handled
							// stays false, so the box still receives the Return.
							if ((m_RtfBox.Lines[index].Length >= 3) && (selectionStartInLine <= 3) &&
								(m_RtfBox.Lines[index][0] == ' ') && (m_RtfBox.Lines[index][2] == ' ')) {
								// If we're at the front of a checkbox, remove the checkbox
								m_RtfBox.SelectionStart = firstChar;
								m_RtfBox.SelectionLength = 3;
								m_RtfBox.SelectedText = "";
							} else {
								// Inserts the line break itself and starts the new line with a
								// fresh checkbox. Handled suppresses the box's own newline, so
								// only one break is made.
								m_RtfBox.SelectedText = "\x0d\x0a";
								ToggleCheckBox(this.LEFTBOXCHAR, true);
								e.Handled = true;
							}
						}
						break;
					default:
						break;
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Error Processing Key Down: " + e.KeyData.ToString());
			}
		}

		/// <summary>
		/// Occurs when a key is released.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
				switch (e.KeyData) {
					case Keys.Return:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
						// EventArgs.Empty binds to the EventArgs overload below, which refreshes
						// the checkbox button. It is not a recursive call.
						KeyUp(this, EventArgs.Empty);
						break;
					default:
						break;
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Error Processing Key Up: " + e.KeyData.ToString());
			}
		}

		/// <summary>
		/// Updates interface when selection changes.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void SelChange(object sender, System.EventArgs e) {
			// m_bIsBusy stops re-entry while the toolbar is being updated from the selection.
			if (IgnoreSelection || m_bIsBusy || m_RtfBox == null || m_bIsIgnoringChanges) {return;}
			m_bIsBusy = true;
			tbBullet.Checked = m_RtfBox.SelectionBullet;
			tbHyperLink.Enabled = true;
			tbHyperLink.Checked = m_RtfBox.GetSelectionLink() == 1;
			if (m_RtfBox.SelectionFont != null) {
				m_sCurrentFontName = m_RtfBox.SelectionFont.Name;
				m_fCurrentFontSize = m_RtfBox.SelectionFont.Size;
				UpdateFontNameStatus();
				UpdateFontSizeStatus();
				// unhook the event handlers temporarily
				tbBold.Click -= new System.EventHandler(this.BoldClick);
				tbBold.Checked = (m_RtfBox.SelectionFont.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold;
				tbBold.Click += new System.EventHandler(this.BoldClick);
					
				tbNumber.Click -= new System.EventHandler(this.NumberClick);
				tbNumber.Checked = m_RtfBox.IsNumberedBulletEnabled();
				tbNumber.Click += new System.EventHandler(this.NumberClick);
					
				tbItalic.Click -= new System.EventHandler(this.ItalicClick);
				tbItalic.Checked = (m_RtfBox.SelectionFont.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic;
				tbItalic.Click += new System.EventHandler(this.ItalicClick);
					
				tbUnderline.Click -= new System.EventHandler(this.UnderlineClick);
				tbUnderline.Checked = (m_RtfBox.SelectionFont.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline;
				tbUnderline.Click += new System.EventHandler(this.UnderlineClick);

				tbStrikethrough.Click -= new System.EventHandler(this.StrikethroughClick);
				tbStrikethrough.Checked = (m_RtfBox.SelectionFont.Style & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout;
				tbStrikethrough.Click += new System.EventHandler(this.StrikethroughClick);
					
			} else {
				UpdateFontNameStatus();
				UpdateFontSizeStatus();
			}

			tbColor.BackColor = m_RtfBox.SelectionColor;
			m_bIsBusy = false;
		}

		/// <summary>
		/// Updates the checkbox button for the current insertion point.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void KeyUp(object sender, EventArgs e) {
			if (IgnoreSelection || m_bIsBusy || m_RtfBox == null || m_bIsIgnoringChanges) {return;}
			m_bIsBusy = true;
			tbCheckBox.Checked = IsActiveBox();
			m_bIsBusy = false;
		}

		/// <summary>
		/// The bold button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void BoldClick(object sender, System.EventArgs e) {
			tbBold.Checked = !tbBold.Checked;
			m_RtfBox.SetSelectionBold(tbBold.Checked);
		}

		/// <summary>
		/// The italics button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void ItalicClick(object sender, System.EventArgs e) {
			tbItalic.Checked = !tbItalic.Checked;
			m_RtfBox.SetSelectionItalic(tbItalic.Checked);
		}

		/// <summary>
		/// The underline button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void UnderlineClick(object sender, System.EventArgs e) {
			tbUnderline.Checked = !tbUnderline.Checked;
			m_RtfBox.SetSelectionUnderlined(tbUnderline.Checked);
		}

		/// <summary>
		/// The strikethrough button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void StrikethroughClick(object sender, System.EventArgs e) {
			tbStrikethrough.Checked = !tbStrikethrough.Checked;
			m_RtfBox.SetSelectionStrikeout(tbStrikethrough.Checked);
		}


		/// <summary>
		/// The bullet button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void BulletClick(object sender, System.EventArgs e) {
			BulletClick();
		}

		/// <summary>
		/// The numbers button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void NumberClick(object sender, System.EventArgs e) {
			NumberClick();
		}

		/// <summary>
		/// The checkbox button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void CheckBoxClick(object sender, System.EventArgs e) {
			ToggleCheckBox();
		}

		/// <summary>
		/// The hyperlink button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void HyperLinkClick(object sender, System.EventArgs e) {
			HyperLinkClick();
		}

		/// <summary>
		/// The timestamp button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TimeStampClick(object sender, System.EventArgs e) {
			TimeStampClick();
		}

		/// <summary>
		/// The unindent button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void UnindentClick(object sender, System.EventArgs e) {
			m_RtfBox.SelectionIndent -= this.TextIndent;
		}

		/// <summary>
		/// The indent button is clicked.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void IndentClick(object sender, System.EventArgs e) {
			// TextIndent is 20 by default and is applied to every paragraph in the selection.
			m_RtfBox.SelectionIndent += this.TextIndent;
		}

		/// <summary>
		/// Add a bullet.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void BulletClick() {
			if (m_RtfBox == null) {return;}
			m_RtfBox.SelectionBullet  = !m_RtfBox.SelectionBullet;
			tbBullet.Checked = m_RtfBox.SelectionBullet;
		}

		/// <summary>
		/// Add a number.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void NumberClick() {
			if (m_RtfBox == null) {return;}
			tbNumber.Checked = !tbNumber.Checked;
			m_RtfBox.NumberedBullet(tbNumber.Checked);
		}

		/// <summary>
		/// A Hyperlink has been clicked
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void HyperLinkClick() {
			if (m_RtfBox == null) {return;}
			// Raise the HyperLinkClicked event.
			if (HyperLinkClicked != null) {
				HyperLinkClicked(this, EventArgs.Empty);
			}
			// Checked only when GetSelectionLink returns 1 after the handlers have run.
			tbHyperLink.Checked = m_RtfBox.GetSelectionLink() == 1;
		}

		/// <summary>
		/// A TimeStamp has been clicked
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TimeStampClick() {
			if (m_RtfBox == null) {return;}
			// Raise the TimeStampClicked event.
			if (TimeStampClicked != null) {
				TimeStampClicked(this, EventArgs.Empty);
			} else {
				m_RtfBox.SelectedText = "[" + System.DateTime.Now.ToString("g") + "]\n";
				AfterTextBoxChange(m_RtfBox);
			}

		}

		/// <summary>
		/// Finds the index of the first checkbox character in the line
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private int IndexOfCheckBoxInLine(int line) {
			string lineText = m_RtfBox.Lines[line];
			for (int i=0; i<lineText.Length; i++) {
				if (lineText[i] == LEFTBOXCHAR || lineText[i] == RIGHTBOXCHAR) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Test if the line at the insertion point holds a checkbox
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private bool IsActiveBox() {
			if (m_RtfBox.Text.Length == 0) {return false;}
			int line = m_RtfBox.LineFromCharacterIndex(m_RtfBox.SelectionStart);
			if (line >= m_RtfBox.Lines.Length) {return false;}
			int indexInLine = IndexOfCheckBoxInLine(line);
			if (indexInLine == -1) {return false;}
			// The font is read from a throwaway copy of the RTF, so the visible box's selection
			// and scroll position are not moved.
			RichTextBoxEx PeekBox = new RichTextBoxEx();
			PeekBox.Rtf = m_RtfBox.Rtf;
			int firstCharInLine = m_RtfBox.LineToCharacterIndex(line);
			PeekBox.SelectionStart = firstCharInLine + indexInLine;
			PeekBox.SelectionLength = 1;
					
			string currentSelectionFont = null;
			if (PeekBox.SelectionFont != null) {
				currentSelectionFont = PeekBox.SelectionFont.Name;
			}
			PeekBox.Dispose();
			PeekBox = null;
			if (currentSelectionFont != WINGDINGSFONT) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Toggle the text box checkbox on or off
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void ToggleCheckBox() {
			bool removeBox = IsActiveBox();

			if (removeBox) {
				RemoveCheckBox(true);
			} else {
				ToggleCheckBox(this.LEFTBOXCHAR, true);
			}
			tbCheckBox.Checked = !removeBox;
		}




		/// <summary>
		/// The typeface in the typeface combobox was changed.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TbFontChanged(object sender, System.EventArgs e) {
			tbFont.DroppedDown = false;
			// Font changes are dropped when the box has no parent, because the wait cursor is set
			// on that parent.
			if (m_RtfBox == null) {return;}
			if (m_RtfBox.Parent == null) {return;}
			m_RtfBox.Parent.Cursor = Cursors.WaitCursor;
			AddFont(tbFont.Text);
			m_RtfBox.Parent.Cursor = Cursors.Default;
			AfterTextBoxChange(m_RtfBox);
		}

		/// <summary>
		/// Updates the typeface combobox when the selection changes.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void UpdateFontNameStatus() {
			// Detached so that writing the current face into the combo does not apply it back to
			// the selection. Removing before adding also keeps exactly one subscription.
			tbFont.SelectedIndexChanged -= new System.EventHandler(this.TbFontChanged);
			if (m_RtfBox.SelectionFont != null) { 
				tbFont.Text = m_RtfBox.SelectionFont.Name;
			} else {
				tbFont.SelectedIndex = -1;
			}
			tbFont.SelectedIndexChanged += new System.EventHandler(this.TbFontChanged);
		}

		/// <summary>
		/// Updates the font size combobox when the selection changes.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void UpdateFontSizeStatus() {
			// Same pattern as UpdateFontNameStatus.
			tbFontSize.TextChanged -= new System.EventHandler(this.FontSizeChanged);
			if (m_RtfBox.SelectionFont != null) {
				tbFontSize.Text = m_RtfBox.SelectionFont.Size.ToString();
			} else {
				tbFontSize.SelectedIndex = -1;
			}
			tbFontSize.TextChanged += new System.EventHandler(this.FontSizeChanged);
		}

		/// <summary>
		/// Fires when the font size has been typed in.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TbFontSizeValidated(object sender, EventArgs e) {
		}

		/// <summary>
		/// Fires when the font size text changes.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void FontSizeChanged(object sender, EventArgs e) {
			ChangeFontSize(false);
		}

		/// <summary>
		/// Fires when the font size has been typed into or has selected.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnFontSizeKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Return) {
				ChangeFontSize(false);
			} else if (e.KeyData == Keys.Up || e.KeyData == Keys.Down) {
				if (!tbFontSize.DroppedDown) {
					tbFontSize.DroppedDown = true;
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Fires when a key is held down while the typeface dropdown has focus.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnFontNameKeyDown(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Up || e.KeyData == Keys.Down) {
				if (!tbFont.DroppedDown) {
					tbFont.DroppedDown = true;
					e.Handled = true;
				}
			} else if (e.KeyData == Keys.Return) {
				int index = tbFont.SelectedIndex;
				tbFont.DroppedDown = false;
				tbFont.SelectedIndex = index;
				// slightly annoying behaviour, but over this fast, will not be annoying most of the time
				TbFontChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Finds the next Wingdings checkbox character of the given kind.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private int IndexOfLeftOrRightBox(RichTextBoxEx TextBox, int searchStart, char toFind) {
			for (int i=searchStart ; i != -1 ; i++ ) {
				i = TextBox.Text.IndexOf(toFind, i); 
				if (i == -1) {break;}
				TextBox.Select(i, 1);
				if (TextBox.SelectionFont != null) {
					if (TextBox.SelectionFont.Name == WINGDINGSFONT) {
						return(i);
					}
				}
			}
			return (-1);
		}

		/// <summary>
		/// Finds the next Wingdings checkbox character of either kind.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private int IndexOfLeftOrRightBox(RichTextBoxEx TextBox, int searchStart) {
			int firstLeftBrack = IndexOfLeftOrRightBox(TextBox, searchStart, this.LEFTBOXCHAR);
			int firstRightBrack = IndexOfLeftOrRightBox(TextBox, searchStart, this.RIGHTBOXCHAR);

			// Find the closest one
			if (firstLeftBrack == -1) {return(firstRightBrack);}
			if (firstRightBrack == -1) {return(firstLeftBrack);}
			// The same index cannot hold both characters, so ties never arise.
			if (firstLeftBrack >= firstRightBrack) {return(firstRightBrack);}
			return(firstLeftBrack);
		}

		/// <summary>
		/// Adds or changes a new typeface to a selection.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void AddFont(string fontName) {
			// This test searches the whole document's RTF, not just the selection. Any Wingdings 2
			// text anywhere forces the slower path.
			if (m_RtfBox.Rtf.IndexOf (WINGDINGSFONT) == -1) {
				//This is faster if there are no Wingdings chars in the selection
				m_RtfBox.SetSelectionFont(fontName);
				return;
			}
			m_RtfBox.BeginUpdate();

			int selStart = m_RtfBox.SelectionStart;
			int selLength = m_RtfBox.SelectionLength;
			tbFont.BeginUpdate();

			RichTextBoxEx PeekBox = new RichTextBoxEx();
			// PeekBox holds only the selection, so the indices found in it are relative to
			// selStart.
			PeekBox.Rtf = m_RtfBox.SelectedRtf;

		 
			try {
				int firstChar = 0;
				for (int i=0; i != -1 ; i++ ) {
					i = IndexOfLeftOrRightBox(PeekBox, i);
					if (i == -1) {
						// Reached our last new line
						m_RtfBox.Select(selStart+firstChar, selLength-firstChar);
						m_RtfBox.SetSelectionFont(fontName);
						break;
					}
						
					// Seek the new line if here
					m_RtfBox.Select(selStart+firstChar, i-firstChar);
					m_RtfBox.SetSelectionFont(fontName);
					firstChar = i + 1;
				}
			}
			catch {
			} finally {
				PeekBox.Dispose();
				PeekBox = null;
			}

			m_RtfBox.SelectionStart = selStart;
			m_RtfBox.SelectionLength = selLength;
				

			tbFont.EndUpdate();
			// Unhook the font change event to force a control update
			UpdateFontNameStatus();
			m_RtfBox.EndUpdate();
			m_RtfBox.Invalidate();
		}

		/// <summary>
		/// Changes the selection's font size.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void ChangeFontSize(bool onlyOnValidation) {
			if (m_RtfBox == null) {return;}
			string currentFont = m_RtfBox.SelectionFont == null ? "" : m_RtfBox.SelectionFont.Name;
			try {
				float newFontSize;
				// A dropdown pick wins over typed text. Text that does not parse, such as an empty
				// field mid-edit, is swallowed and the size is left unchanged.
				if (this.tbFontSize.SelectedItem != null) {
					newFontSize = (float) System.Convert.ToDouble(this.tbFontSize.SelectedItem.ToString());
				} else {
					// picked up when the validated event fires, the field doesn't havechanged
					// so hook/unhook event handlers temporarily
					// tbFontSize.Text could be zero... if the last charactes is deleted
					newFontSize = (float) System.Convert.ToDouble(tbFontSize.Text);
				}
				m_RtfBox.SetSelectionSize(newFontSize);
			} catch {}
			// Writes back the size that actually took effect.
			if (onlyOnValidation && m_RtfBox.SelectionFont != null) {
				tbFontSize.Text = m_RtfBox.SelectionFont.Size.ToString();
			}

			AfterTextBoxChange(m_RtfBox);
		}

		/// <summary>
		/// Sets item sizes for dropdowns.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TbFontNameMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			e.ItemHeight = 20;
		}

		/// <summary>
		/// Handles drawing the typeface combobox's contents.
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void TbFontNameDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index >= 0 && e.Index < tbFont.Items.Count) {
				string itemText = tbFont.Items[e.Index].ToString();
				string fontFamilyName = itemText;
				float fontSize = 12.0f;
				if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit) {
					// the font of the combo box normally
					fontFamilyName = tbFont.Font.Name;
					fontSize = tbFont.Font.Size;
				}
				System.Drawing.Font myFont;
				try {
					// Create the font.
					myFont = new System.Drawing.Font(fontFamilyName, fontSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
				} catch {
					// Try to resort to same size as text box... Won't care if this fails too
					try {
						// Create the font.
						myFont = new System.Drawing.Font(tbFont.Font.Name, fontSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
					} catch {
						return;
					}
				}

				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
					// ... Draw the background of the selected item.
					e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
						
					// ... Draw the text of the list item, not the combo box.
					e.Graphics.DrawString(itemText, myFont, System.Drawing.SystemBrushes.HighlightText, e.Bounds.Left, e.Bounds.Top + 1);
						
				} else {
					// ... Draw the background of the item.
					e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Window, e.Bounds);
					// ... Draw the text.
					e.Graphics.DrawString(itemText, myFont, System.Drawing.SystemBrushes.WindowText, e.Bounds.Left, e.Bounds.Top  + 1);
				}
				myFont.Dispose();
			}
		}

		/// <summary>
		/// Calls an event to load the custom colors, then applies them to the color dialog
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void LoadCustomColors() {
			// Raise the CustomColorsLoading event.
			if (CustomColorsLoading != null) {
				CustomColorsLoading(this, EventArgs.Empty);
			}
			// An empty string gives the dialog an empty custom colour list.
			if (CustomColors == String.Empty) {
				cdColor.CustomColors = new int[0];
				return;
			}
			// The format is comma-separated integers. An entry that fails to parse stays 0 at its
			// position.
			string[] ColorArray = CustomColors.Split(",".ToCharArray());
			int[] NewColorArray = new int[ColorArray.Length];
			for (int i = 0; i < ColorArray.Length; i++) {
				try {
					NewColorArray[i] = int.Parse(ColorArray[i]);
				}
				catch {}
			}

			// Set the custom colors
			cdColor.CustomColors = NewColorArray;
		}

		/// <summary>
		/// Calls an event to save the custom colors
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void SaveCustomColors() {
			int[] ColorArray = cdColor.CustomColors;
			string ColorList = string.Empty;
			foreach (int ColorItem in ColorArray) {
				if (ColorList != string.Empty) {
					ColorList += ",";
				}
				ColorList += ColorItem.ToString();
			}
			CustomColors = ColorList;

			// Raise the CustomColors event.
			if (CustomColorsChanged != null) {
				CustomColorsChanged(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// The color has been clicked
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnColorClick(object sender, EventArgs e) {
			cdColor.Color = this.tbColor.BackColor;
			LoadCustomColors();

			// Find out if the end user presses OK or Cancel.
			DialogResult Result = cdColor.ShowDialog();
			if (Result == DialogResult.OK) {
				tbColor.BackColor = cdColor.Color;
				SaveCustomColors();
				// The swatch and the saved colours are updated even when no box is attached.
				if (m_RtfBox == null) {return;}
				m_RtfBox.SelectionColor = tbColor.BackColor;
				AfterTextBoxChange(m_RtfBox);
			}
		}

		/// <summary>
		/// The window resizes
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnResize(object sender, System.EventArgs e) {
		}

		private void ToggleCheckBox(char charToUse) {
			ToggleCheckBox(charToUse, false, false);
		}

		private void ToggleCheckBox(char charToUse, bool keepSelected) {
			ToggleCheckBox(charToUse, keepSelected, true);
		}

		/// <summary>
		/// Puts a checkbox character at the start of every logical line that the selection touches.
		/// Each pass reloads PeekBox from the live RTF because every insert shifts the following
		/// indices. With WordWrap off, PeekBox line numbers follow newlines rather than wrapped
		/// display rows. m_bIsIgnoringChanges stays set until finally, so the selection changes
		/// made here don't refresh the toolbar.
		/// </summary>
		private void ToggleCheckBox(char charToUse, bool keepSelected, bool multiline) {
			try {
				m_bIsIgnoringChanges = true;

				this.ParentForm.Cursor = Cursors.WaitCursor;
				m_RtfBox.BeginUpdate();
				if (multiline) {
					int selStart = m_RtfBox.SelectionStart;
					int selLength = m_RtfBox.SelectionLength;
					int searchStart = selStart;
					bool checkNextLine = true;
					int numInserted = 0;
					int numChecked = 0;
					RichTextBoxEx PeekBox = new RichTextBoxEx();
					PeekBox.WordWrap = false;
							
					do {
						PeekBox.Rtf = m_RtfBox.Rtf;
						int line = PeekBox.LineFromCharacterIndex(searchStart);
						int firstChar = PeekBox.LineToCharacterIndex(line);
						m_RtfBox.SelectionStart = firstChar;
						m_RtfBox.SelectionLength = 0;
						numInserted += AddOrRemoveCheckBox(charToUse, keepSelected);
						numChecked++;
								
						PeekBox.Rtf = m_RtfBox.Rtf;
					
						int checkNewLine = line;
						// Last index still inside the original selection, widened by what has been
						// inserted so far. For example, with a selection at 10 and length 20,
						// after one three-character box: 10 + 20 + 3 - 1 = 32.
						int lastsearchPos = selStart + selLength + numInserted - 1;
						
						// Steps one character at a time until the line number changes. If
						// lastsearchPos is reached first, the line is unchanged and the loop ends.
						while (checkNewLine == line && searchStart < lastsearchPos) {
							searchStart++;
							line = PeekBox.LineFromCharacterIndex(searchStart);
						}

						if (checkNewLine == line) {
							checkNextLine = false;
						}

						// Hard cap of MAXCHECKBOXES passes, whether or not the selection has been
						// covered.
						if (numChecked >= MAXCHECKBOXES) {
							checkNextLine = false;
						}

					} while (checkNextLine);
					PeekBox.Dispose();
					PeekBox = null;
					// With keepSelected, each line gets a three-character prefix: space, box,
					// space. A caret that sat at the very start of the document is moved past that
					// prefix.
					if (selStart < 3 && selLength == 0  && m_RtfBox.Text.Length > 3) {
						m_RtfBox.SelectionStart = 3;
					}
					if (selLength > 0) {
						m_RtfBox.SelectionStart = selStart;
						// The selection is grown by numInserted so that it still spans the same
						// text after the prefixes.
						m_RtfBox.SelectionLength = selLength + numInserted;
					} else {
						m_RtfBox.SelectionLength = 0;
					}
						
						
				} else {
					AddOrRemoveCheckBox(charToUse, keepSelected);
				}
			}
			catch (Exception e) {
				MessageBox.Show(e.Message, "Unable to add checkbox");
			}
			finally {
				m_bIsIgnoringChanges = false;
				m_RtfBox.EndUpdate();
				this.ParentForm.Cursor = Cursors.Default;
				m_RtfBox.Invalidate();
				AfterTextBoxChange(m_RtfBox);
			}
		}

		/// <summary>
		/// Despite the name, this only inserts. The box character is typed in Wingdings 2 at the
		/// current size. With keepSelected it is wrapped in one space on each side in the box's
		/// default font. Returns 1, or 3 with keepSelected.
		/// </summary>
		private int AddOrRemoveCheckBox(char charToUse, bool keepSelected) {
			int charsAdded = 0;

			Font saveFont = m_RtfBox.SelectionFont;
			if (keepSelected) {
				m_RtfBox.SelectionFont = new Font(m_RtfBox.Font.Name, saveFont.Size);
				m_RtfBox.SelectedText = " ";
				charsAdded ++;
			}

			// Add Checkbox
			m_RtfBox.SelectionFont = new Font(WINGDINGSFONT, saveFont.Size);
			string charString = " ";
			m_RtfBox.SelectedText = charString.Replace(' ', charToUse);
			// Restoring the saved font means text typed after the box does not continue in
			// Wingdings 2.
			m_RtfBox.SelectionFont = saveFont;
			charsAdded ++;

			if (keepSelected) {
				m_RtfBox.SelectionFont = new Font(m_RtfBox.Font.Name, saveFont.Size);
				m_RtfBox.SelectedText = " ";
				charsAdded ++;
			}
			return charsAdded;
		}

		/// <summary>
		/// Remove all active checkboxes found in the selected character range
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void RemoveCheckBox(bool multiline) {
			try {
				if (m_RtfBox.Text.Length == 0) {return;}
				m_bIsIgnoringChanges = true;
				this.ParentForm.Cursor = Cursors.WaitCursor;
				m_RtfBox.BeginUpdate();
				int selStart = m_RtfBox.SelectionStart;
				int selLength = m_RtfBox.SelectionLength;
				int searchStart = selStart;
				bool checkNextLine = true;
				int numRemoved = 0;
				int numChecked = 0;
				RichTextBoxEx PeekBox = new RichTextBoxEx();
				PeekBox.WordWrap = false;
						
				do {
					PeekBox.Rtf = m_RtfBox.Rtf;
					int line = PeekBox.LineFromCharacterIndex(searchStart);
					int firstCharInLine = IndexOfCheckBoxInLine(line);
					// Stops at the first line without a checkbox. The selection is then left
					// wherever the last deletion put it.
					if (firstCharInLine == -1) {
						return;
					}
					int charOffsetSpacesLeft = firstCharInLine;
					int charCountSpaces = 1;
					if (firstCharInLine > 0) {
						if (m_RtfBox.Lines[line][firstCharInLine-1] == ' ') {
							// Remove the extra space before
							charOffsetSpacesLeft --;
							charCountSpaces ++;
						}
					}
					if (firstCharInLine+1 < m_RtfBox.Lines[line].Length) {
						if (m_RtfBox.Lines[line][firstCharInLine+1] == ' ') {
							// Remove the extra space after
							charCountSpaces ++;
						}
					}
							
					int firstCharIndex = PeekBox.LineToCharacterIndex(line);
							
					m_RtfBox.SelectionStart = firstCharIndex + charOffsetSpacesLeft;
					m_RtfBox.SelectionLength = charCountSpaces;
					m_RtfBox.SelectedText = "";
							
					numRemoved += charCountSpaces;
					numChecked ++;
							
					PeekBox.Rtf = m_RtfBox.Rtf;
					int checkLine = line;

					// Mirrors the insert loop, except that the end of the range shrinks by what
					// has been removed.
					int lastsearchPos = selStart + selLength - numRemoved - 1;
							
					while (checkLine == line && searchStart < lastsearchPos) {
						searchStart ++;
						line = PeekBox.LineFromCharacterIndex(searchStart);
					}

					if (checkLine == line) {
						checkNextLine = false;
					}
					if (numChecked >= MAXCHECKBOXES) {
						checkNextLine = false;
					}
				} while (checkNextLine);
				PeekBox.Dispose();
				PeekBox = null;

				// Shrinks the selection by the removed count. If more was removed than was
				// selected, it collapses to a caret.
				if (selLength-numRemoved >= 0) {
					m_RtfBox.SelectionStart = selStart;
					m_RtfBox.SelectionLength = selLength-numRemoved;
				} else {
					m_RtfBox.SelectionLength = 0;
				}
						
			} catch (Exception e) {
				MessageBox.Show(e.Message, "Unable to remove checkbox");
			}
			finally {
				m_bIsIgnoringChanges = false;
				m_RtfBox.EndUpdate();
				this.ParentForm.Cursor = Cursors.Default;
				m_RtfBox.Invalidate();
				AfterTextBoxChange(m_RtfBox);
			}
		}

		/// <summary>
		/// Toggles a checkbox when it is clicked
		/// and updates the checkbox button
		/// </summary>
		/// <mod>
		/// Created 03-Mar-04
		/// </mod>
		private void OnMouseUp(object sender, MouseEventArgs e) {
			if (m_RtfBox.ReadOnly) {return;}
			if (e.Button == MouseButtons.Left && m_RtfBox.SelectionStart >= 0 && m_RtfBox.SelectionStart < m_RtfBox.Text.Length) {
				if (m_RtfBox.SelectionLength != 0) {return;}
				// Read the current selection
				int initialStart = m_RtfBox.SelectionStart;
				int initialLen = m_RtfBox.SelectionLength;
				// The first pass tests the character at the caret. The second tests the one before
				// it, because a click can leave the caret just after the box.
				for (int loopCounter=0;loopCounter<2;loopCounter++) {
					if (loopCounter == 1) {
						if (m_RtfBox.SelectionStart == 0) {break;}
						m_RtfBox.SelectionStart = m_RtfBox.SelectionStart - 1;
					}
					char ActiveChar = m_RtfBox.Text[m_RtfBox.SelectionStart];
					if (ActiveChar == LEFTBOXCHAR) {
						// The one-character selection is then replaced with the opposite box
						// character, still in Wingdings 2, without the surrounding spaces.
						m_RtfBox.SelectionLength = 1;
						if (m_RtfBox.SelectionFont.Name == "Wingdings 2") {
							ToggleCheckBox(this.RIGHTBOXCHAR);
							m_RtfBox.SelectionStart = initialStart;
						}
						m_RtfBox.SelectionStart = initialStart;
						m_RtfBox.SelectionLength = initialLen;
						break;
					} else if (ActiveChar == RIGHTBOXCHAR) {
						m_RtfBox.SelectionLength = 1;
						if (m_RtfBox.SelectionFont.Name == "Wingdings 2") {
							ToggleCheckBox(this.LEFTBOXCHAR);
							m_RtfBox.SelectionStart = initialStart;
						}
						m_RtfBox.SelectionStart = initialStart;
						m_RtfBox.SelectionLength = initialLen;
						break;
					} else {
						m_RtfBox.SelectionStart = initialStart;
					}
				}
				
			}
			KeyUp(this, EventArgs.Empty);
		}

		private void OnHorizontalBarClick(object sender, EventArgs e) {
			// The rule is a run of spaces drawn with strikeout. With the default length of 200,
			// that is 192 spaces followed by a tab and a newline.
			m_RtfBox.SelectedText = "\n";
			m_RtfBox.SetSelectionStrikeout(true);
			m_RtfBox.SelectedText = new string(' ', HorizontalRuleLength-8) + "\t\n";
		}
	}
}
