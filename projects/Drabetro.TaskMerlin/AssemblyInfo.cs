using System;
using System.Reflection;

/// <summary>Provides easy access to information about an assembly selected at runtime</summary>
/// <remarks>The intent of this class is to provide a simple wrapper around the complex functions offered by reflecting
/// information about an assembly prgrammatically.
/// </remarks>
public class AssemblyInfo
{
	/// <summary>Constructor reflecting on the executing assembly</summary>
	public AssemblyInfo()
	{
		Assembly = Assembly.GetExecutingAssembly();
	}

	#region accessors

	/// <summary>Gets the name of the assembly</summary>
	public string AsmName {get {return Assembly.GetName().Name.ToString();}}
	/// <summary>Gets the full name of the assembly</summary>
	public string AsmFQName {get {return Assembly.GetName().FullName.ToString();}}
	public string CodeBase {get {return Assembly.CodeBase;}}
	/// <summary>Gets the copyright of the assembly as specified in the defining project</summary>
	public string Copyright
	{
		get
		{
			Type at = typeof(AssemblyCopyrightAttribute);
			Object[] attributes = Assembly.GetCustomAttributes (at, false);
			AssemblyCopyrightAttribute ci = (AssemblyCopyrightAttribute)attributes[0];
			return ci.Copyright;
		}
	}
	/// <summary>Gets the company that holds the copyright to the assembly as specified in the defining project</summary>
	public string Company
	{
		get
		{
			Type at = typeof(AssemblyCompanyAttribute);
			Object[] attributes = Assembly.GetCustomAttributes (at, false);
			AssemblyCompanyAttribute ci = (AssemblyCompanyAttribute)attributes[0];
			return ci.Company;
		}
	}
	/// <summary>Gets the descsription of the assembly as specified in the defining project</summary>
	public string Description
	{
		get
		{
			Type at = typeof(AssemblyDescriptionAttribute);
			Object[] attributes = Assembly.GetCustomAttributes (at, false);
			AssemblyDescriptionAttribute ci = (AssemblyDescriptionAttribute)attributes[0];
			return ci.Description;
		}
	}
	/// <summary>Gets the product name of the assembly as specified in the defining project</summary>
	public string Product
	{
		get
		{
			Type at = typeof(AssemblyProductAttribute);
			Object[] attributes = Assembly.GetCustomAttributes (at, false);
			AssemblyProductAttribute ci = (AssemblyProductAttribute)attributes[0];
			return ci.Product;
		}
	}
	/// <summary>Gets the product title of the assembly as specified in the defining project</summary>
	public string Title
	{
		get
		{
			Type at = typeof(AssemblyTitleAttribute);
			Object[] attributes = Assembly.GetCustomAttributes (at, false);
			AssemblyTitleAttribute ci = (AssemblyTitleAttribute)attributes[0];
			return ci.Title;
		}
	}
	/// <summary>Gets the complete version of the assembly as specified in the project's AssembblyInfo attributes</summary>
	public string Version
	{
		get
		{
			return Assembly.GetName().Version.ToString();
		}
	}
	#endregion // accessors

	#region private declarations
	private System.Reflection.Assembly Assembly;
	#endregion // private declarations
} // AssemblyInfo
