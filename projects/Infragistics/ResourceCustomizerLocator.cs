/// <summary>
/// Class for accessing the resource customizer instance.
/// </summary>
internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Gets the customizer.
	/// </summary>
	internal readonly static Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();


	/// <summary>
	/// Initializes a new instance of the <see cref="ResourceCustomizerLocator"/> class.
	/// </summary>
	public ResourceCustomizerLocator()
	{
	}
}
