/*
 * Forwards the three item event calls it receives from COM to whichever delegate field is set, and
 * does nothing when that field is null. The provider sets one field per sink and records the
 * Advise cookie in m_dwCookie.
 */
namespace Interop.MSOUTL
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class ResultsEvents_SinkHelper : ResultsEvents
    {
        public ResultsEvents_ItemAddEventHandler m_ItemAddDelegate;

        public ResultsEvents_ItemChangeEventHandler m_ItemChangeDelegate;

        public ResultsEvents_ItemRemoveEventHandler m_ItemRemoveDelegate;

        public int m_dwCookie;

        public void ItemAdd(object Item)
        {
            // The field is copied to a local before the null check, so the check and the call see
            // the same delegate even if the field is reassigned meanwhile.
            ResultsEvents_ItemAddEventHandler handler = m_ItemAddDelegate;
            if (handler != null)
            {
                handler(Item);
            }
        }

        public void ItemChange(object Item)
        {
            ResultsEvents_ItemChangeEventHandler handler = m_ItemChangeDelegate;
            if (handler != null)
            {
                handler(Item);
            }
        }

        public void ItemRemove()
        {
            ResultsEvents_ItemRemoveEventHandler handler = m_ItemRemoveDelegate;
            if (handler != null)
            {
                handler();
            }
        }

        internal ResultsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemAddDelegate = null;
            m_ItemChangeDelegate = null;
            m_ItemRemoveDelegate = null;
        }
    }
}
