using System;
using System.Runtime.CompilerServices;

using Drabetro.TaskMerlin.Utils;

using CPT = Drabetro.TaskMerlin.Cpt;
using CPTCTX = Drabetro.TaskMerlin.CptContext;
using DBCPT = Drabetro.TaskMerlin.DBCpt;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// A DBCptContext-derived class is a context for a DBCpt-derived object capable of being updated by the Database framework. 
	/// This class should be used for contexts updated from within a DBCpt instance.
	/// </summary>
	public abstract class DBCptContext : CptContext
	{
		public new DBCptLayer Layer { get { return (DBCptLayer) base.Layer; } }
		public new CPT Cpt { get { return (DBCpt) base.Cpt; } }
		internal DBCptContext (DBCptLayer layer) : base (layer) {}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
	}

	/// <summary>
	/// A ActorCptContext-derived class is a context for a ActorCpt-derived object capable of being updated by the Database 
	/// framework. This class should be used for contexts updated from within a ActorCpt instance.
	/// </summary>
	public abstract class ActorCptContext : DBCptContext
	{
		public new ActorCptLayer Layer { get { return (ActorCptLayer) base.Layer; } }
		public new ActorCpt Cpt { get { return (ActorCpt) base.Cpt; } }
		internal ActorCptContext (ActorCptLayer layer) : base (layer) {}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
	}
		
	/// <summary>
	/// A LoginCptContext-derived class is a context for a ActorCpt-derived object created by the <see cref="TaskMerlin.Database"/>
	/// framework for components logging in and out of a the Database.
	/// </summary>
	public class LoginCptContext : ActorCptContext
	{
		DBCptLayers DBLayers;
		public FilterCptLayer Filter { get { return DBLayers.Filter; } }
		public bool Suspended;
		bool LoggingIn;
		bool LoggingOut;

		internal LoginCptContext (ActorCptLayer layer) : base (layer) {}

		protected override void OnContextualized ()
		{/* context specific initializations */

			DBLayers = Layer.DBLayers;

			// Sort order is defaulted before filter relations load and state is written, so an
			// empty SortBy is never saved.
			VerifyDefaultTMAttributes ();

			Profile.Main.Start ("Load User (filter)");

			Filter.LoadComponents ();

			Profile.Main.Stop ();

			ComputerCpt cptHost = DBLayers.HostCpt;
			ComputerCptLayer hostLayer = DBLayers.Computer;

			DateTime now = DateTime.Now;

			// update the user with information from this computer
			if (LoggingIn)
				Cpt.State.Login.Set (Cpt.ID, cptHost.ID, now);
			// The refresh time is stamped on every contextualization, the login time only when
			// actually signing in, so a resumed context refreshes without counting as a new login.
			Cpt.State.Refresh.Set (Cpt.ID, cptHost.ID, now);

			Cpt.WriteState ();

			// Host data is read fresh before changing its settings so that the write that follows
			// carries current values.
			cptHost.DBRow.Data.Read ();
			if (LoggingIn)
				cptHost.DBRow.Data.TMComputer.Settings.Login.Set (Cpt.ID, cptHost.ID, now);
			cptHost.DBRow.Data.TMComputer.Settings.Refresh.Set (Cpt.ID, cptHost.ID, now);
			cptHost.DBRow.Data.Write ();

			// A failed host row update is swallowed so that signing in still finishes and the user
			// count is still raised.
			try { cptHost.Layer.ModifyComponentRow (cptHost); } catch (ComputerCptRowException) { }

			// Raised only once every step above has finished; an earlier throw leaves the count
			// unchanged.
			DBLayers.Database.NumberOfUsersLoggedIn++;
			Suspended = false; // context resumed
		}

		public void Contextualize (CPT cpt, bool loggingIn)
		{
			// A second sign-in on an active context is refused, which keeps the user count from
			// being raised twice.
			if (InContext)
				throw new Exception ("Login context already active");

			// Must be set before Contextualize, since OnContextualized reads it.
			LoggingIn = loggingIn;
			Contextualize (cpt);
		}

		protected override void OnDecontextualizing ()
		{
			// Lowered first, before any database call, so it stays balanced with the increment
			// even if the ping fails.
			DBLayers.Database.NumberOfUsersLoggedIn--;

			// Times and settings are only written when the database answers; otherwise sign-out
			// goes on without saving.
			bool connected = DBLayers.Database.PingQuietly (Cpt.ID, DBLayers.HostCpt.ID);

			if (connected)
			{
				Cpt.WriteSettings ();

				ComputerCpt cptHost = DBLayers.HostCpt;
				ComputerCptLayer hostLayer = DBLayers.Computer;
				DateTime now = DateTime.Now;
				// update the user with information from this computer
				if (LoggingOut)
					Cpt.State.Logout.Set (Cpt.ID, cptHost.ID, now);
				Cpt.State.Refresh.Set (Cpt.ID, cptHost.ID, now);
				Cpt.WriteState ();
				if (LoggingOut)
					cptHost.DBRow.Data.TMComputer.Settings.Logout.Set (Cpt.ID, cptHost.ID, now);
				cptHost.DBRow.Data.TMComputer.Settings.Refresh.Set (Cpt.ID, cptHost.ID, now);
				cptHost.DBRow.Data.Write ();
				try { cptHost.Layer.ModifyComponentRow (cptHost); } catch (ComputerCptRowException) { }
			}

			// Filter relations are always cleared, connected or not, reversing the load done at
			// sign-in.
			Filter.UnloadComponents ();

			// Released last because every step above still uses the layers.
			DBLayers = null;
		}
	
		public void Decontextualize (bool loggingOut)
		{
			if (!InContext)
				throw new Exception ("Login context already inactive");

			// Must be set before Decontextualize, since OnDecontextualizing reads it.
			LoggingOut = loggingOut;

			Decontextualize ();
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}

		void VerifyDefaultTMAttributes ()
		{
			var defaultOwnedBy = Cpt.DefaultOwnedByCpt;
			var defaultAssignedTo = Cpt.DefaultAssignedToCpt;
			var defaultContact = Cpt.DefaultContactCpt;
			if (Cpt.Settings.SortBy == null || Cpt.Settings.SortBy == string.Empty)
				Cpt.Settings.SortBy = Cpt.Layer.DBLayers.Database.Tables.Item.Columns.BKDefaultOrderColumnName;
		}
	}
}
