// Members the timeline files (004's UltraTimelineView, TimelineView/, Timeline/ and the GanttView settings) call on
// stand-in types other shares declare, grouped by type.

using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UIActionNotification
{
	public partial class UIActionEventArgs : IUIActionEventArgs
	{
		private UIAction action;

		public UIActionEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }
	}

	public partial class UIActionCancelableEventArgs : IUIActionEventArgs
	{
		private UIAction action;
		private bool cancel;

		public UIActionCancelableEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }

		public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
	}
}

namespace Infragistics.Win.AppStyling
{
	public abstract partial class ComponentRole
	{
		public object Component { get { return this.component; } }

		public UIRole GetRole(int roleId)
		{
			return this.GetRole(this.GetRoleNames()[roleId]);
		}
	}
}
