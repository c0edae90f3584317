/*
 * Represents an actor row as a component whose settings and view preferences are stored in the
 * database. The constructor creates a settings handler for the row's ActorID, initializes it and
 * loads it, so Settings can be used once construction ends. Settings are saved or loaded through
 * the layer's dia, exported as XML, or replaced from XML by first storing it through Layer.ang and
 * then parsing it. Column, sorting, filter, grouping, layout and width strings are read and
 * written through Layer.ang, keyed by this actor's ID.
 */
using System;

using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	//
	// ActorCpt
	//

    internal class ActorCpt : Drabetro.TaskMerlin.VG
    {
        UserSettingsHandler UserSettingsHandler;

		//
		// Ctor, dtor
		//

        internal ActorCpt(hi layer, ActorCpt parentCpt, DSDatabase.ActorRow row) : base(layer, parentCpt, new RW(layer.RI, row))
        {
			// LoadSettings relies on this handler, so the handler must be created and initialized
			// before the call below.
			UserSettingsHandler = new UserSettingsHandler(layer.DBLayers.Database.Tables.ActorSetting, row.ActorID);
			UserSettingsHandler.Initialize();
			
			LoadSettings();
        }


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// After Dispose(true) the handler is null, so Settings, LoadSettings, SaveSettings
				// and both SettingsAsXML overloads must not be called.
				UserSettingsHandler = null;
			}
			base.Dispose (disposing);
		}

		//
		// Settings properties
		//

		internal UserSettings Settings {get{return UserSettingsHandler.XmlFile.UserSettings;}}

		internal void LoadSettings()
		{
			UserSettingsHandler.Read(Layer.DBLayers.dia);
		}

		internal void SaveSettings() 
		{
			UserSettingsHandler.Write(Layer.DBLayers.dia);
		}

		internal string SettingsAsXML()
		{
			return UserSettingsHandler.XmlFile.Write();
		}

		internal void SettingsAsXML(string xml)
		{
			// The XML is stored first and only then parsed into the in-memory settings.
			Layer.ang.KS(ID,xml, Layer.DBLayers.dia);
			UserSettingsHandler.XmlFile.Read(xml);
		}

		//
		// Properties
		//

		internal hi Layer {get{return (hi)this.aic;}}
        internal ActorCpt Parent {get{return (ActorCpt)this.aid;}}

        internal Dq Permission
        {
            get
            {
                Dq e = Layer.DBLayers.Permission.dH(this.Row.PermissionID);
                // An unknown PermissionID falls back to the Sz entry instead of returning the
                // failed lookup.
                if (e == null)
                {
                    e = Layer.DBLayers.Permission.Sz;
                }
                return e;
            }
        }

        internal RW Row {get{return (RW)this.aiw;}}

        internal override string RowFilter
		{
			get 
			{
				// Example: ID 1 gives 'ParentActorID = 1 AND ActorID <> ParentActorID', which
				// excludes a row that is its own parent, while ID 5 gives 'ParentActorID = 5'.
				if (ID == 1)
					return "ParentActorID = " + ID.ToString()+" AND ActorID <> ParentActorID";
				else
					return "ParentActorID = " + ID.ToString();
			}
		}

        internal string Columns
        {
            get
            {
                return Layer.ang.bkj(this.ID);
            }
            set
            {
                Layer.ang.cZ(this.ID, value, Layer.DBLayers.dia);
            }
        }

        internal string Sorting
        {
            get
            {
                return Layer.ang.Ng(this.ID);
            }
            set
            {
                Layer.ang.DC(this.ID, value, Layer.DBLayers.dia);
            }
        }

        internal string Filter
        {
            get
            {
                return Layer.ang.bkk(this.ID);
            }
            set
            {
                Layer.ang.WT(this.ID, value, Layer.DBLayers.dia);
            }
        }

        internal string Grouping
		{
			get
			{
				return Layer.ang.bkl(this.ID);

			}
			set
			{
				Layer.ang.bkm(this.ID, value, Layer.DBLayers.dia);
			}
		}

        internal string Layout
		{
			get
			{
				return Layer.ang.bkn(this.ID);
			}
			set
			{
				Layer.ang.bko(this.ID, value, Layer.DBLayers.dia);
			}
		}

        internal string ColumnWidths
		{
			get
			{
				return Layer.ang.bkp(this.ID);
			}
			set
			{
				Layer.ang.bkq(this.ID, value, Layer.DBLayers.dia);
			}
		}

        internal DateTime SnoozeUntil
        {
            get
            {
                // Recomputed from the current time on every read, using the reminder snooze period
                // and units.
                return Time.CW(System.DateTime.Now, Settings.Reminders.SnoozePeriod, Settings.Reminders.SnoozeUnits);
            }
        }

        internal string ToUserValue(string value)
        {
            return hn.aqs(this.ID, value);
        }

        internal string FromUserValue(string value)
        {
            return hn.aqt(this.ID, value);
        }
    }
}
