namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// The standard item types: the attribute IDs of the ItemType class. The IDs that
	/// Attributes.DocumentType also holds are the same; Inbox fills the gap at 100013 before the
	/// other system folders (Desktop, Projects, Bin, Archives), CalendarInbox (the Calendar folder
	/// DB.Startup adds) follows Person at 100047, and the types DocumentType lacks come after it.
	/// </summary>
	public enum ItemType
	{
		FileFolder = 100002,
		Project = 100003,
		Information = 100004,
		Question = 100005,
		Idea = 100006,
		Development = 100007,
		Bug = 100008,
		Enhancement = 100009,
		NewFeature = 100010,
		Task = 100011,
		AdminTask = 100012,
		Inbox = 100013,
		Desktop = 100014,
		Projects = 100015,
		Bin = 100016,
		Archives = 100017,
		Event = 100018,
		Inventory = 100019,
		Meeting = 100020,
		Note = 100021,
		Item = 100022,
		Purchase = 100023,
		Sale = 100024,
		Errand = 100025,
		Experiment = 100026,
		Reading = 100027,
		Research = 100028,
		Investigation = 100029,
		Appointment = 100030,
		Request = 100031,
		Report = 100032,
		Analysis = 100033,
		Highlight = 100034,
		Quote = 100035,
		Order = 100036,
		Invoice = 100037,
		Receipt = 100038,
		TelephoneCall = 100039,
		Design = 100040,
		PCTask = 100041,
		LabTask = 100042,
		Specification = 100043,
		EMail = 100044,
		Test = 100045,
		Person = 100046,
		CalendarInbox = 100047,
		Account = 100048,
		Action = 100049,
		Diary = 100050,
		Goal = 100051,
		List = 100052,
		Plan = 100053,
		Printing = 100054,
		Thought = 100055
	}
}
