// Stand-in for ComponentFactory.Krypton.Workspace (outside code, not served by any registry): the
// workspace lays its cells out in nested sequences, sized by their star sizes; a cell is a
// navigator showing its pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ComponentFactory.Krypton.Navigator;

namespace ComponentFactory.Krypton.Workspace
{
	/// <summary>
	/// The shortcut keys are only stored: nothing here builds a cell context menu or reads them,
	/// unlike Krypton, whose workspace menus use them.
	/// </summary>
	public class WorkspaceContextMenus
	{
		public Keys ShortcutClose { get; set; }
		public Keys ShortcutCloseAllButThis { get; set; }
		public Keys ShortcutMoveNext { get; set; }
		public Keys ShortcutMovePrevious { get; set; }
		public Keys ShortcutSplitVertical { get; set; }
		public Keys ShortcutSplitHorizontal { get; set; }
		public Keys ShortcutRebalance { get; set; }
		public Keys ShortcutMaximizeRestore { get; set; }
	}

	/// <summary>Reads a star size "W*,H*" (a missing part counts as 1*).</summary>
	internal static class StarSizes
	{
		internal static float Part(string starSize, int index)
		{
			string[] parts = (starSize ?? string.Empty).Split(',');
			if (parts.Length <= index)
				return 1f;
			float value;
			return float.TryParse(parts[index].Trim().TrimEnd('*'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0 ? value : 1f;
		}
	}

	public class KryptonWorkspaceSequence : Component
	{
		public KryptonWorkspaceSequence() : this(Orientation.Horizontal) { }
		public KryptonWorkspaceSequence(Orientation orientation) { Orientation = orientation; }

		public Orientation Orientation { get; set; }
		public string StarSize { get; set; } = "50*,50*";
		public List<Component> Children { get; } = new List<Component>();

		internal bool HasVisibleCell
		{
			get
			{
				foreach (Component child in Children)
				{
					KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
					if (cell != null ? cell.Visible : ((KryptonWorkspaceSequence)child).HasVisibleCell)
						return true;
				}
				return false;
			}
		}
	}

	public class KryptonWorkspaceCell : KryptonNavigator
	{
		private bool _visible = true;
		internal KryptonWorkspace Workspace;

		public string StarSize { get; set; } = "50*,50*";
		public event EventHandler MaximizeRestoreClicked;

		/// <summary>Whether the cell takes part in the workspace layout.</summary>
		public new bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				if (Workspace != null)
					Workspace.PerformLayout();
			}
		}

		protected override bool ShowMaximize { get { return Workspace != null && Workspace.ShowMaximizeButton; } }

		protected override void OnMaximizeRestore()
		{
			if (MaximizeRestoreClicked != null)
				MaximizeRestoreClicked(this, EventArgs.Empty);
			if (Workspace != null)
				Workspace.MaximizedCell = Workspace.MaximizedCell == this ? null : this;
		}
	}

	public class KryptonWorkspace : Control
	{
		private const int Gap = 4;
		private KryptonWorkspaceCell _maximized;

		public KryptonWorkspaceSequence Root { get; } = new KryptonWorkspaceSequence();
		public WorkspaceContextMenus ContextMenus { get; } = new WorkspaceContextMenus();
		public bool ShowMaximizeButton { get; set; }
		/// <summary>
		/// Stored only: pages cannot be dragged between cells here, unlike Krypton, where this
		/// setting lets the user move pages between cells.
		/// </summary>
		public bool AllowPageDrag { get; set; }

		public KryptonWorkspaceCell MaximizedCell
		{
			get { return _maximized; }
			set { _maximized = value; PerformLayout(); }
		}

		private IEnumerable<KryptonWorkspaceCell> Cells(KryptonWorkspaceSequence sequence)
		{
			foreach (Component child in sequence.Children)
			{
				KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
				if (cell != null)
					yield return cell;
				else
					foreach (KryptonWorkspaceCell inner in Cells((KryptonWorkspaceSequence)child))
						yield return inner;
			}
		}

		private IEnumerable<KryptonWorkspaceSequence> Sequences(KryptonWorkspaceSequence sequence)
		{
			yield return sequence;
			foreach (Component child in sequence.Children)
				if (child is KryptonWorkspaceSequence)
					foreach (KryptonWorkspaceSequence inner in Sequences((KryptonWorkspaceSequence)child))
						yield return inner;
		}

		public KryptonWorkspaceCell CellForPage(KryptonPage page)
		{
			foreach (KryptonWorkspaceCell cell in Cells(Root))
				if (cell.Pages.Contains(page))
					return cell;
			return null;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			foreach (KryptonWorkspaceCell cell in Cells(Root))
			{
				cell.Workspace = this;
				if (!Controls.Contains(cell))
					Controls.Add(cell);
				((Control)cell).Visible = false;
			}
			if (_maximized != null && _maximized.Visible)
			{
				_maximized.Bounds = ClientRectangle;
				((Control)_maximized).Visible = true;
			}
			else
				Arrange(Root, ClientRectangle);
		}

