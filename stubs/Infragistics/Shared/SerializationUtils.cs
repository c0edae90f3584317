// Stand-in for the serialization helpers of the missing Infragistics.Shared core (the other half of Utils is in
// Win/MaskedEdit.cs), written from what UltraWinSchedule's
// ISerializable objects call: a property is written under its name and read back converted to its type, the
// stored value (or the given default when none is stored).
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	public static partial class Utils
	{
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return defaultValue;
			if (type.IsInstanceOfType(value))
				return value;
			if (type.IsEnum)
				return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		// Only values whose type can be serialized are written.
		public static bool IsSafelySerializable(object value)
		{
			return value == null || value.GetType().IsSerializable;
		}

		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			if (IsSafelySerializable(value))
				info.AddValue(name, value);
		}

		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}
	}
}
