/*
 * Defines a life cycle for handlers of option files tied to a database (Initialize, then Read and
 * Write, then Terminate) and one handler that keeps custom images in an XML file next to the
 * database. Read and Write do nothing until Initialize has run, and after Terminate until
 * Initialize runs again.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Drabetro.TaskMerlin
{
    [DoNotObfuscate]
    public abstract class FileOptionHandler
    {
        /// <summary>
        /// True between a successful Initialize and Terminate.
        /// </summary>
        public abstract bool IsInitialized { get; }

        public abstract bool Initialize(string filename);
        public abstract void Terminate();

        public abstract void Read();
        public abstract void Write();

    } //*** END class FileOptionHandler

    public class TMImagesHandler : FileOptionHandler
    {
        XmlImages _XmlFile;
        public XmlImages XmlFile
        {
            get
            {
                if (_XmlFile == null) return null;

                return _XmlFile;
            }
        }

        public TMImagesHandler()
        {
        }

        public override bool IsInitialized
        {
            get
            {
                if (_XmlFile == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Replaces any earlier XmlImages with a new one for the file and always returns true;
        /// nothing is read until Read.
        /// </summary>
        public override bool Initialize(string filename)
        {
            _XmlFile = new XmlImages(filename);

            return true;
        }

        public override void Terminate()
        {
            // Dropping the reference makes IsInitialized false again.
            if (this._XmlFile != null)
                _XmlFile = null;
        }

        public override void Read()
        {
            if (this._XmlFile == null) return;

            // A missing file is not an error; the images object stays as constructed.
            if (File.Exists(_XmlFile.Filename))
                _XmlFile.Read();
        }

        public override void Write()
        {
            try
            {
                if (this._XmlFile == null) return;

                _XmlFile.Write();
            }
            catch (Exception xx)
            {
                // Write failures are reported to the user and swallowed, so callers cannot tell
                // that the save failed.
                MessageBox.Show("Unable to write custom images file at this time: " + xx.Message);
            }
        }

        internal static string GetFilename(string dbPath)
        {
            // Appends the extension to the full database path, so tasks.db gives
            // tasks.db.TMImages.
            return dbPath + ".TMImages";
        }

    }

}
