using System;
using Drabetro.TaskMerlin.Data.Cpt;

namespace Drabetro.TaskMerlin.Data
{
	/// <summary>
	/// Represents a login session using a database (that has come through the login process)
	/// Must be instantiated inside a <see cref="Database" />
	/// </summary>
	public sealed class LoginSession:IDisposable
	{
		Database _Database;
		PersonCptContainer _PersonCptContainer;
		ItemCptContainer _ItemCptContainer;
		ItemAttributeCptContainers _ItemAttributeCptContainers;

		DBCptLayers DBLayers { get { return _Database.DBLayers; } }

		public PersonCptContainer People { get { return _PersonCptContainer; } }
		public ItemCptContainer Items { get { return _ItemCptContainer; } }
		public ItemAttributeCptContainers ItemAttributes { get { return _ItemAttributeCptContainers; } }

		internal LoginSession(Database database, LoginUserCpt LoginUserCpt, string loginPassword)
		{
			_Database = database;
			// The attribute containers are built before Login, so they exist even when Login
			// throws.
			_ItemAttributeCptContainers = new ItemAttributeCptContainers(DBLayers);

			// Login throws before any tree is built, so a failed password check leaves Items and
			// People null.
			this.Login(LoginUserCpt, loginPassword);

			// Items are built before people; both read tables that LoadUserAndLogin has just
			// filled.
			CreateItemCpts();
			CreatePersonCpts();
		}

		bool _Disposed = false;
		/// <summary>
		/// Call Dispose to free resource and logout.  This will wash/unload all retrieved record sets
		/// Invalidates all retrieved items and people, as well as this instance.
		/// </summary>
		public void Dispose()
		{
			if (this._Disposed)
				return;

			this.Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Free all loaded items and call logout()
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Both Dispose overloads check the flag, so repeated calls or Logout after Dispose do
			// nothing.
			if (this._Disposed)
				return;

			if (disposing)
			{
				// Clean up all managed resources.
				try
				{
					_ItemCptContainer.Unload();
					_ItemCptContainer = null;

					DBLayers.UnloadUserAndLogout();
					_Database = null;
				}
				catch
				{
				}
			}

			this._Disposed = true;
		}

		void Login(LoginUserCpt user, string loginPassword)
		{
			if (user == null)
				throw new TaskMerlinDataException("Login user was not found");

			ActorCpt ActorCpt = user.Cpt;
			if (ActorCpt == null)
				throw new TaskMerlinDataException("Login user was not found");

			string PasswordTest = ActorCpt.GenerateDBPassword(loginPassword);

			// The stored password is compared with the one generated from the typed password, so
			// the row never needs the plain text.
			if (ActorCpt.DBRow.Password != PasswordTest)
				throw new TaskMerlinDataException("Incorrect password");

			DBLayers.LoadUserAndLogin(ActorCpt);
			// Accepting changes here marks the freshly loaded item rows as unchanged, so loading
			// is not seen as an edit.
			DBLayers.Item.DBTable.AcceptChanges();
		}

		public void Logout()
		{
			this.Dispose();
		}

		void CreateItemCpts()
		{
			_ItemCptContainer = new ItemCptContainer(DBLayers.Item);

			if (DBLayers.Item.Root != null)
				CreateItemCpts(null, DBLayers.Item.Root);
		}

		void CreateItemCpts(Cpt.ItemCpt parentCpt, global::Drabetro.TaskMerlin.ItemCpt itemCpt)
		{
			// An item that is not accessible is skipped along with its whole subtree, even if its
			// children are accessible.
			if (!itemCpt.IsAccessible)
				return;

			Cpt.ItemCpt NewCpt = new Cpt.ItemCpt(_ItemCptContainer, parentCpt, itemCpt);
			// The Tag links the engine item back to its wrapper so it can be found from either
			// side.
			itemCpt.Tag = NewCpt;

			foreach (global::Drabetro.TaskMerlin.ItemCpt childCpt in itemCpt.ChildList)
			{
				CreateItemCpts(NewCpt, childCpt);
			}
		}

		void CreatePersonCpts()
		{
			_PersonCptContainer = new PersonCptContainer(DBLayers.Actor);

			if (DBLayers.Actor.Root != null)
				CreatePersonCpts(DBLayers.Actor.Root);
		}

		void CreatePersonCpts(ActorCpt actorCpt)
		{
			// A disabled person hides all people below it in the tree as well.
			if (!actorCpt.DBRow.Enabled)
				return;

			PersonCpt NewCpt = new PersonCpt(this._PersonCptContainer, actorCpt);
			actorCpt.Tag = NewCpt;

			foreach (ActorCpt childCpt in actorCpt.ChildList)
			{
				CreatePersonCpts(childCpt);
			}
		}
	}
}
