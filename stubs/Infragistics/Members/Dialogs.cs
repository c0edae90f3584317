// Members the UltraWinSchedule dialogs call on core stand-ins of the Infragistics.Win assembly, kept apart from those types'
// own files.

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class Utilities
	{
		public static Timer CreateTimer(IContainer container)
		{
			return new Timer(container);
		}
	}

	public abstract partial class UltraControlBase
	{
		private string styleSetName;

		/// <summary>
		/// The stub only stores the name, while the library's control restyles itself from the
		/// named style set.
		/// </summary>
		public string StyleSetName { get { return this.styleSetName; } set { this.styleSetName = value; } }
	}
}

namespace Infragistics.Win.AppStyling
{
	public static partial class StyleUtilities
	{
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool useAppStyling, string styleSetName, bool recursive, string styleLibraryName)
		{
			SynchronizeComponentRoleSettingsOnChildren(parent, useAppStyling, styleSetName, recursive, styleLibraryName, null);
		}
	}
}

namespace Infragistics.Win.IGControls
{
	public partial class IGMenuItem
	{
		public IGMenuItem()
		{
		}

		public IGMenuItem(string text, EventHandler onClick) : base(text, onClick)
		{
		}
	}
}
