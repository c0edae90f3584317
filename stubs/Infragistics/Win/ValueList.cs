// Stand-in for the value lists of the missing Infragistics.Win core, with the members the fragments call.
// A ValueList holds items (a data value and its display text) and a selection; a BindableValueList makes its
// items from the rows of a data source through the binding context of a control.
using System;
using System.Collections;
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

		void Activate(EmbeddableEditorBase editor);
	}

	public enum ValueListPropIds
	{
		DataValue,
		DisplayText,
		Remove,
	}

	public class ValueListItem : SubObjectBase
	{
		private object dataValue;
		private string displayText;
		private object listObject;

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

		internal void SetListObject(object listObject)
		{
			this.listObject = listObject;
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

	public class ValueList : SubObjectBase, IValueList
	{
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

		public virtual bool IsBound { get { return false; } }

		public virtual void ReSyncContents()
		{
		}

		void IValueList.Activate(EmbeddableEditorBase editor)
		{
			this.activeEditor = editor;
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
			foreach (object row in rows)
			{
				object value = valueProperty != null ? valueProperty.GetValue(row) : row;
				object display = displayProperty != null ? displayProperty.GetValue(row) : value;
				ValueListItem item = new ValueListItem(value, display == null ? null : display.ToString());
				item.SetListObject(row);
				this.ValueListItems.Add(item);
				if (this.InitializeDataItem != null)
					this.InitializeDataItem(this, new InitializeDataItemEventArgs(item));
			}
		}

		private IList GetRows()
		{
			BindingContext context = this.bindingContextControl != null && this.bindingContextControl.BindingContext != null ? this.bindingContextControl.BindingContext : new BindingContext();
			CurrencyManager manager = context[this.dataSource, this.dataMember] as CurrencyManager;
			return manager != null ? manager.List : new object[0];
		}
	}
}
