/*
 * Bridges a COM connection-point event source to the .NET API event. Each added handler gets its
 * own sink helper, which is advised on the connection point, and the returned cookie is kept so
 * the helper can be unadvised when that handler is removed. The connection point is looked up on
 * the first add. Removing the last helper releases it and clears the list, so a later add looks it
 * up again. Both accessors lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace SreAPICom
{
    internal sealed partial class _ISreAPIEvents_EventProvider : _ISreAPIEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The interface ID requested from the container when looking up the event connection
            // point.
            Guid eventsIid = new Guid(new byte[] { 0x3b, 0xe9, 0x53, 0x45, 0xc5, 0xb4, 0xdd, 0x47, 0x99, 0x43, 0x54, 0xa8, 0x91, 0xc1, 0x67, 0x3f });
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public event _ISreAPIEvents_APIEventHandler API
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ISreAPIEvents_SinkHelper sinkHelper = new _ISreAPIEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise runs before the delegate is attached; if it throws, no helper is
                    // added to the list.
                    m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                    sinkHelper.m_dwCookie = pdwCookie;
                    sinkHelper.m_APIDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // The list is null before the first add and after the last removal, so
                    // removing a handler then does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        int num = 0;
                        if (0 < count)
                        {
                            do
                            {
                                _ISreAPIEvents_SinkHelper sinkHelper = (_ISreAPIEvents_SinkHelper)m_aEventSinkHelpers[num];
                                // Only the first helper whose delegate equals the given handler is
                                // removed, so a handler added twice needs two removals.
                                if (sinkHelper.m_APIDelegate != null && sinkHelper.m_APIDelegate.Equals(value))
                                {
                                    m_aEventSinkHelpers.RemoveAt(num);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // The count was taken before RemoveAt, so a value of 1 means
                                    // the list is now empty.
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            while (++num < count);
                        }
                    }
                }
            }
        }

        public _ISreAPIEvents_EventProvider(object eventSource)
        {
            // The cast throws if the source does not implement IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)eventSource;
        }

        public void Dispose()
        {
            // This only suppresses finalization and does not unadvise any sinks.
            System.GC.SuppressFinalize(this);
        }
    }
}
