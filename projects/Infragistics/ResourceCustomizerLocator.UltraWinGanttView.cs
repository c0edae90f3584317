/*
 * Keeps one static ResourceCustomizer, created when the class is first initialized.
 */
using Infragistics.Shared;

#region ResourceCustomizerLocator

internal class ResourceCustomizerLocator
{
    public ResourceCustomizerLocator() { }

    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

#endregion ResourceCustomizerLocator
