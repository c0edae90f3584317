/*
 * Abstract base for field components that narrows the inherited layer to a FieldCptLayer, always
 * reports image index 0, and asks that layer whether this field may be written.
 */
namespace Drabetro.TaskMerlin
{
	public abstract class FieldCpt:DBCpt
	{
		internal FieldCpt(FieldCptLayer layer, FieldCpt parentCpt,
			DBCptRow dbRow): base(layer, parentCpt, dbRow)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		//---------------------------------------------------------
		public FieldCptLayer Layer
		{	get {	return (FieldCptLayer)_Layer;	}	}

		//---------------------------------------------------------
		public override int ImageIndex
		{	get {	return 0;	}	}

		//------------------------------------------------------
		public bool IsWritable
		{	get {	return this.Layer.IsWritable(this);	}	}

		/// <summary>
		/// Negates IsWritable, so every read asks the layer again and nothing is cached.
		/// </summary>
		public bool IsReadOnly
		{	get {	return !this.IsWritable;	}	}
	}
}
