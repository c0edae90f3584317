/*
 * Abstract base that keeps its DBCpt's layer DBLayers beside the base cells and drops that
 * reference on explicit disposal.
 */
namespace Drabetro.TaskMerlin
{
	[DoNotObfuscate]
	public abstract class DBCptCells: CptCells
	{
		protected DBCptLayers DBLayers;

		public DBCpt Cpt
		{
			get { return (DBCpt) this._Cpt; }
		}

		internal DBCptCells (InvariantCpts fieldCpts, DBCpt cpt)
			: base (fieldCpts, cpt)
		{
			this.DBLayers= cpt.Layer.DBLayers;
		}

		~DBCptCells()
		{
			this.Dispose (false);
		}

		protected override void Dispose (bool disposing)
		{
			// Calls from the finalizer pass false and skip this step.
			if (disposing)
			{
				this.DBLayers= null;
			}
			base.Dispose (disposing);
		}
	}
} // namespace
