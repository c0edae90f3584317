/*
 * Lets managed code subscribe to the application's COM events by turning each handler add or
 * remove into an Advise or Unadvise call on one shared connection point. The container comes from
 * the constructor. Init looks up the connection point lazily on the first add, and every add
 * creates a fresh sink helper that holds one handler and its cookie. Each remove searches the list
 * for the matching handler, unadvises that sink, and releases the connection point once the last
 * sink is gone. All adds and removes lock on the instance. Dispose and the finalizer both pass the
 * current point and list to EventSinks.Unadvise.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Drabetro.Interop.Outlook
{
    internal sealed partial class ApplicationEvents_11_EventProvider: ApplicationEvents_11_Event, IDisposable
    {
    /// <summary>
    /// Cast from the constructor's argument. Init asks it for the connection point every time the
    /// point has to be found again.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one sink helper per successful add, in add order, with sinks for all events mixed
    /// together. It is null before the first add and after the last remove, which is why every
    /// remove checks it first.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Shared by every event of this interface. Null means no subscription exists, and the add
    /// methods test it to decide whether Init must run.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Finds the connection point for the event interface identified by the GUID below and starts
    /// an empty sink list. Only the add methods call it, and they do so under the lock.
    /// </summary>
    private void Init()
    {
    IConnectionPoint pConnectionPoint = null;
    // The GUID is built from its 16 raw bytes, in the order the Guid byte-array constructor
    // expects.
    Guid IID_ApplicationEvents_11 = new Guid(new byte[] { 0x2c, 0x30, 0x06, 0x00, 0x00, 0x00, 
    0x00, 0x00, 0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 });
    // The ComTypes declaration returns void, so a failing HRESULT is raised as an exception by the
    // interop layer. In that case both fields stay null, and the next add tries Init again.
    m_ConnectionPointContainer.FindConnectionPoint(ref IID_ApplicationEvents_11, out pConnectionPoint);
    m_ConnectionPoint = pConnectionPoint;
    // In the remove path the point and the list are nulled together, so after a full unsubscribe
    // the list is recreated alongside the new point.
    m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Subscribes one handler. The lock is taken with Monitor.Enter and released in finally, so an
    /// exception from Init or Advise still frees it. Every add method below follows these same
    /// steps and differs only in which delegate field of the sink it fills.
    /// </summary>
    public void add_ItemSend(ApplicationEvents_11_ItemSendEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    // This is lazy setup. After a full unsubscribe it runs again and looks up the connection point
    // anew.
    if(m_ConnectionPoint == null) 
        Init();
    
    // Each handler gets its own sink, so adding the same handler twice advises twice and needs two
    // removes.
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    // If Advise throws, the sink never reaches the list, so nothing is left to undo.
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    // The cookie is kept on the sink so that the matching remove can pass it to Unadvise.
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_ItemSendDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    /// <summary>
    /// Unsubscribes the first sink, in add order, whose ItemSend delegate equals the handler. A
    /// handler that was never added does nothing, and so does a call made after everything was
    /// removed. Every remove method below repeats this logic with its own field.
    /// </summary>
    public void remove_ItemSend(ApplicationEvents_11_ItemSendEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    // The list is null before the first add and after the last remove, so there is nothing to
    // search.
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    // Count is read before any removal. The loop breaks right after its one RemoveAt, so the stale
    // count never indexes past the end.
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    // Delegate equality compares target and method, so a new delegate built from the same object
    // and method matches the stored one. Sinks for other events have this field null and are
    // skipped.
    if(sinkHelper.m_ItemSendDelegate == null || !sinkHelper.m_ItemSendDelegate.Equals(handler))
        continue;
    
    // The sink leaves the list before Unadvise is called with its stored cookie.
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    // count is the size before RemoveAt, so 1 means the list is now empty. Example: with one
    // ItemSend handler and one Quit handler, the first remove sees count 2 and keeps the point;
    // the second sees count 1 and releases it.
    if(count == 1)
    {
    // Releases this wrapper's reference and nulls both fields, so the next add of any event runs
    // Init again.
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    // Only one sink is removed per call, even when duplicates exist.
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Same steps as add_ItemSend, with the handler stored in the NewMail field of its own sink.
    /// </summary>
    public void add_NewMail(ApplicationEvents_11_NewMailEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_NewMailDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    /// <summary>
    /// Matches on the NewMail field only, so a handler with the same target and method subscribed
    /// to another event is left alone.
    /// </summary>
    public void remove_NewMail(ApplicationEvents_11_NewMailEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_NewMailDelegate == null || !sinkHelper.m_NewMailDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Reminder subscription, built the same way as the adds above.
    /// </summary>
    public void add_Reminder(ApplicationEvents_11_ReminderEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_ReminderDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_Reminder(ApplicationEvents_11_ReminderEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_ReminderDelegate == null || !sinkHelper.m_ReminderDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Same pattern as the other adds; the handler goes into the OptionsPagesAdd field.
    /// </summary>
    public void add_OptionsPagesAdd(ApplicationEvents_11_OptionsPagesAddEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_OptionsPagesAddDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_OptionsPagesAdd(ApplicationEvents_11_OptionsPagesAddEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_OptionsPagesAddDelegate == null || !sinkHelper.m_OptionsPagesAddDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Startup subscription, using the shared connection point like every other event.
    /// </summary>
    public void add_Startup(ApplicationEvents_11_StartupEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_StartupDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_Startup(ApplicationEvents_11_StartupEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_StartupDelegate == null || !sinkHelper.m_StartupDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Quit subscription; it shares the connection point and the sink list with every other event.
    /// </summary>
    public void add_Quit(ApplicationEvents_11_QuitEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_QuitDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_Quit(ApplicationEvents_11_QuitEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_QuitDelegate == null || !sinkHelper.m_QuitDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Same add pattern, filling the AdvancedSearchComplete field.
    /// </summary>
    public void add_AdvancedSearchComplete(ApplicationEvents_11_AdvancedSearchCompleteEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_AdvancedSearchCompleteDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_AdvancedSearchComplete(ApplicationEvents_11_AdvancedSearchCompleteEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_AdvancedSearchCompleteDelegate == null || !sinkHelper.m_AdvancedSearchCompleteDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Same add pattern, filling the AdvancedSearchStopped field.
    /// </summary>
    public void add_AdvancedSearchStopped(ApplicationEvents_11_AdvancedSearchStoppedEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_AdvancedSearchStoppedDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_AdvancedSearchStopped(ApplicationEvents_11_AdvancedSearchStoppedEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_AdvancedSearchStoppedDelegate == null || !sinkHelper.m_AdvancedSearchStoppedDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// Same add pattern, filling the MAPILogonComplete field.
    /// </summary>
    public void add_MAPILogonComplete(ApplicationEvents_11_MAPILogonCompleteEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_MAPILogonCompleteDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    public void remove_MAPILogonComplete(ApplicationEvents_11_MAPILogonCompleteEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_MAPILogonCompleteDelegate == null || !sinkHelper.m_MAPILogonCompleteDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    
    
    /// <summary>
    /// NewMailEx is handled only by this provider; the _10 sink helper has no field for it.
    /// </summary>
    public void add_NewMailEx(ApplicationEvents_11_NewMailExEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_ConnectionPoint == null) 
        Init();
    
    ApplicationEvents_11_SinkHelper sinkHelper = new ApplicationEvents_11_SinkHelper();
    Int32 dwCookie;
    
    m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
    
    sinkHelper.m_dwCookie = dwCookie;
    sinkHelper.m_NewMailExDelegate = handler;
    
    m_aEventSinkHelpers.Add(sinkHelper);
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    /// <summary>
    /// Same search-and-unadvise logic, matching on the NewMailEx field.
    /// </summary>
    public void remove_NewMailEx(ApplicationEvents_11_NewMailExEventHandler handler)
    {
    Monitor.Enter(this);
    try
    {
    if(m_aEventSinkHelpers == null) 
        return;
    
    ApplicationEvents_11_SinkHelper sinkHelper;
    int count = m_aEventSinkHelpers.Count;
    int index;
    
    for(index = 0; index < count; index++)
    {
    sinkHelper = (ApplicationEvents_11_SinkHelper)m_aEventSinkHelpers[index];
    
    if(sinkHelper.m_NewMailExDelegate == null || !sinkHelper.m_NewMailExDelegate.Equals(handler))
        continue;
    
    m_aEventSinkHelpers.RemoveAt(index);
    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
    
    if(count == 1)
    {
    Marshal.ReleaseComObject(m_ConnectionPoint);
    m_ConnectionPoint = null;
    m_aEventSinkHelpers = null;
    }
    
    break;
    }
    }
    finally 
    {
    Monitor.Exit(this);
    }
    }
    
    /// <summary>
    /// Only stores the container, so no COM call happens until the first add. The cast throws
    /// InvalidCastException if the object does not implement IConnectionPointContainer.
    /// </summary>
    public ApplicationEvents_11_EventProvider(Object container)
    {
    m_ConnectionPointContainer = (IConnectionPointContainer)container;
    }
    
    /// <summary>
    /// Cleanup is the same as the finalizer's. Suppressing finalization afterwards keeps the same cleanup
    /// from running a second time during garbage collection.
    /// </summary>
    public void Dispose()
    {
    // Passes the current point and list, which are both null if every handler was removed or none
    // was ever added.
    EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
    GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs on the finalizer thread only when Dispose was not called, and hands the same fields to
    /// the same helper.
    /// </summary>
    ~ApplicationEvents_11_EventProvider()
    {
    EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
    }
    }
}
