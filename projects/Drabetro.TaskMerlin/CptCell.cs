/*
 * Base for a cell that exposes one property of a component, described by a PropertyInfo, together
 * with its field component; subclasses supply the value through ObjectValue and can narrow
 * readability and writability.
 */
using System;
using System.Reflection;
using Drabetro.TaskMerlin.Cpts;

namespace Drabetro.TaskMerlin
{
  public abstract class CptCell : IDisposable 
  {
    protected FieldCpt _FieldCpt;
    protected Cpt _Cpt;
    protected PropertyInfo Info;

    internal CptCell(FieldCpt fieldCpt, PropertyInfo info, Cpt cpt) 
    { 
      _FieldCpt = fieldCpt; 
      Info = info;
      _Cpt = cpt;
    }

    ~CptCell() 
    {
      Dispose(false);
    }

    private bool IsDisposed;
    public void Dispose() 
    {
      if (IsDisposed) 
      {
        return;
      }

      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Explicit disposal releases only the component reference; the field component and property
    /// info are kept. The IsDisposed flag makes any repeat call do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing) 
    {
      if (IsDisposed) 
      {
        return;
      }

      if (disposing) 
      {
        _Cpt = null;
      }

      IsDisposed = true;
    }

    public FieldCpt FieldCpt 
    { get { return _FieldCpt; } }

    public Cpt Cpt 
    { get { return _Cpt; } }

    public abstract object ObjectValue { get; set; }

    public virtual bool IsReadable 
    { get { return true; } }

    public virtual bool IsWritable 
    { get { return true; } }

    public bool IsReadOnly 
    { get { return !IsWritable; } }
  }
}
