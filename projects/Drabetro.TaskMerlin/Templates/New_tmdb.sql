-- The empty TaskMerlin database (Templates/New_tmdb.dat), made by sqlite3 at build time for the
-- SQLite stand-in of stubs/OleDb. Columns and types follow the DB*Table adapters, the typed DataSet
-- and the upgrade steps in DB.Startup.cs; the rows are those start-up and validation look up and
-- do not create: the version, the first computer, permissions and actors, the attribute trees, the
-- root filter and the invariant items. Dates are stored as the text NOW() gives.

CREATE TABLE Information (Version TEXT COLLATE NOCASE NOT NULL PRIMARY KEY, Description TEXT COLLATE NOCASE NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Computer (ComputerID INTEGER PRIMARY KEY AUTOINCREMENT, ParentComputerID INTEGER NOT NULL,
	Name TEXT COLLATE NOCASE NOT NULL, Address TEXT COLLATE NOCASE NOT NULL, Data TEXT COLLATE NOCASE NOT NULL, Flags INTEGER NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Permission (PermissionID INTEGER PRIMARY KEY AUTOINCREMENT, ParentPermissionID INTEGER NOT NULL,
	Name TEXT COLLATE NOCASE NOT NULL, Data TEXT COLLATE NOCASE NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Actor (ActorID INTEGER PRIMARY KEY AUTOINCREMENT, ParentActorID INTEGER NOT NULL,
	ShortName TEXT COLLATE NOCASE NOT NULL, LongName TEXT COLLATE NOCASE NOT NULL, EMailAddress TEXT COLLATE NOCASE NOT NULL,
	Password TEXT COLLATE NOCASE NOT NULL, Tag TEXT COLLATE NOCASE NOT NULL, Enabled BOOLEAN NOT NULL, AccountType INTEGER NOT NULL,
	PermissionID INTEGER NOT NULL, ImageID INTEGER NOT NULL, Flags INTEGER NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE ActorSetting (ActorID INTEGER NOT NULL, Name TEXT COLLATE NOCASE NOT NULL, Data TEXT COLLATE NOCASE NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL, PRIMARY KEY (ActorID, Name));

CREATE TABLE Setting (Name TEXT COLLATE NOCASE NOT NULL PRIMARY KEY, Data TEXT COLLATE NOCASE NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Attribute (AttributeID INTEGER PRIMARY KEY, ParentAttributeID INTEGER NOT NULL, Name TEXT COLLATE NOCASE NOT NULL,
	ImageID INTEGER NOT NULL, Tag TEXT COLLATE NOCASE NOT NULL, DefaultOrder INTEGER NOT NULL, Flags INTEGER NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Filter (FilterID INTEGER PRIMARY KEY AUTOINCREMENT, ParentFilterID INTEGER NOT NULL, Folder BOOLEAN NOT NULL,
	Name TEXT COLLATE NOCASE NOT NULL, Description TEXT COLLATE NOCASE NOT NULL, OwnedByID INTEGER NOT NULL, Query TEXT COLLATE NOCASE NOT NULL,
	DefaultOrder INTEGER NOT NULL, EditorType INTEGER NOT NULL, Parentheses BOOLEAN NOT NULL, Template TEXT COLLATE NOCASE NOT NULL,
	ImageID INTEGER NOT NULL, SortBy TEXT COLLATE NOCASE NOT NULL, SortByTemplate TEXT COLLATE NOCASE NOT NULL, Flags INTEGER NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Event (EventID INTEGER PRIMARY KEY AUTOINCREMENT, EventTypeID INTEGER NOT NULL, OwnedByID INTEGER NOT NULL,
	ItemID INTEGER NOT NULL, EventDate DATETIME, Flags INTEGER NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

CREATE TABLE Item (ItemID INTEGER PRIMARY KEY AUTOINCREMENT, ParentItemID INTEGER NOT NULL, ItemTypeID INTEGER NOT NULL,
	LinkedToItemID INTEGER NOT NULL, Folder BOOLEAN NOT NULL, IsOwnerItem BOOLEAN NOT NULL, DefaultOrder INTEGER NOT NULL,
	Summary TEXT COLLATE NOCASE NOT NULL, Content TEXT COLLATE NOCASE NOT NULL, ContentText TEXT COLLATE NOCASE NOT NULL, Tag TEXT COLLATE NOCASE NOT NULL,
	ContextID INTEGER NOT NULL, StatusID INTEGER NOT NULL, PriorityID INTEGER NOT NULL, ImpactID INTEGER NOT NULL,
	OwnedByID INTEGER NOT NULL, AssignedToID INTEGER NOT NULL, ContactID INTEGER NOT NULL,
	DateStart DATETIME, DateEnd DATETIME, DateDue DATETIME, DateNotify DATETIME, Progress DOUBLE NOT NULL,
	TimeEstimated DOUBLE, TimeEstimatedUnits INTEGER, TimeSpent DOUBLE, TimeSpentUnits INTEGER, TimeRemaining DOUBLE, TimeRemainingUnits INTEGER,
	PlannedValue DOUBLE, ActualCost DOUBLE, EarnedValue DOUBLE,
	ForeColor INTEGER NOT NULL, BackColor INTEGER NOT NULL, ChildForeColor INTEGER NOT NULL, ChildBackColor INTEGER NOT NULL,
	Data TEXT COLLATE NOCASE NOT NULL, Flags INTEGER NOT NULL, CreatedByID INTEGER NOT NULL, ModifiedByID INTEGER NOT NULL,
	DateCreated DATETIME NOT NULL, DateModified DATETIME NOT NULL,
	ComputerIDStamp INTEGER NOT NULL, ActorIDStamp INTEGER NOT NULL, DateStamp DATETIME NOT NULL);

-- The program's version (Directory.Build.props): DatabaseVersionChecker compares the two.
INSERT INTO Information VALUES ('4.1.0.0', '', 1, 1, datetime('now', 'localtime'));

-- Computer 1 stamps every row below (as the 2.0 and 4.0 upgrade steps make it).
INSERT INTO Computer VALUES (1, 1, 'Desktop', '', '', 0, 1, 1, datetime('now', 'localtime'));

-- Permission 1 is the root of the permission tree, 2 the full permission (the 1.5 upgrade step).
INSERT INTO Permission VALUES (1, 1, 'Desktop', '', 1, 1, datetime('now', 'localtime'));
INSERT INTO Permission VALUES (2, 1, '[All]', '', 1, 1, datetime('now', 'localtime'));

-- Actors.Actor: 1 System (the actor root), 2 Blank and 3 Unassigned (ActorCptLayer's invariants),
-- 5 Administrator, the first user. AccountType 1 Administrator, 3 no login (the 1.4.1 upgrade step);
-- Flags 1 can own, 2 can be assigned to, 4 can be a contact (DBActorRow.FlagFields).
INSERT INTO Actor VALUES (1, 1, 'System', 'System', '', '', '', 1, 3, 1, 0, 0, 1, 1, datetime('now', 'localtime'));
INSERT INTO Actor VALUES (2, 1, '', '', '', '', '', 1, 3, 1, 0, 6, 1, 1, datetime('now', 'localtime'));
INSERT INTO Actor VALUES (3, 1, 'Unassigned', 'Unassigned', '', '', '', 1, 3, 1, 0, 6, 1, 1, datetime('now', 'localtime'));
INSERT INTO Actor VALUES (5, 1, 'Administrator', 'Administrator', '', '', '', 1, 1, 2, 0, 7, 1, 1, datetime('now', 'localtime'));

-- The root filter; the core filters (search, reminders, calendar) are added for each user by
-- FilterCptLayer. EditorType 4 is Folder, Flags 4 public.
INSERT INTO Filter VALUES (1, 1, 1, 'Filters', '', 1, '', 0, 4, 0, '', 0, '', '', 4, 1, 1, datetime('now', 'localtime'));

-- Attribute trees (DBValidateUtils, as later upgrade steps leave them): root 1, and the groups
-- 100 Type, 200 Status, 300 Priority, 400 Impact, 500 Context. ImageID is an Images.Index.Library
-- member; Flags 1 system, 2 folder, 4 owner item (Type) or closed (Status).
CREATE TEMP TABLE A (AttributeID INTEGER, ParentAttributeID INTEGER, Name TEXT, ImageID INTEGER, DefaultOrder INTEGER, Flags INTEGER);
INSERT INTO A VALUES
	(1, 1, 'Attribute', 0, 0, 0), (100, 1, 'Type', 0, 0, 0), (200, 1, 'Status', 0, 0, 0),
	(300, 1, 'Priority', 0, 0, 0), (400, 1, 'Impact', 0, 0, 0), (500, 1, 'Context', 0, 0, 0),
	(100002, 100, 'Folder', 79, 0, 2), (100003, 100, 'Project', 80, 0, 6), (100004, 100, 'Information', 83, 0, 0),
	(100005, 100, 'Question', 84, 0, 0), (100006, 100, 'Idea', 85, 0, 0), (100007, 100, 'Development', 86, 0, 0),
	(100008, 100, 'Bug', 87, 0, 0), (100009, 100, 'Enhancement', 88, 0, 0), (100010, 100, 'New Feature', 89, 0, 0),
	(100011, 100, 'Task', 81, 0, 0), (100012, 100, 'Admin Task', 90, 0, 0), (100013, 100, 'Inbox', 74, 0, 7),
	(100014, 100, 'Desktop', 75, 0, 7),
	(100015, 100, 'Projects', 76, 0, 6), (100016, 100, 'Bin', 77, 0, 3), (100017, 100, 'Archives', 78, 0, 3),
	(100018, 100, 'Event', 91, 0, 0), (100019, 100, 'Inventory', 92, 0, 0), (100020, 100, 'Meeting', 93, 0, 0),
	(100021, 100, 'Note', 82, 0, 0), (100022, 100, 'Item', 94, 0, 0), (100023, 100, 'Purchase', 95, 0, 0),
	(100024, 100, 'Sale', 96, 0, 0), (100025, 100, 'Errand', 97, 0, 0), (100026, 100, 'Experiment', 98, 0, 0),
	(100027, 100, 'Reading', 100, 0, 0), (100028, 100, 'Research', 101, 0, 0), (100029, 100, 'Investigation', 102, 0, 0),
	(100030, 100, 'Appointment', 104, 0, 0), (100031, 100, 'Request', 105, 0, 0), (100032, 100, 'Report', 106, 0, 0),
	(100033, 100, 'Analysis', 107, 0, 0), (100034, 100, 'Highlight', 108, 0, 0), (100035, 100, 'Quote', 109, 0, 0),
	(100036, 100, 'Order', 110, 0, 0), (100037, 100, 'Invoice', 111, 0, 0), (100038, 100, 'Receipt', 112, 0, 0),
	(100039, 100, 'Telephone Call', 113, 0, 0), (100040, 100, 'Design', 103, 0, 0), (100041, 100, 'PC Task', 114, 0, 0),
	(100042, 100, 'Lab Task', 99, 0, 0), (100043, 100, 'Specification', 117, 0, 0), (100044, 100, 'E-Mail', 115, 0, 0),
	(100045, 100, 'Test', 116, 0, 0), (100046, 100, 'Person', 41, 0, 0), (100047, 100, 'Calendar', 224, 0, 2),
	(200000, 200, '', 0, 0, 0), (200001, 200, 'Not Started', 128, 0, 0), (200002, 200, 'In Progress', 133, 0, 0),
	(200003, 200, 'Completed', 131, 0, 4), (200004, 200, 'Pending', 134, 0, 0), (200005, 200, 'Deferred', 135, 0, 0),
	(200006, 200, 'Cancelled', 136, 0, 0), (200101, 200, 'Opened', 128, 0, 0), (200102, 200, 'Investigation', 145, 0, 0),
	(200103, 200, 'Planning', 146, 0, 0), (200104, 200, 'Design', 148, 0, 0), (200105, 200, 'Construction', 149, 0, 0),
	(200106, 200, 'Resolved', 229, 0, 0), (200107, 200, 'Verified', 132, 0, 0), (200108, 200, 'Closed', 131, 0, 4),
	(200109, 200, 'Testing', 150, 0, 0), (200110, 200, 'Reopened', 144, 0, 0), (200111, 200, 'Specification', 147, 0, 0),
	(200112, 200, 'Reviewed', 129, 0, 0), (200130, 200, 'Unit Testing', 151, 0, 0), (200131, 200, 'Functional Testing', 152, 0, 0),
	(200132, 200, 'System Testing', 153, 0, 0), (200133, 200, 'Acceptance Testing', 154, 0, 0), (200134, 200, 'Release Testing', 155, 0, 0),
	(200201, 200, 'Experimentation', 142, 0, 0), (200202, 200, 'Analysis', 140, 0, 0), (200203, 200, 'Writing', 141, 0, 0),
	(200204, 200, 'Incubating', 143, 0, 0), (200301, 200, 'Requested', 137, 0, 0), (200302, 200, 'Approved', 129, 0, 0),
	(200303, 200, 'Ordered', 138, 0, 0), (200304, 200, 'Shipped', 139, 0, 0), (200305, 200, 'Received', 131, 0, 0),
	(200306, 200, 'Quoted', 229, 0, 0), (200307, 200, 'Invoiced', 132, 0, 0), (200309, 200, 'Paid', 131, 0, 0),
	(300000, 300, '', 0, 0, 0), (300001, 300, 'Lowest', 169, 1, 0), (300002, 300, 'Low', 168, 2, 0),
	(300003, 300, 'Medium', 167, 3, 0), (300004, 300, 'High', 166, 4, 0), (300005, 300, 'Highest', 165, 5, 0),
	(400000, 400, '', 0, 0, 0), (400001, 400, 'Trivial', 171, 1, 0), (400002, 400, 'Minor', 172, 2, 0),
	(400003, 400, 'Moderate', 175, 3, 0), (400004, 400, 'Major', 173, 4, 0), (400005, 400, 'Critical', 174, 5, 0),
	(400006, 400, 'Extreme', 176, 6, 0),
	(500000, 500, '', 0, 0, 0), (500001, 500, 'Computer', 178, 1, 0), (500002, 500, 'Online', 179, 2, 0),
	(500003, 500, 'Home', 180, 3, 0), (500004, 500, 'Office', 181, 4, 0);
INSERT INTO Attribute SELECT AttributeID, ParentAttributeID, Name, ImageID, '', DefaultOrder, Flags, 1, 1, datetime('now', 'localtime') FROM A;
DROP TABLE A;

-- Items: a row of the temporary table I becomes an item with the remaining columns at their
-- defaults (no link, no context or impact, owned by System, assigned to Blank, black on white).
CREATE TEMP TABLE I (ItemID INTEGER, ParentItemID INTEGER, ItemTypeID INTEGER, Folder BOOLEAN, IsOwnerItem BOOLEAN, DefaultOrder INTEGER,
	Summary TEXT, StatusID INTEGER, PriorityID INTEGER, DateDue DATETIME, Progress DOUBLE);
CREATE TEMP TRIGGER NewItem AFTER INSERT ON I BEGIN
	INSERT INTO Item VALUES (NEW.ItemID, NEW.ParentItemID, NEW.ItemTypeID, 1, NEW.Folder, NEW.IsOwnerItem, NEW.DefaultOrder,
		NEW.Summary, '', '', '', 500000, NEW.StatusID, NEW.PriorityID, 400000, 1, 2, 2,
		NULL, NULL, NEW.DateDue, NULL, NEW.Progress, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
		-16777216, -1, -16777216, -1, '', 0, 1, 1, datetime('now', 'localtime'), datetime('now', 'localtime'),
		1, 1, datetime('now', 'localtime'));
END;

-- Invariant items (ItemCptLayer): 1 the Desktop (the root, of type Desktop), the Inbox, the Calendar
-- inbox (as the 2.1 upgrade step makes it), Archives and Bin.
INSERT INTO I VALUES
	(1, 1, 100014, 1, 1, 0, 'Desktop', 200000, 300000, NULL, 0), (2, 1, 100013, 1, 1, 1, 'Inbox', 200000, 300000, NULL, 0),
	(3, 1, 100047, 1, 1, 2, 'Calendar', 200000, 300000, NULL, 0), (4, 1, 100017, 1, 0, 3, 'Archives', 200000, 300000, NULL, 0),
	(5, 1, 100016, 1, 0, 4, 'Bin', 200000, 300000, NULL, 0);
