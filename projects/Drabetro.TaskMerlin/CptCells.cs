using System;

namespace Drabetro.TaskMerlin
{
  /// <summary>
  /// Base holding a Cpt and its owning InvariantCpts. Disposing clears both, so Cell returns
  /// null afterwards.
  /// </summary>
  public abstract class CptCells : IDisposable
  {
    #region Fields
    protected InvariantCpts _Field;
    protected Cpt _Cpt;
    #endregion

    public Cpt Cell
    {
      get { return _Cpt; }
    }
   
    internal CptCells(InvariantCpts fieldCpts, Cpt cpt)
    {
      _Field = fieldCpts;
      _Cpt = cpt;
    }

    /// <summary>
    /// Reached only when Dispose was not called. Passing false keeps the finalizer away from
    /// managed fields.
    /// </summary>
    ~CptCells()
    {
      // Do not re-create Dispose clean-up code here.
      Dispose(false);
    }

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
        _Cpt = null;
        _Field = null;
      }

      // Dispose of any unmanaged resources not wrapped in safe handles.
      isDisposed = true;
    }
    #endregion
  }
}
