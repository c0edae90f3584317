/*
 * Bridges COM connection-point events to .NET event subscriptions for three event sources:
 * inspector, views and explorer. Each provider wraps an object cast to IConnectionPointContainer.
 * On the first handler added, it looks up the connection point for one outgoing interface and
 * creates a list of sink helpers. Every add creates a fresh sink helper that holds just that one
 * delegate, advises it to the connection point and keeps its cookie; the COM source then calls the
 * helper's methods, which forward to whichever delegate is set. Removing the last helper unadvises
 * it, releases the connection point and clears the shared state, so the next add starts over with
 * Init.
 */
namespace Drabetro.Interop.Outlook
{
	using System;
	using System.Runtime.InteropServices;

		#region implementation InspectorEvents_Event
		internal sealed partial class InspectorEvents_EventProvider : InspectorEvents_Event, System.IDisposable
		{
			/// <summary>Instantiate new instance.</summary>
			/// <exclude/>
			public InspectorEvents_EventProvider(object o)
			{
				// The cast is the only work done at construction; no connection point is looked up
				// until the first handler is added, so a provider that never gets a subscription
				// never holds one.
				m_ConnectionPointContainer =
					(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) o;
			}
			
			/// <summary>Advise a sink to the underlying COM implementation.</summary>
			/// <exclude/>
			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
				// The interface id is built from a fixed 16-byte array, the length the Guid
				// byte-array constructor requires; it selects which outgoing interface's
				// connection point the container is asked for.
				System.Guid riid = new System.Guid(new byte[] { 125, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70 });
				// If this lookup throws, neither field below has been assigned, so
				// m_ConnectionPoint stays null and the next add runs Init again.
				m_ConnectionPointContainer.FindConnectionPoint(
					ref riid,
					out pCP);
				m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
				// The list is created together with the connection point, and the two are nulled
				// together in remove, so they are either both null or both set. Add tests the
				// connection point and remove tests the list, relying on this pairing.
				m_aEventSinkHelpers = new System.Collections.ArrayList();
			}
			
