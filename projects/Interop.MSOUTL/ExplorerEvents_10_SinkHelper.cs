/*
 * Receives the ExplorerEvents_10 callbacks and forwards each one to its own public delegate field.
 * Each callback checks only its own field and does nothing when that field is null, so an instance
 * reacts only to the events whose fields have been set. Callbacks that take cancel by ref pass the
 * same variable on to the delegate, so a value the handler writes flows back to whoever raised the
 * callback. m_dwCookie is a slot where an owner can record a connection cookie; this class only
 * sets it to zero.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Interop.MSOUTL
{
	/// <summary>
	/// Hidden from type-library browsers and given no generated class interface, so COM callers
	/// reach this object only through the ExplorerEvents_10 interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ExplorerEvents_10_SinkHelper : ExplorerEvents_10
	{
		/// <summary>
		/// The delegate fields are public so an owner can attach a handler directly; a field left
		/// null turns the matching callback into a no-op.
		/// </summary>
		public ExplorerEvents_10_ActivateEventHandler m_ActivateDelegate;

		public ExplorerEvents_10_FolderSwitchEventHandler m_FolderSwitchDelegate;

		public ExplorerEvents_10_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;

		public ExplorerEvents_10_ViewSwitchEventHandler m_ViewSwitchDelegate;

		public ExplorerEvents_10_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;

		public ExplorerEvents_10_DeactivateEventHandler m_DeactivateDelegate;

		public ExplorerEvents_10_SelectionChangeEventHandler m_SelectionChangeDelegate;

		public ExplorerEvents_10_CloseEventHandler m_CloseDelegate;

		public ExplorerEvents_10_BeforeMaximizeEventHandler m_BeforeMaximizeDelegate;

		public ExplorerEvents_10_BeforeMinimizeEventHandler m_BeforeMinimizeDelegate;

		public ExplorerEvents_10_BeforeMoveEventHandler m_BeforeMoveDelegate;

		public ExplorerEvents_10_BeforeSizeEventHandler m_BeforeSizeDelegate;

		public ExplorerEvents_10_BeforeItemCopyEventHandler m_BeforeItemCopyDelegate;

		public ExplorerEvents_10_BeforeItemCutEventHandler m_BeforeItemCutDelegate;

		public ExplorerEvents_10_BeforeItemPasteEventHandler m_BeforeItemPasteDelegate;

		/// <summary>
		/// Holds a connection cookie for an owner to use; nothing in this class reads it.
		/// </summary>
		public int m_dwCookie;

		public void Activate()
		{
			if (m_ActivateDelegate != null)
			{
				m_ActivateDelegate.Invoke();
			}
		}

		public void FolderSwitch()
		{
			if (m_FolderSwitchDelegate != null)
			{
				m_FolderSwitchDelegate.Invoke();
			}
		}

		/// <summary>
		/// newFolder is handed on unchanged, while cancel is passed by ref, so the handler sees the
		/// caller's value and can overwrite it.
		/// </summary>
		public void BeforeFolderSwitch(object newFolder, ref bool cancel)
		{
			if (m_BeforeFolderSwitchDelegate != null)
			{
				m_BeforeFolderSwitchDelegate.Invoke(newFolder, ref cancel);
			}
		}

		public void ViewSwitch()
		{
			if (m_ViewSwitchDelegate != null)
			{
				m_ViewSwitchDelegate.Invoke();
			}
		}

		public void BeforeViewSwitch(object newView, ref bool cancel)
		{
			if (m_BeforeViewSwitchDelegate != null)
			{
				m_BeforeViewSwitchDelegate.Invoke(newView, ref cancel);
			}
		}

		public void Deactivate()
		{
			if (m_DeactivateDelegate != null)
			{
				m_DeactivateDelegate.Invoke();
			}
		}

		public void SelectionChange()
		{
			if (m_SelectionChangeDelegate != null)
			{
				m_SelectionChangeDelegate.Invoke();
			}
		}

		public void Close()
		{
			if (m_CloseDelegate != null)
			{
				m_CloseDelegate.Invoke();
			}
		}

		/// <summary>
		/// Each single-argument Before callback passes only cancel, by ref, so setting it in the
		/// handler is the one way to answer the caller.
		/// </summary>
		public void BeforeMaximize(ref bool cancel)
		{
			if (m_BeforeMaximizeDelegate != null)
			{
				m_BeforeMaximizeDelegate.Invoke(ref cancel);
			}
		}

		public void BeforeMinimize(ref bool cancel)
		{
			if (m_BeforeMinimizeDelegate != null)
			{
				m_BeforeMinimizeDelegate.Invoke(ref cancel);
			}
		}

		public void BeforeMove(ref bool cancel)
		{
			if (m_BeforeMoveDelegate != null)
			{
				m_BeforeMoveDelegate.Invoke(ref cancel);
			}
		}

		public void BeforeSize(ref bool cancel)
		{
			if (m_BeforeSizeDelegate != null)
			{
				m_BeforeSizeDelegate.Invoke(ref cancel);
			}
		}

		public void BeforeItemCopy(ref bool cancel)
		{
			if (m_BeforeItemCopyDelegate != null)
			{
				m_BeforeItemCopyDelegate.Invoke(ref cancel);
			}
		}

		public void BeforeItemCut(ref bool cancel)
		{
			if (m_BeforeItemCutDelegate != null)
			{
				m_BeforeItemCutDelegate.Invoke(ref cancel);
			}
		}

		/// <summary>
		/// clipboardContent and cancel are both passed by ref, so the handler may replace the
		/// content or set cancel and the caller sees either change; target is passed as it is.
		/// </summary>
		public void BeforeItemPaste(ref object clipboardContent, MAPIFolder target, ref bool cancel)
		{
			if (m_BeforeItemPasteDelegate != null)
			{
				m_BeforeItemPasteDelegate.Invoke(ref clipboardContent, target, ref cancel);
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can create a sink; every field starts cleared.
		/// </summary>
		internal ExplorerEvents_10_SinkHelper()
		{
			m_dwCookie = 0;
			m_ActivateDelegate = null;
			m_FolderSwitchDelegate = null;
			m_BeforeFolderSwitchDelegate = null;
			m_ViewSwitchDelegate = null;
			m_BeforeViewSwitchDelegate = null;
			m_DeactivateDelegate = null;
			m_SelectionChangeDelegate = null;
			m_CloseDelegate = null;
			m_BeforeMaximizeDelegate = null;
			m_BeforeMinimizeDelegate = null;
			m_BeforeMoveDelegate = null;
			m_BeforeSizeDelegate = null;
			m_BeforeItemCopyDelegate = null;
			m_BeforeItemCutDelegate = null;
			m_BeforeItemPasteDelegate = null;
		}
	}
}
