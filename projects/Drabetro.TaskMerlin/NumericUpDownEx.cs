using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Up-down box that keeps a number typed over the value it shows. .NET's UpDownBase.Text
	/// clears ChangingText after writing the edit text; Mono's leaves it set when the text does
	/// not change (a box holding 0, after EndInit or DecimalPlaces), so the next typed change
	/// counted as the box's own and Value kept the old number.
	/// </summary>
	public class NumericUpDownEx : NumericUpDown
	{
		protected override void UpdateEditText()
		{
			base.UpdateEditText();
			ChangingText = false;
		}
	}
}
