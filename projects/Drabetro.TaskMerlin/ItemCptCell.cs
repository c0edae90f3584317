/*
 * Wraps one reflected property of the row an ItemCpt holds as a typed cell, re-reading Cpt.DBRow
 * on every access. Value refuses writes that the item field layer reports as unwritable, while
 * AdminValue reads and writes with no check.
 */
using System;
using System.Reflection;

namespace Drabetro.TaskMerlin
{  
	public class ItemCptCell<T> : DBCptCell
	{
		internal ItemCptCell( ItemFieldCpt fieldCpt, PropertyInfo info, ItemCpt cpt )
			: base( fieldCpt, info, cpt )
		{}

		public ItemFieldCpt FieldCpt { get { return (ItemFieldCpt) _FieldCpt; } }
		public ItemCpt Cpt { get { return (ItemCpt) _Cpt; } }

		public T Value
		{
			get {return (T) Info.GetValue( Cpt.DBRow, null );}
			set
			{
				if( !DBLayers.Item.Field.IsWritable( FieldCpt ) )
				{ throw new Exception( "Field not writable: \"" + FieldCpt.Name + "\"" ); }

				Info.SetValue( Cpt.DBRow, value, null );
			}
		}

		public T AdminValue
		{
			get {return (T) Info.GetValue( Cpt.DBRow, null );}
			set {Info.SetValue( Cpt.DBRow, value, null );}
		}

		/// <summary>
		/// Untyped access goes through Value, so it keeps the writability check; a value of another
		/// type fails the (T) cast with InvalidCastException.
		/// </summary>
		public override object ObjectValue{ get { return Value; } set {Value = (T) value; } }
		public override bool IsWritable { get { return FieldCpt.IsWritable; } }
	}
}
