/*
 * Connects .NET event handlers to a COM object's outgoing event interface through the standard
 * connection-point mechanism. The provider wraps the source object as an IConnectionPointContainer
 * and, on the first subscription to any of its events, looks up one connection point and starts an
 * empty sink list. Each add creates its own ItemEvents_SinkHelper with one delegate set, registers
 * it with Advise, and records the returned cookie. The COM source then calls the helper's
 * interface methods, and each call is forwarded only if that helper's delegate is set. Removing
 * the last remaining sink releases the connection point, so the next add sets everything up again.
 */
namespace Drabetro.Interop.Outlook
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  using System.Runtime.CompilerServices;


  // Simple sink helper that routes events to delegates

  [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class ItemEvents_SinkHelper : ItemEvents /* Early bind interface */
  {
    /// <summary>
    /// Each helper has exactly one of these delegate fields set by the provider's add accessor; all
    /// the others stay null, so the COM source's calls for the other events do nothing on this
    /// helper.
    /// </summary>
    public ItemEvents_OpenEventHandler m_OpenDelegate;
    public ItemEvents_CustomActionEventHandler m_CustomActionDelegate;
    public ItemEvents_CustomPropertyChangeEventHandler m_CustomPropertyChangeDelegate;
    public ItemEvents_ForwardEventHandler m_ForwardDelegate;
    public ItemEvents_CloseEventHandler m_CloseDelegate;
    public ItemEvents_PropertyChangeEventHandler m_PropertyChangeDelegate;
    public ItemEvents_ReadEventHandler m_ReadDelegate;
    public ItemEvents_ReplyEventHandler m_ReplyDelegate;
    public ItemEvents_ReplyAllEventHandler m_ReplyAllDelegate;
    public ItemEvents_SendEventHandler m_SendDelegate;
    public ItemEvents_WriteEventHandler m_WriteDelegate;
    public ItemEvents_BeforeCheckNamesEventHandler m_BeforeCheckNamesDelegate;
    public ItemEvents_AttachmentAddEventHandler m_AttachmentAddDelegate;
    public ItemEvents_AttachmentReadEventHandler m_AttachmentReadDelegate;
    public ItemEvents_BeforeAttachmentSaveEventHandler m_BeforeAttachmentSaveDelegate;
    /// <summary>
    /// Cookie returned by IConnectionPoint.Advise for this helper; the provider passes it back to
    /// Unadvise to end this one subscription.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// The flag is passed by ref, so a value the handler assigns is written back through the sink
    /// to the COM caller.
    /// </summary>
    public void Open(ref bool a)
    {
      if (m_OpenDelegate != null)
        m_OpenDelegate(ref a);
    }


    /// <summary>
    /// Both object arguments are handed to the delegate exactly as received, with no casting or
    /// checks.
    /// </summary>
    public void CustomAction(object a, object b, ref bool c)
    {
      if (m_CustomActionDelegate != null)
        m_CustomActionDelegate(a, b, ref c);
    }


    /// <summary>
    /// Forwards the property name string unchanged; a null string reaches the handler as null.
    /// </summary>
    public void CustomPropertyChange(string a)
    {
      if (m_CustomPropertyChangeDelegate != null)
        m_CustomPropertyChangeDelegate(a);
    }


    /// <summary>
    /// Like Reply and ReplyAll, pairs an object argument with a by-ref flag whose final value goes
    /// back to the caller.
    /// </summary>
    public void Forward(object a, ref bool b)
    {
      if (m_ForwardDelegate != null)
        m_ForwardDelegate(a, ref b);
    }


    /// <summary>
    /// Reached on every helper registered at the connection point, but the handler runs only on the
    /// one whose m_CloseDelegate is set.
    /// </summary>
    public void Close(ref bool a)
    {
      if (m_CloseDelegate != null)
        m_CloseDelegate(ref a);
    }


    public void PropertyChange(string a)
    {
      if (m_PropertyChangeDelegate != null)
        m_PropertyChangeDelegate(a);
    }


    /// <summary>
    /// The only sink method with no arguments, so there is nothing for the handler to hand back.
    /// </summary>
    public void Read()
    {
      if (m_ReadDelegate != null)
        m_ReadDelegate();
    }


    public void Reply(object a, ref bool b)
    {
      if (m_ReplyDelegate != null)
        m_ReplyDelegate(a, ref b);
    }


    public void ReplyAll(object a, ref bool b)
    {
      if (m_ReplyAllDelegate != null)
        m_ReplyAllDelegate(a, ref b);
    }


    /// <summary>
    /// Any change the handler makes to the ref flag goes back to the COM caller once the call
    /// returns.
    /// </summary>
    public void Send(ref bool a)
    {
      if (m_SendDelegate != null)
        m_SendDelegate(ref a);
    }


    public void Write(ref bool a)
    {
      if (m_WriteDelegate != null)
        m_WriteDelegate(ref a);
    }


    public void BeforeCheckNames(ref bool a)
    {
      if (m_BeforeCheckNamesDelegate != null)
        m_BeforeCheckNamesDelegate(ref a);
    }


    /// <summary>
    /// The three attachment methods receive the typed Attachment argument and pass it through
    /// unchanged.
    /// </summary>
    public void AttachmentAdd(Attachment a)
    {
      if (m_AttachmentAddDelegate != null)
        m_AttachmentAddDelegate(a);
    }


    public void AttachmentRead(Attachment a)
    {
      if (m_AttachmentReadDelegate != null)
        m_AttachmentReadDelegate(a);
    }


    /// <summary>
    /// The only attachment method with a by-ref flag that flows back to the caller.
    /// </summary>
    public void BeforeAttachmentSave(Attachment a, ref bool b)
    {
      if (m_BeforeAttachmentSaveDelegate != null)
        m_BeforeAttachmentSaveDelegate(a, ref b);
    }


    /// <summary>
    /// Internal, so only code in this assembly creates helpers; every field starts zero or null,
    /// and the provider fills in the cookie and a single delegate after Advise.
    /// </summary>
    internal ItemEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_OpenDelegate = null;
      m_CustomActionDelegate = null;
      m_CustomPropertyChangeDelegate = null;
      m_ForwardDelegate = null;
      m_CloseDelegate = null;
      m_PropertyChangeDelegate = null;
      m_ReadDelegate = null;
      m_ReplyDelegate = null;
      m_ReplyAllDelegate = null;
      m_SendDelegate = null;
      m_WriteDelegate = null;
      m_BeforeCheckNamesDelegate = null;
      m_AttachmentAddDelegate = null;
      m_AttachmentReadDelegate = null;
      m_BeforeAttachmentSaveDelegate = null;
    }
  }


  // Event proxy implementation class
  internal sealed partial class ItemEvents_EventProvider : ItemEvents_Event, IDisposable
  {
    /// <summary>
    /// Null until the first add calls Init, and null again after the last sink is removed; add uses
    /// this null check to decide whether to call Init.
    /// </summary>
    IConnectionPoint m_ConnectionPoint = null;
    /// <summary>
    /// Holds every live helper for all fifteen events in one list, so the counts used in remove
    /// cover all event types together.
    /// </summary>
    ArrayList m_aEventSinkHelpers = null;
    /// <summary>
    /// Set once in the constructor and never cleared, so Init can run again after the connection
    /// point has been released.
    /// </summary>
    IConnectionPointContainer m_ConnectionPointContainer = null;

/// <summary>
/// Finds the connection point and creates a new empty sink list. If FindConnectionPoint fails, the
/// COM error comes back as an exception before either field is assigned, so the next add calls Init
/// again.
/// </summary>
void Init()
{
IConnectionPoint pConnectionPoint = null;
// Interface identifier handed to FindConnectionPoint to choose which outgoing interface to connect
// to; the bytes are used exactly as written.
Guid g = new Guid(new byte[16] { 0x3a, 0x30, 0x6, 0x0, 0x0, 0x0, 0x0, 0x0, 0xc0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x46 });
// The identifier goes in by ref because the ComTypes signature declares it that way; the method
// does not change it.
m_ConnectionPointContainer.FindConnectionPoint(ref g, out pConnectionPoint);
m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
// The list is created only here, so it is non-null exactly while a connection point is held.
m_aEventSinkHelpers = new ArrayList();
}

    /// <summary>
    /// Each handler added gets its own helper and Advise call, so adding the same delegate twice
    /// gives two registrations and the handler runs twice per event.
    /// </summary>
    public event ItemEvents_OpenEventHandler Open
    {
    // Synchronized makes each accessor take a lock on the provider instance, so adds and removes
    // from different threads on the same provider cannot interleave their updates to the list and
    // connection point.
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        // Lazy setup: nothing is connected until the first add of any event, and setup runs again
        // after the last sink has been removed.
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        // Advise runs before the helper is stored; if it throws, nothing is added to the list and
        // no cookie is recorded.
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        // The cookie is needed later by remove, which has no other way to tell the connection
        // point which registration to drop.
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_OpenDelegate = value;
        // The helper goes into the list only after Advise succeeds, so every entry in the list has
        // a valid cookie.
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      // Null before the first add and after the last removal; removing a handler then does
      // nothing.
      if (m_aEventSinkHelpers != null)
        {
        // The count is taken before anything is removed; the loop breaks right after RemoveAt, so
        // the stale count never indexes past the shortened list.
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          // Delegate Equals compares target and method list, so a new delegate made from the same
          // method and target matches; a null value never matches, and only the first match is
          // removed.
          if ((aSinkHelper.m_OpenDelegate) != null && (aSinkHelper.m_OpenDelegate.Equals(value)))
          {
            // The entry is removed before Unadvise; if Unadvise throws, the helper is already gone
            // from the list.
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            // The test uses the count taken before removal. Example: one Open and one Close helper
            // gives totalSinks 2, so after removing Open the loop stops and the connection stays
            // open for Close. With totalSinks 1 the list is now empty and cleanup runs.
            if (totalSinks > 1)
              break;
            // Releases this runtime callable wrapper's reference to the connection point after the
            // last sink is gone.
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            // Clearing both fields puts the provider back in its starting state, so the next add
            // runs Init again.
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same add and remove pattern as Open, with the handler stored in m_CustomActionDelegate.
    /// </summary>
    public event ItemEvents_CustomActionEventHandler CustomAction
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_CustomActionDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          // Only helpers created by this event's add have m_CustomActionDelegate set, so helpers
          // for other events are skipped.
          if ((aSinkHelper.m_CustomActionDelegate) != null && (aSinkHelper.m_CustomActionDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, with the handler stored in m_CustomPropertyChangeDelegate.
    /// </summary>
    public event ItemEvents_CustomPropertyChangeEventHandler CustomPropertyChange
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_CustomPropertyChangeDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_CustomPropertyChangeDelegate) != null && (aSinkHelper.m_CustomPropertyChangeDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_ForwardDelegate.
    /// </summary>
    public event ItemEvents_ForwardEventHandler Forward
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_ForwardDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_ForwardDelegate) != null && (aSinkHelper.m_ForwardDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_CloseDelegate.
    /// </summary>
    public event ItemEvents_CloseEventHandler Close
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_CloseDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_CloseDelegate) != null && (aSinkHelper.m_CloseDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            // Reached only when this was the last helper of any event type.
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_PropertyChangeDelegate.
    /// </summary>
    public event ItemEvents_PropertyChangeEventHandler PropertyChange
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_PropertyChangeDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_PropertyChangeDelegate) != null && (aSinkHelper.m_PropertyChangeDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_ReadDelegate.
    /// </summary>
    public event ItemEvents_ReadEventHandler Read
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_ReadDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_ReadDelegate) != null && (aSinkHelper.m_ReadDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_ReplyDelegate.
    /// </summary>
    public event ItemEvents_ReplyEventHandler Reply
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_ReplyDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_ReplyDelegate) != null && (aSinkHelper.m_ReplyDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_ReplyAllDelegate.
    /// </summary>
    public event ItemEvents_ReplyAllEventHandler ReplyAll
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_ReplyAllDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_ReplyAllDelegate) != null && (aSinkHelper.m_ReplyAllDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_SendDelegate.
    /// </summary>
    public event ItemEvents_SendEventHandler Send
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_SendDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_SendDelegate) != null && (aSinkHelper.m_SendDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_WriteDelegate.
    /// </summary>
    public event ItemEvents_WriteEventHandler Write
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_WriteDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_WriteDelegate) != null && (aSinkHelper.m_WriteDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_BeforeCheckNamesDelegate.
    /// </summary>
    public event ItemEvents_BeforeCheckNamesEventHandler BeforeCheckNames
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_BeforeCheckNamesDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_BeforeCheckNamesDelegate) != null && (aSinkHelper.m_BeforeCheckNamesDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_AttachmentAddDelegate.
    /// </summary>
    public event ItemEvents_AttachmentAddEventHandler AttachmentAdd
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_AttachmentAddDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_AttachmentAddDelegate) != null && (aSinkHelper.m_AttachmentAddDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_AttachmentReadDelegate.
    /// </summary>
    public event ItemEvents_AttachmentReadEventHandler AttachmentRead
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_AttachmentReadDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_AttachmentReadDelegate) != null && (aSinkHelper.m_AttachmentReadDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// Same pattern, storing the handler in m_BeforeAttachmentSaveDelegate.
    /// </summary>
    public event ItemEvents_BeforeAttachmentSaveEventHandler BeforeAttachmentSave
    {
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add
      {
        if (m_ConnectionPoint == null)
          Init();
        ItemEvents_SinkHelper aSinkHelper = new ItemEvents_SinkHelper();
        int dwCookie;
        m_ConnectionPoint.Advise(aSinkHelper, out dwCookie);
        aSinkHelper.m_dwCookie = dwCookie;
        aSinkHelper.m_BeforeAttachmentSaveDelegate = value;
        m_aEventSinkHelpers.Add(aSinkHelper);
      }
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
      if (m_aEventSinkHelpers != null)
        {
        int totalSinks = m_aEventSinkHelpers.Count;
        for (int Index = 0; Index < totalSinks; Index++)
        {
          ItemEvents_SinkHelper aSinkHelper = (ItemEvents_SinkHelper)m_aEventSinkHelpers[Index];
          if ((aSinkHelper.m_BeforeAttachmentSaveDelegate) != null && (aSinkHelper.m_BeforeAttachmentSaveDelegate.Equals(value)))
          {
            m_aEventSinkHelpers.RemoveAt(Index);
            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
            if (totalSinks > 1)
              break;
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            // As with every event, clearing the list here makes any later remove a no-op until an
            // add runs Init again.
            m_aEventSinkHelpers = null;
            break;
          }
        }
        }
      }
    }
    /// <summary>
    /// The constructor makes no COM calls besides the cast; the connection point is looked up only
    /// when the first handler is added.
    /// </summary>
    public ItemEvents_EventProvider(Object container)
    {
      // The cast makes a QueryInterface call on a COM object; if the object does not implement
      // IConnectionPointContainer, an InvalidCastException is thrown here.
      m_ConnectionPointContainer = (IConnectionPointContainer)container;
    }

    /// <summary>
    /// Hands the current connection point and sink list to EventSinks.Unadvise; both may be null if
    /// nothing was added or every handler was already removed.
    /// </summary>
    public void Dispose()
    {
      EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
      // Dispose has already done the finalizer's work, so finalization is suppressed to keep it
      // from running a second time.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs only if Dispose was never called, and makes the same EventSinks.Unadvise call with
    /// whatever state is left.
    /// </summary>
    ~ItemEvents_EventProvider()
    {
      EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
    }
  }

}
