/*
 * Context subclass for a DatabaseCptLayer that only passes the layer to its base.
 */
namespace Drabetro.TaskMerlin
{
	internal class DatabaseCptLayerHandler : DatabaseCptContext
	{
		internal DatabaseCptLayerHandler(DatabaseCptLayer layer)
			: base(layer)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
