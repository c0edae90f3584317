/*
 * Converts two settings trees to XML strings and back: per-user login, logout and refresh event
 * state, and database-wide settings. XmlUserState and XmlDBSettings each hold one root object.
 * Write serializes that object with XmlSerializer, and Read replaces it with a freshly
 * deserialized instance. The nested classes carry their defaults in field initializers, so a new
 * root, or one read from XML that lacks some elements, keeps those values. Each serializable class
 * has a public parameterless constructor, which XmlSerializer needs to build instances.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Win32;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	public class XmlUserState: Drabetro.ProductLib.XmlStringBase
	{
		/// <summary>
		/// Starts as a default TMUserState. Read assigns a new object instead of filling this one,
		/// so references taken earlier still point to the old state.
		/// </summary>
		internal TMUserState TMUserState;

		internal XmlUserState()
		{
			TMUserState = new TMUserState();
		}

		public override string Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMUserState));
			StringWriter stringWriter = new StringWriter();
			// StringWriter keeps its buffer after Close, so the ToString call that follows still
			// returns the whole XML text.
			serializer.Serialize(stringWriter, TMUserState);
			stringWriter.Close();
			return stringWriter.ToString();
		}
	    		
		public override void Read(string text)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMUserState));
			StringReader stringReader = new StringReader(text);
			// If the text does not deserialize as TMUserState, Deserialize throws before this
			// assignment, and the field keeps its previous value.
			TMUserState = (TMUserState)serializer.Deserialize(stringReader);
			stringReader.Close();
		}

	}

	[Serializable]
	public class TMUserState
	{
		public TMEventState Login=new TMEventState();
		public TMEventState Logout=new TMEventState();
		public TMEventState Refresh=new TMEventState();

		public TMUserState(){}
	}

	public class XmlDBSettings: Drabetro.ProductLib.XmlStringBase
	{
		/// <summary>
		/// Behaves like TMUserState above: Read swaps in a new instance rather than updating this
		/// one.
		/// </summary>
		internal TMDBSettings TMDBSettings;

		internal XmlDBSettings()
		{
			TMDBSettings = new TMDBSettings();
		}

		public override string Write()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMDBSettings));
			StringWriter stringWriter = new StringWriter();
			serializer.Serialize(stringWriter, TMDBSettings);
			stringWriter.Close();
			return stringWriter.ToString();
		}
    		
		public override void Read(string text)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TMDBSettings));
			StringReader stringReader = new StringReader(text);
			TMDBSettings = (TMDBSettings)serializer.Deserialize(stringReader);
			stringReader.Close();
		}   
	}

	
	[Serializable]
	public class DBEMailSettings
	{
		public bool AttachItem=false;
		public bool EMailOnOwn=false;
		public bool EMailOnOwnStatusChange=false;
		public bool EMailOnOwnPriorityChange=false;
		public bool EMailOnOwnDateDueChange=false;
		public bool EMailOnAssign=false;
		public bool EMailOnStatusChange=false;
		public bool EMailOnPriorityChange=false;
		public bool EMailOnDateDueChange=false;
		public bool EMailExceptLoginUser=false;

		/// <summary>
		/// These templates are stored as plain strings; nothing in this file processes their
		/// bracketed tokens.
		/// </summary>
		public string DefaultSubject="TaskMerlin [#[#Item]: [Summary]]";
		public string DefaultMessage=
"\n----------------------------------------\nSummary for #[#Item]: [Summary]\nOwned By: [Owned By]\nType: [Type]\nAssigned To: [Assigned To]\nStatus: [Status]\nPriority: [Priority]\n----------------------------------------\n[Content]";

		public bool AttachContentOnly=true;
		public bool FormatItemAsRTF=true;

		public DBEMailSettings(){}
	}

	
	[Serializable]
	public class OutlookSettings
	{
		public bool AddItemHyperlink=true;
		public bool AddAttachmentHyperlinks=true;
		public string AttachmentsFolder=string.Empty;
		public bool PromptBeforeAddingItem=true;
		public bool PromptForPastingAppointments=true;

		public OutlookSettings(){}
	}
	

	[Serializable]
	public class AutoRefreshSettings
	{
		public bool Enabled=false;
		public int Interval=15;

		public AutoRefreshSettings(){}
	}
	

	[Serializable]
	public class FieldsSettings
	{
		public int TimeDecimalPlaces=0;
		public float TimeIncrement=1;
		public int ValueDecimalPlaces=2;
		public float ValueIncrement=1;
		public string ValueUnits="$";
		public bool ValueUnitsPrepend=true;

		public FieldsSettings(){}
	}


	/// <summary>
	/// No constructor is declared, so C# supplies the implicit public parameterless one that
	/// XmlSerializer uses.
	/// </summary>
	[Serializable]
	public class TMDBSettings
	{
		public AutoRefreshSettings AutoRefresh=new AutoRefreshSettings();
		public DBEMailSettings EMail=new DBEMailSettings();
		public OutlookSettings Outlook=new OutlookSettings();
		public DBEPermissionSettings Permissions=new DBEPermissionSettings();
		public FieldsSettings Fields=new FieldsSettings();
		public bool RecurrenceEnabled=true;
		/// <summary>
		/// This initializer runs for each new instance, so the default comes from
		/// Time.ShortDateFormat when the object is created.
		/// </summary>
		public string RecurrenceSummaryDateFormat=Time.ShortDateFormat;
	}
}
