// UltraWinEditors' missing calculator pieces (UltraWinCalc), written from their callers (UltraCalculatorDropDown and
// CalcDropDownEditor): the calculator control, the host that drops it down, its owner, element, styles and events.
// The calculator works as a pocket calculator: each operator applies the pending one to the number shown.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	public enum CalculatorDropDownStyle
	{
		ResetToZero,
		KeepCurrentValue,
	}

	public enum CaclulatorDropDownStyle
	{
		ResetToZero,
		KeepCurrentValue,
	}

	public class OnBeforeButtonClickedEventArgs : CancelEventArgs
	{
	}

	public class OnCalculatePendingEventArgs : CancelEventArgs
	{
	}

	public class OnCalculateImmediateEventArgs : CancelEventArgs
	{
	}

	public class OnDefaultCalculationFailEventArgs : EventArgs
	{
	}

	public class CalculatorButtonEventArgs : EventArgs
	{
	}

	public delegate void BeforeButtonClickedEventHandler(object sender, OnBeforeButtonClickedEventArgs e);
	public delegate void BeforeCalculatePendingEventHandler(object sender, OnCalculatePendingEventArgs e);
	public delegate void BeforeCalculateImmediateEventHandler(object sender, OnCalculateImmediateEventArgs e);
	public delegate void BeforeDefaultCalculationFailEventHandler(object sender, OnDefaultCalculationFailEventArgs e);
	public delegate void CalculatorButtonEventHandler(object sender, CalculatorButtonEventArgs e);

	public class CalculatorButtonCollection : CollectionBase
	{
	}

	/// <summary>
	/// The calculator derives straight from Control and overrides no painting or layout, so it
	/// draws no keypad or display; it is driven only through PushButton, ProcessKeyDown and the
	/// memory methods, unlike the library calculator, which shows and handles its buttons itself.
	/// </summary>
	public class UltraCalculator : Control, ISupportInitialize
	{
		private string entry = "0";
		private decimal accumulator;
		private string pendingOperator;
		private bool startNewEntry = true;
		private decimal memory;
		private string memoryDisplayText;
		private bool showCustomButtons;
		private bool showMemoryButtons = true;
		private bool autoDetectDecimalSymbol = true;
		private bool autoDetectGroupSymbol = true;
		private string decimalSymbol;
		private string groupSymbol;
		private int groupSize = 3;
		private bool digitGrouping;
		private CalculatorButtonCollection buttons = new CalculatorButtonCollection();
		private AppearanceHolder appearance = new AppearanceHolder();
		private AppearanceHolder buttonAppearance = new AppearanceHolder();
		private AppearanceHolder buttonHotTrackingAppearance = new AppearanceHolder();
		private AppearanceHolder editAppearance = new AppearanceHolder();

		/// <summary>
		/// In this stub, Buttons is an empty CollectionBase with no typed members, and PushButton
		/// never reads it, unlike the library calculator, whose collection holds its buttons.
		/// </summary>
		public CalculatorButtonCollection Buttons { get { return this.buttons; } }

		public decimal DisplayValue { get { return decimal.Parse(this.entry, CultureInfo.InvariantCulture); } }

		// Pushes one calculator key: a digit, ".", "+", "-", "*", "/", "=", "+/-", "C", "CE" or "Back".
		public void PushButton(string key)
		{
			if (key.Length == 1 && char.IsDigit(key[0]))
			{
				this.entry = this.startNewEntry || this.entry == "0" ? key : this.entry + key;
				this.startNewEntry = false;
				return;
			}
			switch (key)
			{
				case ".":
					if (this.startNewEntry)
						this.entry = "0";
					if (this.entry.IndexOf('.') < 0)
						this.entry += ".";
					this.startNewEntry = false;
					break;
				case "+/-":
					this.entry = this.entry.StartsWith("-") ? this.entry.Substring(1) : this.entry == "0" ? this.entry : "-" + this.entry;
					break;
				case "+":
				case "-":
				case "*":
				case "/":
				case "=":
					this.Calculate();
					this.pendingOperator = key == "=" ? null : key;
					break;
				case "C": this.Clear(); break;
				case "CE": this.ClearEntry(); break;
				case "Back": this.BackSpace(); break;
			}
		}

		// Applies the pending operator to the accumulated number and the one shown.
		private void Calculate()
		{
			decimal shown = this.DisplayValue;
			if (this.pendingOperator != null && !this.startNewEntry)
			{
				switch (this.pendingOperator)
				{
					case "+": shown = this.accumulator + shown; break;
					case "-": shown = this.accumulator - shown; break;
					case "*": shown = this.accumulator * shown; break;
					case "/":
						if (shown == 0)
							return;
						shown = this.accumulator / shown;
						break;
				}
			}
			this.accumulator = shown;
			this.SetEntry(shown);
		}

		private void SetEntry(decimal value)
		{
			this.entry = value.ToString(CultureInfo.InvariantCulture);
			this.startNewEntry = true;
		}

		public void Clear()
		{
			this.accumulator = 0;
			this.pendingOperator = null;
			this.SetEntry(0);
		}

		public void ClearEntry()
		{
			this.SetEntry(0);
		}

		public void BackSpace()
		{
			if (this.startNewEntry)
				return;
			this.entry = this.entry.Length > 1 && this.entry != "-0" ? this.entry.Substring(0, this.entry.Length - 1) : "0";
			if (this.entry == "-")
				this.entry = "0";
		}

		public void MemoryAdd()
		{
			this.MemoryAdd(this.DisplayValue);
		}

		public void MemoryAdd(decimal number)
		{
			this.memory += number;
		}

		public void MemoryStore()
		{
			this.MemoryStore(this.DisplayValue);
		}

		public void MemoryStore(decimal number)
		{
			this.memory = number;
		}

		public void MemoryRecall()
		{
			this.SetEntry(this.memory);
		}

		public void MemoryClear()
		{
			this.memory = 0;
		}

		// The key a keyboard key stands for, or null.
		private static string KeyFor(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			bool shift = (keyData & Keys.Shift) != 0;
			if (key >= Keys.D0 && key <= Keys.D9 && !shift)
				return (key - Keys.D0).ToString(CultureInfo.InvariantCulture);
			if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
				return (key - Keys.NumPad0).ToString(CultureInfo.InvariantCulture);
			switch (key)
			{
				case Keys.Decimal:
				case Keys.OemPeriod: return ".";
				case Keys.Add: return "+";
				case Keys.Oemplus: return shift ? "+" : "=";
				case Keys.Subtract:
				case Keys.OemMinus: return "-";
				case Keys.Multiply: return "*";
				case Keys.Divide: return "/";
				case Keys.Return: return "=";
				case Keys.Back: return "Back";
				case Keys.Escape: return "C";
				case Keys.Delete: return "CE";
			}
			return null;
		}

		public bool InternalIsInputKey(Keys keyData)
		{
			return KeyFor(keyData) != null;
		}

		public void ProcessKeyDown(Keys keyData)
		{
			string key = KeyFor(keyData);
			if (key != null)
				this.PushButton(key);
		}

		public string MemoryDisplayText { get { return this.memoryDisplayText; } set { this.memoryDisplayText = value; } }
		public bool ShowCustomButtons { get { return this.showCustomButtons; } set { this.showCustomButtons = value; } }
		public bool ShowMemoryButtons { get { return this.showMemoryButtons; } set { this.showMemoryButtons = value; } }
		public bool AutoDetectDecimalSymbol { get { return this.autoDetectDecimalSymbol; } set { this.autoDetectDecimalSymbol = value; } }
		public bool AutoDetectGroupSymbol { get { return this.autoDetectGroupSymbol; } set { this.autoDetectGroupSymbol = value; } }
		/// <summary>
		/// The symbol, group and auto-detect settings are only stored. The entry is built with "."
		/// and parsed in the invariant culture whatever they say, and DecimalSymbol falls back to
		/// the current culture even when auto-detection is off. The library calculator shows its
		/// number with these symbols.
		/// </summary>
		public string DecimalSymbol { get { return this.decimalSymbol ?? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; } set { this.decimalSymbol = value; } }
		public string GroupSymbol { get { return this.groupSymbol ?? CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator; } set { this.groupSymbol = value; } }
		public int GroupSize { get { return this.groupSize; } set { this.groupSize = value; } }
		public bool DigitGrouping { get { return this.digitGrouping; } set { this.digitGrouping = value; } }

		public bool ShouldSerializeMemoryDisplayText() { return this.memoryDisplayText != null; }
		public void ResetMemoryDisplayText() { this.memoryDisplayText = null; }
		public bool ShouldSerializeShowCustomButtons() { return this.showCustomButtons; }
		public void ResetShowCustomButtons() { this.showCustomButtons = false; }
		public bool ShouldSerializeShowMemoryButtons() { return !this.showMemoryButtons; }
		public void ResetShowMemoryButtons() { this.showMemoryButtons = true; }
		public bool ShouldSerializeAutoDetectDecimalSymbol() { return !this.autoDetectDecimalSymbol; }
		public void ResetAutoDetectDecimalSymbol() { this.autoDetectDecimalSymbol = true; }
		public bool ShouldSerializeAutoDetectGroupSymbol() { return !this.autoDetectGroupSymbol; }
		public void ResetAutoDetectGroupSymbol() { this.autoDetectGroupSymbol = true; }
		public bool ShouldSerializeDecimalSymbol() { return this.decimalSymbol != null; }
		public void ResetDecimalSymbol() { this.decimalSymbol = null; }
		public bool ShouldSerializeGroupSymbol() { return this.groupSymbol != null; }
		public void ResetGroupSymbol() { this.groupSymbol = null; }
		public bool ShouldSerializeGroupSize() { return this.groupSize != 3; }
		public void ResetGroupSize() { this.groupSize = 3; }
		public bool ShouldSerializeDigitGrouping() { return this.digitGrouping; }
		public void ResetDigitGrouping() { this.digitGrouping = false; }

		public AppearanceBase Appearance { get { return this.appearance.Appearance; } set { this.appearance.Appearance = value; } }
		public AppearanceBase ButtonAppearance { get { return this.buttonAppearance.Appearance; } set { this.buttonAppearance.Appearance = value; } }
		public AppearanceBase ButtonHotTrackingAppearance { get { return this.buttonHotTrackingAppearance.Appearance; } set { this.buttonHotTrackingAppearance.Appearance = value; } }
		public AppearanceBase EditAppearance { get { return this.editAppearance.Appearance; } set { this.editAppearance.Appearance = value; } }
		public bool HasAppearance { get { return this.appearance.HasAppearance; } }
		public bool HasButtonAppearance { get { return this.buttonAppearance.HasAppearance; } }
		public bool HasButtonHotTrackingAppearance { get { return this.buttonHotTrackingAppearance.HasAppearance; } }
		public bool HasEditAppearance { get { return this.editAppearance.HasAppearance; } }
		public bool ShouldSerializeAppearance() { return this.appearance.ShouldSerialize(); }
		public bool ShouldSerializeButtonAppearance() { return this.buttonAppearance.ShouldSerialize(); }
		public bool ShouldSerializeButtonHotTrackingAppearance() { return this.buttonHotTrackingAppearance.ShouldSerialize(); }
		public bool ShouldSerializeEditAppearance() { return this.editAppearance.ShouldSerialize(); }
		public void ResetAppearance() { this.appearance.Reset(); }
		public void ResetButtonAppearance() { this.buttonAppearance.Reset(); }
		public void ResetButtonHotTrackingAppearance() { this.buttonHotTrackingAppearance.Reset(); }
		public void ResetEditAppearance() { this.editAppearance.Reset(); }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	// Holds the calculator that the drop-down control shows, for the editor that dropped it down.
	public class CalcDropDownHost : Control
	{
		private UltraCalculatorDropDown ultraCalculatorDropDown;
		private UltraCalculator ultraCalculator = new UltraCalculator();
		private CalcDropDownEditor editor;
		private DefaultableBoolean useOsThemes;

		internal CalcDropDownHost(UltraCalculatorDropDown ultraCalculatorDropDown)
		{
			this.ultraCalculatorDropDown = ultraCalculatorDropDown;
			this.ultraCalculator.Dock = DockStyle.Fill;
			this.Controls.Add(this.ultraCalculator);
		}

		internal UltraCalculator UltraCalculator { get { return this.ultraCalculator; } }

		internal UltraCalculatorDropDown UltraCalculatorDropDown { get { return this.ultraCalculatorDropDown; } }

		internal DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; } }

		internal void AttachToCalcDropDownEditor(CalcDropDownEditor editor)
		{
			this.editor = editor;
		}

		internal void ResetControl()
		{
			this.ultraCalculator.Clear();
		}

		// The calculator's value is committed unless the editor closed without one attached.
		internal bool ShouldCommitControlValue()
		{
			return this.editor != null;
		}
	}

	internal class UltraCalculatorDropDownOwnerInfo : TextEditorControlOwnerBase
	{
		private UltraCalculatorDropDown dropDown;

		internal UltraCalculatorDropDownOwnerInfo(UltraCalculatorDropDown dropDown) : base(dropDown)
		{
			this.dropDown = dropDown;
		}

		public override object GetValue(object ownerContext)
		{
			return this.dropDown.Value;
		}

		public override Type GetDataType(object ownerContext)
		{
			return typeof(decimal);
		}
	}

	public class EmbeddableCalcDropDownUIElement : EditorWithTextAndDropDownUIElementBase
	{
		public EmbeddableCalcDropDownUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}
	}
}
