using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Cpts.Actor;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
     public class DBComputerRowData
    {
        private DBComputerRow DBRow;

        private XmlComputerState Settings;
        public DBComputerSettings TMComputer;

        /// <summary>
        /// Settings are read from the row as soon as the wrapper exists, so TMComputer reflects
        /// stored values from the start.
        /// </summary>
        internal DBComputerRowData(DBComputerRow row)
        {
            DBRow = row;

            Settings = new XmlComputerState();
            TMComputer = new DBComputerSettings(Settings.TMComputerState);

            Read();  // read from db. to the object.
        }

        internal string RawData
        {
            get { return DBRow.DSRow.Data; }
            set { DBRow.DSRow.Data = value; }
        }

        internal void Read()
        {
            try
            {
                if (DBRow.DSRow == null) return;  // just to be safe

                // try to read the data.
                Settings.Read(DBRow.DSRow.Data);
            }
            // if malformed data, save the defauts and try again, abandon the program if we fail a second time.
            catch { Write(); Settings.Read(DBRow.DSRow.Data); }

            // tell the object the updated state.
            TMComputer.Settings = Settings.TMComputerState;
        }
        internal void Write()
        {
            DBRow.DSRow.Data = Settings.Write();
        }
    }
}
