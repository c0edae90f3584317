// Stand-in for ComponentFactory.Krypton.Toolkit (outside code, not served by any registry): a
// KryptonForm is a plain Form, the palettes are small colour schemes on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// The body is empty, so this behaves as a plain Windows Forms window, unlike Krypton's
	/// KryptonForm, which draws its own palette-coloured window chrome.
	/// </summary>
	public class KryptonForm : Form
	{
	}

	public enum PaletteModeManager
	{
		ProfessionalSystem,
		ProfessionalOffice2003,
		Office2007Blue,
		Office2007Silver,
		Office2007Black,
		Office2010Blue,
		Office2010Silver,
		Office2010Black
	}

	public enum PaletteState { Normal, Disabled, Tracking }
	public enum PaletteRibbonBackStyle { HeaderForm, HeaderDockInactive, HeaderQATOverflow }
	public enum PaletteBorderStyle { FormApplicationBorderActive, InputControlFormMenu3Top, InputControlListItemGroupSeparator, ToolTip }
	public enum PaletteBackStyle { RibbonQATClosedBack, PanelToolTip }
	public enum PaletteTextHotkeyPrefix { Inherit, None, Show, Hide }
	public enum ButtonDisplay { Inherit, Hide, ShowDisabled, ShowEnabled, Logic }

	public class PaletteLayoutEventArgs : EventArgs
	{
	}

	public interface IPalette
	{
		event EventHandler<PaletteLayoutEventArgs> PalettePaint;
		Color GetRibbonBackColor2(PaletteRibbonBackStyle style, PaletteState state);
		Color GetRibbonBackColor3(PaletteRibbonBackStyle style, PaletteState state);
		Color GetRibbonBackColor4(PaletteRibbonBackStyle style, PaletteState state);
		Color GetRibbonMinimizeBarLight(PaletteState state);
		Color GetBorderColor1(PaletteBorderStyle style, PaletteState state);
		Color GetBorderColor2(PaletteBorderStyle style, PaletteState state);
		Color GetBackColor1(PaletteBackStyle style, PaletteState state);
	}

	/// <summary>
	/// A colour scheme of four tones: back (lightest), header, border and text.
	/// </summary>
	public class Palette : IPalette
	{
		private readonly Color _back, _header, _border, _text;

		public Palette(Color back, Color header, Color border, Color text)
		{
			_back = back; _header = header; _border = border; _text = text;
		}

		/// <summary>
		/// This stub never raises the event, unlike Krypton's palettes, which raise it when their
		/// values change so that controls repaint.
		/// </summary>
		public event EventHandler<PaletteLayoutEventArgs> PalettePaint;

		private Color Tone(Color c, PaletteState state)
		{
			if (state == PaletteState.Disabled)
				return ControlPaint.Light(c);
			return state == PaletteState.Tracking ? ControlPaint.LightLight(c) : c;
		}

		/// <summary>
		/// The style argument is ignored here, so every ribbon style gets the same header tone,
		/// whereas Krypton's palettes return a separate colour for each style.
		/// </summary>
		public Color GetRibbonBackColor2(PaletteRibbonBackStyle style, PaletteState state) { return Tone(_header, state); }
		public Color GetRibbonBackColor3(PaletteRibbonBackStyle style, PaletteState state) { return Tone(style == PaletteRibbonBackStyle.HeaderForm ? _header : _back, state); }
		public Color GetRibbonBackColor4(PaletteRibbonBackStyle style, PaletteState state) { return Tone(_header, state); }
		public Color GetRibbonMinimizeBarLight(PaletteState state) { return Tone(_back, state); }
		public Color GetBorderColor1(PaletteBorderStyle style, PaletteState state) { return Tone(_border, state); }
		public Color GetBorderColor2(PaletteBorderStyle style, PaletteState state) { return Tone(style == PaletteBorderStyle.FormApplicationBorderActive ? _header : _border, state); }
		public Color GetBackColor1(PaletteBackStyle style, PaletteState state) { return Tone(_back, state); }
		internal Color Text { get { return _text; } }

	}

	/// <summary>
	/// Draws tool strips in the colours of a palette.
	/// </summary>
	public class RenderOffice2007
	{
		private class PaletteColorTable : ProfessionalColorTable
		{
			private readonly IPalette _palette;
			public PaletteColorTable(IPalette palette) { _palette = palette; }
			public override Color ToolStripGradientBegin { get { return _palette.GetBackColor1(PaletteBackStyle.PanelToolTip, PaletteState.Normal); } }
			public override Color ToolStripGradientMiddle { get { return _palette.GetRibbonBackColor3(PaletteRibbonBackStyle.HeaderDockInactive, PaletteState.Normal); } }
			public override Color ToolStripGradientEnd { get { return _palette.GetRibbonBackColor4(PaletteRibbonBackStyle.HeaderForm, PaletteState.Normal); } }
			public override Color ToolStripBorder { get { return _palette.GetBorderColor1(PaletteBorderStyle.ToolTip, PaletteState.Normal); } }
		}

		public ToolStripRenderer RenderToolStrip(IPalette palette)
		{
			return new ToolStripProfessionalRenderer(new PaletteColorTable(palette));
		}
	}

	public class KryptonManager : Component
	{
		private static PaletteModeManager _mode = PaletteModeManager.Office2007Blue;

		public static readonly IPalette PaletteProfessionalSystem = new Palette(SystemColors.Control, SystemColors.ControlLight, SystemColors.ControlDark, SystemColors.ControlText);
		public static readonly IPalette PaletteProfessionalOffice2003 = new Palette(Color.FromArgb(227, 239, 255), Color.FromArgb(158, 190, 245), Color.FromArgb(59, 97, 156), Color.Black);
		public static readonly IPalette PaletteOffice2007Blue = new Palette(Color.FromArgb(227, 239, 255), Color.FromArgb(191, 219, 255), Color.FromArgb(101, 147, 207), Color.FromArgb(21, 66, 139));
		public static readonly IPalette PaletteOffice2007Silver = new Palette(Color.FromArgb(241, 241, 241), Color.FromArgb(208, 212, 221), Color.FromArgb(145, 153, 164), Color.Black);
		public static readonly IPalette PaletteOffice2007Black = new Palette(Color.FromArgb(235, 235, 235), Color.FromArgb(83, 83, 83), Color.FromArgb(47, 47, 47), Color.White);
		public static readonly IPalette PaletteOffice2010Blue = new Palette(Color.FromArgb(223, 233, 245), Color.FromArgb(187, 206, 230), Color.FromArgb(132, 157, 189), Color.FromArgb(30, 57, 91));
		public static readonly IPalette PaletteOffice2010Silver = new Palette(Color.FromArgb(245, 246, 247), Color.FromArgb(221, 224, 227), Color.FromArgb(164, 169, 174), Color.Black);
		public static readonly IPalette PaletteOffice2010Black = new Palette(Color.FromArgb(214, 214, 214), Color.FromArgb(68, 68, 68), Color.FromArgb(36, 36, 36), Color.White);

		public static readonly RenderOffice2007 RenderOffice2007 = new RenderOffice2007();

		/// <summary>Plain forms have no custom chrome here; the setting is kept.</summary>
		public static bool AllowFormChrome { get; set; }

		public static event EventHandler GlobalPaletteChanged;

		public static IPalette CurrentGlobalPalette
		{
			get
			{
				switch (_mode)
				{
					case PaletteModeManager.ProfessionalSystem: return PaletteProfessionalSystem;
					case PaletteModeManager.ProfessionalOffice2003: return PaletteProfessionalOffice2003;
					case PaletteModeManager.Office2007Silver: return PaletteOffice2007Silver;
					case PaletteModeManager.Office2007Black: return PaletteOffice2007Black;
					case PaletteModeManager.Office2010Blue: return PaletteOffice2010Blue;
					case PaletteModeManager.Office2010Silver: return PaletteOffice2010Silver;
					case PaletteModeManager.Office2010Black: return PaletteOffice2010Black;
					default: return PaletteOffice2007Blue;
				}
			}
		}

		public PaletteModeManager GlobalPaletteMode
		{
			get { return _mode; }
			set
			{
				if (_mode == value)
					return;
				_mode = value;
				if (GlobalPaletteChanged != null)
					GlobalPaletteChanged(this, EventArgs.Empty);
			}
		}
	}

	public class ButtonSpec : Component
	{
		public event EventHandler Click;

		public void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}
	}

	public abstract class KryptonContextMenuItemBase : Component
	{
		public bool Visible { get; set; } = true;
	}

	public class KryptonContextMenuItem : KryptonContextMenuItemBase
	{
		public KryptonContextMenuItem(string text) { Text = text; }
		public string Text { get; set; }
	}

	public class KryptonContextMenuItems : KryptonContextMenuItemBase
	{
		public System.Collections.Generic.List<KryptonContextMenuItemBase> Items { get; } = new System.Collections.Generic.List<KryptonContextMenuItemBase>();
	}

	public class KryptonContextMenu : Component
	{
		public System.Collections.Generic.List<KryptonContextMenuItemBase> Items { get; } = new System.Collections.Generic.List<KryptonContextMenuItemBase>();
	}
}
