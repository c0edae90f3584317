/*
 * Keeps the database-wide settings as an XmlDBSettings object, which Initialize creates and
 * Terminate discards. Read loads that object from the Setting table's database options, first
 * storing the current settings when the stored string is empty. Write serializes the object and
 * stores it with the given stamps. Until Initialize runs, both Read and Write do nothing.
 */
using System;

using Drabetro.TaskMerlin.Utils;

using System.Windows.Forms;
namespace Drabetro.TaskMerlin
{
    internal class TMDBSettingsHandler : DBOptionHandler
    {
        /// Reads/writes the database settings into the dbase
        private DBSettingTable DBSettingTable;

        /// The Xml file handler

        #region XmlFile property

        private XmlDBSettings _XmlFile = null;

        internal XmlDBSettings XmlFile
        {
            get
            {
                if (_XmlFile == null)
                {
                    return null;
                }
                return _XmlFile;
            }
        }

        #endregion

        internal TMDBSettingsHandler(DBSettingTable dbSettingTable)
        {
            DBSettingTable = dbSettingTable;
        }
        internal override bool IsInitialized
        {
            get
            {
                return !(_XmlFile == null);
            }
        }
        /// <summary>
        /// Returns false and keeps the existing object when the handler is already initialized, so
        /// calling Initialize twice does not replace the settings.
        /// </summary>
        internal override bool Initialize()
        {
            if (_XmlFile != null)
            {
                return false;
            }
            _XmlFile = new XmlDBSettings();
            return true;
        }

        /// Removes the settings by removing the XMLFile
        internal override void Terminate()
        {
            if (_XmlFile != null)
            {
                _XmlFile.TMDBSettings = null;
                _XmlFile = null;
            }
        }
        internal override void Read(int actorIDStamp, int computerIDStamp)
        {
            if (_XmlFile == null)
            {
                return;
            }

            string optionsXMLString = DBSettingTable.GetDbOptions();
            // An empty stored string is first filled by writing the current in-memory settings,
            // which after a fresh Initialize are a new XmlDBSettings. The string is then fetched
            // again before parsing.
            if (optionsXMLString == string.Empty)
            {
                /// Initialize it
                Write(actorIDStamp, computerIDStamp);
                optionsXMLString = DBSettingTable.GetDbOptions();
            }
            _XmlFile.Read(optionsXMLString);
            return;
        }
        internal override void Write(int actorIDStamp, int computerIDStamp)
        {
            if (_XmlFile == null)
            {
                return;
            }
            try
            {
                string newXMLSettings = _XmlFile.Write();
                DBSettingTable.SetDbOptions(newXMLSettings, actorIDStamp, computerIDStamp);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to write database settings at this time: " + ex.Message);
            }
            return;
        }
    }
}
