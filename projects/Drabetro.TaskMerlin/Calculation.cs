namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Calculated item columns; ItemColumnCalculator runs the step of each flag set.
	/// </summary>
	[System.Flags]
	public enum Calculation
	{
		None = 0,
		CurrentDateTime = 0x1,
		CurrentShortDate = 0x2,
		MachineName = 0x4,
		Accessible = 0x8,
		Archived = 0x10,
		Deleted = 0x20,
		OwnerItemID = 0x40,
		Access = 0x80,
		DisplayedColour = 0x100,
		Reminder = 0x200,
		Recurrence = 0x400,
		Completion = 0x800,
		Repeat = 0x1000,
		TreeOrder = 0x2000,
		ShortDates = CurrentDateTime | CurrentShortDate,
		General = 0x3FFF,
		User = General
	}
}
