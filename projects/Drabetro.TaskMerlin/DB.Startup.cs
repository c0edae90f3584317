/*
 * Checks the version stored in the database against the running assembly's version at startup.
 * When the database is older, it walks the schema and data forward one step at a time.
 * EnsureDatabaseVersion compares the two versions and refuses databases written by a newer build
 * or too old to upgrade. Otherwise it asks the user through the cache's message handler, backs the
 * database up, and only then calls UpgradeDatabase. UpgradeDatabase is a chain of version-guarded
 * blocks: each runs its SQL, stamps the next intermediate version and hands that Version on, so
 * the following blocks fire in turn before the application's own version is stamped last. Any
 * refusal or failure is raised as an Exception for the caller to handle.
 */
using System;
using System.Text.RegularExpressions;

using System.Windows.Forms;
using System.Drawing;



namespace Drabetro.TaskMerlin
{
    
	/// <summary>
	/// Holds only static members, so nothing is instantiated and no state is kept between calls.
	/// </summary>
	internal class DatabaseVersionChecker
	{
		#region Static Methods
		
		/// <summary>
		/// Returns quietly when database and application agree on Major.Minor.Build; otherwise it
		/// throws or upgrades. Cache supplies the message handler, the version lookup, the backup
		/// and the SQL execution used by the upgrade.
		/// </summary>
		internal static void EnsureDatabaseVersion(DocDB Cache)
		{
			MsgHandler Msg = Cache.MsgHandler;
			
			// Version of the running assembly with all four components; the checks below use it in
			// two different ways.
			Version ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			String AV = ApplicationVersion.Major.ToString() + "." + ApplicationVersion.Minor.ToString() + "." + ApplicationVersion.Build.ToString();
			
			Version DatabaseVersion = Cache.Tables.Information.Utils.GetDatabaseVersion();
			// A missing stamp stops startup rather than being treated as a new or empty database.
			if (DatabaseVersion == null) { throw new Exception("The database version could not be found"); }
			
			String [] T = DatabaseVersion.ToString().Split(".".ToCharArray());
			String DV = T[0] + "." + T[1] + "." + T[2];
			
			if (DV == AV) { return; }
			
			String Msg1;
			
			if (ApplicationVersion < DatabaseVersion)
			{
				Msg1 = "The database cannot be opened because it has been written by a more recent version of TaskMerlin (" + DatabaseVersion.ToString() + ")";
				// The user sees the longer explanation first; the exception that follows carries
				// only the first sentence.
				Msg.StartupMessageBox(
					Msg1 + ".\n\nIf you have reinstalled Version " + ApplicationVersion.ToString() + ", you will need to restore to a recent backup in your Windows Documents folder. A backup was automatically created when you upgraded to Version " + DatabaseVersion.ToString() + ".",
					"Unable To Open Database",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				throw new Exception(Msg1);
			}
			
			// Databases at major version 0 or at 1.0.x are refused, while 1.1.0 and later go on to
			// the prompt. UpgradeDatabase repeats these bounds itself.
			Boolean AllowUpgrade = true;
			
			if (DatabaseVersion.Major == 0) { AllowUpgrade = false; }
			
			if (DatabaseVersion.Major == 1)
			{
				if (DatabaseVersion.Minor == 0) { AllowUpgrade = false; }
			}
			
			if (AllowUpgrade == false) { throw new Exception("The database cannot be upgraded (V" + DatabaseVersion.ToString() + ")"); }
			
			String Msg2 = "The database requires upgrading (from V" + DatabaseVersion.ToString() + " to V" + ApplicationVersion.ToString() + ").";
			
			// The licence sentence is added only when the major number rises, as from 3.2.0 to
			// 4.1.0, not from 4.0.0 to 4.1.0.
			if (DatabaseVersion.Major < ApplicationVersion.Major)
			{
				Msg2 += " If you would like to upgrade your database and are a licensed user, please see http://www.upgrades.example/upgrade.aspx for details on obtaining a Version " + ApplicationVersion.Major.ToString() + " license key.";
			}
			
			// After the upgrade, an older installation sharing this database would hit the
			// newer-database refusal above, which is why the prompt warns about other computers.
			Msg2 += "\n\nImportant Note: If TaskMerlin is installed on other computers connecting to this database, they must also be upgraded to TaskMerlin V" + ApplicationVersion.ToString() + ".";
			Msg2 += "\n\nDo you wish to upgrade the database now?";
			
			DialogResult DR = Msg.StartupMessageBox(Msg2, "Database Upgrade", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			
			// Declining leaves the database untouched and stops startup through this exception.
			if (DR == DialogResult.No) { throw new Exception("The database needs to be upgraded to be compatible with this version of TaskMerlin."); }
			
			Msg.StartupInformation("Upgrading database...");
			
			// The backup is taken before any SQL runs, so a failed upgrade still leaves a copy of
			// the pre-upgrade database.
			Cache.BackupDatabase();
			
			UpgradeDatabase(Cache, ApplicationVersion, DatabaseVersion);
			
			Msg.StartupInformation("Upgraded database...");
		}
		
		private static void UpgradeDatabase(DocDB Cache, Version NewVersion, Version OldVersion)
		{
			try
			{
				MsgHandler Msg = Cache.MsgHandler;
				
				// Only major versions 1 to 4 have steps; anything else stops before any SQL runs.
				if (OldVersion.Major < 1 || OldVersion.Major > 4) { throw new Exception("Unable to upgrade database: " + OldVersion.ToString()); }
				
				Boolean DataChanged = false;
				// Set while passing the 1.3.1 step and read in the 2.1 step below, so it carries a
				// decision across steps within this single call. A database that starts at 1.4 or
				// later never sets it.
				Boolean ClearCache2 = false;
				
				if (OldVersion.Major == 1)
				{
					if (OldVersion.Minor == 0) { throw new Exception("Unable to upgrade database: " + OldVersion.ToString()); }

					if (OldVersion.Minor == 1) { OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.2.0.0"); }
					
					if (OldVersion.Minor == 2)
					{
						if (OldVersion.Build == 0)
						{
							// Columns added NOT NULL here and throughout are filled by an UPDATE
							// straight after, giving existing rows a value. This one receives a
							// copy of SeverityID before SeverityID is dropped.
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN ImpactID INTEGER NOT NULL");
							
							try
							{
								Cache.ExecuteSQL("UPDATE Document SET ImpactID = SeverityID");
								
								// The index drop may fail without effect, so a database lacking
								// that index still reaches the column drop.
								try { Cache.ExecuteSQL("DROP Index SeverityID ON Document"); } catch {}
								
								Cache.ExecuteSQL("ALTER TABLE Document DROP COLUMN SeverityID");
							}
							catch (Exception Err)
							{
								// If anything fails after ImpactID was added, the new column is
								// removed again (ignoring errors in doing so) and the original
								// exception is rethrown, so the step ends with SeverityID still in
								// place.
								try { Cache.ExecuteSQL("ALTER TABLE Document DROP COLUMN ImpactID"); } catch {}
                                throw Err;
							}
							
							// Rewriting saved filters is best effort. Per-row save errors are
							// swallowed inside the loop, and any other error abandons the whole
							// rewrite without stopping the upgrade.
							try
							{
								// Filter rows are loaded into Cache.DSDatabase.Filter for the loop
								// below and unloaded afterwards.
								Cache.Tables.Filter.LoadData();
								
								// The matches ignore case, so "severity" also becomes "Impact".
								// Severity is renamed in all four text fields, while File and FAQ
								// are renamed only in Query and Template. For example, "SeverityID
								// = 2 AND FileID = 1" becomes "ImpactID = 2 AND FolderID = 1".
								Regex r_Severity = new Regex("Severity", RegexOptions.IgnoreCase);
								Regex r_File = new Regex("File", RegexOptions.IgnoreCase);
                                Regex r_FAQ = new Regex("FAQ", RegexOptions.IgnoreCase);
                                
								foreach (DB.DSDatabase.FilterRow R in Cache.DSDatabase.Filter)
								{
									R.Query = r_Severity.Replace(R.Query, "Impact");
									R.Template = r_Severity.Replace(R.Template, "Impact");
									R.SortBy = r_Severity.Replace(R.SortBy, "Impact");
									R.SortByTemplate = r_Severity.Replace(R.SortByTemplate, "Impact");
																		
									R.Query = r_File.Replace(R.Query, "Folder");
									R.Template = r_File.Replace(R.Template, "Folder");

                                    R.Query = r_FAQ.Replace(R.Query, "Question");
                                    R.Template = r_FAQ.Replace(R.Template, "Question");

									try 
									{
										// Each edited row is written back through a DBFilterRow
										// wrapper; a row that fails to save is skipped and the
										// loop goes on.
										DBFilterRow DBRow = new DBFilterRow(Cache.Tables.Filter, R);
                                        DBRow.Modify(1, 1);
									} 
									catch {}
								}
								
								Cache.Tables.Filter.UnloadData();
							} 
							catch {}
							
							// Stamped even if the filter rewrite above failed, so that rewrite is
							// not attempted again.
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.2.1.0");
						}
						
						if (OldVersion.Build == 1)
						{
							// The three unit columns are shifted by 3 wherever they hold a value,
							// so 1 becomes 4 and NULL stays NULL.
							Cache.ExecuteSQL("UPDATE Document SET TimeEstimatedUnits = TimeEstimatedUnits + 3 WHERE TimeEstimatedUnits IS NOT NULL");
							Cache.ExecuteSQL("UPDATE Document SET TimeSpentUnits = TimeSpentUnits + 3 WHERE TimeSpentUnits IS NOT NULL");
							Cache.ExecuteSQL("UPDATE Document SET TimeRemainingUnits = TimeRemainingUnits + 3 WHERE TimeRemainingUnits IS NOT NULL");
							
							Cache.ExecuteSQL("ALTER TABLE Attribute ADD COLUMN Flags INTEGER NOT NULL");
							Cache.ExecuteSQL("UPDATE Attribute SET Flags = 0");
							
							// New Event table keyed by an auto-numbered EventID.
							String SQL = "CREATE TABLE Event (EventID COUNTER NOT NULL, EventTypeID INTEGER NOT NULL, OwnedByID INTEGER NOT NULL, DocumentID INTEGER NOT NULL, EventDate DATETIME, Flags INTEGER NOT NULL, CONSTRAINT PKeyId PRIMARY KEY(EventID), UNIQUE(EventID))";
							
							Cache.ExecuteSQL(SQL);
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.3.0.0");
						}
					}
					
					if (OldVersion.Minor == 3)
					{
						if (OldVersion.Build == 0)
						{
							// DateStamp is added to every table and set to the current time for
							// existing rows, and Attribute loses its Category column. The
							// validation call after these statements runs only once all the new
							// columns exist.
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN DateStamp DATETIME NOT NULL");						Cache.ExecuteSQL("UPDATE Actor SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE ActorSetting ADD COLUMN DateStamp DATETIME NOT NULL");				Cache.ExecuteSQL("UPDATE ActorSetting SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Attribute DROP COLUMN Category");
							Cache.ExecuteSQL("ALTER TABLE Attribute ADD COLUMN DateStamp DATETIME NOT NULL");					Cache.ExecuteSQL("UPDATE Attribute SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN DateStamp DATETIME NOT NULL");					Cache.ExecuteSQL("UPDATE Document SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Event ADD COLUMN DateStamp DATETIME NOT NULL");						Cache.ExecuteSQL("UPDATE Event SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Filter ADD COLUMN DateStamp DATETIME NOT NULL");						Cache.ExecuteSQL("UPDATE Filter SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Information ADD COLUMN DateStamp DATETIME NOT NULL");					Cache.ExecuteSQL("UPDATE Information SET DateStamp = NOW()");
							Cache.ExecuteSQL("ALTER TABLE Setting ADD COLUMN DateStamp DATETIME NOT NULL");			    	Cache.ExecuteSQL("UPDATE Setting SET DateStamp = NOW()");
							
							DBValidateUtils.UpgradeDatabase(Cache);
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.3.1.0");
						}
						
						if (OldVersion.Build == 1)
						{
							// This step runs no SQL; it only sets the flag, which is acted on when
							// the 2.1 step rebuilds the item table.
							ClearCache2 = true;
						
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.4.0.0");
						}
					}
					
					if (OldVersion.Minor == 4)
					{
						if (OldVersion.Build == 0)
						{
							// Actor gains ParentActorID 1 and an empty EMailAddress. Actor and
							// Filter image numbers are shifted by fixed offsets of 4 and 5.
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN ParentActorID INTEGER NOT NULL");   					Cache.ExecuteSQL("UPDATE Actor SET ParentActorID = 1");
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN EMailAddress TEXT(50) NOT NULL");						Cache.ExecuteSQL("UPDATE Actor SET EMailAddress = ''");
							Cache.ExecuteSQL("UPDATE Actor SET ImageID = ImageID + 4");
							
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = ImageID + 5");
							
							// Every Document first gets empty Data. Documents whose StatusID names
							// an Attribute with Flags 4 then get a serialized settings text with
							// DateCompleted set to now.
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN Data MEMO NOT NULL");					            Cache.ExecuteSQL("UPDATE Document SET Data = ''");
							XmlItemSettings Setting = new XmlItemSettings(); Setting.ItemSettings.DateCompleted = DateTime.Now;
							String S = Setting.Write();
							// The serialized text has XmlItemSettings renamed to
							// XmlDocumentSettings, and its single quotes are doubled so it fits
							// inside the SQL string literal.
							S = S.Replace("XmlItemSettings", "XmlDocumentSettings");
							String S2 = "UPDATE Document SET Data = '" + S.Replace("'", "''") + "' WHERE StatusID IN (SELECT AttributeID FROM Attribute WHERE Flags = 4)";
							Cache.ExecuteSQL(S2);
							
							// Filters with editor types 3 and 5 get fixed image numbers.
							S2 = "UPDATE Filter SET ImageID = 15 WHERE EditorType = 3";
							Cache.ExecuteSQL(S2);

							S2 = "UPDATE Filter SET ImageID = 18 WHERE EditorType = 5";
							Cache.ExecuteSQL(S2);
							
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.4.1.0");
						}
						
						if (OldVersion.Build == 1)
						{
							// Folds the three Actor Boolean columns into Flags bits before
							// dropping them, so the UPDATEs must come before the drops. The first
							// statement sets Flags to 1 outright where CanOwnBy is true, and the
							// next two add 2 and 4. For example, an actor with CanOwnBy and
							// CanLogon but not CanAssignTo ends with 1 + 4 = 5. AccountType starts
							// at 3 and becomes 1 for actors that could log on.
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN ActorIDStamp INTEGER NOT NULL");						Cache.ExecuteSQL("UPDATE Actor SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN AccountType INTEGER NOT NULL");							Cache.ExecuteSQL("UPDATE Actor SET AccountType = 3");
							Cache.ExecuteSQL("UPDATE Actor SET AccountType = 1 WHERE CanLogon = TRUE");
							Cache.ExecuteSQL("UPDATE Actor SET Flags = 1 WHERE CanOwnBy = TRUE");
							Cache.ExecuteSQL("UPDATE Actor SET Flags = Flags + 2 WHERE CanAssignTo = TRUE");
							Cache.ExecuteSQL("UPDATE Actor SET Flags = Flags + 4 WHERE CanLogon = TRUE");
							Cache.ExecuteSQL("ALTER TABLE Actor DROP COLUMN CanLogon");
							Cache.ExecuteSQL("ALTER TABLE Actor DROP COLUMN CanOwnBy");
							Cache.ExecuteSQL("ALTER TABLE Actor DROP COLUMN CanAssignTo");
							
							// Password is dropped and re-added as an empty MEMO, so existing
							// password values are gone before ResetActorPasswords runs.
							Cache.ExecuteSQL("ALTER TABLE Actor DROP COLUMN [Password]");
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN [Password] MEMO NOT NULL");								Cache.ExecuteSQL("UPDATE Actor SET [Password] = ''");
							
							DBValidateUtils.ResetActorPasswords(Cache);
							
							// ActorIDStamp, set to 1, is added to every other table to match Actor
							// above.
							Cache.ExecuteSQL("ALTER TABLE ActorSetting ADD COLUMN ActorIDStamp INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE ActorSetting SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Attribute ADD COLUMN ActorIDStamp INTEGER NOT NULL");						Cache.ExecuteSQL("UPDATE Attribute SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN ActorIDStamp INTEGER NOT NULL");						Cache.ExecuteSQL("UPDATE Document SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Event ADD COLUMN ActorIDStamp INTEGER NOT NULL");							Cache.ExecuteSQL("UPDATE Event SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Filter ADD COLUMN ActorIDStamp INTEGER NOT NULL");						Cache.ExecuteSQL("UPDATE Filter SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Information ADD COLUMN ActorIDStamp INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE Information SET ActorIDStamp = 1");
							Cache.ExecuteSQL("ALTER TABLE Setting ADD COLUMN ActorIDStamp INTEGER NOT NULL");						Cache.ExecuteSQL("UPDATE Setting SET ActorIDStamp = 1");
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.5.0.0");
						}
					}
					
					// Permission Support
					
					if (OldVersion.Minor == 5)
					{
						if (OldVersion.Build == 0)
						{
							// Every actor is pointed at PermissionID 1, the first of the two rows
							// seeded below; both seeded rows have parent 1.
							Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN PermissionID INTEGER NOT NULL");                     Cache.ExecuteSQL("UPDATE Actor SET PermissionID = 1");
							
							String SQL = "CREATE TABLE Permission (PermissionID COUNTER NOT NULL, ParentPermissionID INTEGER NOT NULL, [Name] TEXT(255) NOT NULL, Data MEMO NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL, CONSTRAINT PKeyId PRIMARY KEY(PermissionID), UNIQUE(PermissionID))";
							Cache.ExecuteSQL(SQL);
							
							SQL = "INSERT INTO Permission (PermissionID, ParentPermissionID, [Name], Data, ActorIDStamp, DateStamp) VALUES (1, 1, 'Desktop', '', 1, NOW())";
							Cache.ExecuteSQL(SQL);
							SQL = "INSERT INTO Permission (PermissionID, ParentPermissionID, [Name], Data, ActorIDStamp, DateStamp) VALUES (2, 1, '[All]', '', 1, NOW())";
							Cache.ExecuteSQL(SQL);
							
							DBValidateUtils.RewriteFilterTemplates(Cache);
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.6.0.0");
						}
					}
					
					if (OldVersion.Minor == 6)
					{
						if (OldVersion.Build == 0)
						{
							// Progress and the time columns become DOUBLE. OwnerDocument is copied
							// into IsOwnerDocument before being dropped. Every document gets
							// ContextID 500000 before the context attributes are inserted.
							Cache.ExecuteSQL("ALTER TABLE Document ALTER COLUMN Progress DOUBLE");
							Cache.ExecuteSQL("ALTER TABLE Document ALTER COLUMN TimeEstimated DOUBLE");
							Cache.ExecuteSQL("ALTER TABLE Document ALTER COLUMN TimeSpent DOUBLE");
							Cache.ExecuteSQL("ALTER TABLE Document ALTER COLUMN TimeRemaining DOUBLE");
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN IsOwnerDocument YESNO NOT NULL");                 Cache.ExecuteSQL("UPDATE Document SET IsOwnerDocument = OwnerDocument");
							Cache.ExecuteSQL("ALTER TABLE Document DROP COLUMN OwnerDocument");
							Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN ContextID INTEGER NOT NULL");                     Cache.ExecuteSQL("UPDATE Document SET ContextID = 500000");
							DBValidateUtils.InsertContextAttributes(Cache);
							
							Cache.ExecuteSQL("UPDATE Actor SET ImageID = 0 WHERE ImageID = 4");
							
							// Filter images are shifted by 55 first, and the remaps that follow
							// match the shifted values, so their order matters. For example, an
							// old 4 becomes 59 and then 0, and an old 6 becomes 61 and then 83.
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = ImageID + 55");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 0 WHERE ImageID = 59");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 83 WHERE ImageID = 61");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 80 WHERE ImageID = 62");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 81 WHERE ImageID = 63");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 132 WHERE ImageID = 64");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 104 WHERE ImageID = 65");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 166 WHERE ImageID = 67");
							Cache.ExecuteSQL("UPDATE Filter SET ImageID = 86 WHERE ImageID = 68");
							
							// Each Attribute group, chosen by ParentAttributeID, is shifted by its
							// own offset, then chosen shifted values are remapped. In group 100,
							// an old 4 becomes 74 and then 0, and an old 48 becomes 118 and then
							// 41.
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = ImageID + 70 WHERE ParentAttributeID = 100");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 0 WHERE ImageID = 74 AND ParentAttributeID = 100");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 41 WHERE ImageID = 118 AND ParentAttributeID = 100");
							
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = ImageID + 123 WHERE ParentAttributeID = 200");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 0 WHERE ImageID = 127 AND ParentAttributeID = 200");
							
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = ImageID + 160 WHERE ParentAttributeID = 300");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 0 WHERE ImageID = 164 AND ParentAttributeID = 300");
							
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = ImageID + 166 WHERE ParentAttributeID = 400");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 0 WHERE ImageID = 170 AND ParentAttributeID = 400");
							
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = ImageID + 173 WHERE ParentAttributeID = 500");
							Cache.ExecuteSQL("UPDATE Attribute SET ImageID = 0 WHERE ImageID = 177 AND ParentAttributeID = 500");
							
