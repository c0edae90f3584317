using System;
using System.Data;

using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Layer of the computers that use the database: the root computer and, under it, one cpt per
	/// computer row.
	/// </summary>
	public class ComputerCptLayer : DBCptLayer
	{
		internal ComputerCptLayer(DBCptLayers dbLayers) :
			base(dbLayers, dbLayers.Database.Tables.Computer)
		{
		}

		public new DBComputerTable DBTable
		{
			get { return (DBComputerTable)_DBTable; }
		}

		public new ComputerCpt Root
		{
			get { return (ComputerCpt)_Root; }
		}

		public override string ShortTypeName
		{
			get { return "Computer"; }
		}

		public override string TypeName
		{
			get { return "Computer"; }
		}

		public new ComputerCpt FindCptByID(int ID)
		{
			return (ComputerCpt)base.FindCptByID(ID);
		}

		public new ClipComputer CreateClip()
		{
			return (ClipComputer)base.CreateClip();
		}

		public new ComputerCpt CreateComponent(ComputerCpt parentCpt, ClipComputer clip)
		{
			return (ComputerCpt)base.CreateComponent(parentCpt, clip);
		}

		/// <summary>
		/// The cpt of the computer row with this name (case ignored), or null when there is none.
		/// </summary>
		internal ComputerCpt LoadSelf(string computerName)
		{
			DSDatabase.ComputerRow row = DBTable.FindRowByName(computerName);
			if (row == null)
				return null;
			return FindCptByID(row.ComputerID);
		}

		/// <summary>
		/// The computers other than host on which a user is logged in now.
		/// </summary>
		internal int NumberOfUsersLoggedInElsewhere(ComputerCpt host)
		{
			int count = 0;
			foreach (ComputerCpt cpt in Root.ChildList)
			{
				if (cpt != host && cpt.LoginState == ComputerLoginState.LoggedIn)
					count++;
			}
			return count;
		}

		protected override void OnLoadComponents()
		{
			DSDatabase.ComputerRow rootRow = DBTable.FindRow(DBTable.RootID);
			if (rootRow == null)
			{
				throw new Exception("Cannot find topmost computer component");
			}
			_Root = LoadComponent((ComputerCpt)null, rootRow);

			foreach (DSDatabase.ComputerRow row in DBTable.DSTable)
			{
				if (row.ComputerID != Root.ID)
				{
					LoadComponent(Root, row);
				}
			}

			DBTable.AcceptChanges();
		}

		protected override Clip OnCreateClip()
		{
			ClipComputer clip = new ClipComputer();
			clip.ParentComputerID = DBTable.RootID;
			return clip;
		}

		protected override Cpt OnLoadComponent(Cpt parentCpt, Clip clip)
		{
			base.OnLoadComponent(parentCpt, clip);

			DSDatabase.ComputerRow newRow = DBTable.NewComputerRow((ClipComputer)clip);
			return OnLoadComponent(parentCpt, newRow);
		}

		protected override Cpt OnLoadComponent(Cpt parentCpt, DataRow row)
		{
			ComputerCpt parent = (ComputerCpt)parentCpt;
			if (parent == null)
			{
				parent = Root;
			}
			DBComputerRow dbRow = new DBComputerRow(DBTable, (DSDatabase.ComputerRow)row);
			return new ComputerCpt(this, parent, dbRow);
		}
	}
}
