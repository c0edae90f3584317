/*
 * XmlComputerState keeps one TMComputerState and converts it to and from an XML string with
 * XmlSerializer, through Write and Read. The serializable classes below hold event, application
 * and version state, and each Set method copies the given values into its fields.
 */
using System;
using System.Xml.Serialization;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// An Xml Computer State
    /// </summary>
    public class XmlComputerState : Drabetro.ProductLib.XmlStringBase
    {
        /// <summary>
        /// Read assigns a new deserialized instance here, so any reference to the previous object
        /// held elsewhere stops reflecting this state.
        /// </summary>
        internal TMComputerState TMComputerState;

        internal XmlComputerState()
        {
            TMComputerState  = new TMComputerState();
        }

        public override string Write()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TMComputerState));
            System.IO.StringWriter sw = new System.IO.StringWriter();
			serializer.Serialize(sw, TMComputerState);
            sw.Close();
            // Closing a StringWriter keeps its buffer, so ToString after Close still returns the
            // serialized text.
            return sw.ToString();
        }


        public override void Read(string text)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TMComputerState));
            System.IO.StringReader sw = new System.IO.StringReader(text);
			// If the XML is malformed, Deserialize throws before this assignment, so the previous
			// state is kept.
			TMComputerState = (TMComputerState)serializer.Deserialize(sw);
            sw.Close();
        }

    }   // end XmlComputerState class

    /// <summary>
    /// The Task Merlin Event State
    /// </summary>
    [Serializable]
    public class TMEventState
    {
        public int ActorID;
        public int ComputerID;
        /// <summary>
        /// Null means no time has been recorded.
        /// </summary>
        public DateTime? Time = null;

        public void Set(int actorID, int computerID, DateTime? time)
        {
            this.ActorID = actorID;
            this.ComputerID = computerID;
            this.Time = time;
        }
    }

    /// <summary>
    /// The Task Merlin Application State
    /// </summary>
    [Serializable]
    public class TMApplicationState
    {
        public ApplicationID ID;
        public TMApplicationVersion Version = new TMApplicationVersion();
        public int Edition;
        public int Count;
		public long Acquired;
        public DateTime? Time = null;

        public void Set(DBCptApplication application, DateTime? time)
        {
            ID = application.ID;
            // The existing Version object is updated in place, component by component, rather than
            // replaced.
            Version.Set(application.Version.Major, application.Version.Minor, application.Version.Build, application.Version.Revision);
            Edition = application.Edition;
            Count = application.LicenseCount;
			Acquired = application.LicenseAcquired;
            Time = time;
        }
    }

    /// <summary>
    /// The Task Merlin Application Version
    /// </summary>
    [Serializable]
    public class TMApplicationVersion
    {
        /// <summary>
        /// All four components start at -1, and Version rejects negative parts. Calling Get before
        /// Set therefore throws ArgumentOutOfRangeException.
        /// </summary>
        public int Major = -1;
        public int Minor = -1;
        public int Build = -1;
        public int Revision = -1;

        public void Set(int major, int minor, int build, int revision)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }
        public Version Get()
        {
            return new Version(Major, Minor, Build, Revision);
        }

    }
}//end namespace
