using System;
using System.Runtime.CompilerServices;

namespace Drabetro.TaskMerlin
{

#region CptRichTextBoxEx
public abstract class CptRichTextBoxEx : CptControl
{
    public Riverview.RichTextBoxEx RTB;

    protected CptLayer _Layer;           // This is our linked layer - where our cpts reside
    protected Cpt _Cpt;                  // This is our cpt of interest

    #region Constructor, Init, Cleanup and Destroy
    internal CptRichTextBoxEx(CptLayer layer, Riverview.RichTextBoxEx rtb)
    {
        _Layer = layer;
        _Cpt = null;
        RTB = rtb;
    }
    #endregion

    #region Protected methods (and required overrides)   (internal)
    protected override void Dispose(Boolean disposing)
    {
        // Don't need to do anything since the memory allocated
        // was not created by us, so we don't delete it...

        if (disposing)
        {
            // The rich text box is not released here, because this class did not create it.
            _Cpt = null;
            _Layer = null;
        }
        base.Dispose(disposing);
    }

    protected abstract void Clear();
    protected abstract void Set();
    #endregion

    #region Properties (read only)
    public CptLayer Layer { get { return _Layer; } }
    public Cpt Cpt { get { return _Cpt; } }
    #endregion

    #region Events (mixed, no public)
    protected void Notify(CptEventHandler handler, Cpt cpt)
    {
        if (handler != null) handler(this, new CptEventArgs(cpt));
    }

    internal event CptEventHandler BeforeCptAttached;
    internal event CptEventHandler AfterCptAttached;

    // Overrides cpt (clear or load cpt)
    protected void AttachCpt(Cpt cpt)
    {
        // Before handlers still see the previous cpt through the Cpt property; After handlers see
        // the new one.
        Notify(BeforeCptAttached, cpt);

        _Cpt = cpt;
        // A null cpt clears the control and any other cpt loads it, so subclasses implement both
        // Clear and Set.
        if (cpt == null) Clear(); else Set();

        Notify(AfterCptAttached, cpt);
    }
    #endregion
}
#endregion
}
