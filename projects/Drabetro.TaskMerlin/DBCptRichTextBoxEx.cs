namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Rich text box bound to a layer of the database layers, so derived boxes reach the
	/// DBLayers (login actor, settings) through Layer.
	/// </summary>
	public abstract class DBCptRichTextBoxEx : CptRichTextBoxEx
	{
		internal DBCptRichTextBoxEx(DBCptLayer layer, Riverview.RichTextBoxEx rtb)
			: base(layer, rtb)
		{
		}

		public new DBCptLayer Layer { get { return (DBCptLayer)_Layer; } }
		public new DBCpt Cpt { get { return (DBCpt)_Cpt; } }
	}
}
