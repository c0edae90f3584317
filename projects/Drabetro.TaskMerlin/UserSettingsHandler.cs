/*
 * Holds an actor's settings in an XmlUserSettings object and moves them to and from the actor's
 * options text in DBActorSettingTable. Initialize must come first: until it has run, and while
 * ActorID is negative, Read and Write do nothing.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Keeps an actor's options (UserSettings) in the actor's Options setting row; the twin of
	/// UserStateHandler, which keeps the State row.
	/// </summary>
	class UserSettingsHandler : DBOptionHandler
	{
		DBActorSettingTable		DBActorSettingTable;
		int						ActorID;
		XmlUserSettings			_XmlFile;
		internal XmlUserSettings	XmlFile { get { return _XmlFile; } }

		internal UserSettingsHandler(DBActorSettingTable dbActorSettingTable, int actorID)
		{
			this.DBActorSettingTable = dbActorSettingTable;
			ActorID = actorID;
		}
		internal override bool IsInitialized { get { return _XmlFile != null; } }

		internal override bool Initialize()
		{
			// A second call keeps the existing object and its settings, and returns false.
			if (_XmlFile != null)
				return false;

			_XmlFile = new XmlUserSettings();
			return true;
		}

		internal override void Terminate()
		{
			if (_XmlFile != null)
			{
				_XmlFile.UserSettings = null;
				_XmlFile = null;
			}
		}
		internal void UpdateActorID(int actorID)
		{
			// Only an unset, negative ID is replaced; once set, the ID never changes.
			if (ActorID < 0)
				ActorID = actorID;
		}
		internal override void Read(int actorIDStamp, int computerIDStamp)
		{
			if (_XmlFile == null)
				return;
			if (ActorID < 0)
				return;

			string text;
			text = DBActorSettingTable.GetActorOptions(ActorID);
			if (text == string.Empty)
			{
				// With no stored text yet, the defaults just created are written so the row
				// exists, then read back.
				Write(actorIDStamp, computerIDStamp);
				text = DBActorSettingTable.GetActorOptions(ActorID);
			}
			try
			{
				_XmlFile.Read(text);
			}
			catch (InvalidOperationException ex)
			{
				HandleInvalidOperationException(ex, "Actor Setting (" + ActorID.ToString() + "|Options)", "Read error");
				// Text that fails to decode is overwritten with the settings held in memory.
				Write(actorIDStamp, computerIDStamp);
			}
		}

		internal override void Write(int actorIDStamp, int computerIDStamp)
		{
			if (_XmlFile == null)
				return;
			if (ActorID < 0)
				return;

			try
			{
				string text = _XmlFile.Write();
				DBActorSettingTable.SetActorOptions(ActorID, text, actorIDStamp, computerIDStamp);
			}
			catch (Exception ex)
			{
				// Failures are shown in a message box, not thrown, so callers carry on.
				MessageBox.Show("Unable to write user settings at this time: " + ex.Message);
			}
		}
	}
}
