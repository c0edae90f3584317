/*
 * Gives database contexts typed access to their layer and component by casting the values held by
 * the base CptContext; construction and disposal defer to the base.
 */
namespace Drabetro.TaskMerlin
{
	internal abstract class DatabaseCptContext : CptContext
	{
		internal new DatabaseCptLayer Layer { get {return (DatabaseCptLayer) base.Layer;} }
		internal new DatabaseCpt Cpt { get { return (DatabaseCpt) base.Cpt; } }

		internal DatabaseCptContext( DatabaseCptLayer layer ) : base( layer )
		{} 

		protected override void Dispose( bool disposing ){ base.Dispose( disposing ); }
	}
}
