/*
 * Narrows the base context's layer and component to their item types by casting, so callers get
 * ItemCptLayer and ItemCpt directly.
 */
namespace Drabetro.TaskMerlin
{
    public class ItemCptContext : DBCptContext
    {
        public ItemCptLayer Layer{get{return (ItemCptLayer)base.Layer;}}
        public ItemCpt Cpt{get{return (ItemCpt)base.Cpt;}}

        public ItemCptContext(ItemCptLayer layer)
            : base(layer)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
