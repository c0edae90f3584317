/*
 * Declares assembly-level attributes: CLS compliance, the toolbox bitmap marker, and a description
 * given as a resource key that LocalizedDescriptionAttribute resolves through SR. It also defines
 * string constants that name the assembly, its resource base and its design assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Reflection.Emit;
using System.Security;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

[assembly: System.CLSCompliant(true)]
[assembly: BitmapSuffixInSameAssembly]

[assembly: LocalizedDescription("DSC_Assembly_Description")]

/// <summary>
/// SR splits BaseResourceName on ';' and creates one ResourceManager for each non-empty part, so
/// this single name produces exactly one manager.
/// </summary>
internal class AssemblyRef
{
    // The assembly base resource...
    //
	public const string BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";

	// Design assembly
	public const string Design = "Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	internal const string AssemblyPrefix = "Infragistics4";
	internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinGanttView.v13.1";
	internal const string AssemblyName = "Infragistics4.Win.UltraWinGanttView.v13.1";
	internal const string AssemblyProduct = "Infragistics4.Win.UltraWinGanttView";
	internal const string AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	// internal class AssemblyRef
}
