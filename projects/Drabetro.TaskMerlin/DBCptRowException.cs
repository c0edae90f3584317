using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A row operation of a database cpt failed. The flags steer DBCptLayer.OnHandleCptRowException:
	/// which messages it shows, whether it reloads (on Form); it reports back Changed and NewCpt.
	/// </summary>
	public class DBCptRowException : CptRowException
	{
		public bool ShowModifiedMsg = true;
		public bool ShowDeletedMsg = true;
		public bool ShowInvalidMsg = true;
		public bool ReloadOnError = true;
		public string HandledMessage;
		public Form Form;
		public bool Changed;
		public Cpt NewCpt;

		public DBCptRowException(DBCpt cpt, string message)
			: base(cpt, message)
		{
		}
		public new DBCpt Cpt
		{
			get { return (DBCpt)base.Cpt; }
		}
	}
}
