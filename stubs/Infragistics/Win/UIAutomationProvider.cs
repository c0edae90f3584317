// Stand-in for the one UI Automation provider type the fragments name. Mono ships no UIAutomationProvider
// assembly, so a control whose virtual methods name the framework's type cannot load; this source type wins over
// the reference assembly's (warning CS0436). No provider is ever served.
namespace System.Windows.Automation.Provider
{
	public interface IRawElementProviderFragment
	{
	}
}
