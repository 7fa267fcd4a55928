/*
 * Bridges COM connection-point events to a .NET event. Adding a handler advises the source's
 * connection point with a new sink helper holding that delegate, and removing a handler unadvises
 * the matching sink. The connection point is looked up lazily on the first add through Init, using
 * the container the constructor captured. Both accessors are synchronized on the instance, so the
 * sink list and the connection point change together. When the last sink goes, the connection
 * point is released and both fields are reset to null, so a later add calls Init again.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NotifyHandler
{
    internal sealed partial class _INotifyConnPtEvents_EventProvider : _INotifyConnPtEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only by Init to find the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink helper per added handler, in add order; null until the first add and again
        /// after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null before the first add and after the last remove; the add accessor uses that null to
        /// decide whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint point = null;
            // Interface ID passed to FindConnectionPoint to pick the event interface's connection
            // point.
            Guid riid = new Guid(new byte[] { 0x1b, 0x81, 0xff, 0x45, 0x81, 0x58, 0xe3, 0x41, 0xa2, 0xf7, 0x7c, 0xc9, 0xb6, 0x19, 0x9f, 0xe0 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            // A fresh list each time Init runs, since the remove accessor sets the list to null
            // along with the connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public event _INotifyConnPtEvents_NotifyEventEventHandler NotifyEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each handler gets its own sink, so each has its own Advise cookie and can be
                // unadvised alone.
                _INotifyConnPtEvents_SinkHelper sinkHelper = new _INotifyConnPtEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                // The cookie is what Unadvise needs later to drop exactly this sink.
                sinkHelper.m_dwCookie = pdwCookie;
                // Set after Advise; a call arriving in between finds the delegate null and is
                // ignored by the sink.
                sinkHelper.m_NotifyEventDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Null when nothing was added or every handler was removed; removing then does
                // nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is taken before any removal, so count <= 1 below means the list held
                    // only this one sink.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    while (true)
                    {
                        if (index < count)
                        {
                            _INotifyConnPtEvents_SinkHelper helper = (_INotifyConnPtEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method. After the first match
                            // the loop breaks, so a handler added twice needs two removes, and a
                            // handler never added leaves everything unchanged.
                            if ((helper.m_NotifyEventDelegate != null) && helper.m_NotifyEventDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with two sinks, removing the second sees count 2,
                                // unadvises index 1 and keeps the connection point; removing the
                                // remaining one then sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                            }
                            else
                            {
                                index = index + 1;
                                continue;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The cast performs a QueryInterface and throws InvalidCastException if eventSource is not a
        /// connection point container.
        /// </summary>
        public _INotifyConnPtEvents_EventProvider([In] object eventSource)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) eventSource;
        }

        public void Dispose()
        {
            // Runs the non-public Finalize method found by reflection, then suppresses
            // finalization so the garbage collector won't run it a second time.
            typeof(_INotifyConnPtEvents_EventProvider).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
