/*
 * Kinds of cell editing, from text, boolean, number and date to attribute values.
 */
using System;

namespace Drabetro.TaskMerlin
{
	public enum CellEditType
	{
		None,
		Text,
		Boolean,

		Number,
		Date,

		DocumentType,
		Actor,
		Status,
		Priority,
		Impact,
		Color,
		Context
	}
}
