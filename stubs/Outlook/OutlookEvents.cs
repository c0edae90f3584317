// Outlook type library event types that neither Drabetro.Interop.Outlook nor Interop.MSOUTL declares: the source
// interfaces their sink helpers implement, the *_Event interfaces their event providers and
// coclasses implement, and the event delegates (signatures as the sink helpers invoke them). No
// code calls members of these interfaces, so they declare none. Last, the clean-up that the event
// providers run when disposed or finalized.
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Drabetro.Interop.Outlook
{
	public interface ApplicationEvents { }
	public interface ApplicationEvents_10 { }
	public interface ApplicationEvents_11 { }
	public interface ExplorersEvents { }
	public interface FoldersEvents { }
	public interface NameSpaceEvents { }
	public interface OutlookBarGroupsEvents { }
	public interface OutlookBarPaneEvents { }
	public interface OutlookBarShortcutsEvents { }
	public interface ReminderCollectionEvents { }
	public interface _DDocSiteControlEvents { }
	public interface _DRecipientControlEvents { }

	public interface ApplicationEvents_Event { }
	public interface ApplicationEvents_10_Event { }
	public interface ApplicationEvents_11_Event { }
	public interface ExplorerEvents_Event { }
	public interface ExplorerEvents_10_Event { }
	public interface ExplorersEvents_Event { }
	public interface FoldersEvents_Event { }
	public interface InspectorEvents_Event { }
	public interface InspectorEvents_10_Event { }
	public interface InspectorsEvents_Event { }
	public interface ItemEvents_Event { }
	public interface ItemEvents_10_Event { }
	public interface ItemsEvents_Event { }
	public interface NameSpaceEvents_Event { }
	public interface OutlookBarGroupsEvents_Event { }
	public interface OutlookBarPaneEvents_Event { }
	public interface OutlookBarShortcutsEvents_Event { }
	public interface ReminderCollectionEvents_Event { }
	public interface ResultsEvents_Event { }
	public interface SyncObjectEvents_Event { }
	public interface _DDocSiteControlEvents_Event { }
	public interface _DRecipientControlEvents_Event { }
	public interface _ViewsEvents_Event { }

	public delegate void ApplicationEvents_ItemSendEventHandler(object a, ref bool b);
	public delegate void ApplicationEvents_NewMailEventHandler();
	public delegate void ApplicationEvents_OptionsPagesAddEventHandler(PropertyPages a);
	public delegate void ApplicationEvents_QuitEventHandler();
	public delegate void ApplicationEvents_ReminderEventHandler(object a);
	public delegate void ApplicationEvents_StartupEventHandler();
	public delegate void ApplicationEvents_10_AdvancedSearchCompleteEventHandler(Search SearchObject);
	public delegate void ApplicationEvents_10_AdvancedSearchStoppedEventHandler(Search SearchObject);
	public delegate void ApplicationEvents_10_ItemSendEventHandler(object Item, ref bool Cancel);
	public delegate void ApplicationEvents_10_MAPILogonCompleteEventHandler();
	public delegate void ApplicationEvents_10_NewMailEventHandler();
	public delegate void ApplicationEvents_10_OptionsPagesAddEventHandler(PropertyPages Pages);
	public delegate void ApplicationEvents_10_QuitEventHandler();
	public delegate void ApplicationEvents_10_ReminderEventHandler(object Item);
	public delegate void ApplicationEvents_10_StartupEventHandler();
	public delegate void ApplicationEvents_11_AdvancedSearchCompleteEventHandler(Search a);
	public delegate void ApplicationEvents_11_AdvancedSearchStoppedEventHandler(Search a);
	public delegate void ApplicationEvents_11_ItemSendEventHandler(object a, ref bool b);
	public delegate void ApplicationEvents_11_MAPILogonCompleteEventHandler();
	public delegate void ApplicationEvents_11_NewMailEventHandler();
	public delegate void ApplicationEvents_11_NewMailExEventHandler(string a);
	public delegate void ApplicationEvents_11_OptionsPagesAddEventHandler(PropertyPages a);
	public delegate void ApplicationEvents_11_QuitEventHandler();
	public delegate void ApplicationEvents_11_ReminderEventHandler(object a);
	public delegate void ApplicationEvents_11_StartupEventHandler();
	public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer a);
	public delegate void FoldersEvents_FolderAddEventHandler(MAPIFolder Folder);
	public delegate void FoldersEvents_FolderChangeEventHandler(MAPIFolder Folder);
	public delegate void FoldersEvents_FolderRemoveEventHandler();
	public delegate void NameSpaceEvents_OptionsPagesAddEventHandler(PropertyPages pages, MAPIFolder folder);
	public delegate void OutlookBarGroupsEvents_BeforeGroupAddEventHandler(ref bool a);
	public delegate void OutlookBarGroupsEvents_BeforeGroupRemoveEventHandler(OutlookBarGroup a, ref bool b);
	public delegate void OutlookBarGroupsEvents_GroupAddEventHandler(OutlookBarGroup a);
	public delegate void OutlookBarPaneEvents_BeforeGroupSwitchEventHandler(OutlookBarGroup TargetGroup, ref bool Cancel);
	public delegate void OutlookBarPaneEvents_BeforeNavigateEventHandler(OutlookBarShortcut Shortcut, ref bool Cancel);
	public delegate void OutlookBarShortcutsEvents_BeforeShortcutAddEventHandler(ref bool Cancel);
	public delegate void OutlookBarShortcutsEvents_BeforeShortcutRemoveEventHandler(OutlookBarShortcut Item, ref bool Cancel);
	public delegate void OutlookBarShortcutsEvents_ShortcutAddEventHandler(OutlookBarShortcut Shortcut);
	public delegate void ReminderCollectionEvents_BeforeReminderShowEventHandler(ref bool cancel);
	public delegate void ReminderCollectionEvents_ReminderAddEventHandler(Reminder reminderObject);
	public delegate void ReminderCollectionEvents_ReminderChangeEventHandler(Reminder reminderObject);
	public delegate void ReminderCollectionEvents_ReminderFireEventHandler(Reminder reminderObject);
	public delegate void ReminderCollectionEvents_ReminderRemoveEventHandler();
	public delegate void ReminderCollectionEvents_SnoozeEventHandler(Reminder reminderObject);

	/// <summary>
	/// The clean-up that the type library's event providers run when disposed or finalized: each
	/// sink still connected is unadvised by its cookie, and the connection point is released.
	/// </summary>
	internal static class EventSinks
	{
		internal static void Unadvise(object provider, IConnectionPoint connectionPoint, ArrayList sinks)
		{
			Monitor.Enter(provider);
			try
			{
				if (connectionPoint != null)
				{
					foreach (object sink in sinks)
					{
						connectionPoint.Unadvise((int)sink.GetType().GetField("m_dwCookie").GetValue(sink));
					}
					Marshal.ReleaseComObject(connectionPoint);
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				Monitor.Exit(provider);
			}
		}
	}
}
