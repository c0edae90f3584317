/*
 * Drives a status strip label that shows a message text with an optional icon taken from a private
 * image list built at construction. Three public flags gate behaviour: ShowEnabled blocks every
 * Show, ClearEnabled blocks Clear, and ClearOnClick makes a click on the label clear it. Dispose
 * unhooks the click handler and releases the image list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Resources.MessageTypes;
namespace Drabetro.TaskMerlin
{

	public class CptStatusStripLabel : CptControl
	{

		public ToolStripStatusLabel StatusStripLabel;
		private ImageList CptLabelImageList;

		public bool ClearOnClick = false;
		public bool ClearEnabled = true;
		public bool ShowEnabled = true;

		//
		//INITIALIZATION
		//
		public CptStatusStripLabel(ToolStripStatusLabel statusStripLabel)
		{
			this.StatusStripLabel = statusStripLabel;
			CptLabelImageList = CreateLabelImageList();
			LoadEventHandlers();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnloadEventHandlers();
				CptLabelImageList.Dispose();
				CptLabelImageList = null;
				StatusStripLabel = null;
			}

			base.Dispose(disposing);
		}

		internal void Refresh()
		{
			// Repaints the whole owning tool strip, not only this label.
			StatusStripLabel.Owner.Refresh();
		}
		private void LoadEventHandlers()
		{
			StatusStripLabel.Click += new EventHandler(StatusStripLabel_Click);
		}
		private void UnloadEventHandlers()
		{
			StatusStripLabel.Click -= new EventHandler(StatusStripLabel_Click);
		}
		private void StatusStripLabel_Click(object e, EventArgs f)
		{
			if (ClearOnClick) { Clear(); }
		}

		public void Clear()
		{
			// Clearing is a Show with an empty string and no image, so it is also suppressed while
			// ShowEnabled is false.
			if (ClearEnabled) { Show(String.Empty); }
		}
		public void Show(string text)
		{
			Show(text, Images.Index.MessageType.None);
		}
		public void Show(string text, Images.Index.MessageType imageIndex)
		{
			if (ShowEnabled)
			{
				StatusStripLabel.Text = text;
				if (imageIndex == Images.Index.MessageType.None)
				{
					StatusStripLabel.Image = null;
				}
				else
				{
					// The enum value is used directly as the image list index, so its numeric
					// values must match the insertion order in CreateLabelImageList. For example,
					// a value of 2 picks the third image added.
					StatusStripLabel.Image = CptLabelImageList.Images[(int)imageIndex];
				}
			}
		}

		private ImageList CreateLabelImageList()
		{
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			//0
			imageList.Images.Add(MessageTypes.None);
			//1
			imageList.Images.Add(MessageTypes.Information);
			//2
			imageList.Images.Add(MessageTypes.Warning);
			//3
			imageList.Images.Add(MessageTypes.Critical);
			//4
			imageList.Images.Add(MessageTypes.Question);
			//5
			imageList.Images.Add(MessageTypes.Retrieve);
			//6
			imageList.Images.Add(MessageTypes.RefreshGreen);
			//7
			imageList.Images.Add(MessageTypes.RefreshRed);
			return imageList;
		}
	}
}