			/// <summary>Subscribe to or unsubscribe from Activate</summary>
			/// <exclude/>
			public event InspectorEvents_ActivateEventHandler Activate
			{
				// Each add advises a separate sink helper, so n handlers mean n connections on the
				// same connection point, each with its own cookie. Adding the same delegate twice
				// creates two helpers, and the handler then runs twice per event.
				add
				{
					// Every add and remove of this provider locks the same object because all its
					// events share one helper list and one connection point.
					lock (this)
					{
						// Null here means either no handler has been added yet or the last one was
						// removed and the fields were cleared; in both cases Init looks the
						// connection point up anew.
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						// The helper is created for this single subscription; only the delegate
						// field for this event is set below, and the others stay unset.
						InspectorEvents_SinkHelper helper = new InspectorEvents_SinkHelper();
						int cookie;
						// Advise runs before the delegate is stored. If Advise throws, the helper
						// is never added to the list, and whatever Init set up stays in place.
						m_ConnectionPoint.Advise(helper, out cookie);
						// The cookie identifies this helper's connection; remove passes it to
						// Unadvise to break exactly this one.
						helper.m_dwCookie = cookie;
						helper.m_ActivateDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				// Remove scans the helpers in subscription order and undoes only the first one
				// whose Activate delegate equals the value, by delegate equality of target and
				// method. A value that was never added, or null, matches nothing and the call
				// changes nothing. Helpers created for other events of this provider have no
				// Activate delegate and are skipped.
				remove
				{
					lock (this)
					{
						// A null list means no handler is subscribed, either because none was ever
						// added or because the last one was removed, so there is nothing to
						// unadvise.
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						// count is taken before removal; because the loop breaks right after
						// RemoveAt, this stale bound never indexes past the shrunk list.
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							InspectorEvents_SinkHelper helper = (InspectorEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_ActivateDelegate != null) &&
								(helper.m_ActivateDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// Since count was read before RemoveAt, count <= 1 means this
								// helper was the only one and the list is now empty. Example:
								// Activate and Close each subscribed once gives count 2, so
								// removing Activate keeps the connection for Close; removing Close
								// afterwards sees count 1 and tears it down.
								if (count <= 1)
								{
									// Releasing the wrapper for the connection point drops this
									// provider's reference to it, while the container stays in
									// m_ConnectionPointContainer for a later Init.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									// Clearing both fields restores the state before Init, so the
									// next add on any event of this provider calls Init again and
									// any further remove returns early.
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from Deactivate</summary>
			/// <exclude/>
			public event InspectorEvents_DeactivateEventHandler Deactivate
			{
				// Same pattern as Activate: one new helper per handler, with only its Deactivate
				// delegate set.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						InspectorEvents_SinkHelper helper = new InspectorEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_DeactivateDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				// Matches on the Deactivate delegate only, so a helper subscribed for Activate or
				// Close is never removed through this event even if it wraps the same method.
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							InspectorEvents_SinkHelper helper = (InspectorEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_DeactivateDelegate != null) &&
								(helper.m_DeactivateDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from Close</summary>
			/// <exclude/>
			public event InspectorEvents_CloseEventHandler Close
			{
				// Close follows the same per-handler advise as the other events of this provider
				// and shares their helper list and connection point.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						InspectorEvents_SinkHelper helper = new InspectorEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_CloseDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							InspectorEvents_SinkHelper helper = (InspectorEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_CloseDelegate != null) &&
								(helper.m_CloseDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// The last helper for any event, not just Close, triggers the
								// teardown, because the count covers helpers of all three events.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Release event subscriptions.</summary>
			/// <exclude/>
			public void Dispose()
			{
				// Suppressing finalization after the explicit cleanup keeps the runtime from running
				// the finalizer again for this object.
				EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
				System.GC.SuppressFinalize(this);
			}
			
			
			/// <summary>
			/// The container the provider was built from; it is kept for the provider's lifetime so
			/// Init can find the connection point again after a full teardown.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
				m_ConnectionPointContainer;
			/// <summary>
			/// One sink helper per added handler, in subscription order; null whenever
			/// m_ConnectionPoint is null.
			/// </summary>
			private System.Collections.ArrayList m_aEventSinkHelpers;
			/// <summary>
			/// Set by Init and cleared when the last helper is removed; Dispose passes it with the
			/// list to EventSinks.Unadvise, and both are null there if no handler is subscribed.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		}
		#endregion implementation InspectorEvents_Event
		#region implementation _ViewsEvents_Event
		internal sealed partial class _ViewsEvents_EventProvider : _ViewsEvents_Event, System.IDisposable
		{
			/// <summary>Instantiate new instance.</summary>
			/// <exclude/>
			public _ViewsEvents_EventProvider(object o)
			{
				// As with the inspector provider, construction only casts; the views connection
				// point is looked up lazily by the first add.
				m_ConnectionPointContainer =
					(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) o;
			}
			
			/// <summary>Advise a sink to the underlying COM implementation.</summary>
			/// <exclude/>
			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
				// A different fixed 16-byte id than the inspector provider uses, so this provider
				// attaches to another outgoing interface of its container.
				System.Guid riid = new System.Guid(new byte[] { 165, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70 });
				m_ConnectionPointContainer.FindConnectionPoint(
					ref riid,
					out pCP);
				m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
				m_aEventSinkHelpers = new System.Collections.ArrayList();
			}
			
			/// <summary>Subscribe to or unsubscribe from ViewAdd</summary>
			/// <exclude/>
			public event _ViewsEvents_ViewAddEventHandler ViewAdd
			{
				// Creates one _ViewsEvents_SinkHelper per handler, advises it, then records its
				// cookie and the ViewAdd delegate.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						_ViewsEvents_SinkHelper helper = new _ViewsEvents_SinkHelper();
						int cookie;
						// Between Advise and the assignment below, a ViewAdd call on this helper
						// would find a null delegate and return without doing anything.
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_ViewAddDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				// Undoes the first helper whose ViewAdd delegate equals the value; non-matching
				// values leave the connection untouched.
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_ViewsEvents_SinkHelper helper = (_ViewsEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_ViewAddDelegate != null) &&
								(helper.m_ViewAddDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// Example: one ViewAdd and one ViewRemove handler give count 2, so
								// removing either one leaves the connection open for the other.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from ViewRemove</summary>
			/// <exclude/>
			public event _ViewsEvents_ViewRemoveEventHandler ViewRemove
			{
				// ViewRemove subscriptions get their own helpers but share the list and connection
				// point with ViewAdd.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						_ViewsEvents_SinkHelper helper = new _ViewsEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_ViewRemoveDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							_ViewsEvents_SinkHelper helper = (_ViewsEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_ViewRemoveDelegate != null) &&
								(helper.m_ViewRemoveDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// Reached when this was the only helper left for either views
								// event, so the connection point is released and both fields are
								// cleared.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Release event subscriptions.</summary>
			/// <exclude/>
			public void Dispose()
			{
				// Suppressing finalization after the explicit cleanup keeps the runtime from running
				// the finalizer again.
				EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
				System.GC.SuppressFinalize(this);
			}
			
			
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
				m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			/// <summary>
			/// Null until the first add and again after the last remove; Dispose passes it,
			/// possibly null, to EventSinks.Unadvise.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		}
		/// <summary>
		/// Event SinkHelper exposed to MulticastDelegates
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		[TypeLibType(TypeLibTypeFlags.FHidden)]
		public sealed class _ViewsEvents_SinkHelper : _ViewsEvents
		{
			#region Methods
			/// <summary>
			/// The COM source calls these methods through the _ViewsEvents interface; each one
			/// forwards to its own delegate only when that delegate is set, so a helper created for
			/// ViewRemove ignores ViewAdd calls.
			/// </summary>
			public void ViewAdd(View param0)
			{
				// A handler exception propagates back through this call to the COM caller, since
				// nothing here catches it.
				if (m_ViewAddDelegate != null) m_ViewAddDelegate(param0);
					return ;
			}
			public void ViewRemove(View param0)
			{
				if (m_ViewRemoveDelegate != null) m_ViewRemoveDelegate(param0);
					return ;
			}
			#endregion
			
			#region Fields
			#pragma warning disable 1591
			/// <summary>
			/// Public fields written directly by the provider's add accessor; per helper, at most
			/// one of the two delegates is set by the provider.
			/// </summary>
			public _ViewsEvents_ViewAddEventHandler m_ViewAddDelegate;
			public _ViewsEvents_ViewRemoveEventHandler m_ViewRemoveDelegate;
			#pragma warning restore 1591
			/// <summary>
			/// Holds the value from Advise; it stays zero until the provider stores the real cookie
			/// right after Advise returns.
			/// </summary>
			public int m_dwCookie;
			#endregion
			
			#region Construction
			// Prevent creation using ctor()
			internal _ViewsEvents_SinkHelper()
			{
				// The constructor is internal, so only code in this assembly can create helpers,
				// and each starts with no delegate and a zero cookie.
				m_dwCookie = 0;
				m_ViewAddDelegate = null;
				m_ViewRemoveDelegate = null;
			}
			#endregion
		}
            
		#endregion implementation _ViewsEvents_Event
		#region implementation ExplorerEvents_Event
		internal sealed partial class ExplorerEvents_EventProvider : ExplorerEvents_Event, System.IDisposable
		{
			/// <summary>Instantiate new instance.</summary>
			/// <exclude/>
			public ExplorerEvents_EventProvider(object o)
			{
				// Explorer provider: same lazy design as the other two, with eight events all
				// sharing one helper list and one connection point.
				m_ConnectionPointContainer =
					(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) o;
			}
			
			/// <summary>Advise a sink to the underlying COM implementation.</summary>
			/// <exclude/>
			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
				// The fixed id here selects the explorer outgoing interface on the container.
				System.Guid riid = new System.Guid(new byte[] { 79, 48, 6, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70 });
				m_ConnectionPointContainer.FindConnectionPoint(
					ref riid,
					out pCP);
				m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
				m_aEventSinkHelpers = new System.Collections.ArrayList();
			}
			
			/// <summary>Subscribe to or unsubscribe from Activate</summary>
			/// <exclude/>
			public event ExplorerEvents_ActivateEventHandler Activate
			{
				// Activate on the explorer provider advises a new ExplorerEvents_SinkHelper per
				// handler, independent of the inspector provider's event of the same name.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_ActivateDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_ActivateDelegate != null) &&
								(helper.m_ActivateDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from FolderSwitch</summary>
			/// <exclude/>
			public event ExplorerEvents_FolderSwitchEventHandler FolderSwitch
			{
				// FolderSwitch handlers take no arguments; each one still gets its own helper and
				// cookie.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_FolderSwitchDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_FolderSwitchDelegate != null) &&
								(helper.m_FolderSwitchDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from BeforeFolderSwitch</summary>
			/// <exclude/>
			public event ExplorerEvents_BeforeFolderSwitchEventHandler BeforeFolderSwitch
			{
				// BeforeFolderSwitch handlers receive the new folder and a ref Cancel flag, passed
				// through unchanged by the helper.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_BeforeFolderSwitchDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				// Matching uses only the BeforeFolderSwitch delegate field, so helpers subscribed
				// for other explorer events are passed over.
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_BeforeFolderSwitchDelegate != null) &&
								(helper.m_BeforeFolderSwitchDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// With eight events on one connection point, teardown happens only
								// when the helper being removed was the last of all of them.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from ViewSwitch</summary>
			/// <exclude/>
			public event ExplorerEvents_ViewSwitchEventHandler ViewSwitch
			{
				// ViewSwitch follows the same add pattern: lazy Init, a new helper, Advise, then
				// cookie and delegate.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_ViewSwitchDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_ViewSwitchDelegate != null) &&
								(helper.m_ViewSwitchDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from BeforeViewSwitch</summary>
			/// <exclude/>
			public event ExplorerEvents_BeforeViewSwitchEventHandler BeforeViewSwitch
			{
				// BeforeViewSwitch, like BeforeFolderSwitch, hands the handler a ref Cancel flag
				// through its helper.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_BeforeViewSwitchDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_BeforeViewSwitchDelegate != null) &&
								(helper.m_BeforeViewSwitchDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from Deactivate</summary>
			/// <exclude/>
			public event ExplorerEvents_DeactivateEventHandler Deactivate
			{
				// Deactivate adds one connection per handler, like every other explorer event.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_DeactivateDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_DeactivateDelegate != null) &&
								(helper.m_DeactivateDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from SelectionChange</summary>
			/// <exclude/>
			public event ExplorerEvents_SelectionChangeEventHandler SelectionChange
			{
				// SelectionChange handlers are stored in the helper's m_SelectionChangeDelegate
				// and invoked with no arguments.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_SelectionChangeDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_SelectionChangeDelegate != null) &&
								(helper.m_SelectionChangeDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Subscribe to or unsubscribe from Close</summary>
			/// <exclude/>
			public event ExplorerEvents_CloseEventHandler Close
			{
				// Close is the last explorer event; its add and remove share the same lock and
				// state as the other seven.
				add
				{
					lock (this)
					{
						if (m_ConnectionPoint == null)
						{
							Init();
						}
						
						ExplorerEvents_SinkHelper helper = new ExplorerEvents_SinkHelper();
						int cookie;
						m_ConnectionPoint.Advise(helper, out cookie);
						helper.m_dwCookie = cookie;
						helper.m_CloseDelegate = value;
						m_aEventSinkHelpers.Add(helper);
					}
				}
				remove
				{
					lock (this)
					{
						if (m_aEventSinkHelpers == null)
						{
							return ;
						}
						
						int count = m_aEventSinkHelpers.Count;
						for (int i = 0; i < count; i++)
						{
							ExplorerEvents_SinkHelper helper = (ExplorerEvents_SinkHelper)m_aEventSinkHelpers[i];
							if (
								(helper.m_CloseDelegate != null) &&
								(helper.m_CloseDelegate.Equals(value) == true))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break ;
							}
						}
					}
				}
			}
			
			/// <summary>Release event subscriptions.</summary>
			/// <exclude/>
			public void Dispose()
			{
				// Suppressing finalization after the explicit cleanup keeps the runtime from running
				// the finalizer again.
				EventSinks.Unadvise(this, m_ConnectionPoint, m_aEventSinkHelpers);
				System.GC.SuppressFinalize(this);
			}
			
			
			/// <summary>
			/// Kept after teardown so a later add can call Init again on the same container.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
				m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		}
		/// <summary>
		/// Event SinkHelper exposed to MulticastDelegates
		/// </summary>
		[ClassInterface(ClassInterfaceType.None)]
		[TypeLibType(TypeLibTypeFlags.FHidden)]
		public sealed class ExplorerEvents_SinkHelper : ExplorerEvents
		{
			#region Methods
			/// <summary>
			/// Each explorer callback checks its own delegate, so a helper created for one event
			/// returns at once for calls to the other seven.
			/// </summary>
			public void Activate()
			{
				if (m_ActivateDelegate != null) m_ActivateDelegate();
					return ;
			}
			public void FolderSwitch()
			{
				if (m_FolderSwitchDelegate != null) m_FolderSwitchDelegate();
					return ;
			}
			/// <summary>
			/// Called by the COM source before the folder changes; the handler may set Cancel, and
			/// because it is passed by ref the new value goes back to the caller.
			/// </summary>
			public void BeforeFolderSwitch(
				#pragma warning disable 1591
				object NewFolder,
				#pragma warning restore 1591
				ref bool Cancel)
			{
				// With no BeforeFolderSwitch delegate on this helper, Cancel is returned exactly
				// as it came in.
				if (m_BeforeFolderSwitchDelegate != null) m_BeforeFolderSwitchDelegate(NewFolder, ref Cancel);
					return ;
			}
			public void ViewSwitch()
			{
				if (m_ViewSwitchDelegate != null) m_ViewSwitchDelegate();
					return ;
			}
			/// <summary>
			/// Like BeforeFolderSwitch, the Cancel flag is shared with the handler by reference, so
			/// whatever the handler leaves in it is what the caller sees.
			/// </summary>
			public void BeforeViewSwitch(
				#pragma warning disable 1591
				object NewView,
				#pragma warning restore 1591
				ref bool Cancel)
			{
				if (m_BeforeViewSwitchDelegate != null) m_BeforeViewSwitchDelegate(NewView, ref Cancel);
					return ;
			}
			public void Deactivate()
			{
				if (m_DeactivateDelegate != null) m_DeactivateDelegate();
					return ;
			}
			public void SelectionChange()
			{
				if (m_SelectionChangeDelegate != null) m_SelectionChangeDelegate();
					return ;
			}
			/// <summary>
			/// Close on the helper only forwards the callback; it does not unadvise or affect the
			/// provider's state.
			/// </summary>
			public void Close()
			{
				if (m_CloseDelegate != null) m_CloseDelegate();
					return ;
			}
			#endregion
			
			#region Fields
			/// <summary>
			/// The provider sets exactly one of these eight fields on each helper it creates,
			/// chosen by which event's add accessor ran.
			/// </summary>
			public ExplorerEvents_ActivateEventHandler m_ActivateDelegate;
			public ExplorerEvents_FolderSwitchEventHandler m_FolderSwitchDelegate;
			public ExplorerEvents_BeforeFolderSwitchEventHandler m_BeforeFolderSwitchDelegate;
			public ExplorerEvents_ViewSwitchEventHandler m_ViewSwitchDelegate;
			public ExplorerEvents_BeforeViewSwitchEventHandler m_BeforeViewSwitchDelegate;
			public ExplorerEvents_DeactivateEventHandler m_DeactivateDelegate;
			public ExplorerEvents_SelectionChangeEventHandler m_SelectionChangeDelegate;
			public ExplorerEvents_CloseEventHandler m_CloseDelegate;
			/// <summary>
			/// Written once by the provider after Advise and read by remove to unadvise this
			/// helper.
			/// </summary>
			public int m_dwCookie;
			#endregion
			
			#region Construction
			// Prevent creation using ctor()
			internal ExplorerEvents_SinkHelper()
			{
				// Every delegate starts null, so any callback arriving before the provider assigns
				// one is a no-op.
				m_dwCookie = 0;
				m_ActivateDelegate = null;
				m_FolderSwitchDelegate = null;
				m_BeforeFolderSwitchDelegate = null;
				m_ViewSwitchDelegate = null;
				m_BeforeViewSwitchDelegate = null;
				m_DeactivateDelegate = null;
				m_SelectionChangeDelegate = null;
				m_CloseDelegate = null;
			}
			#endregion
		}
            
		#endregion implementation ExplorerEvents_Event
}
