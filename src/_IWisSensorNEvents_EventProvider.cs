/*
 * Implements the managed DataEvent event over COM connection points. The first add looks up the
 * connection point and creates the sink list. Each add then advises its own sink helper carrying
 * the handler. Removing a handler unadvises its sink, and removing the last one releases the
 * connection point, so the next add starts over. Dispose and the finalizer unadvise all remaining
 * sinks.
 */
#pragma warning disable 1591

namespace WisSensorNLibLib
{
    using System;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed class _IWisSensorNEvents_EventProvider : _IWisSensorNEvents_Event, IDisposable
    {
        private void Init()
        {
            Guid g = typeof(_IWisSensorNEvents).GUID;
            // The event interface's GUID selects the connection point that every later Advise and
            // Unadvise uses.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);

            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_DataEvent(_IWisSensorNEvents_DataEventEventHandler handler)
        {
            _IWisSensorNEvents_SinkHelper sinkHelper;
            // Locking on this keeps the lazy Init, Advise and list update from interleaving with
            // remove or UnadviseAll.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IWisSensorNEvents_SinkHelper();

                // Advise runs before the delegate is assigned, so a callback arriving in between
                // meets a null delegate, which the sink ignores. Adding the same handler twice
                // creates two sinks with two cookies.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_DataEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_DataEvent(_IWisSensorNEvents_DataEventEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int index;
                    int count = m_aEventSinkHelpers.Count;
                    _IWisSensorNEvents_SinkHelper sinkHelper;

                    // Only the first sink whose delegate equals handler is removed. Example: after
                    // adding A and B, removing A sees count 2 and only unadvises A's sink.
                    // Removing B then sees count 1, so the connection point is released and both
                    // fields reset to null.
                    for (index = 0; index < count; ++index)
                    {
                        sinkHelper = (_IWisSensorNEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_DataEventDelegate != null) && (sinkHelper.m_DataEventDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if(count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        event _IWisSensorNEvents_DataEventEventHandler _IWisSensorNEvents_Event.DataEvent
        {
            add { add_DataEvent(value); }
            remove { remove_DataEvent(value); }
        }

        /// <summary>
        /// The cast throws if container does not implement IConnectionPointContainer.
        /// </summary>
        public _IWisSensorNEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        ~_IWisSensorNEvents_EventProvider()
        {
            UnadviseAll();
        }

        private void UnadviseAll()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IWisSensorNEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
        }

        public void Dispose()
        {
            UnadviseAll();
            // Finalization is suppressed so the finalizer does not unadvise a second time.
            GC.SuppressFinalize(this);
        }

        private IConnectionPointContainer m_ConnectionPointContainer = default;
        private ArrayList m_aEventSinkHelpers = default;
        private IConnectionPoint m_ConnectionPoint = default;
    }
}
