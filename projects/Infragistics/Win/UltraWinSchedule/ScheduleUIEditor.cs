using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An editor that prevents access to any UI for editing the associated property.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust"),
	PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class TimeUIEditorNone : UITypeEditor
	{
		/// <summary>
		/// Returns the type of editor UI provided by the editor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// No UI is offered, so the property grid never calls EditValue through a dropdown or
			// dialog for this editor.
			return UITypeEditorEditStyle.None;
		}
		/// <summary>
		/// If the editor's GetEditStyle method does not return None, this method is called to display whatever UI is appropriate for the editor.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
		public override object EditValue(ITypeDescriptorContext context,  IServiceProvider provider, object value)
		{
			// Without a context, an instance and a provider the value comes back unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
				TimeTypeConverter converter = context.PropertyDescriptor.Converter as TimeTypeConverter;
				if (converter != null)
				{
					// The value is normalised through the property's TimeTypeConverter, and
					// returned as given when the property uses another converter.
					value = converter.ConvertFrom(value);
				}
			}

			return value;
		}
	}

	/// <summary>
	/// An editor that displays a dropdown UI for the associated property.
	/// </summary>
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"),
	PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	public class TimeUIEditorDropdown : UITypeEditor
	{
		#region Variables/Properties

		/// <summary>
		/// The editor service used to show and close the dropdown.
		/// </summary>
		IWindowsFormsEditorService edSvc = null;

		#endregion Variables/Properties
		
		#region UITypeEditor Overridden Methods

		/// <summary>
		/// Returns the type of editor UI provided by the editor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// If the editor's GetEditStyle method does not return None, this method is called to display whatever UI is appropriate for the editor.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// check to make sure everything necessary is present
			if (context != null && context.Instance != null && provider != null)
			{
				// get the editor service needed to launch the dropdown editor
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				// get the converter so we can tell what the initial value was and return the correct type
				// for the edited value.
				TimeTypeConverter converter = context.PropertyDescriptor.Converter as TimeTypeConverter;

				// if we have the service to open the dropdown and we were able to get at the data we wanted...
				if (edSvc != null)
				{
					// make sure the value is a DateTime - we should be able to create one from a
					// string that is convertible to a DateTime
					if ( !(value is DateTime) )
						value = converter.ConvertTo(value, typeof(DateTime));
					
					// A null value returns before the cast to DateTime below, which would
					// otherwise throw.
					if (value == null)
						return null;
					
					// create the list box we'll use to show the editor to the user
					TimeEditorListBox lbox = CreateListBox(context, (DateTime)value);

					// launch the dropdown
					edSvc.DropDownControl(lbox);

					// if the user selected something, get the text from the item and convert it to the
					// type of the value being editted.
					if (lbox.SelectedItem != null && lbox.WasItemClicked)
					{
						// The list text is produced with the short time format ("t"), so the
						// converter must parse that format back into the property's type.
						value = converter.ConvertFrom( lbox.SelectedItem.ToString() );
					}
				}
			}

			// return the value to the caller
			return value;
		}
		#endregion UITypeEditor Overridden Methods

		#region ListBox
		/// <summary>
		/// This method is called to crreate the ListBox we'll be using for the editor.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>TimeEditorListBox</returns>
		private TimeEditorListBox CreateListBox(ITypeDescriptorContext context, DateTime dateValue)
		{
			TimeEditorListBox lbox = null;

			// Only the time of day matters here; the fixed date just bounds the list to one day,
			// from midnight to 23:59.
			DateTime earliestTime = new DateTime(2001, 12, 31, 0, 0, 0);
			DateTime latestTime = new DateTime(2001, 12, 31, 23, 59, 0);

			lbox = new TimeEditorListBox(earliestTime, latestTime, dateValue);
			// Clicking closes the dropdown through OnListClick, which makes DropDownControl return
			// in EditValue.
			lbox.Click += new EventHandler(this.OnListClick);
			return lbox;
		}

		/// <summary>
		/// Called when the user makes a selection in the listbox.  When this happens, close the
		/// dropdown.
		/// </summary>
		/// <param name="sender">ignored</param>
		/// <param name="e">EventArgs</param>
		private void OnListClick(object sender, EventArgs e)
		{
			// edSvc is kept from the last EditValue call, so the click closes the dropdown opened
			// by that call.
			if (this.edSvc != null)
			{
				this.edSvc.CloseDropDown();
			}
		}

		/// <summary>
		/// This is the class we're using for the custom listbox that we launch as the dropdown
		/// editor.
		/// </summary>
		private class TimeEditorListBox : ListBox
		{
			#region Variables/Properties
			/// <summary>
			/// With 30-minute steps from 0:00 to 23:59 the list holds 48 entries, the last being
			/// 23:30.
			/// </summary>
			private static double minuteIncrement = 30.0;

			private bool wasItemClicked;
			/// <summary>
			/// Has the item in the listbox been clicked?  When this is true, we'll close the drop
			/// down and use the value the user selected in the listbox.
			/// </summary>
			public bool WasItemClicked
			{
				get
				{
					return this.wasItemClicked;
				}
			}

			private bool populating;
			#endregion Variables/Properties

			#region Constructor
			internal TimeEditorListBox(DateTime startTime, DateTime endTime, DateTime startValue)
			{
				this.BorderStyle = BorderStyle.None;
				this.Visible = true;

				DateTime dt = startTime;
				PopulateTimes(dt, endTime, startValue);
			}

			/// <summary>
			/// This method does the work of populating the list.
			/// </summary>
			private void PopulateTimes(DateTime startTime, DateTime endTime, DateTime startValue)
			{
				this.populating = true;
				DateTime dt = startTime;

				// This stays -1 when every entry is earlier than startValue, and then nothing is
				// selected.
				int initialIndex = -1;

				// loop through all of the date times that we allow based on the increment desired
				while (dt <= endTime)
				{
					// if we don't have an exact match for our starting time, that means our start is
					// between two of the items in the list.  We have to determine which one is closest
					// to select when the dropdown comes up.  By default, we'll select the first item less
					// than our current value.
					if (initialIndex < 0 && dt == startValue)
					{
						// An exact match selects the entry about to be added.
						initialIndex = this.Items.Count;
					}
					else if (initialIndex < 0 && dt > startValue)
					{
						// The first entry later than startValue selects the entry before it;
						// Math.Max covers a value earlier than midnight, which selects the first
						// entry. For example, 10:15 selects 10:00.
						initialIndex = Math.Max(0, this.Items.Count - 1);
					}

					// add the item to the list
					this.Items.Add(dt.ToString("t"));

					// increment our date time value to the next time in the list
					dt = dt.AddMinutes(TimeEditorListBox.minuteIncrement);
				}

				// select the item if we calculated what it should be
				this.SelectedIndex = initialIndex;

				// Click events raised while filling the list are not treated as a user selection;
				// see OnClick.
				this.populating = false;
			}
			#endregion Constructor

			#region Listbox Overridden
			/// <summary>
			/// Allow the enter key to pass to this control.  Can't really do anything with tabs,
			/// though.
			/// </summary>
			/// <returns>bool</returns>
			protected override bool IsInputKey( Keys keyData ) 
			{
				if (keyData == Keys.Enter)
				{
					// Setting the flag here marks Enter as a choice even before OnKeyDown runs.
					this.wasItemClicked = true;
					return true;
				}
				return base.IsInputKey(keyData);
			}

			/// <summary>
			/// Intercept KeyDown to handle the enter key.  Setting the wasItemClicked property
			/// will close the dropdown.
			/// </summary>
			protected override void OnKeyDown( KeyEventArgs e ) 
			{
				if (e.KeyCode == Keys.Enter) 
				{
					this.wasItemClicked = true;
					// Raising Click closes the dropdown through the editor's handler, the same
					// path as a mouse click.
					this.OnClick(EventArgs.Empty);
					return;
				}
				base.OnKeyDown(e);
			}

			/// <summary>
			/// Trigger the setting of the wasItemClicked property when the user clicks on an item in the
			/// listbox.
			/// </summary>
			protected override void OnClick(EventArgs e)
			{
				// suppress the click event that happens during the population of the
				// list
				if (!this.populating)
				{
					// The flag is what EditValue checks before taking the selected item, so
					// closing the dropdown any other way leaves the value unchanged.
					this.wasItemClicked = true;
				}

				base.OnClick (e);
			}
			#endregion Listbox Overridden
		}
		#endregion ListBox
	}
}
