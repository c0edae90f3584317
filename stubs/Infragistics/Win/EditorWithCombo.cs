// Stand-in for the combo editor of the missing Infragistics.Win core (EditorWithCombo, TimeZoneEditor and their
// settings), with the members the fragments call. The editor's list comes from its owner; the text shows the
// display text of the item holding the value, and text typed in is taken back through the list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum DropDownStyle
	{
		Default,
		DropDown,
		DropDownList,
	}

	public enum DropDownListAlignment
	{
		Left,
	}

	public enum DropDownResizeHandleStyle
	{
		Default,
	}

	public enum ValueListSortStyle
	{
		None,
		Ascending,
		Descending,
	}

	public enum AutoCompleteMode
	{
		Default,
		None,
		Append,
	}

	public enum AutoSuggestFilterMode
	{
		Default,
		StartsWith,
	}

	public enum CheckStyle
	{
		None,
		CheckBox,
	}

	public enum EditorWithComboValueSource
	{
		SelectedItem,
		CheckedItems,
	}

	public enum EditorWithComboPropertyId
	{
		DropDownStyle,
		ButtonAlignment,
		ButtonDisplayStyle,
		CheckedListSettings,
	}

	public class ValidationErrorEventArgs : EventArgs
	{
		private object lastValidValue;
		private string invalidText;
		private bool beep = true;
		private bool retainFocus = true;

		public ValidationErrorEventArgs(object lastValidValue, string invalidText)
		{
			this.lastValidValue = lastValidValue;
			this.invalidText = invalidText;
		}

		public object LastValidValue { get { return this.lastValidValue; } }
		public string InvalidText { get { return this.invalidText; } }
		public bool Beep { get { return this.beep; } set { this.beep = value; } }
		public bool RetainFocus { get { return this.retainFocus; } set { this.retainFocus = value; } }
	}

	// The checked items of a list: their values, and the text of them joined by a separator.
	public interface ICheckedItemList
	{
		object Value { get; set; }

		string GetText(object value, string listSeparator);
	}

	public class CheckedValueListItemsCollection : ReadOnlyCollectionBase
	{
		internal CheckedValueListItemsCollection(IEnumerable items)
		{
			foreach (ValueListItem item in items)
				if (item.CheckState == CheckState.Checked)
					this.InnerList.Add(item);
		}

		public ValueListItem this[int index] { get { return (ValueListItem)this.InnerList[index]; } }
	}

	// The checked-list settings of a combo control.
	public class CheckedListSettings : SubObjectBase
	{
		private object owner;
		private CheckStyle checkBoxStyle;
		private ContentAlignment checkBoxAlignment = ContentAlignment.MiddleLeft;
		private EditorWithComboValueSource editorValueSource;
		private string listSeparator;

		public CheckedListSettings(object owner)
		{
			this.owner = owner;
		}

		public CheckStyle CheckBoxStyle { get { return this.checkBoxStyle; } set { this.checkBoxStyle = value; this.NotifyPropChange(EditorWithComboPropertyId.CheckedListSettings); } }
		public ContentAlignment CheckBoxAlignment { get { return this.checkBoxAlignment; } set { this.checkBoxAlignment = value; this.NotifyPropChange(EditorWithComboPropertyId.CheckedListSettings); } }
		public EditorWithComboValueSource EditorValueSource { get { return this.editorValueSource; } set { this.editorValueSource = value; this.NotifyPropChange(EditorWithComboPropertyId.CheckedListSettings); } }
		public string ListSeparator { get { return this.listSeparator; } set { this.listSeparator = value; this.NotifyPropChange(EditorWithComboPropertyId.CheckedListSettings); } }

		// The separator set, else the culture's list separator and a space.
		public string ListSeparatorResolved
		{
			get { return string.IsNullOrEmpty(this.listSeparator) ? System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + " " : this.listSeparator; }
		}

		public bool ShouldSerialize()
		{
			return this.checkBoxStyle != CheckStyle.None || this.editorValueSource != EditorWithComboValueSource.SelectedItem || this.listSeparator != null || this.checkBoxAlignment != ContentAlignment.MiddleLeft;
		}

		public void Reset()
		{
			this.checkBoxStyle = CheckStyle.None;
			this.checkBoxAlignment = ContentAlignment.MiddleLeft;
			this.editorValueSource = EditorWithComboValueSource.SelectedItem;
			this.listSeparator = null;
			this.NotifyPropChange(EditorWithComboPropertyId.CheckedListSettings);
		}

		public void SetControlTextHelper(string text)
		{
			this.SetControlTextHelper(text, true);
		}

		// Checks the items whose texts the text lists, and unchecks the others.
		public void SetControlTextHelper(string text, bool notify)
		{
			Infragistics.Win.UltraWinEditors.UltraComboEditor combo = this.owner as Infragistics.Win.UltraWinEditors.UltraComboEditor;
			if (combo == null)
				return;
			List<string> texts = new List<string>();
			foreach (string part in (text ?? string.Empty).Split(new string[] { this.ListSeparatorResolved.Trim() }, StringSplitOptions.RemoveEmptyEntries))
				texts.Add(part.Trim());
			foreach (ValueListItem item in combo.ValueList.ValueListItems)
				item.CheckState = texts.Contains(item.DisplayText) ? CheckState.Checked : CheckState.Unchecked;
		}
	}

	public interface IMRUListProvider
	{
		object[] MRUList { get; set; }
	}

	public class EditorWithCombo : EditorWithText, IMRUListProvider
	{
		// What the auto-complete of an editor in edit mode is doing.
		public class AutoCompleteInfo
		{
			/// <summary>
			/// Both flags are always false in this stub, so code that checks for a filtered
			/// suggestion list or for text-change processing never sees either one. The library's
			/// editor reports its actual auto-complete state here.
			/// </summary>
			public bool IsFilteredDropDownVisible { get { return false; } }
			public bool IsProcessingTextChanged { get { return false; } }
		}

		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		private ButtonAlignment buttonAlignment = ButtonAlignment.Right;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.Always;
		private bool hasMRUList;
		private int maxMRUItems = 10;
		private object[] mruList;
		private AutoCompleteInfo autoCompleteInfo = new AutoCompleteInfo();
		private ValueList activeValueList;

		public event EventHandler SelectionChanged;
		public event EventHandler SelectionChangeCommitted;

		public EditorWithCombo()
		{
		}

		public EditorWithCombo(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		public DropDownStyle DropDownStyle { get { return this.dropDownStyle; } set { this.dropDownStyle = value; this.NotifyPropChange(EditorWithComboPropertyId.DropDownStyle); } }
		public ButtonAlignment ButtonAlignment { get { return this.buttonAlignment; } set { this.buttonAlignment = value; this.NotifyPropChange(EditorWithComboPropertyId.ButtonAlignment); } }
		public ButtonDisplayStyle ButtonDisplayStyle { get { return this.buttonDisplayStyle; } set { this.buttonDisplayStyle = value; this.NotifyPropChange(EditorWithComboPropertyId.ButtonDisplayStyle); } }
		public bool HasMRUList { get { return this.hasMRUList; } set { this.hasMRUList = value; } }
		public int MaxMRUItems { get { return this.maxMRUItems; } set { this.maxMRUItems = value; } }
		public object[] MRUList { get { return this.mruList; } set { this.mruList = value; } }
		public override bool SupportsDropDown { get { return true; } }
		public AutoCompleteInfo AutoCompleteModeInfo { get { return this.autoCompleteInfo; } }

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new EditorWithComboUIElement(parent, owner, this, ownerContext);
		}

		// The list activated for the editor.
		protected virtual ValueList ValueListResolved { get { return this.activeValueList; } }

		internal void SetActiveValueList(ValueList valueList)
		{
			this.activeValueList = valueList;
		}

		// The position of the item holding the value, or -1; setting it takes that item's value.
		public int SelectedIndex
		{
			get
			{
				int index = -1;
				if (this.ValueListResolved != null)
					((IValueList)this.ValueListResolved).GetText(this.Value, ref index);
				return index;
			}
			set { this.SetEditorValueInternal(value < 0 ? null : this.ValueListResolved.ValueListItems[value].DataValue); }
		}

		// A drop-down list takes only the texts of its items.
		public override bool IsValid
		{
			get
			{
				if (!this.IsInEditMode || this.dropDownStyle != DropDownStyle.DropDownList || this.ValueListResolved == null)
					return true;
				int index = -1;
				((IValueList)this.ValueListResolved).GetValue(this.TextBox.Text, ref index);
				return index >= 0;
			}
		}

		public override void SetEditorValueInternal(object value)
		{
			base.SetEditorValueInternal(value);
			if (this.SelectionChanged != null)
				this.SelectionChanged(this, EventArgs.Empty);
		}

		public override string CurrentEditText
		{
			get
			{
				if (this.IsInEditMode)
					return this.TextBox.Text;
				return this.DataValueToText(this.Value, this.DefaultOwner, null) ?? string.Empty;
			}
		}

		// The text of the item holding the value, else the value's own text.
		public override string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			int index = -1;
			string text = this.ValueListResolved == null ? null : ((IValueList)this.ValueListResolved).GetText(value, ref index);
			return index >= 0 ? text : base.DataValueToText(value, owner, ownerContext);
		}

		protected override void OnEnterEditMode()
		{
			base.OnEnterEditMode();
			this.TextBox.Text = this.CurrentEditTextOutsideEditMode;
		}

		private string CurrentEditTextOutsideEditMode { get { return this.DataValueToText(this.Value, this.DefaultOwner, null) ?? string.Empty; } }

		// Text showing an item becomes that item's value; other text stays text unless the list limits it.
		protected override void OnExitEditMode(bool applyChanges)
		{
			if (applyChanges && this.TextBox.Text != this.CurrentEditTextOutsideEditMode)
			{
				int index = -1;
				object value = this.ValueListResolved == null ? null : ((IValueList)this.ValueListResolved).GetValue(this.TextBox.Text, ref index);
				if (index >= 0)
					this.Value = value;
				else if (this.dropDownStyle != DropDownStyle.DropDownList)
					this.Value = this.TextBox.Text;
				if (this.SelectionChangeCommitted != null && index >= 0)
					this.SelectionChangeCommitted(this, EventArgs.Empty);
			}
			this.TextBox.Visible = false;
		}
	}

	public class EditorWithComboUIElement : EmbeddableUIElementBase
	{
		public EditorWithComboUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}

	// The time zones of the system, as a list of TimeZoneInfo values.
	public class TimeZoneEditor : EditorWithCombo
	{
		private ValueList valueList;

		public TimeZoneEditor()
		{
		}

		public TimeZoneEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		public ValueList InternalValueList
		{
			get
			{
				if (this.valueList == null)
				{
					this.valueList = new ValueList();
					this.RefreshList();
				}
				return this.valueList;
			}
		}

		public IValueList ValueList { get { return this.InternalValueList; } }

		protected override ValueList ValueListResolved { get { return this.InternalValueList; } }

		public void RefreshList()
		{
			ValueList list = this.InternalValueList;
			list.ValueListItems.Clear();
			foreach (System.TimeZoneInfo zone in System.TimeZoneInfo.GetSystemTimeZones())
			{
				TimeZoneInfo info = new TimeZoneInfo(zone);
				list.ValueListItems.Add(info, info.DisplayName);
			}
		}

		public TimeZoneInfo FindByStandardName(string standardName)
		{
			foreach (ValueListItem item in this.InternalValueList.ValueListItems)
				if (((TimeZoneInfo)item.DataValue).StandardName == standardName)
					return (TimeZoneInfo)item.DataValue;
			return null;
		}
	}

	public class TimeZoneInfo
	{
		private System.TimeZoneInfo zone;

		public TimeZoneInfo(System.TimeZoneInfo zone)
		{
			this.zone = zone;
		}

		public string DisplayName { get { return this.zone.DisplayName; } }
		public string StandardName { get { return this.zone.StandardName; } }
		public TimeSpan UtcOffset { get { return this.zone.BaseUtcOffset; } }

		public static TimeZoneInfo CurrentTimeZone { get { return new TimeZoneInfo(System.TimeZoneInfo.Local); } }

		// The system time zone of that standard name, or null (or, when asked, an exception) when there is none.
		public static TimeZoneInfo FromStandardName(string standardName, bool throwIfNotFound)
		{
			foreach (System.TimeZoneInfo zone in System.TimeZoneInfo.GetSystemTimeZones())
				if (zone.StandardName == standardName || zone.Id == standardName)
					return new TimeZoneInfo(zone);
			if (throwIfNotFound)
				throw new ArgumentException(standardName);
			return null;
		}

		// The time in this zone of a time of the given kind (UTC or local).
		public DateTime ToLocalTime(DateTime time, DateTimeKind kind)
		{
			DateTime utc = kind == DateTimeKind.Local ? System.TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(time, DateTimeKind.Local)) : DateTime.SpecifyKind(time, DateTimeKind.Utc);
			return DateTime.SpecifyKind(System.TimeZoneInfo.ConvertTimeFromUtc(utc, this.zone), DateTimeKind.Unspecified);
		}

		public override string ToString()
		{
			return this.DisplayName;
		}
	}

	// Design-time editing of a most-recently-used list; the stand-in edits it as a plain collection.
	public class MRUListTypeConverter : TypeConverter
	{
	}

	public class MRUListUIEditor : System.Drawing.Design.UITypeEditor
	{
	}
}
