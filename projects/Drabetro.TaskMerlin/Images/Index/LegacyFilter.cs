/*
 * Image indexes for legacy filter icons, where None is 4 and each following member counts up by
 * one, so Reminders is 18.
 */
using System;

namespace Drabetro.TaskMerlin.Images.Index
{
	public enum LegacyFilter
	{
		None = 0x0004,
		GenericFilter,
		Information,
		Project,
		Task,
		CompletedTask,
		Clock,
		Link,
		HighPriority,
		Development,
		People,
		Search,
		Male,
		Female,
		Reminders,
	}
}