		/// <summary>Shares the area among the visible children in the ratio of their star sizes.</summary>
		private void Arrange(KryptonWorkspaceSequence sequence, Rectangle area)
		{
			bool horizontal = sequence.Orientation == Orientation.Horizontal;
			int part = horizontal ? 0 : 1;
			List<Component> visible = new List<Component>();
			float total = 0;
			foreach (Component child in sequence.Children)
			{
				KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
				if (cell != null ? !cell.Visible : !((KryptonWorkspaceSequence)child).HasVisibleCell)
					continue;
				visible.Add(child);
				total += StarSizes.Part(cell != null ? cell.StarSize : ((KryptonWorkspaceSequence)child).StarSize, part);
			}
			// Visible children are spaced Gap pixels apart with no separator between them, so the
			// user cannot resize them, unlike Krypton, whose separators do this and rewrite the
			// star sizes.
			int length = (horizontal ? area.Width : area.Height) - Gap * Math.Max(0, visible.Count - 1);
			int offset = horizontal ? area.Left : area.Top;
			for (int i = 0; i < visible.Count; i++)
			{
				KryptonWorkspaceCell cell = visible[i] as KryptonWorkspaceCell;
				float star = StarSizes.Part(cell != null ? cell.StarSize : ((KryptonWorkspaceSequence)visible[i]).StarSize, part);
				int size = i == visible.Count - 1 ? (horizontal ? area.Right : area.Bottom) - offset : (int)(length * star / total);
				Rectangle r = horizontal ? new Rectangle(offset, area.Top, size, area.Height) : new Rectangle(area.Left, offset, area.Width, size);
				if (cell != null)
				{
					cell.Bounds = r;
					((Control)cell).Visible = true;
				}
				else
					Arrange((KryptonWorkspaceSequence)visible[i], r);
				offset += size + Gap;
			}
		}

		/// <summary>Writes the star sizes, visibility and pages of every sequence and cell.</summary>
		public byte[] SaveLayoutToArray()
		{
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb))
			{
				w.WriteStartElement("Workspace");
				foreach (KryptonWorkspaceSequence s in Sequences(Root))
				{
					w.WriteStartElement("Sequence");
					w.WriteAttributeString("StarSize", s.StarSize);
					w.WriteEndElement();
				}
				foreach (KryptonWorkspaceCell c in Cells(Root))
				{
					w.WriteStartElement("Cell");
					w.WriteAttributeString("StarSize", c.StarSize);
					w.WriteAttributeString("Visible", c.Visible.ToString());
					w.WriteAttributeString("Selected", c.SelectedPage != null ? c.SelectedPage.Name : string.Empty);
					foreach (KryptonPage p in c.Pages)
					{
						w.WriteStartElement("Page");
						w.WriteAttributeString("Name", p.Name);
						w.WriteAttributeString("Visible", p.Visible.ToString());
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			return Encoding.UTF8.GetBytes(sb.ToString());
		}

		/// <summary>Applies a saved layout to the sequences and cells, matched by their order.</summary>
		public void LoadLayoutFromArray(byte[] data)
		{
			// Only star sizes, visibility and the selected page are applied to the sequences and
			// cells that already exist; Krypton instead rebuilds the sequences, cells and pages
			// from the saved layout.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Encoding.UTF8.GetString(data));
			XmlNodeList sequences = doc.DocumentElement.SelectNodes("Sequence");
			int i = 0;
			foreach (KryptonWorkspaceSequence s in Sequences(Root))
				if (i < sequences.Count)
					s.StarSize = ((XmlElement)sequences[i++]).GetAttribute("StarSize");
			XmlNodeList cells = doc.DocumentElement.SelectNodes("Cell");
			i = 0;
			foreach (KryptonWorkspaceCell c in Cells(Root))
			{
				if (i >= cells.Count)
					break;
				XmlElement e = (XmlElement)cells[i++];
				c.StarSize = e.GetAttribute("StarSize");
				c.Visible = bool.Parse(e.GetAttribute("Visible"));
				foreach (XmlElement pe in e.SelectNodes("Page"))
					foreach (KryptonPage p in c.Pages)
						if (p.Name == pe.GetAttribute("Name"))
							p.Visible = bool.Parse(pe.GetAttribute("Visible"));
				foreach (KryptonPage p in c.Pages)
					if (p.Name == e.GetAttribute("Selected") && p.Visible)
						c.SelectedPage = p;
			}
			PerformLayout();
		}
	}
}