							// Failures in these two calls are ignored, and the step still stamps
							// 1.6.1.0.
							try { Cache.ExecuteSQL("UPDATE Attribute SET Flags = 2 WHERE AttributeID = 100015"); } catch {}
							
							try { DBValidateUtils.RewriteFilterQueries(Cache); } catch {}
							
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("1.6.1.0");
						}
						
						if (OldVersion.Build == 1)
						{
							// 1.6.1 needs no changes and moves straight to 2.0.0.0.
							OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("2.0.0.0");
						}
					}
				}
				
				if (OldVersion.Major == 2)
				{
					if (OldVersion.Minor == 0)
					{
						// The three cost columns are nullable, so no fill UPDATE follows them.
						Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN PlannedValue INTEGER NULL");
						Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN ActualCost INTEGER NULL");
						Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN EarnedValue INTEGER NULL");

						try 
						{
							// The template settings rewrite is best effort; a failure here does
							// not stop the step.
							DBValidateUtils.RewriteFilterTemplateSettings(Cache);
						} 
						catch {}								
						
						// Computer table seeded with row 1, the value every ComputerIDStamp column
						// below is set to.
						String SQL = "CREATE TABLE Computer (ComputerID COUNTER NOT NULL, ParentComputerID INTEGER NOT NULL, [Name] MEMO NOT NULL, Address MEMO NOT NULL, Data MEMO NOT NULL, Flags INTEGER NOT NULL, ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL, CONSTRAINT PKeyId PRIMARY KEY(ComputerID), UNIQUE(ComputerID))";
						Cache.ExecuteSQL(SQL);
						SQL = "INSERT INTO Computer (ComputerID, ParentComputerID, [Name], Address, Data, Flags, ComputerIDStamp, ActorIDStamp, DateStamp) VALUES (1, 1, 'Desktop', '', '', 0, 1, 1, NOW())";
						Cache.ExecuteSQL(SQL);
						
						Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN ComputerIDStamp INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE Actor SET ComputerIDStamp = 1");
						// ActorSetting rows with a negative ActorID are deleted in this step.
						Cache.ExecuteSQL("ALTER TABLE ActorSetting ADD COLUMN ComputerIDStamp INTEGER NOT NULL");			Cache.ExecuteSQL("UPDATE ActorSetting SET ComputerIDStamp = 1");  Cache.ExecuteSQL("DELETE FROM ActorSetting WHERE ActorID < 0");
						Cache.ExecuteSQL("ALTER TABLE Attribute ADD COLUMN ComputerIDStamp INTEGER NOT NULL");				Cache.ExecuteSQL("UPDATE Attribute SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Document ADD COLUMN ComputerIDStamp INTEGER NOT NULL");				Cache.ExecuteSQL("UPDATE Document SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Event ADD COLUMN ComputerIDStamp INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE Event SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Filter ADD COLUMN ComputerIDStamp INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE Filter SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Information ADD COLUMN ComputerIDStamp INTEGER NOT NULL");			Cache.ExecuteSQL("UPDATE Information SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Permission ADD COLUMN ComputerIDStamp INTEGER NOT NULL");				Cache.ExecuteSQL("UPDATE Permission SET ComputerIDStamp = 1");
						Cache.ExecuteSQL("ALTER TABLE Setting ADD COLUMN ComputerIDStamp INTEGER NOT NULL");				Cache.ExecuteSQL("UPDATE Setting SET ComputerIDStamp = 1");
						
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("2.1.0.0");
					}
					
					if (OldVersion.Minor == 1)
					{
						// Item replaces Document in three stages. The table is created, then
						// filled by copying every Document row with DocumentID kept as ItemID so
						// parent, link and event references still match, and only then is Document
						// dropped.
						String SQL = "CREATE TABLE Item (ItemID COUNTER NOT NULL, ParentItemID INTEGER NOT NULL, ItemTypeID INTEGER NOT NULL, LinkedToItemID INTEGER NOT NULL, Folder YESNO NOT NULL, IsOwnerItem YESNO NOT NULL, DefaultOrder INTEGER NOT NULL, " +
									 "Summary MEMO NOT NULL, Content MEMO NOT NULL, ContentText MEMO NOT NULL, Tag MEMO NOT NULL, ContextID INTEGER NOT NULL, StatusID INTEGER NOT NULL, PriorityID INTEGER NOT NULL, ImpactID INTEGER NOT NULL, OwnedByID INTEGER NOT NULL, AssignedToID INTEGER NOT NULL, " +
									 "DateStart DATETIME, DateEnd DATETIME, DateDue DATETIME, DateNotify DATETIME, " +
									 "Progress DOUBLE NOT NULL, " +
									 "TimeEstimated DOUBLE, TimeEstimatedUnits INTEGER, TimeSpent DOUBLE, TimeSpentUnits INTEGER, TimeRemaining DOUBLE, TimeRemainingUnits INTEGER, PlannedValue DOUBLE, ActualCost DOUBLE, EarnedValue DOUBLE, " +
									 "ForeColor INTEGER NOT NULL, BackColor INTEGER NOT NULL, ChildForeColor INTEGER NOT NULL, ChildBackColor INTEGER NOT NULL, " +
									 "Data MEMO, Flags INTEGER NOT NULL, CreatedByID INTEGER NOT NULL, ModifiedByID INTEGER NOT NULL, DateCreated DATETIME NOT NULL, DateModified DATETIME NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL, ComputerIDStamp INTEGER NOT NULL, " +
							     	 "CONSTRAINT PKeyId PRIMARY KEY(ItemID), UNIQUE(ItemID))";
						Cache.ExecuteSQL(SQL);
						
						SQL = "INSERT INTO Item (ItemID, ParentItemID, ItemTypeID, LinkedToItemID, Folder, IsOwnerItem, DefaultOrder, " +
							  "Summary, Content, ContentText, Tag, ContextID, StatusID, PriorityID, ImpactID, OwnedByID, AssignedToID, " +
							  "DateStart, DateEnd, DateDue, DateNotify, " +
							  "Progress, " +
							  "TimeEstimated, TimeEstimatedUnits, TimeSpent, TimeSpentUnits, TimeRemaining, TimeRemainingUnits, PlannedValue, ActualCost, EarnedValue, " +
							  "ForeColor, BackColor, ChildForeColor, ChildBackColor, " +
							  "Data, Flags, CreatedByID, ModifiedByID, DateCreated, DateModified, ActorIDStamp, DateStamp, ComputerIDStamp) " +
					  		  "SELECT DocumentID, ParentDocumentID, DocumentTypeID, LinkedToDocumentID, Folder, IsOwnerDocument, DefaultOrder, " +
							  "Summary, Content, ContentText, Tag, ContextID, StatusID, PriorityID, ImpactID, OwnedByID, AssignedToID, " +
							  "DateStart, DateEnd, DateDue, DateNotify, " +
							  "Progress, " +
							  "TimeEstimated, TimeEstimatedUnits, TimeSpent, TimeSpentUnits, TimeRemaining, TimeRemainingUnits, PlannedValue, ActualCost, EarnedValue, " +
							  "ForeColor, BackColor, ChildForeColor, ChildBackColor, " +
							  "Data, Flags, CreatedByID, ModifiedByID, DateCreated, DateModified, ActorIDStamp, DateStamp, ComputerIDStamp " +
							  "FROM Document";
						Cache.ExecuteSQL(SQL);
						
						Cache.ExecuteSQL("DROP TABLE Document");
						
						// Data starts nullable; NULLs are replaced with empty text before the
						// column is made NOT NULL.
						Cache.ExecuteSQL("UPDATE Item SET Data = '' WHERE Data IS NULL");
						Cache.ExecuteSQL("ALTER TABLE Item ALTER COLUMN Data MEMO NOT NULL");
						
						// Item images are compressed only for databases that passed through the
						// 1.3.1 step in this same call.
						if (ClearCache2) { DBValidateUtils.CompressItemImages(Cache); }
						
						DBValidateUtils.UpgradeItemSettings(Cache);
						
						// Event's DocumentID is copied into the new ItemID column before being
						// dropped, keeping events linked to the copied Item rows.
						Cache.ExecuteSQL("ALTER TABLE Event ADD COLUMN ItemID INTEGER NOT NULL");					Cache.ExecuteSQL("UPDATE Event SET ItemID = DocumentID");
						Cache.ExecuteSQL("ALTER TABLE Event DROP COLUMN DocumentID");
						
						// Name-like text columns across several tables are widened to MEMO in this
						// step.
						Cache.ExecuteSQL("ALTER TABLE Actor ALTER COLUMN ShortName MEMO NOT NULL");
						Cache.ExecuteSQL("ALTER TABLE Actor ALTER COLUMN LongName MEMO NOT NULL");
						Cache.ExecuteSQL("ALTER TABLE Actor ALTER COLUMN EMailAddress MEMO NOT NULL");
						
						DBValidateUtils.RenameActorSettings(Cache);
						DBValidateUtils.RenameSettingData(Cache);
						
						Cache.ExecuteSQL("ALTER TABLE Attribute ALTER COLUMN [Name] MEMO NOT NULL");
						
						// Adds the Calendar attribute using enum values, so the stored numbers
						// follow those enum definitions.
						SQL = "INSERT INTO `Attribute` (`AttributeID`, `ParentAttributeID`, `Name`, `ImageID`, `DefaultOrder`, `Flags`, `ActorIDStamp`, `DateStamp`, `ComputerIDStamp`) VALUES (";
						SQL += ((int) Attributes.ItemType.CalendarInbox) + ", " + ((int) Attributes.Meta.ParentBase) + ", 'Calendar', " + ((int) Drabetro.TaskMerlin.Images.Index.Library.Calendar31) + ", 0, " + ((int) DBAttributeRow.FlagFields.Folder) + ", 1, NOW(), 1)";
						Cache.ExecuteSQL(SQL);
						
						Cache.ExecuteSQL("ALTER TABLE Permission ALTER COLUMN [Name] MEMO NOT NULL");
						
						DBValidateUtils.RenameDocumentInPermissions(Cache);

						Cache.ExecuteSQL("ALTER TABLE Information ALTER COLUMN [Description] MEMO NOT NULL");
						
						DBValidateUtils.RenameDocumentToItemInFilters(Cache);
						
						// Adds a Calendar folder item; ItemID is omitted so the COUNTER column
						// assigns it. The item sits under and links to item 1, is owned by 1 and
						// assigned to 2, and has DefaultOrder 2. Its colours are black on white
						// stored as ARGB integers, and its dates and time fields are NULL.
						SQL = "INSERT INTO Item (ParentItemID, ItemTypeID, LinkedToItemID, Folder, IsOwnerItem, DefaultOrder, " +
							  "Summary, Content, ContentText, Tag, ContextID, StatusID, PriorityID, ImpactID, OwnedByID, AssignedToID, " +
							  "DateStart, DateEnd, DateDue, DateNotify, " +
							  "Progress, " +
							  "TimeEstimated, TimeEstimatedUnits, TimeSpent, TimeSpentUnits, TimeRemaining, TimeRemainingUnits, PlannedValue, ActualCost, EarnedValue, " +
							  "ForeColor, BackColor, ChildForeColor, ChildBackColor, " +
							  "Data, Flags, CreatedByID, ModifiedByID, DateCreated, DateModified, ActorIDStamp, DateStamp, ComputerIDStamp) VALUES (1, ";
						SQL += ((int) Attributes.ItemType.CalendarInbox) + ", 1, TRUE, TRUE, 2, 'Calendar', '', '', '', ";
						SQL += ((int) Attributes.Context.None) + ", " + ((int) Attributes.StatusType.None) + ", " + ((int) Attributes.Priority.None) + ", " + ((int) Attributes.Impact.None) + ", 1, 2, NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, ";
						SQL += Color.Black.ToArgb() + ", " + Color.White.ToArgb() + ", " + Color.Black.ToArgb() + ", " + Color.White.ToArgb() + ", '', ";
						SQL += ((int) DBItemRow.FlagFields.None) + ", 1, 1, NOW(), NOW(), 1, NOW(), 1)";
						Cache.ExecuteSQL(SQL);

						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("2.2.0.0");
					}
					
					if (OldVersion.Minor == 2)
					{
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("3.0.0.0");
						Cache.CompactDatabase();
					}
				}
				
				if (OldVersion.Major == 3)
				{
					if (OldVersion.Minor == 0)
					{
						// 3.0 has no changes of its own.
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("3.1.0.0");
					}
					
					if (OldVersion.Minor == 1)
					{
						// Every item gets ContactID 2, and items whose Summary is exactly 'Inbox'
						// become owner items.
						Cache.ExecuteSQL("ALTER TABLE Item ADD COLUMN ContactID INTEGER NOT NULL"); Cache.ExecuteSQL("UPDATE Item SET ContactID = 2");
						Cache.ExecuteSQL("UPDATE Item SET IsOwnerItem = TRUE WHERE Summary = 'Inbox'");
						
						// Actors with ID 2 or above have 4 added to Flags. Later, the Desktop,
						// Projects and Project attributes have the OwnerItem flag value added.
						Cache.ExecuteSQL("UPDATE Actor SET Flags = Flags + 4 WHERE ActorID >= 2");
						Cache.ExecuteSQL("ALTER TABLE Actor ADD COLUMN Tag MEMO NOT NULL"); Cache.ExecuteSQL("UPDATE Actor SET Tag = ''");
						
						Cache.ExecuteSQL("ALTER TABLE Attribute ADD COLUMN Tag MEMO NOT NULL"); Cache.ExecuteSQL("UPDATE Attribute SET Tag = ''");
						Cache.ExecuteSQL("UPDATE Attribute SET Flags = Flags + " + ((int) DBAttributeRow.FlagFields.OwnerItem) + " WHERE AttributeID IN (" + ((int) Attributes.ItemType.Desktop) + "," + ((int) Attributes.ItemType.Projects) + "," + ((int) Attributes.ItemType.Project) + ")");
						
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("3.2.0.0");
					}
					
					if (OldVersion.Minor == 2)
					{
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("4.0.0.0");
					}
				}
				
				if (OldVersion.Major == 4)
				{
					if (OldVersion.Minor == 0)
					{
						// Computer is dropped and recreated with the same definition and single
						// seed row, so whatever rows it held are replaced by row 1.
						String SQL = "DROP TABLE Computer";
						Cache.ExecuteSQL(SQL);
						SQL = "CREATE TABLE Computer (ComputerID COUNTER NOT NULL, ParentComputerID INTEGER NOT NULL, [Name] MEMO NOT NULL, Address MEMO NOT NULL, Data MEMO NOT NULL, Flags INTEGER NOT NULL, ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL, CONSTRAINT PKeyId PRIMARY KEY(ComputerID), UNIQUE(ComputerID))";
						Cache.ExecuteSQL(SQL);
						SQL = "INSERT INTO Computer (ComputerID, ParentComputerID, [Name], Address, Data, Flags, ComputerIDStamp, ActorIDStamp, DateStamp) VALUES (1, 1, 'Desktop', '', '', 0, 1, 1, NOW())";
						Cache.ExecuteSQL(SQL);
						
						OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionWithFullStamp("4.1.0.0");
					}
				}
				
				OldVersion = Cache.Tables.Information.Utils.SetDatabaseVersionFromVersion(NewVersion);
				
				// DataChanged decides which success message is shown and whether
				// Cache.RestartRequired is set for the caller.
				if (DataChanged)
				{
					Msg.StartupMessageBox("The database has been upgraded successfully (NOTE: TaskMerlin will be restarted).", "Database Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
					Cache.RestartRequired = true;
				}
				else
				{
					Msg.StartupMessageBox("The database has been upgraded successfully.", "Database Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception Err)
			{
				// Every failure inside, including the version checks above, is rethrown as a plain
				// Exception whose message puts "Could not upgrade the database: " before the
				// original message.
				throw new Exception("Could not upgrade the database: " + Err.Message);
			}
		}
		
		#endregion
	}
}
