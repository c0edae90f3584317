/*
 * Represents one actor row as a Cpt, with per-actor settings and per-actor runtime state, each
 * loaded through its own handler from the ActorSetting table when the Cpt is built. Settings drive
 * the default owner, assignee and contact lookups, which fall back to the login actor, and State
 * drives the computed login state. The View* and Columns properties go straight to the
 * ActorSetting table, and every write is stamped with the safe login and host Cpt IDs. Layer,
 * Parent and DBRow cast the base class's untyped members to the actor types.
 */
using System;

using Drabetro.TaskMerlin.Utils;

using Drabetro.TaskMerlin.Filters;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// TaskMerlin Cpt for an actor.
    /// </summary>
    public class ActorCpt : DBCpt
    {
        /// The handlers are instantiated here
        private UserSettingsHandler UserSettingsHandler;

        /// XML file of current actor state
        private UserStateHandler UserStateHandler;

        /// <summary>
        /// Both handlers are built on the same ActorSetting table and keyed by the row's ActorID.
        /// Each is initialized and then read at once, so Settings and State are populated by the
        /// time the constructor returns.
        /// </summary>
        internal ActorCpt(ActorCptLayer layer, ActorCpt parentCpt,
                          DBActorRow dbRow)
            : base(layer, parentCpt, dbRow)
        {
            /// Set up user profile handler
            UserSettingsHandler = new UserSettingsHandler(layer.DBLayers.Database.Tables.ActorSetting, dbRow.DSRow.ActorID);
            // Initialize is called before ReadSettings below, which reads through this handler.
            UserSettingsHandler.Initialize();

            /// Load it up
            ReadSettings();

            /// Set up user state handler (runtime member for the app)
            UserStateHandler = new UserStateHandler(layer.DBLayers.Database.Tables.ActorSetting, dbRow.DSRow.ActorID);
            UserStateHandler.Initialize();

            /// Load it up
            ReadState();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handlers are only dropped here; nothing in this method terminates them.
                UserSettingsHandler = null;
                UserStateHandler = null;
            }
            base.Dispose(disposing);
        }
        protected override void OnThrowCptRowException(string message)
        {
            throw new ActorCptRowException(this, message);
        }

        /// <summary>
        /// Both handlers were given dbRow's ActorID at construction; this passes them this Cpt's
        /// current ID instead.
        /// </summary>
        internal void PropagateActorID()
        {
            UserSettingsHandler.UpdateActorID(this.ID);
            UserStateHandler.UpdateActorID(this.ID);
        }


        /// ============================== Settings handling
        public UserSettings Settings
        {
            get
            {
                // Returns the object held by the settings handler's XmlFile. DefaultOwnedByCpt and
                // the two lookups after it change this object in place.
                return UserSettingsHandler.XmlFile.UserSettings;
            }
        }
        public void ReadSettings()
        {
            UserSettingsHandler.Read(this.Layer.DBLayers.SafeLoginCptID, this.Layer.DBLayers.SafeHostCptID);
        }
        public void WriteSettings()
        {
            UserSettingsHandler.Write(this.Layer.DBLayers.SafeLoginCptID, this.Layer.DBLayers.SafeHostCptID);
        }
        public string ReadXMLSettings()
        {
            // Serializes the in-memory settings through XmlFile.Write; it does not query the
            // database.
            string xmlSettings = UserSettingsHandler.XmlFile.Write();
            return xmlSettings;
        }
        public void WriteXMLSettings(string xmlSettings)
        {
            // The string is stored in the table first and only then parsed into the in-memory
            // settings, so if SetActorOptions throws, Settings keep their old values.
            Layer.ActorSettingTable.SetActorOptions(this.ID, xmlSettings, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            UserSettingsHandler.XmlFile.Read(xmlSettings);
        }

        public TMUserState State
        {
            get
            {
                return UserStateHandler.XmlFile.TMUserState;
            }
        }
        internal void ReadState()
        {
            UserStateHandler.Read(Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
        }
        internal void WriteState()
        {
            UserStateHandler.Write(Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
        }


        /// ---------------------------- DatabaseCpt overloads

        /// For safety, use casting to get these members to the proper types
        public ActorCptLayer Layer
        {
            get
            {
                return (ActorCptLayer)_Layer;
            }
        }
        public ActorCpt Parent
        {
            get
            {
                return (ActorCpt)_Parent;
            }
        }
        /// ------------------- Simplified property access

        /// Permission.  Might be the root.
        public PermissionCpt PermissionCpt
        {
            get
            {
                // A PermissionID with no matching Cpt yields the permission layer's Root rather
                // than null.
                PermissionCpt cpt = Layer.DBLayers.Permission.FindCptByID(DBRow.PermissionID);
                if (cpt == null)
                {
                    cpt = Layer.DBLayers.Permission.Root;
                }
                return cpt;
            }
        }
        /// --------------- convenience PropertySheet Invariants


        /// The Search filter
        public FilterCpt SearchCpt
        {
            get
            {
                FilterCpt filterCpt = Layer.DBLayers.Filter.InvariantCpts.SearchCpt;

                return filterCpt;
            }
        }
        public ActorCpt DefaultOwnedByCpt
        {
            get
            {
                // A stored ID of -1 means "use the login actor", and it is returned without a
                // lookup.
                if (Settings.DefaultOwnedByID == -1)
                {
                    return Layer.DBLayers.LoginCpt;
                }
                ActorCpt ownedBy = Layer.FindCptByID(Settings.DefaultOwnedByID);
                // An ID that is not found, or one below 2, is replaced by -1 and the login actor
                // is used. For example, DefaultOwnedByID = 1 finds actor 1, fails the test, is
                // reset to -1 and returns LoginCpt. The reset changes only the in-memory Settings,
                // because nothing here calls WriteSettings.
                if (ownedBy == null || ownedBy.ID < 2)   // they can be predefined
                {
                    Settings.DefaultOwnedByID = -1;
                    ownedBy = Layer.DBLayers.LoginCpt;
                }
                return ownedBy;

            }
        }
        public ActorCpt DefaultAssignedToCpt
        {
            get
            {
                if (Settings.DefaultAssignedToID == -1)
                {
                    return Layer.DBLayers.LoginCpt;
                }
                ActorCpt assignedTo = Layer.FindCptByID(Settings.DefaultAssignedToID);
                // Same rule as DefaultOwnedByCpt: a missing ID or an ID below 2 resets the setting
                // to -1 and falls back to the login actor.
                if (assignedTo == null || assignedTo.ID < 2)   // they can be predefined
                {
                    Settings.DefaultAssignedToID = -1;
                    assignedTo = Layer.DBLayers.LoginCpt;
                }

                return assignedTo;

            }

        }
        public ActorCpt DefaultContactCpt
        {
            get
            {
                if (Settings.DefaultContactID == -1)
                {
                    return Layer.DBLayers.LoginCpt;
                }
                ActorCpt contact = Layer.FindCptByID(Settings.DefaultContactID);
                // Same fallback rule as the two lookups above, applied to DefaultContactID.
                if (contact == null || contact.ID < 2)
                {
                    Settings.DefaultContactID = -1;
                    contact = Layer.DBLayers.LoginCpt;
                }
                return contact;

            }
        }

        /// ------------------- Miscellaneous
        public bool IsPredefined
        {
            get
            {
                return Layer.DBTable.IsPredefinedActor(this.ID);
            }
        }

        public DBActorRow DBRow
        {
            get
            {
                return (DBActorRow)_DBRow;
            }
        }
        protected override bool IsShown
        {
            get
            {
                // An actor whose parent ID equals its own ID, which is the self-parented root that
                // RowFilter describes, is not shown.
                return !(ID == Parent.ID);
            }
        }
        public override string RowFilter
        {
            get
            {
                // the parent of root must be itself
                if (ID == 1)
                {
                    // Because actor 1 is its own parent, "ParentActorID = 1" alone would list it
                    // as its own child, so the extra clause excludes it. For any other ID, such as
                    // 5, the filter is just "ParentActorID = 5".
                    return "ParentActorID = " + ID.ToString() + " AND ActorID <> ParentActorID";
                }
                else
                {
                    return "ParentActorID = " + ID.ToString();
                }
            }
        }


        /// ---------------- Useful database writes
        /// 
        public string Columns
        {
            get
            {
                return Layer.ActorSettingTable.GetActorColumns(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorColumns(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }

        public string ViewOfFilters
        {
            // ListTree builds a tree string of only those filters that pass IsUserEditableCpt.
            // That string is passed with this actor's ID so the stored filter view is read against
            // it.
            get
            {
                /// Only filters that are user editable
                string editableFilter = Layer.DBLayers.Filter.ListTree(false, new CptBoolMethod(Filters.Utils.IsUserEditableCpt));


                /// Make sure to edit out disallowed filters
                return Layer.ActorSettingTable.GetActorFilters(this.ID, editableFilter);
            }
            set
            {
                // The setter stores value as given; only the getter consults the editable-filter
                // list.
                Layer.ActorSettingTable.SetActorFilters(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }

        public string ViewOfItemTypes
        {
            get
            {
                return Layer.ActorSettingTable.GetActorViewOfItemTypes(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorViewOfItemTypes(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }
        public string ViewOfStatuses
        {
            get
            {
                return Layer.ActorSettingTable.GetActorViewOfStatuses(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorViewOfStatuses(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }
        public string ViewOfPriorities
        {
            get
            {
                return Layer.ActorSettingTable.GetActorViewOfPriorities(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorViewOfPriorities(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }
        public string ViewOfImpacts
        {
            get
            {
                return Layer.ActorSettingTable.GetActorViewOfImpacts(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorViewOfImpacts(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }
        public string ViewOfContexts
        {
            get
            {
                return Layer.ActorSettingTable.GetActorViewOfContexts(this.ID);
            }
            set
            {
                Layer.ActorSettingTable.SetActorViewOfContexts(ID, value, Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);
            }
        }

        /// ----------------------- Business
        public DateTime ReminderSnoozeDefault
        {
            get
            {
                // Adds SnoozePeriod of SnoozeUnits to the current local time. For example, a
                // period of 10 gives a time 10 of those units after now.
                return Time.AddUnits(DateTime.Now, Settings.Reminders.SnoozePeriod, Settings.Reminders.SnoozeUnits);
            }
        }

        public string GenerateDBPassword(string password)
        {
            // The result depends on this actor's ID as well as the password.
            return ActorPasswordUtils.GenerateDBPassword(this.ID, password);
        }
        public string GeneratePCKey(string dbPassword)
        {
            return ActorPasswordUtils.GeneratePCKey(this.ID, dbPassword);
        }

        #region --------Login and Keepalive methods
        public void RefreshActorSettings()
        {
            /// Refresh the Actor gloabl settings
            DBActorSettingRow row = Layer.ActorSettingTable.FindDBRow(ID, "Options");
            if (row == null)
            {
                return;
            }
            // Test checks the row against the database using the login and host IDs, and sets OK
            // and State accordingly.
            row.Test(Layer.DBLayers.SafeLoginCptID, Layer.DBLayers.SafeHostCptID);

            if (row.OK)
            {
                return;
            }
            // Only a Stale row is reloaded: it is marked OK, its pending operation is reset, and
            // then ReadSettings re-reads the settings. Any other non-OK state leaves everything
            // unchanged.
            if (row.State == DBRowState.Stale)
            {
                row.MakeOK();
                row.ResetOperation();
                ReadSettings();
            }

        }
        DateTime KeepAliveInstant
        {
            get
            {
                /// Compute a time for the boundary
                DateTime dt = DateTime.Now.AddDays(-1.0);
                return dt;
            }
        }
        public ComputerLoginState LoginState
        {
            get
            {
                // The login state is derived from three timestamps in State: Login, Logout and
                // Refresh.
                TMEventState loginState = State.Login;
                TMEventState logoutState = State.Logout;
                TMEventState keepaliveState = State.Refresh;

                // A missing login time or a missing refresh time means logged out, whatever the
                // logout time is.
                if (!loginState.Time.HasValue)
                {
                    /// No time for login
                    return ComputerLoginState.LoggedOut;
                }
                if (!keepaliveState.Time.HasValue)
                {
                    return ComputerLoginState.LoggedOut;
                }
                if (!logoutState.Time.HasValue)
                {
                    // With no logout recorded, only the keep-alive age matters. For example, at
                    // 10:00 a refresh from 08:00 the previous day falls before the 10:00 boundary,
                    // so the state is LoggedInStale.
                    if (keepaliveState.Time.Value < KeepAliveInstant)
                    {
                        return ComputerLoginState.LoggedInStale;
                    }
                    return ComputerLoginState.LoggedIn;
                }

                /// If we logged off, then login is invalid
                if (logoutState.Time.Value >= loginState.Time.Value)
                {
                    return ComputerLoginState.LoggedOut;
                }
                if (keepaliveState.Time.Value < KeepAliveInstant)
                {
                    return ComputerLoginState.LoggedInStale;
                }
                return ComputerLoginState.LoggedIn;
            }
        }
        #endregion
    }
}
