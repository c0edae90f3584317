/*
 * Receives ApplicationEvents_10 callbacks as a COM-visible object and forwards each one to its own
 * delegate field. Each callback checks its field for null and does nothing when no handler is
 * stored, so a sink can carry one handler and ignore every other event. The cookie field holds the
 * value that identifies this sink's subscription.
 */
using System;
using System.Runtime.InteropServices;

namespace Drabetro.Interop.Outlook
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ApplicationEvents_10_SinkHelper: ApplicationEvents_10
    {
    /// <summary>
    /// The fields are public so the code that registers a sink can fill in one handler after
    /// creating it. All of them start as null.
    /// </summary>
    public ApplicationEvents_10_ItemSendEventHandler m_ItemSendDelegate;
    public ApplicationEvents_10_NewMailEventHandler m_NewMailDelegate;
    public ApplicationEvents_10_ReminderEventHandler m_ReminderDelegate;
    public ApplicationEvents_10_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;
    public ApplicationEvents_10_StartupEventHandler m_StartupDelegate;
    public ApplicationEvents_10_QuitEventHandler m_QuitDelegate;
    public ApplicationEvents_10_AdvancedSearchCompleteEventHandler m_AdvancedSearchCompleteDelegate;
    public ApplicationEvents_10_AdvancedSearchStoppedEventHandler m_AdvancedSearchStoppedDelegate;
    public ApplicationEvents_10_MAPILogonCompleteEventHandler m_MAPILogonCompleteDelegate;
    
    /// <summary>
    /// Holds the cookie returned when the sink is advised, so the same subscription can later be
    /// unadvised. It stays zero until it is set.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// Cancel is passed by ref, so a value the handler writes to it is what the caller sees after
    /// the call returns.
    /// </summary>
    public void ItemSend(Object Item, ref bool Cancel)
    {
    if(m_ItemSendDelegate != null)
        m_ItemSendDelegate(Item, ref Cancel);
    }
    
    
    public void NewMail()
    {
    if(m_NewMailDelegate != null)
        m_NewMailDelegate();
    }
    
    
    public void Reminder(Object Item)
    {
    if(m_ReminderDelegate != null)
        m_ReminderDelegate(Item);
    }
    
    
    public void OptionsPagesAdd(PropertyPages Pages)
    {
    if(m_OptionsPagesAddDelegate != null)
        m_OptionsPagesAddDelegate(Pages);
    }
    
    
    public void Startup()
    {
    if(m_StartupDelegate != null)
        m_StartupDelegate();
    }
    
    
    public void Quit()
    {
    if(m_QuitDelegate != null)
        m_QuitDelegate();
    }
    
    
    public void AdvancedSearchComplete(Search SearchObject)
    {
    if(m_AdvancedSearchCompleteDelegate != null)
        m_AdvancedSearchCompleteDelegate(SearchObject);
    }
    
    
    public void AdvancedSearchStopped(Search SearchObject)
    {
    if(m_AdvancedSearchStoppedDelegate != null)
        m_AdvancedSearchStoppedDelegate(SearchObject);
    }
    
    
    public void MAPILogonComplete()
    {
    if(m_MAPILogonCompleteDelegate != null)
        m_MAPILogonCompleteDelegate();
    }
    
    /// <summary>
    /// The constructor is internal, so only this assembly creates sinks. The explicit null and zero
    /// assignments match the field defaults.
    /// </summary>
    internal ApplicationEvents_10_SinkHelper()
    {
    m_dwCookie = 0;
    m_ItemSendDelegate = null;
    m_NewMailDelegate = null;
    m_ReminderDelegate = null;
    m_OptionsPagesAddDelegate = null;
    m_StartupDelegate = null;
    m_QuitDelegate = null;
    m_AdvancedSearchCompleteDelegate = null;
    m_AdvancedSearchStoppedDelegate = null;
    m_MAPILogonCompleteDelegate = null;
    }
    }
}
