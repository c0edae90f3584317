using System.Xml;
using System.IO;
using System.Xml.Serialization;
using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Item field settings stored as an xml string.
    /// </summary>
    public class XmlItemFieldSettings : XmlStringBase
    {
        /// <summary>
        /// Item field settings from TaskMerlin.
        /// </summary>
        internal TMItemFieldSettings TMItemFieldSettings;

        /// <summary>
        /// Constructs the object with new item field settings.
        /// </summary>
        internal XmlItemFieldSettings()
            : base()
        {
            // Starting with a fresh settings object means Write works even if Read was never
            // called.
            TMItemFieldSettings = new TMItemFieldSettings();
        }

        /// <summary>
        /// Write out ourself as a string for storage.
        /// </summary>
        /// <returns>The XML encoded form.</returns>
        public override string Write()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TMItemFieldSettings));
            StringWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, TMItemFieldSettings);
            textWriter.Close();
            // ToString still works after Close on a StringWriter, so the text is read after the
            // writer is closed.
            return textWriter.ToString();
        }

        /// <summary>
        /// Set myself from the given xml string
        /// </summary>
        /// <param name="text">The string to set ourself from.</param>
        public override void Read(string text)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TMItemFieldSettings));
            StringReader textReader = new StringReader(text);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Ignoring the DTD and clearing the resolver stops the reader from fetching external
            // entities or expanding DTD content in stored text.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(textReader, readerSettings))
                TMItemFieldSettings = (TMItemFieldSettings)serializer.Deserialize(xmlReader);
            textReader.Close();
        }
    }
}
