/*
 * Computer component context for a host that carries a DBCptApplication. On contextualizing, it
 * stamps the application and the current local time into the computer's settings and writes the
 * row. It then stores the logged-in user count computed by the layer. Decontextualizing resets
 * that count to zero.
 */
using System;
using System.Data.OleDb;

namespace Drabetro.TaskMerlin
{
    public class HostCptContext : ComputerCptContext
    {
        #region Fields

        #region Public

        public DBCptApplication Application;

        #endregion

        #endregion

        #region Constructors

        internal HostCptContext(ComputerCptLayer layer, DBCptApplication application)
            : base(layer)
        {
            Application = application;
        }

        #endregion

        #region Methods

        #region Protected

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnContextualized()
        {
            Cpt.DBRow.Data.TMComputer.Settings.Application.Set(Application, DateTime.Now);
            // Write runs after Set so that the saved row carries the new application and
            // timestamp.
            Cpt.DBRow.Data.Write();
            Layer.DBLayers.Database.NumberOfUsersLoggedIn = Layer.NumberOfUsersLoggedInElsewhere(Cpt);
        }

        protected override void OnDecontextualizing()
        {
            // The count is set to zero directly rather than recomputed from the layer.
            Layer.DBLayers.Database.NumberOfUsersLoggedIn = 0;
        }

        #endregion

        #endregion
    }
}
