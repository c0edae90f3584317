/*
 * Abstract cell bound to a DBCpt; the constructor copies the DBLayers of the cpt's layer into a
 * field for subclasses.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	public abstract class DBCptCell : CptCell {
		protected DBCptLayers DBLayers;
		
		public DBCpt Cpt {get {return (DBCpt)_Cpt;}}

		internal DBCptCell(FieldCpt fieldCpt, PropertyInfo info, DBCpt cpt) : base(fieldCpt, info, cpt) {
			DBLayers = cpt.Layer.DBLayers;
		}
	}
}
