// Stand-in for the value lists of the missing Infragistics.Win core, with the members the fragments call.
// A ValueList holds items (a data value and its display text) and a selection; a BindableValueList makes its
// items from the rows of a data source through the binding context of a control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface IValueList
	{
		string GetText(int index);

		string GetText(object dataValue, ref int index);

		object GetValue(string text, ref int index);

		object GetValue(int index);

		void Activate(EmbeddableEditorBase editor);

		void Activate(IValueListOwner owner);

		void DeActivate(IValueListOwner owner);

		bool IsDroppedDown { get; }

		void DropDown(Rectangle screenRect, int selectedIndex, string text);
	}

	public enum ValueListPropIds
	{
		DataValue,
		DisplayText,
		Remove,
		CheckState,
	}

	public class ValueListItem : SubObjectBase
	{
		private object dataValue;
		private string displayText;
		private object listObject;
		private CheckState checkState;
		private int listIndex = -1;

		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		public object DataValue { get { return this.dataValue; } set { this.dataValue = value; this.NotifyPropChange(ValueListPropIds.DataValue); } }

		// The display text, else the data value's text.
		public string DisplayText
		{
			get { return this.displayText ?? (this.dataValue == null ? string.Empty : this.dataValue.ToString()); }
			set { this.displayText = value; this.NotifyPropChange(ValueListPropIds.DisplayText); }
		}

		public object ListObject { get { return this.listObject; } }

		public CheckState CheckState { get { return this.checkState; } set { this.checkState = value; this.NotifyPropChange(ValueListPropIds.CheckState); } }

		// The position of the item's row in the data source, or -1.
		public int ListIndex { get { return this.listIndex; } }

		internal void SetListObject(object listObject, int listIndex)
		{
			this.listObject = listObject;
			this.listIndex = listIndex;
		}

		internal void NotifyRemoved()
		{
			this.NotifyPropChange(ValueListPropIds.Remove);
		}

		public override string ToString()
		{
			return this.DisplayText;
		}
	}

	public class ValueListItemsCollection : ReadOnlyCollectionBase
	{
		private ValueList valueList;

		internal ValueListItemsCollection(ValueList valueList)
		{
			this.valueList = valueList;
		}

		public ValueListItem this[int index] { get { return (ValueListItem)this.InnerList[index]; } }

		public ValueListItem Add(object dataValue, string displayText)
		{
			return this.Add(new ValueListItem(dataValue, displayText));
		}

		public ValueListItem Add(object dataValue)
		{
			return this.Add(new ValueListItem(dataValue, null));
		}

		public ValueListItem Add(ValueListItem item)
		{
			this.InnerList.Add(item);
			item.SubObjectPropChanged += this.valueList.OnItemPropChanged;
			this.valueList.OnListChanged(ListChangedType.ItemAdded, this.InnerList.Count - 1);
			return item;
		}

		public void Remove(ValueListItem item)
		{
			int index = this.InnerList.IndexOf(item);
			if (index < 0)
				return;
			this.InnerList.RemoveAt(index);
			item.NotifyRemoved();
			item.SubObjectPropChanged -= this.valueList.OnItemPropChanged;
			this.valueList.OnListChanged(ListChangedType.ItemDeleted, index);
		}

		public void Clear()
		{
			foreach (ValueListItem item in this.InnerList)
				item.SubObjectPropChanged -= this.valueList.OnItemPropChanged;
			this.InnerList.Clear();
			this.valueList.OnListChanged(ListChangedType.Reset, -1);
		}

		internal void Sort(bool descending)
		{
			this.InnerList.Sort(new TextComparer(descending));
		}

		private class TextComparer : IComparer
		{
			private bool descending;

			public TextComparer(bool descending)
			{
				this.descending = descending;
			}

			public int Compare(object x, object y)
			{
				int result = string.Compare(((ValueListItem)x).DisplayText, ((ValueListItem)y).DisplayText, StringComparison.CurrentCulture);
				return this.descending ? -result : result;
			}
		}

		public int IndexOf(object item)
		{
			return this.InnerList.IndexOf(item);
		}
	}

	public class ValueListChangedEventArgs : EventArgs
	{
		private ListChangedType listChangedType;
		private int index;

		public ValueListChangedEventArgs(ListChangedType listChangedType, int index)
		{
			this.listChangedType = listChangedType;
			this.index = index;
		}

		public ListChangedType ListChangedType { get { return this.listChangedType; } }
		public int Index { get { return this.index; } }
	}

	public delegate void ValueListChangedEventHandler(object sender, ValueListChangedEventArgs e);

	public enum ValueListPropertyId
	{
		Appearance,
		SelectedIndex,
		ValueListItems,
	}

	public partial class ValueList : SubObjectBase, IValueList, ICheckedItemList
	{
		private ValueListSortStyle sortStyle;
		private int maxDropDownItems = 8;
		private int dropDownListWidth;
		private DropDownListAlignment dropDownListAlignment;
		private DropDownResizeHandleStyle dropDownResizeHandleStyle;
		private CheckStyle checkBoxStyle;
		private ContentAlignment checkBoxAlignment = ContentAlignment.MiddleLeft;
		private IMRUListProvider mruListProvider;
		private AppearancesCollection appearances;

		/// <summary>
		/// Nothing in this stub raises BeforeDropDownResizeStart or AfterDropDownResize, because
		/// its drop-down has no resize handle. The library raises them around a resize of the list
		/// by the user.
		/// </summary>
		public event EventHandler BeforeDropDownResizeStart;
		public event EventHandler AfterDropDownResize;

		public ValueListSortStyle SortStyle { get { return this.sortStyle; } set { this.sortStyle = value; this.Sort(); } }
		public int MaxDropDownItems { get { return this.maxDropDownItems; } set { this.maxDropDownItems = value; } }
		public int DropDownListWidth { get { return this.dropDownListWidth; } set { this.dropDownListWidth = value; } }
		public DropDownListAlignment DropDownListAlignment { get { return this.dropDownListAlignment; } set { this.dropDownListAlignment = value; } }
		public DropDownResizeHandleStyle DropDownResizeHandleStyle { get { return this.dropDownResizeHandleStyle; } set { this.dropDownResizeHandleStyle = value; } }
		public CheckStyle CheckBoxStyle { get { return this.checkBoxStyle; } set { this.checkBoxStyle = value; } }
		public ContentAlignment CheckBoxAlignment { get { return this.checkBoxAlignment; } set { this.checkBoxAlignment = value; } }
		public IMRUListProvider MRUListProvider { get { return this.mruListProvider; } set { this.mruListProvider = value; } }

		public CheckedValueListItemsCollection CheckedItems { get { return new CheckedValueListItemsCollection(this.items); } }

		// The appearances the list's appearances are kept in.
		public void InitAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		// The first item from startIndex on whose text starts with s (ignoring case), or -1.
		public int FindString(string s)
		{
			return this.FindString(s, -1);
		}

		public int FindString(string s, int startIndex)
		{
			return this.Find(s, startIndex, false);
		}

		public int FindStringExact(string s)
		{
			return this.FindStringExact(s, -1);
		}

		public int FindStringExact(string s, int startIndex)
		{
			return this.Find(s, startIndex, true);
		}

		private int Find(string s, int startIndex, bool exact)
		{
			for (int i = startIndex + 1; i < this.items.Count; i++)
			{
				string text = this.items[i].DisplayText;
				if (exact ? string.Equals(text, s, StringComparison.CurrentCultureIgnoreCase) : text.StartsWith(s, StringComparison.CurrentCultureIgnoreCase))
					return i;
			}
			return -1;
		}

		// One line of the list's font.
		public int GetItemHeight(int index)
		{
			// In this stub every item gets the height of the default control font, whatever the
			// index, image or appearance. The library measures each item as it is drawn.
			return Control.DefaultFont.Height;
		}

		public void SetCheckState(CheckState value)
		{
			this.SetCheckState(this.items, value);
		}

		public void SetCheckState(IEnumerable items, CheckState value)
		{
			foreach (ValueListItem item in items)
				item.CheckState = value;
		}

		// The values of the checked items; setting it checks the items holding the values given.
		object ICheckedItemList.Value
		{
			get
			{
				ArrayList values = new ArrayList();
				foreach (ValueListItem item in this.CheckedItems)
					values.Add(item.DataValue);
				return values.Count == 0 ? null : values;
			}
			set
			{
				IList values = value as IList;
				foreach (ValueListItem item in this.items)
					item.CheckState = values != null && values.Contains(item.DataValue) ? CheckState.Checked : CheckState.Unchecked;
			}
		}

		// The texts of the items holding the values, joined by the separator.
		string ICheckedItemList.GetText(object value, string listSeparator)
		{
			IList values = value as IList;
			if (values == null)
				return string.Empty;
			List<string> texts = new List<string>();
			foreach (object dataValue in values)
			{
				int index = -1;
				string text = ((IValueList)this).GetText(dataValue, ref index);
				if (index >= 0)
					texts.Add(text);
			}
			return string.Join(listSeparator, texts.ToArray());
		}

		private void Sort()
		{
			if (this.sortStyle == ValueListSortStyle.None || this.items.Count < 2)
				return;
			this.items.Sort(this.sortStyle == ValueListSortStyle.Descending);
			this.OnListChanged(ListChangedType.Reset, -1);
		}

		private ValueListItemsCollection items;
		private int selectedIndex = -1;
		private AppearanceHolder appearance = new AppearanceHolder();
		private EmbeddableEditorBase activeEditor;

		public event ValueListChangedEventHandler ListChanged;

		public ValueList()
		{
			this.items = new ValueListItemsCollection(this);
		}

		public ValueListItemsCollection ValueListItems { get { return this.items; } }

		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set
			{
				if (value < -1 || value >= this.items.Count)
					throw new ArgumentOutOfRangeException("value");
				this.selectedIndex = value;
				this.NotifyPropChange(ValueListPropertyId.SelectedIndex);
			}
		}

		public object SelectedItem { get { return this.selectedIndex < 0 ? null : this.items[this.selectedIndex]; } }

		public AppearanceBase Appearance { get { return this.appearance.Appearance; } set { this.appearance.Appearance = value; this.NotifyPropChange(ValueListPropertyId.Appearance); } }

		public bool HasAppearance { get { return this.appearance.HasAppearance; } }

		public void ResetAppearance()
		{
			this.appearance.Reset();
			this.NotifyPropChange(ValueListPropertyId.Appearance);
		}

		// Empties the list and its selection.
		public virtual void Reset()
		{
			this.selectedIndex = -1;
			this.items.Clear();
			this.appearance.Reset();
		}

		public string GetItemText(object item)
		{
			ValueListItem listItem = item as ValueListItem;
			return listItem != null ? listItem.DisplayText : item == null ? string.Empty : item.ToString();
		}

		// The editor the list is showing for.
		protected EmbeddableEditorBase ActiveEditor { get { return this.activeEditor; } }

		string IValueList.GetText(int index)
		{
			return index < 0 || index >= this.items.Count ? string.Empty : this.items[index].DisplayText;
		}

		// The text of the first item holding the value; index gets its position, or -1.
		string IValueList.GetText(object dataValue, ref int index)
		{
			for (index = 0; index < this.items.Count; index++)
				if (object.Equals(this.items[index].DataValue, dataValue))
					return this.items[index].DisplayText;
			index = -1;
			return null;
		}

		// The value of the first item showing the text, looking from index on first; index gets its position, or -1.
		object IValueList.GetValue(string text, ref int index)
		{
			int count = this.items.Count;
			int start = index < 0 || index >= count ? 0 : index;
			for (int i = 0; i < count; i++)
			{
				int at = (start + i) % count;
				if (this.items[at].DisplayText == text)
				{
					index = at;
					return this.items[at].DataValue;
				}
			}
			index = -1;
			return null;
		}

		object IValueList.GetValue(int index)
		{
			return index < 0 || index >= this.items.Count ? null : this.items[index].DataValue;
		}

		public virtual bool IsBound { get { return false; } }

		public virtual void ReSyncContents()
		{
		}

		private IValueListOwner listOwner;
		private ToolStripDropDown dropDown;
		private int dropDownListMinWidth;

		public int DropDownListMinWidth { get { return this.dropDownListMinWidth; } set { this.dropDownListMinWidth = value; } }

		void IValueList.Activate(IValueListOwner owner)
		{
			this.listOwner = owner;
		}

		void IValueList.DeActivate(IValueListOwner owner)
		{
			if (this.listOwner == owner)
				this.listOwner = null;
		}

		bool IValueList.IsDroppedDown { get { return this.dropDown != null && this.dropDown.Visible; } }

		// Shows the items under the screen rectangle for the active owner: a picked item becomes the selected
		// one and the owner hears of it; the owner hears when the list closes.
		void IValueList.DropDown(Rectangle screenRect, int selectedIndex, string text)
		{
			// The list drops down here as a plain ToolStripDropDown of menu items that shows every
			// item. It does not use the text argument, MaxDropDownItems, CheckBoxStyle,
			// CheckBoxAlignment, DropDownListAlignment or the appearances. The library shows its
			// own list window, which scrolls past MaxDropDownItems rows and draws check boxes when
			// CheckBoxStyle asks for them.
			IValueListOwner owner = this.listOwner;
			this.dropDown = new ToolStripDropDown();
			for (int i = 0; i < this.items.Count; i++)
			{
				int index = i;
				ToolStripMenuItem menuItem = new ToolStripMenuItem(this.items[i].DisplayText);
				menuItem.Checked = i == selectedIndex;
				menuItem.Click += delegate
				{
					this.SelectedIndex = index;
					if (owner != null)
					{
						owner.OnSelectedItemChanged();
						owner.OnSelectionChangeCommitted();
					}
				};
				this.dropDown.Items.Add(menuItem);
			}
			this.dropDown.MinimumSize = new Size(Math.Max(this.dropDownListMinWidth, this.dropDownListWidth), 0);
			this.dropDown.Closed += delegate
			{
				if (owner != null)
					owner.OnCloseUp();
			};
			this.dropDown.Show(new Point(screenRect.Left, screenRect.Bottom));
		}

		void IValueList.Activate(EmbeddableEditorBase editor)
		{
			this.activeEditor = editor;
			if (editor is EditorWithCombo)
				((EditorWithCombo)editor).SetActiveValueList(this);
		}

		internal void OnItemPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(ValueListPropertyId.ValueListItems, propChange);
		}

		internal void OnListChanged(ListChangedType type, int index)
		{
			if (this.selectedIndex >= this.items.Count)
				this.selectedIndex = -1;
			if (this.ListChanged != null)
				this.ListChanged(this, new ValueListChangedEventArgs(type, index));
		}
	}

	public class InitializeDataItemEventArgs : EventArgs
	{
		private ValueListItem item;

		public InitializeDataItemEventArgs(ValueListItem item)
		{
			this.item = item;
		}

		public ValueListItem Item { get { return this.item; } }
	}

	public delegate void InitializeDataItemHandler(object sender, InitializeDataItemEventArgs e);

	public static class DataBindingUtils
	{
		// The field of a member written as DataMember.Field.
		public static string StripMember(string member)
		{
			return member.Substring(member.LastIndexOf('.') + 1);
		}

		public static CurrencyManager GetCurrencyManager(BindingContext context, object dataSource, string dataMember)
		{
			return dataSource == null || context == null ? null : context[dataSource, dataMember ?? string.Empty] as CurrencyManager;
		}

		public delegate PropertyDescriptor ValuePropertyDescriptorCreator(Type type, string name);

		// The item properties of the bound list; a list of plain values has none, so its value is the one field.
		public static PropertyDescriptorCollection GetItemProperties(BindingManagerBase manager, ValuePropertyDescriptorCreator creator)
		{
			PropertyDescriptorCollection properties = manager.GetItemProperties();
			IList list = manager is CurrencyManager ? ((CurrencyManager)manager).List : null;
			if (properties.Count > 0 || creator == null || list == null || list.Count == 0 || list[0] == null)
				return properties;
			return new PropertyDescriptorCollection(new PropertyDescriptor[] { creator(list[0].GetType(), "Value") });
		}

		// The object a list item stands for: a DataRowView's row, else the item.
		public static object GetObjectForComparison(object listObject)
		{
			System.Data.DataRowView rowView = listObject as System.Data.DataRowView;
			return rowView != null ? rowView.Row : listObject;
		}

		// Converts a bound value to the type; a string is parsed with the format where one is given.
		// isValid is false (and null returned) for a null value or one that does not convert.
		public static object DataBindConvert(object source, Type destinationType, System.Globalization.CultureInfo culture, string format, IFormatProvider formatProvider, out bool isValid)
		{
			isValid = source != null && !(source is DBNull);
			if (!isValid || destinationType.IsInstanceOfType(source))
				return isValid ? source : null;
			IFormatProvider provider = formatProvider ?? culture;
			try
			{
				if (destinationType == typeof(string))
					return source is IFormattable && format != null ? ((IFormattable)source).ToString(format, provider) : Convert.ToString(source, provider);
				if (destinationType == typeof(DateTime) && source is string && !string.IsNullOrEmpty(format))
					return DateTime.ParseExact((string)source, format, provider);
				TypeConverter converter = TypeDescriptor.GetConverter(destinationType);
				if (converter.CanConvertFrom(source.GetType()))
					return converter.ConvertFrom(null, culture, source);
				return Convert.ChangeType(source, destinationType, provider);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is NotSupportedException || e is ArgumentException)
			{
				isValid = false;
				return null;
			}
		}
	}

	// Makes an item for each row of DataSource/DataMember: ValueMember gives its value, DisplayMember its text.
	public class BindableValueList : ValueList
	{
		private object dataSource;
		private string dataMember = string.Empty;
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;
		private Control bindingContextControl;

		public event InitializeDataItemHandler InitializeDataItem;

		public object DataSource { get { return this.dataSource; } set { this.dataSource = value; this.RefreshDataItems(); } }
		public string DataMember { get { return this.dataMember; } set { this.dataMember = value ?? string.Empty; this.RefreshDataItems(); } }
		public string DisplayMember { get { return this.displayMember; } set { this.displayMember = value ?? string.Empty; this.RefreshDataItems(); } }
		public string ValueMember { get { return this.valueMember; } set { this.valueMember = value ?? string.Empty; this.RefreshDataItems(); } }
		public Control BindingContextControl { get { return this.bindingContextControl; } set { this.bindingContextControl = value; } }

		public override bool IsBound { get { return this.dataSource != null; } }

		public override void ReSyncContents()
		{
			if (this.IsBound)
				this.RefreshDataItems();
		}

		public void RefreshDataItems()
		{
			this.ValueListItems.Clear();
			if (this.dataSource == null)
				return;
			IList rows = this.GetRows();
			PropertyDescriptorCollection properties = rows is ITypedList ? ((ITypedList)rows).GetItemProperties(null) : rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : null;
			PropertyDescriptor valueProperty = properties == null || this.valueMember.Length == 0 ? null : properties.Find(this.valueMember, true);
			PropertyDescriptor displayProperty = properties == null || this.displayMember.Length == 0 ? null : properties.Find(this.displayMember, true);
			for (int i = 0; i < rows.Count; i++)
			{
				object row = rows[i];
				object value = valueProperty != null ? valueProperty.GetValue(row) : row;
				object display = displayProperty != null ? displayProperty.GetValue(row) : value;
				ValueListItem item = new ValueListItem(value, display == null ? null : display.ToString());
				item.SetListObject(row, i);
				this.ValueListItems.Add(item);
				if (this.InitializeDataItem != null)
					this.InitializeDataItem(this, new InitializeDataItemEventArgs(item));
			}
		}

		public ValueListItem GetItemWithListIndex(int listIndex)
		{
			foreach (ValueListItem item in this.ValueListItems)
				if (item.ListIndex == listIndex)
					return item;
			return null;
		}

		private IList GetRows()
		{
			BindingContext context = this.bindingContextControl != null && this.bindingContextControl.BindingContext != null ? this.bindingContextControl.BindingContext : new BindingContext();
			CurrencyManager manager = DataBindingUtils.GetCurrencyManager(context, this.dataSource, this.dataMember);
			return manager != null ? manager.List : new object[0];
		}
	}
}
