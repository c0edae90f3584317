/*
 * Forwards the options-pages callback, with its pages and folder arguments, to the stored delegate
 * and does nothing when no delegate is set. The cookie records the helper's connection-point
 * registration so it can be unregistered later.
 */
namespace Drabetro.Interop.Outlook
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class NameSpaceEvents_SinkHelper : NameSpaceEvents
    {
        public int m_dwCookie;
        public NameSpaceEvents_OptionsPagesAddEventHandler m_OptionsPagesAddDelegate;

        internal NameSpaceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OptionsPagesAddDelegate = null;
        }

        public void OptionsPagesAdd(PropertyPages pages, MAPIFolder folder)
        {
            if (this.m_OptionsPagesAddDelegate != null)
            {
                this.m_OptionsPagesAddDelegate(pages, folder);
            }
        }
    }
}
