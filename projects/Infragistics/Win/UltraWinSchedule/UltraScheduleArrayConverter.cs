using System;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// This Type Converter allows categorical display within the property grid.
	/// </summary>
	public class UltraScheduleArrayConverter : TypeConverter
	{
		/// <summary>
		/// Constructor for UltraScheduleArrayConverter.
		/// </summary>
		public UltraScheduleArrayConverter() {}

		/// <summary>
		/// This method returns true if this object supports properties.
		/// </summary>
		/// <param name="context">The type descriptor context.</param>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Retrieves the properties of the concrete object.
		/// </summary>
		/// <param name="context">The type descriptor context.</param>
		/// <param name="value">This is the expected <b>SubObjectsArrayBase</b> object.</param>
		/// <param name="attributes">Used as a filter for the property browser.</param>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			// Stays null when the value is not a SubObjectsArrayBase or is empty, so the grid
			// shows no child rows.
			PropertyDescriptorCollection props = null;
            SubObjectsArrayBase subObjects = value as SubObjectsArrayBase;
			if ( subObjects != null && subObjects.Count > 0 )
			{
				// Creates one read-only descriptor per item, each grouped under its item's type
				// name.
				PropertyDescriptor[] pds = new PropertyDescriptor[subObjects.Count];
			
				int index = 0;
				for (int i=0; i < subObjects.Count; ++i)
				{
                    // Each item's ToString result becomes the label of its row in the property
                    // grid.
                    Infragistics.Shared.SubObjectBase subObject = (Infragistics.Shared.SubObjectBase)subObjects.GetItem(i);
                    string name = subObject.ToString();

					// The array is passed along so that reset and serialization queries go through
					// the array's own rules.
					pds[index++] = new UltraScheduleArrayPropertyDescriptor(subObject, name, subObjects);
				}					
				
				props = new PropertyDescriptorCollection(pds);
			}

            return props;
		}
	}

	#region UltraScheduleArrayPropertyDescriptor Class

	/// <summary>
	/// Class used to create a strongly typed property to represent a UltraScheduleInfoBase subclass.
	/// </summary>
	public class UltraScheduleArrayPropertyDescriptor : PropertyDescriptor
	{
        private Infragistics.Shared.SubObjectBase subObject;
		private string name;
		private System.Type objType;
		private SubObjectsArrayBase subObjects;

		/// <summary>
		/// No attributes are supplied, so the row carries only the name and category defined here.
		/// </summary>
		internal UltraScheduleArrayPropertyDescriptor( Infragistics.Shared.SubObjectBase subObject, string name, SubObjectsArrayBase subObjects )
			: base( name, null )
		{
            this.subObject = subObject;
			this.name = name;
			this.objType = subObject.GetType();
			this.subObjects = subObjects;
		}

		/// <summary>
		/// Returns the category the property should be grouped under.
		/// </summary>
		public override string Category
		{
			// Rows are grouped by the item's type name, so all items of one type share a single
			// category.
			get	{ return objType.Name; }
		}

		/// <summary>
		/// ComponentType specifies the type the property should be display under.
		/// </summary>
		public override Type ComponentType
		{
			get	{ return objType; }
		}

		/// <summary>
		/// This method specifies whether the property has been set to read-only, to prevent it from being edited.
		/// </summary>
		public override bool IsReadOnly
		{
			// The item itself can never be replaced from the grid; only its own properties are
			// edited when the row is expanded.
			get	{ return true; }
		}

		/// <summary>
		/// This method specifies the type of object the property stores as its value.
		/// </summary>
		public override Type PropertyType
		{
			get	{ return objType; }
		}

		/// <summary>
		/// This method specifies if the property value can be reset to the default value via the property grid.
		/// </summary>
		public override bool CanResetValue(object component)						
		{
			return true;
		}

		/// <summary>
		/// This method retrieves the property value.
		/// </summary>
		public override object GetValue(object component)
		{
			// The component argument is ignored; the value is always the item captured at
			// construction.
			return subObject;
		}

		/// <summary>
		/// This method resets the property back to its default value.
		/// </summary>
		public override void ResetValue(object component)
		{
            // Reset goes through the owning array, so the array's ResetSubItem override runs.
            this.subObjects.ResetItem( this.subObject );
		}

		/// <summary>
		/// The property is read-only, so this method does nothing.
		/// </summary>
		public override void SetValue(object component, object value)
		{
		}

		/// <summary>
		/// The ShouldSerializeValue method determines whether the property value should be 
		/// serialized or saved by the designer.  It will be serialized if the resulting value
		/// of the method is true, if it's false it will not be serialized.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
            // Delegates to the array, which applies ShouldSerializeSubObject. The grid shows the
            // row in bold when this returns true.
            return this.subObjects.ShouldSerializeItem( this.subObject );
		}
	}

	#endregion // UltraScheduleArrayPropertyDescriptor Class
}
