using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Abstract class for child clipboard management classes
	/// </summary>
	public abstract class CptClipboard 
	{
		// ClipBoard - owned by parent implementer
		protected CptLayer	_Layer = null;
		internal CptLayer	Layer { get{return _Layer;}}		
		protected CptList	FieldCpts;	
		protected ToolStripStatusLabel Panel;
		public bool	QuoteColumns = false;
		public string	ColumnDelimiter = "\t";
		public string	RowDelimiter = "\r\n";
		public bool	IncludeHeader = true;
		public bool	CopyDescendents = true;
		public int	Count = 0;
		public string	TextData = string.Empty;

		/// <summary>
		/// Constructors
		/// </summary>
		internal CptClipboard(CptLayer layer, CptList fieldCpts) 
		{
			_Layer = layer;
			this.FieldCpts = fieldCpts;
		}
		internal CptClipboard(CptLayer layer, ToolStripStatusLabel panel) 
		{
			_Layer = layer;
			this.Panel = panel;
		}

		// Utilities
		protected string Quote(string text) 
		{
			if (! QuoteColumns)
				return text;

			return "\"" + text + "\"";
		}

		#region Copy from Cpt(List)
		/// <summary>
		/// Copy at parent
		/// </summary>
		/// <param name="cpt"></param>
		public void Copy(Cpt cpt) 
		{
			CptList cptList = new CptList();

			cptList.Add(cpt);

			Copy(cptList);
		}
		/// <summary>
		/// Copy from cpt.List
		/// </summary>
		/// <param name="cptList"></param>
		public void Copy(CptList cptList) 
		{
			Count = 0;

			ResetCopyState();

			WriteCopyData(cptList, ClipboardData);

			// SetText resets Count, so the check below sees only what the header and text rows
			// counted.
			SetText(cptList);

			DataFormats.Format format = DataFormats.GetFormat(FormatName);

			// The clipboard gets both the custom format, for pasting back here, and plain text for
			// other programs.
			DataObject dataObject = new DataObject(format.Name, ClipboardData);
			dataObject.SetData(DataFormats.Text, TextData);

			// With nothing counted an empty DataObject still replaces the clipboard, clearing
			// earlier content; true keeps the data after the application exits.
			Clipboard.SetDataObject(Count == 0 ? new DataObject() : dataObject, true);
		}

		/// <summary>
		/// / headers + columns
		/// </summary>
		/// <param name="cpt"></param>
		public void SetText(Cpt cpt) 
		{
			CptList cptList= new CptList();

			cptList.Add(cpt);

			SetText(cptList);
		}
		/// <summary>
		/// / headers + columns
		/// </summary>
		/// <param name="cptList"></param>
		public void SetText(CptList cptList) 
		{
			Count = 0;

			TextData = string.Empty;

			if (IncludeHeader)
				CopyHeaderText();

			WriteTextRows(cptList);
		}
		protected abstract void CopyHeaderText();
		#endregion

		#region Paste
		public event DepthClipEventHandler CptPasting;

		/// <summary>
		/// Raised only when a handler is attached; the depth travels with each clip.
		/// </summary>
		protected void NotifyPasting(Clip clip, int depth)
		{
			if (CptPasting != null)
				 CptPasting(this, new DepthClipEventArgs(clip, depth));
		}
		/// <summary>
		/// Paste take two - you pass the parent and we do the work
		/// </summary>
		/// <param name="parentCpt"></param>
		/// <returns></returns>
		public CptList Paste(Cpt parentCpt)
		{
			// Count starts from zero for every paste.
			Count = 0;

			return DoPaste(parentCpt);
		}
		protected abstract CptList DoPaste(Cpt parentCpt);
		#endregion

		#region Clipboard abstracts
		internal abstract void ResetCopyState();
		protected abstract string FormatName {get;}
		internal abstract object ClipboardData {get;}
		internal abstract void WriteCopyData(CptList cptList, object objectData);
		internal abstract void WriteTextRows(CptList cptList);
		#endregion
	}
}
