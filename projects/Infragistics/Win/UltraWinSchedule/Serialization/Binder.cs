using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule.Serialization
{
	/// <summary>
	/// Maps serialized type names of the schedule assembly to the types of the currently loaded assembly.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Returns the type that corresponds to the specified assembly and type name.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Types from other assemblies are handed to the base binder unchanged.
			if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.UltraWinSchedule"))
				return base.BindToType(assemblyName, typeName);

			Type type = null;

			try
			{
				// The requested assembly name is replaced with the loaded schedule assembly's
				// name, so types saved under another build of it still resolve.
				assemblyName = typeof(UltraCalendarInfo).Assembly.FullName;
			}
			catch
			{
				assemblyName = AssemblyRef.AssemblyName;
			}

			// Forms an assembly-qualified name, "TypeName, AssemblyFullName"; Type.GetType returns
			// null if this name cannot be resolved.
			type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			// Falls back to the base binder, which now receives the rewritten assembly name.
			if (type == null)
				return base.BindToType(assemblyName, typeName);

			return type;
		}
	}
}
