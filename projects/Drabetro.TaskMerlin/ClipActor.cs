/*
 * A serializable flat copy of an actor row's fields. Its generic ClipDB accessors ID, ParentID and
 * Name read and write ActorID, ParentActorID and ShortName respectively.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    [DoNotObfuscate]
    public class ClipActor : ClipDB
    {
        public int ActorID;
        public int ParentActorID;
        public string ShortName;
        public string LongName;
        public string EMailAddress;
        public int PermissionID;
        public string Password;
        public string Tag;  // used by public profile to send the NickName through to the 3rd party application
        public bool Enabled;
        public int ImageID;
        public int AccountType;
        public int Flags;
        public int ActorIDStamp;
        public int ComputerIDStamp;
        public DateTime DateStamp;

        /// Generic accessors (ClipDB)
        public override System.Int32 ID
        {
            get
            {
                return ActorID;
            }
            set
            {
                ActorID = value;
            }
        }
        public override System.Int32 ParentID
        {
            get
            {
                return ParentActorID;
            }
            set
            {
                ParentActorID = value;
            }
        }
        public override String Name
        {
            get
            {
                return ShortName;
            }
            set
            {
                ShortName = value;
            }
        }

        /// <summary>
        /// A new clip is an enabled actor with ActorID 0, placed under parent actor 1 with
        /// permission 1 and with both ID stamps set to 1. AccountType and Flags are given fixed
        /// values, and the string fields start empty rather than null.
        /// </summary>
        public ClipActor()
        {
            ActorID = 0;
            ParentActorID = 1;
            ShortName = String.Empty;
            LongName = String.Empty;
            EMailAddress = String.Empty;
            Password = String.Empty;
            Tag = String.Empty;
            Enabled = true;
            AccountType = 3;
            PermissionID = 1;
            ImageID = 0;
            Flags = 7;
            ActorIDStamp = 1;
            ComputerIDStamp = 1;
            // DateStamp comes from the local clock (DateTime.Now) at the moment the clip is
            // constructed.
            DateStamp = DateTime.Now;
        }
    }
}
