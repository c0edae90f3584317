using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Drabetro.Dalvidex
{
	/// <summary>
	/// A page of a PropertyTree. Its PaneNode places it in the tree; its PaneNodes are the pages
	/// under it. Tab past its first or last control raises TabOut so the tree can go on to the
	/// neighbouring page.
	/// </summary>
	[Designer(typeof(Drabetro.Riverview.Design.PropertyPaneDesigner), typeof(IRootDesigner))]
	public class PropertyPane : UserControl
	{
		private readonly PaneNode m_paneNode;

		public event PaneTabOutHandler TabOut;

		public PropertyPane()
		{
			m_paneNode = new PaneNode(this);
		}

		[Browsable(false)]
		public PaneNode PaneNode
		{
			get { return m_paneNode; }
		}

		[Browsable(false)]
		public PaneNodeCollection PaneNodes
		{
			get { return m_paneNode.PaneNodes; }
		}

		[Browsable(false)]
		public PropertyTree OwnerTree { get; internal set; }

		protected internal virtual void OnPaneActivating(PropertyTree sender, PaneSelectionEventArgs psea)
		{
		}

		protected internal virtual void OnPaneActivated(PropertyTree sender, PaneSelectionEventArgs psea)
		{
		}

		protected internal virtual void OnPaneDeactivating(PropertyTree sender, PaneSelectionEventArgs psea)
		{
		}

		protected internal virtual void OnPaneDeactivated(PropertyTree sender, PaneSelectionEventArgs psea)
		{
		}

		protected override bool ProcessTabKey(bool forward)
		{
			Control next = GetNextControl(ActiveControl, forward);
			while (next != null && !(next.CanSelect && next.TabStop))
				next = GetNextControl(next, forward);
			if (next == null && TabOut != null)
			{
				PaneTabOutEventArgs e = new PaneTabOutEventArgs(forward);
				TabOut(m_paneNode, e);
				if (e.Success)
					return true;
			}
			return base.ProcessTabKey(forward);
		}
	}
}
