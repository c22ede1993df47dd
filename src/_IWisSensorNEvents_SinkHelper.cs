/*
 * Sink object passed to Advise. When the component calls its DataEvent, it forwards status and
 * template to the stored delegate, or does nothing if no delegate is set.
 */
#pragma warning disable 1591

namespace WisSensorNLibLib
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None),
     TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IWisSensorNEvents_SinkHelper : _IWisSensorNEvents
    {
        public _IWisSensorNEvents_DataEventEventHandler m_DataEventDelegate = default;

        /// <summary>
        /// Cookie returned by Advise, kept so remove_DataEvent can Unadvise exactly this sink.
        /// </summary>
        public int m_dwCookie = default;

        public void DataEvent(DATA status, string Template)
        {
            if (m_DataEventDelegate != null)
            {
                m_DataEventDelegate(status, Template);
            }
        }

        internal _IWisSensorNEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_DataEventDelegate = null;
        }
    }
}
