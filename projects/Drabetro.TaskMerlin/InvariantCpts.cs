using System;
using System.Diagnostics.CodeAnalysis;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Base for types bound to a CptLayer. Disposing drops the layer reference, so Layer returns null
  /// afterwards.
  /// </summary>
  public abstract class InvariantCpts : IDisposable
  {
    #region Fields
    protected CptLayer _Layer;
    #endregion

    #region Ctr's and Dtr's
    [SuppressMessage("Microsoft.Usage","CA2214:DoNotCallOverridableMethodsInConstructors")]
    internal InvariantCpts(CptLayer layer)
    {
      _Layer = layer;
    }

    /// <summary>
    /// Runs only when Dispose was never called, because Dispose suppresses finalization. It passes
    /// false so no managed references are touched.
    /// </summary>
    ~InvariantCpts()
    {
      // Do not re-create Dispose clean-up code here.
      Dispose(false);
    }
    #endregion

    #region Properties
    public CptLayer Layer
    {
      get { return _Layer; }
    }
    #endregion

    #region Implementation of IDisposable
    bool isDisposed = false;
    public void Dispose()
    {
      if (isDisposed)
        return;

      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (isDisposed)
        return;

      if (disposing) // called via myClass.Dispose(). 
      {
        // Dispose of all managed resources.
        // Set all reference variables to null.
        _Layer = null;
      }

      // Dispose of any unmanaged resources not wrapped in safe handles.
      isDisposed = true;
    }
    #endregion
  }
}
