using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// A context menu whose ImageMenuItems take their images by index from SimpleImageList.
	/// </summary>
	public class ImageContextMenu : ContextMenuStrip
	{
		private List<Image> m_simpleImageList;

		public ImageContextMenu(List<Image> simpleImageList)
		{
			m_simpleImageList = simpleImageList;
		}

		public List<Image> SimpleImageList
		{
			get { return m_simpleImageList; }
			set { m_simpleImageList = value; Invalidate(); }
		}
	}
}
