/*
 * Holds the XML-serializable user-preference classes and a wrapper that turns a UserSettings
 * object into an XML string and back. It also holds a handler that loads and saves one actor's XML
 * user state through DBActorSettingTable, and a clipboard class for items. On copy, that class
 * writes items both as nested clip objects and as delimited text rows. On paste, it reads the clip
 * objects back, remaps their attribute names and actor and link IDs onto the current database, and
 * creates new items depth-first. The state handler must be initialized before its Read and Write
 * do anything. The clipboard's Count accumulates across the copy and paste steps.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;   // for EventLog
using System.Net.Mail;
using System.Media;         // for system sound
using System.Runtime.InteropServices;
using JRO;					// ref Jet Provider (for backup and compact)

namespace Drabetro.TaskMerlin
{
	//********************************************************************************************
	//*
	//*
	//*   X M L   U S E R   S E T T I N G S                                                     **
	//*
	//*
	//********************************************************************************************

	public class XmlUserSettings : Drabetro.ProductLib.XmlStringBase
	{
		/// <summary>
		/// Starts as a default object from the constructor, so Write works before any Read; Read
		/// replaces the whole instance rather than updating it.
		/// </summary>
		internal UserSettings		UserSettings;
	
		internal XmlUserSettings()
		{
			UserSettings = new UserSettings();
		}

		/// <summary>
		/// Serializes into a StringWriter; reading the text after Close still works because
		/// StringWriter keeps its content in an in-memory buffer.
		/// </summary>
		public override string Write()
		{
			XmlSerializer Serializer = new XmlSerializer(typeof(UserSettings));
			StringWriter TextWriter = new StringWriter();
			Serializer.Serialize(TextWriter, UserSettings);
			TextWriter.Close();
			return TextWriter.ToString();
		}

		/// <summary>
		/// The field is assigned only after Deserialize returns, so malformed XML throws
		/// InvalidOperationException from XmlSerializer and leaves the previous settings in place.
		/// </summary>
		public override void Read(string text)
		{
			XmlSerializer Serializer = new XmlSerializer(typeof(UserSettings));
			StringReader TextReader = new StringReader(text);
			UserSettings = (UserSettings)Serializer.Deserialize(TextReader);
			TextReader.Close();
		}
	}

	// ===================================================================================

	[Serializable]
	public class EditTabSettings
	{
		/// <summary>
		/// XmlSerializer builds each of these setting classes through its parameterless constructor
		/// and then sets only the elements present in the XML, so a field absent from stored text
		/// keeps the initializer value shown.
		/// </summary>
		public int				DefaultTab = 0;
		public bool				Attributes = true;
		public bool				Colors = true;
		public bool				Links = true;
		public bool				Time = true;
		public bool				Date = true;
		public bool				People = true;
		public bool				Value = true;
	}

	[Serializable]
	public class RuleSettings
	{
		public int				FolderAction = 3;
		public bool				ClearAssignedToOnComplete = false;
		public bool				ClearOwnedByOnComplete = false;
		public bool				Progress100OnComplete = true;
		public bool				LinkProgressAndTime = true;
		/// <summary>
		/// No initializer, so this defaults to 0 until the stored XML sets it.
		/// </summary>
		public int				MoveToItemIDOnComplete;
		public bool				SetParentItemModifiedTime = false;
		public bool				SetOwnerItemModifiedTime = false;
	}

	[Serializable]
	public class ReminderSettings
	{
		public bool				ShowPopup = true;
		public bool				TopMost = true;
		public bool				SendEMail = false;
		public bool				SendEMailToAssignedToUser = false;
		public bool				SendEMailToOwnedByUser = false;
		public bool				AutoClose = true;
		public string			RunProgram = string.Empty;
		public int				MorningStartSeconds;
		public int				SnoozePeriod = 30;
		public int				SnoozeUnits = 3;
	}

	[Serializable]
	public class QuickNotesSettings
	{
		public bool				ShowOnLogin = false;
		public bool				TopMost = true;
		public bool				ScrollToEnd = true;
	}

	[Serializable]
	public class CalendarViewSettings
	{
		public int				FolderID;
		public int				FirstDayOfWeek = 0;
		public int				FirstDayOfWorkWeek = 1;	// Monday
		public int				LastDayOfWorkWeek = 5;	// Friday
		public int				TimeScale = 30;
		public DateTime			StartTime = new DateTime(2000, 1, 1, 8, 0, 0);
		public DateTime			EndTime = new DateTime(2000, 1, 1, 17, 0, 0);
		public int				TextLines = 1;
		public bool				ShowImageForAssignedTo = false;
		public bool				ShowImageForItemType = true;
		public bool				ShowImageForContextType = true;
		public bool				ShowImageForStatusType = true;
		public bool				ShowImageForPriorityType = true;
		public bool				ShowImageForImpactType = true;
		public bool				ShowNumberOfWeeks = false;
		public int				ShowDateTypes = 31;
	}

	[Serializable]
	public class UserEMailSettings
	{
		public string			SMTPServer = string.Empty;
		public int				SMTPPort = 25;
		public bool				CCMe = false;
		public bool				SSLRequired = false;
		/// <summary>
		/// No initializer, so it takes the enum's zero value.
		/// </summary>
		public SecureConnectionType SecureConnection;
		public bool				AuthenticationRequired = false;
		public string			AccountName = string.Empty;
		public string			Password = string.Empty;
	}

	// ===================================================================================

	[Serializable]
	public class FontAndColorSettings
	{
		public string			FontName = "Tahoma";
		public float			FontSize = (float)8.5;
		/// <summary>
		/// Colors are kept as ARGB integers; Color.FromArgb turns them back into Color values.
		/// </summary>
		public int				ForegroundColor = Color.Black.ToArgb();
		public int				BackgroundColor = Color.White.ToArgb();
		public string			CustomColors = string.Empty;

		/// <summary>
		/// Builds a new instance field by field; every member is a value type or an immutable
		/// string, so the copy shares nothing mutable with the source. A field added to the class
		/// must also be added here or the copy silently keeps its default.
		/// </summary>
		public FontAndColorSettings Copy()
		{
			FontAndColorSettings NewFontAndColorSettings = new FontAndColorSettings();

			NewFontAndColorSettings.FontName = this.FontName;
			NewFontAndColorSettings.FontSize = this.FontSize;
			NewFontAndColorSettings.ForegroundColor = this.ForegroundColor;
			NewFontAndColorSettings.BackgroundColor = this.BackgroundColor;
			NewFontAndColorSettings.CustomColors = this.CustomColors;

			return NewFontAndColorSettings;
		}
	}

	// ===================================================================================
	[Serializable]
	public class MainButtonSettings
	{
		public bool				Back = true;
		public bool				Forward = true;
		public bool				Refresh = true;
		public bool				QuickNotes = true;
		public bool				ReminderPopup = false;
		public bool				TipOfTheDay = true;
		public bool				Help = true;
	}

	// ===================================================================================
	[Serializable]
	public class FolderViewButtonSettings
	{
		public bool				NewFolder = true;
		public bool				NewProject = true;
		public bool				Edit = true;
		public bool				EditInplace = true;
		public bool				ShiftUp = true;
		public bool				ShiftDown = true;
		public bool				ViewItems = false;
		public bool				NewItem = false;
		public bool				DeleteItem = false;
		public bool				Level = false;
		public bool				Print = false;
	}

	// ===================================================================================
	[Serializable]
	public class FilterViewButtonSettings
	{
		public bool				NewFilterItem = true;
		public bool				EditFilterItem = true;
		public bool				DeleteFilterItem = true;
		public bool				ApplyFilter = false;
	}

	// ===================================================================================
	[Serializable]
	public class ItemGridButtonSettings
	{
		public bool				Caption = true;
		public bool				NewItem = true;
		public bool				Edit = true;
		public bool				EditInplace = true;
		public bool				ShiftUp = true;
		public bool				ShiftDown = true;
		public bool				ChangeStatus = true;
		public bool				Search = true;
		public bool				SearchText = true;
		public bool				NewFolder = false;
		public bool				ViewFolders = false;
		public bool				LinkItem = false;
		public bool				CurrentReminders = false;
		public bool				SetReminder = false;
		public bool				Recur = false;
		public bool				FilterItems = false;
		public bool				DeleteItem = false;
		public bool				ShowCheckedItems = false;
		public bool				SortDefault = false;
		public bool				SortManaged = false;
		public bool				Print = false;
	}

	// ===================================================================================
	[Serializable]
	public class ItemPreviewButtonSettings
	{
		public bool				Edit = true;
		public bool				EditInplace = true;
		public bool				ViewDetails = true;
		public bool				Print = false;
	}

	// ===================================================================================
	[Serializable]
	public class CalendarViewButtonSettings
	{
		public bool				NewItem = true;
		public bool				DateType = true;
		public bool				Today = true;
		public bool				Week = true;
		public bool				Month = true;
		public bool				Edit = true;
		public bool				EditInplace = true;
		public bool				SetReminder = true;
		public bool				ChangeStatus = false;
		public bool				Day = false;
		public bool				WorkWeek = false;
		public bool				Previous = false;
		public bool				Next = false;
		public bool				DeleteItem = false;
		public bool				ShowCheckedItems = false;
		public bool				Recur = false;
		public bool				FilterItems = false;
		public bool				Print = false;
	}

	// ===================================================================================
	[Serializable]
	public class MonthViewButtonSettings
	{
		public bool				Today = false;
		public bool				Previous = true;
		public bool				Next = true;
		public bool				Week = true;
		public bool				Month = true;
		public bool				Day = false;
		public bool				WorkWeek = false;
	}


	//********************************************************************************************
	//*
	//*
	//*   U S E R   S T A T E   H A N D L E R                                                   **
	//*
	//*
	//********************************************************************************************
	[DoNotObfuscate]
	abstract class DBOptionHandler
	{
		/// <summary>
		/// Lifecycle contract: Initialize creates the in-memory state, Read and Write move it to
		/// and from storage using the actor and computer stamps, and Terminate drops it.
		/// </summary>
		internal abstract bool IsInitialized { get; }
		internal abstract bool Initialize();
		internal abstract void Terminate();
		internal abstract void Read(int actorIDStamp, int computerIDStamp);
		internal abstract void Write(int actorIDStamp, int computerIDStamp);

		// if the structure has a serious error, offer to recreate the structure immediately
		// if declined, treat the error as if a general Exception -> throw <-> in both cases these exception get handled
		// into something that dosn't crash the program...

		protected void HandleInvalidOperationException(InvalidOperationException ex, string stringType, string description)
		{
			// Only an exception whose HRESULT equals this one value leads to the recreate prompt;
			// every other InvalidOperationException is rethrown unchanged.
			uint hResult = (uint)Marshal.GetHRForException(ex);
			if (hResult != 0x80131509u)
			{
				throw ex;
			}
			string help = "The " + stringType + " contains errors and needs to be recreated.";
			DialogResult result = MessageBox.Show(help + "\n\nDo you wish to do this now?\n________________________________________\n\nDescription: " + description, stringType + " error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

			// Answering Yes makes the method return normally, which tells the caller to go on and
			// rewrite the structure. Answering No raises a new Exception carrying the message,
			// with the original as its inner exception.
			if (result == DialogResult.No)
			{
				throw new Exception(help, ex);
			}
		}
	}

	// =======================================================================================
	class UserStateHandler : DBOptionHandler
	{
		/// <summary>
		/// The table that stores each actor's serialized state text, keyed by ActorID.
		/// </summary>
		DBActorSettingTable		DBActorSettingTable;
		/// <summary>
		/// A negative value means the actor is not known yet; Read and Write do nothing while it is
		/// negative.
		/// </summary>
		int						ActorID;
		XmlUserState			_XmlFile;
		/// <summary>
		/// Returns the same reference as the field: null before Initialize and after Terminate.
		/// </summary>
		internal XmlUserState	XmlFile { get { return (_XmlFile == null) ? null : _XmlFile; } }
	
		internal UserStateHandler(DBActorSettingTable dbActorSettingTable, int actorID)
		{
			this.DBActorSettingTable = dbActorSettingTable;
			ActorID = actorID;
		}
		internal override bool IsInitialized { get { return _XmlFile != null; } }

		/// <summary>
		/// Returns true only when it creates the state object; a repeated call returns false and
		/// keeps the existing state untouched.
		/// </summary>
		internal override bool Initialize()
		{
			if (_XmlFile != null)
				return false;
			
			_XmlFile = new XmlUserState();
			return true;
		}

		/// <summary>
		/// Clears the inner TMUserState before dropping the object. Read and Write then return
		/// early until Initialize is called again.
		/// </summary>
		internal override void Terminate()
		{
			if (_XmlFile != null)
			{
				_XmlFile.TMUserState = null;
				_XmlFile = null;
			}
		}
		/// <summary>
		/// Sets the ID only while it is still negative, so the first valid ID sticks and later
		/// calls are ignored.
		/// </summary>
		internal void UpdateActorID(int actorID)
		{
			if (ActorID < 0)
				ActorID = actorID;
		}
		/// <summary>
		/// Loads the stored XML for ActorID into the state object. If nothing is stored yet, the
		/// current in-memory state is written first and read back.
		/// </summary>
		internal override void Read(int actorIDStamp, int computerIDStamp)
		{
			if (_XmlFile == null)
				return;

			if (ActorID < 0)
				return;

			string text;
			text = DBActorSettingTable.GetActorState(ActorID);
			// An empty string means no row content for this actor. Writing the defaults first
			// leaves a stored row behind, so the next Read finds text.
			if (text == string.Empty)
			{
				Write(actorIDStamp, computerIDStamp);	// Write the File configuration information into the structure
				text = DBActorSettingTable.GetActorState(ActorID);	// read it back in
			}
			try
			{
				_XmlFile.Read(text);
			}
			catch (InvalidOperationException ex)
			{
				HandleInvalidOperationException(ex, "Actor Setting (" + ActorID.ToString() + "|State)", "Read error");
				Write(actorIDStamp, computerIDStamp); // Rewrite user state and write into DB
			}
		}

		/// <summary>
		/// Serializes the state and stores it with the two stamps. Any failure is shown in a
		/// message box and swallowed, so callers never see an exception from here.
		/// </summary>
		internal override void Write(int actorIDStamp, int computerIDStamp)
		{
			if (_XmlFile == null)
				return;

			if (ActorID < 0)
				return;

			try
			{
				string text = _XmlFile.Write();
				DBActorSettingTable.SetActorState(ActorID, text, actorIDStamp, computerIDStamp);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to write user state at this time: " + ex.Message);
			}
		}
	}

	//********************************************************************************************
	//*
	//*
	//*   I T E M   C L I P B O A R D                                                           **
	//*
	//*
	//********************************************************************************************
	public class ItemClipboard : CptClipboard
	{
		/// <summary>
		/// The clipboard format name used on both sides: copy registers the data under it, and
		/// DoPaste looks it up through DataFormats.GetFormat.
		/// </summary>
		public static string		ItemFormatID = "TaskMerlinItem.1";
		protected override string	FormatName { get { return ItemFormatID; } }

		/// <summary>
		/// The object tree handed to the base class as ClipboardData; ResetCopyState empties it.
		/// </summary>
		ItemCptClipList clipItems	= new ItemCptClipList();
		internal override object ClipboardData { get { return clipItems; } }
		internal override void 		ResetCopyState() { clipItems.Clear(); }

		public ItemClipboard(ItemCptLayer layer, CptList fieldCpts) : base(layer, fieldCpts)
		{ }
		public ItemClipboard(ItemCptLayer layer, ToolStripStatusLabel panel) : base(layer, panel)
		{ }

		internal ItemCptLayer		Layer { get { return (ItemCptLayer)_Layer; } }
	
		#region Copy -------------------------------------------------------------
	
		/// <summary>
		/// Recursively turns accessible items into clips, skipping an inaccessible item together
		/// with its whole subtree. With CopyDescendents set, a parent with two accessible children
		/// yields one top-level clip whose ChildItems holds two clips, and Count rises by 3.
		/// </summary>
		internal override void		WriteCopyData(CptList cpts, object clips)
		{
			ItemCptClipList itemClips = (ItemCptClipList)clips;

			foreach (ItemCpt cpt in cpts)
				if (cpt.IsAccessible)
				{
					ClipItem clip = Layer.CreateClip(cpt);
					itemClips.Add(clip);
					this.Count++;
	
					if (CopyDescendents && cpt.ChildList.Count > 0)
					{
						clip.ChildItems = new ItemCptClipList();
						WriteCopyData(cpt.ChildList, clip.ChildItems);
					}
				}
		}

		/// <summary>
		/// Writes one flat text row per accessible item, depth-first, so each parent row is
		/// followed by its descendants' rows. Columns come from FieldCpts up to the first field
		/// that is not its own SelfFieldCpt.
		/// </summary>
		internal override void	WriteTextRows(CptList cpts)
		{
			string	textData;
			ItemCellDetails details;
		
			foreach (ItemCpt cpt in cpts)
				if (cpt.IsAccessible)
				{
					textData = string.Empty;
					foreach (ItemFieldCpt fieldCpt in FieldCpts)
					{
						if (fieldCpt != fieldCpt.SelfFieldCpt)
							break;
					
						details = new ItemCellDetails(cpt, fieldCpt);
					
						// textData builds the current row, while TextData is the shared buffer
						// across all rows. Each delimiter goes only between entries, so fields A
						// and B give "qA" + ColumnDelimiter + "qB" with no trailing separator.
						if (textData != string.Empty)
							textData += ColumnDelimiter;
						textData += Quote(details.ClipboardText);
					}
					if (TextData != string.Empty)
						TextData += RowDelimiter;
					TextData += textData;
					this.Count++;

					if (CopyDescendents && cpt.ChildList.Count > 0)
						WriteTextRows(cpt.ChildList);
				}
		}

		/// <summary>
		/// Builds one row of quoted header names and appends it to TextData, using the same
		/// between-rows separator rule as the data rows.
		/// </summary>
		protected override void		CopyHeaderText()
		{
			string	headerData;
	
			headerData = string.Empty;
			foreach (ItemFieldCpt fieldCpt in FieldCpts)
			{
				// Must stop on the same condition as WriteTextRows so every header column lines
				// up with a data column.
				if (fieldCpt != fieldCpt.SelfFieldCpt)
					break;
		
				if (headerData != string.Empty)
					headerData += ColumnDelimiter;
				headerData += Quote(fieldCpt.HeaderName);
			}
			if (TextData != string.Empty)
				TextData += RowDelimiter;
			TextData += headerData;
		}
	
		#endregion
	
		#region Paste ------------------------------------------------------------

		/// <summary>
		/// Returns an empty list when there is no data object, no data in this format, or null
		/// data; only the status-panel message differs between the last two cases. A null parent is
		/// allowed and is passed down to PasteOne.
		/// </summary>
		protected override CptList DoPaste(Cpt parentCpt)
		{
			System.Windows.Forms.IDataObject ido = System.Windows.Forms.Clipboard.GetDataObject();
			if (ido == null)
				return new CptList();
		
			DataFormats.Format format = DataFormats.GetFormat(FormatName);
			if (!ido.GetDataPresent(format.Name, false))
			{ 
				if (Panel != null)
					Panel.Text = "No item clipboard data present";
				return new CptList();
			}
			ItemCptClipList clipData = (ItemCptClipList)(ido.GetData(format.Name));
			if (clipData == null)
			{
				if (Panel != null)
					Panel.Text = "No item clipboard data";
				return new CptList();
			}
			
			// Top-level clips start at level 0.
			CptList Cpts = RecursePaste((ItemCpt)parentCpt, clipData, 0);
			return Cpts;
		}

		/// <summary>
		/// Returns only the items created at this level. Descendants are created by PasteOne's own
		/// recursion and are not in the list, so DoPaste returns the top-level pasted items only.
		/// </summary>
		CptList RecursePaste(ItemCpt parentCpt, ItemCptClipList clipList, int level)
		{
			CptList Cpts = new CptList();
			if (clipList == null)
				return Cpts;
		
			foreach (ClipItem clip in clipList)
			{
				ItemCpt Cpt = PasteOne(parentCpt, clip, level);
				Cpts.Add(Cpt);
			}
			return Cpts;
		}
	
		/// <summary>
		/// Remaps a clip in place onto the current database, creates the item, then pastes its
		/// children beneath it.
		/// </summary>
		ItemCpt	PasteOne(ItemCpt parentCpt, ClipItem clip, int level)
		{
			AttributeCptLayers	Attributes = Layer.DBLayers.Attributes;
			// With no parent given, the item goes back under the item whose ID is stored in the
			// clip. With a parent given, the clip's ParentItemID is overwritten to match it.
			// Children always get the newly created item as their parent.
			if (parentCpt == null)
			{
				parentCpt = Layer.DBLayers.Item.FindCptByID(clip.ParentItemID);
			}
			else 
				clip.ParentItemID = parentCpt.ID;

			// The paste counts as a new item, so creator, modifier and every date are reset to the
			// logged-in actor and the current time.
			clip.CreatedByID	= Layer.DBLayers.LoginCpt.ID;
			clip.ModifiedByID	= Layer.DBLayers.LoginCpt.ID;
			clip.DateStamp = clip.DateModified = clip.DateCreated = DateTime.Now;

			AttributeCpt	attributeCpt;
			// Attributes are matched by name rather than ID, so clips copied from another database
			// map onto same-named attributes. A matching item type flagged as system is replaced
			// by the default, so pasted items never take a system item type.
			attributeCpt = Attributes.ItemType.FirstChildWithAttributeName(clip.ItemTypeName);
			if (attributeCpt != null)
			{
				if (attributeCpt.DBRow.Flags_System)
					clip.ItemTypeID = Attributes.ItemType.DefaultCpt.ID;
				else
					clip.ItemTypeID = attributeCpt.ID;
			}
			else
				clip.ItemTypeID = Attributes.ItemType.DefaultCpt.ID;

			// work out status id...
			attributeCpt = Attributes.StatusType.FirstChildWithAttributeName(clip.Status);
			// Same pattern for status, context, priority and impact: a name with no match falls
			// back to that attribute's DefaultCpt ID.
			if (attributeCpt != null)
				clip.StatusID = attributeCpt.ID;
			else
				clip.StatusID = Attributes.StatusType.DefaultCpt.ID;
	
			// work out context id...
			attributeCpt = Attributes.Context.FirstChildWithAttributeName(clip.Context);
			if (attributeCpt != null)
				clip.ContextID = attributeCpt.ID;
			else
				clip.ContextID = Attributes.Context.DefaultCpt.ID;

			// work out priority id...
			attributeCpt = Attributes.Priority.FirstChildWithAttributeName(clip.Priority);
			if (attributeCpt != null)
				clip.PriorityID = attributeCpt.ID;
			else
				clip.PriorityID = Attributes.Priority.DefaultCpt.ID;
	
			// work out impact id...
			attributeCpt = Attributes.Impact.FirstChildWithAttributeName(clip.Impact);
			if (attributeCpt != null)
				clip.ImpactID = attributeCpt.ID;
			else
				clip.ImpactID = Attributes.Impact.DefaultCpt.ID;

			// check user (actor) & item links...
			if (Layer.DBTable.FindRow(clip.LinkedToItemID) == null)
				clip.LinkedToItemID = 1;
		
			// Actor and link references are checked by ID existence. A missing owner, assignee or
			// contact becomes the logged-in actor, and a missing linked item is reset to item ID
			// 1, as shown just above.
			if (Layer.DBLayers.Actor.DBTable.FindRow(clip.OwnedByID) == null)
				clip.OwnedByID = Layer.DBLayers.LoginCpt.ID;
		
			if (Layer.DBLayers.Actor.DBTable.FindRow(clip.AssignedToID) == null)
				clip.AssignedToID = Layer.DBLayers.LoginCpt.ID;

			if (Layer.DBLayers.Actor.DBTable.FindRow(clip.ContactID) == null)
				clip.ContactID = Layer.DBLayers.LoginCpt.ID;

			// Called with the fully remapped clip and its depth, before the item exists.
			NotifyPasting(clip, level);
		
			// Count includes every pasted descendant, and the panel updates after each item. A
			// parent with two children therefore shows 1, 2 and then 3 in turn.
			ItemCpt Cpt = API.Item.Create(Layer, parentCpt, clip);
			this.Count++;
			if (Panel != null)
				Panel.Text = "Pasted " + this.Count + " item" + Utils.String.Plural(this.Count) + " from the clipboard...";
		
			// Children are pasted only after their parent is created, so they can attach to its
			// new Cpt. Their returned list is discarded.
			if (clip.ChildItems != null)
				RecursePaste(Cpt, clip.ChildItems, level + 1);
		
			return Cpt;
		}

		#endregion
	}
}
