/*
 * Wraps a tool strip button that follows an item context. When the context brings a Cpt into
 * context, the wrapper stores it and calls Set; when the Cpt is decontextualizing, it drops it and
 * calls Clear. The context handlers are attached in Initialize and removed in Terminate, so each
 * Initialize needs a matching Terminate.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    using Riverview;

    // *******************************************************
    public class
    ItemCptToolStripButton : CptToolStripButton
    // ******************************************************
    {
        /// <summary>
        /// Typed as CptContext, although the constructor only accepts an ItemCptContext.
        /// </summary>
        protected CptContext _View;
        /// <summary>
        /// Casts the stored Cpt to ItemCpt; it is null while no Cpt is in context.
        /// </summary>
        protected ItemCpt Cpt { get { return (ItemCpt)_Cpt; } }
        protected DBCptLayer Layer { get { return (DBCptLayer)_Layer; } }
        protected CptContext View { get { return _View; } }

        public
        ItemCptToolStripButton(ItemCptContext view, DBCptLayer layer, ToolStripButton button)
        :   base(layer, button)
        {
            _View = view;
        }

        // **************************************************
        public override void
        Initialize()
        // **************************************************
        {
            // The base class is initialized before the context events are subscribed.
            base.Initialize();
            LoadEventHandlers();
        }

        // **************************************************
        public override void
        Terminate()
        // **************************************************
        {
            // Unsubscribes first, reversing the order used in Initialize.
            UnloadEventHandlers();
            base.Terminate();
        }

        // **************************************************
        protected override void
        Dispose(bool disposing)
        // **************************************************
        {
            // Dispose only calls the base; the context handlers are removed by Terminate, not
            // here.
            base.Dispose(disposing);
        }

        // **************************************************
        private void
        LoadEventHandlers()
        // **************************************************
        {
            View.CptContextualized += new CptEventHandler(View_CptContextualized);
            View.CptDecontextualizing += new CptEventHandler(View_CptDecontextualizing);
        }

        // **************************************************
        private void
        UnloadEventHandlers()
        // **************************************************
        {
            View.CptContextualized -= new CptEventHandler(View_CptContextualized);
            View.CptDecontextualizing -= new CptEventHandler(View_CptDecontextualizing);
        }

        // **************************************************
        private void
        View_CptContextualized(object sender, CptEventArgs e)
        // **************************************************
        {
            // The Cpt is stored before Set runs, so Set sees the new Cpt in _Cpt.
            _Cpt = e.Cpt;
            Set();
        }

        // **************************************************
        private void
        View_CptDecontextualizing(object sender, CptEventArgs e)
        // **************************************************
        {
            // The Cpt is cleared before Clear runs, so the Cpt property reads null during Clear.
            _Cpt = null;
            Clear();
        }
    } // ItemCptToolStripButton
}
