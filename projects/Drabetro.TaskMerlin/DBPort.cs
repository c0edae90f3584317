/*
 * Base for a database port that owns one OLE DB connection, created empty in the constructor and
 * disposed once on explicit disposal; subclasses decide how Connect and Disconnect open and close
 * it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin 
{
  public abstract class DBPort 
  {
    public bool UsesRDS;
    public bool IsRemote;

    protected OleDbConnection _Connection;
    public OleDbConnection Connection 
    { 
      get { return _Connection; }
    }

    public string Filename = string.Empty;
    public bool IsSharedMode = true;

    public DBPort() 
    {
      _Connection = new OleDbConnection();
    }

    ~DBPort() 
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

    protected virtual void Dispose(bool disposing) 
    {
      if (IsDisposed) 
      {
        return;
      }

      if (disposing) 
      {
        _Connection.Dispose();
        _Connection = null;
      }

      IsDisposed = true;
    }

    public abstract bool Connect();
    public abstract void Disconnect();

    /// <summary>
    /// Counts as connected only while the connection object exists and reports Open, so this is
    /// false after Dispose, which sets the connection to null.
    /// </summary>
    public virtual bool IsConnected
    { get { return Connection != null && Connection.State == System.Data.ConnectionState.Open; } }
  }
 }
