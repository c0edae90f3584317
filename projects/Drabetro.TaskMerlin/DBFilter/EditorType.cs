/*
 * Numbered kinds of filter editor, from Standard at 0 to Custom at 7.
 */
namespace Drabetro.TaskMerlin.DBFilter
{
	internal enum EditorType
	{
		Standard = 0,
		Design = 1,
		Query = 2,
		Search = 3,
		Folder = 4,
		Advanced = 5,
		Permissions = 6,
		Custom = 7
	}
}
