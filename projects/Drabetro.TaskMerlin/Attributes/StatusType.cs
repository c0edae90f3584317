/*
 * Fixed numeric identifiers for the built-in statuses, grouped into numbered ranges: general
 * states from 200000, design from 200101, testing from 200130, research from 200201 and commerce
 * from 200301.
 */
namespace Drabetro.TaskMerlin.Attributes
{
	/// <summary>
	/// The Ids used for the Default Status attributes
	/// </summary>
	public enum StatusType
	{
		None = 200000,
		NotStarted = 200001,
		InProgress = 200002,
		Completed = 200003,
		Pending = 200004,
		Deferred = 200005,
		Cancelled = 200006,

		//Design [200101 - 200200]
		Opened = 200101,
		Investigation = 200102,
		Planning = 200103,
		Design = 200104,
		Construction = 200105,
		Resolved = 200106,
		Verified = 200107,
		Closed = 200108,
		Testing = 200109,
		Reopened = 200110,
		Specification = 200111,
		Reviewed = 200112,

		//Testing [200130 - 200149]
		TestingUnit = 200130,
		/// <summary>
		/// The testing stages, 200130 to 200134, fall inside the design range of 200101 to 200200.
		/// </summary>
		TestingFunctional = 200131,
		TestingSystem = 200132,
		TestingAcceptance = 200133,
		TestingRelease = 200134,

		//Research [200201 - 200300]
		Experimentation = 200201,
		Analysis = 200202,
		Writing = 200203,
		Incubating = 200204,

		//Commerce [200301 - 200400]
		Requested = 200301,
		Approved = 200302,
		Ordered = 200303,
		Shipped = 200304,
		Received = 200305,
		Quoted = 200306,
		Invoiced = 200307,
		/// <summary>
		/// 200308 has no member, so Paid is 200309.
		/// </summary>
		Paid = 200309
	}
}
