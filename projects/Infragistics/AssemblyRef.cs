/// <summary>
/// Holds compile-time constant strings naming the spell checker assembly, its resource base name,
/// design-time assembly and build settings; AssemblyName and AssemblyProduct are joined from
/// AssemblyPrefix at compile time.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName	= "Infragistics.Win.UltraWinSpellChecker.strings";
    private const string AssemblyPrefix = "Fensarix";
	/// <summary>
	/// A full assembly-qualified name made of name, version, culture and public key token.
	/// </summary>
	public const string Design				= "Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	
	internal const string AssemblyName					= AssemblyPrefix + ".Win.UltraWinSpellChecker.v13.1";
	internal const string AssemblyProduct				= AssemblyPrefix + ".Win.UltraWinSpellChecker";
	internal const string AssemblyDescriptionBase		= "Infragistics UltraSpellChecker component class library";
	internal const string Configuration					= "Release";
	internal const string ProductTitleSuffix			= "";
}
