namespace Drabetro.Riverview
{
	/// <summary>
	/// An entry of an ImageCombo: its text and the index of its image in the combo's image list.
	/// </summary>
	public class ImageComboItem
	{
		public ImageComboItem(string text)
		{
			Text = text;
			ImageIndex = -1;
		}

		public string Text { get; set; }
		public int ImageIndex { get; set; }
		public object Tag { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
