// Stand-in for the application-styling component that gives a form's plain Windows Forms controls style
// settings: it keeps the settings it is given per control; there is no style library to apply them from.

using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	public class InboxControlStyleSettings
	{
		private string styleSetName;
		private DefaultableBoolean useAppStyling;

		public InboxControlStyleSettings(DefaultableBoolean useAppStyling) : this(string.Empty, useAppStyling)
		{
		}

		public InboxControlStyleSettings(string styleSetName, DefaultableBoolean useAppStyling)
		{
			this.styleSetName = styleSetName;
			this.useAppStyling = useAppStyling;
		}
	}

	public class InboxControlStyler : Component, ISupportInitialize
	{
		private Hashtable styleSettings = new Hashtable();
		private ApplyAppStyling applyAppStyling;
		private string defaultStyleSetName;
		private string defaultStyleLibraryName;

		public InboxControlStyler(IContainer container)
		{
			container.Add(this);
		}

		public ApplyAppStyling ApplyAppStyling { get { return this.applyAppStyling; } set { this.applyAppStyling = value; } }
		public string DefaultStyleSetName { get { return this.defaultStyleSetName; } set { this.defaultStyleSetName = value; } }
		public string DefaultStyleLibraryName { get { return this.defaultStyleLibraryName; } set { this.defaultStyleLibraryName = value; } }

		public void SetStyleSettings(Control control, InboxControlStyleSettings settings)
		{
			this.styleSettings[control] = settings;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
