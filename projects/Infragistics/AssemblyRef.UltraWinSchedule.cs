/// <summary>
/// Holds compile-time string constants for the schedule assembly: its resource base name,
/// design-time assembly reference, binder and assembly names, and product descriptors. Binder falls
/// back to AssemblyName when it cannot read the full name of the loaded assembly.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinSchedule.strings";
	internal const string AssemblyPrefix = "Fensarix";
	public const string Design = "Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BinderAssemblyName = "Fensarix.Win.UltraWinSchedule.v13.1";
	internal const string AssemblyName = "Fensarix.Win.UltraWinSchedule.v13.1";
	internal const string AssemblyProduct = "Fensarix.Win.UltraWinSchedule";
	internal const string AssemblyDescriptionBase = "Infragistics UltraSchedule Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}
