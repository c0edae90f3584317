using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Date picker laid over a grid cell while it is edited; NotifyingKeyUpEvent hears each
	/// released key, and a handler that claims it ends its handling.
	/// </summary>
	public class DGDateTimePicker : DateTimePicker
	{
		internal event PreProcessKeyHandler NotifyingKeyUpEvent;

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (DialogKey.Process(NotifyingKeyUpEvent, e.KeyCode) != null) e.Handled = true;
			base.OnKeyUp(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			bool wasChecked = Checked;
			base.OnMouseDown(e);
			// Mono's picker ticks its check box here without raising ValueChanged, as .NET's does.
			if (Checked != wasChecked) OnValueChanged(EventArgs.Empty);
		}
	}
}
