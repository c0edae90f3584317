namespace Drabetro.TaskMerlin.Cpts.Actor {
    /// <summary>Convenience interface to the writing permission collection in an actor</summary>
    public class Permission {
        /// <summary>Is this field writable to the current actor?</summary>
        public static bool IsFieldWritable(ActorCpt actorCpt, ItemFieldCpt fieldCpt) {
            // A null actorCpt throws a NullReferenceException here, before the permission check
            // runs.
            PermissionCpt pCpt = actorCpt.PermissionCpt;
            // Missing permission settings are treated as an error, not as read-only. The user's
            // name goes into the message.
            if (pCpt == null)
                throw new System.Exception("Invalid permission settings found for user \"" + actorCpt.Name + "\"");
            // Whether the field is writable is decided entirely by the actor's permission
            // component.
            return pCpt.CanEditField(fieldCpt);
        }
    } // class
} // namespace
