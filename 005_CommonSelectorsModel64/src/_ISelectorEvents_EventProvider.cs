/*
 * Connects a COM event source's connection point to .NET handlers for the ExpandPath event. The
 * constructor casts the source to IConnectionPointContainer. The first add lazily calls Init,
 * which finds the connection point by a fixed interface ID and creates the helper list. Each add
 * advises a new sink helper and stores its cookie and delegate. Remove unadvises the first helper
 * whose delegate equals the handler, and after the last one it releases the connection point so a
 * later add re-runs Init. Add and remove both lock on the instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace CommonSelectorsModel64
{
        internal sealed partial class _ISelectorEvents_EventProvider : _ISelectorEvents_Event, IDisposable
        {
            /// <summary>
            /// Set only by the constructor; the cast there throws if the event source is not an
            /// IConnectionPointContainer.
            /// </summary>
            private IConnectionPointContainer m_ConnectionPointContainer;

            /// <summary>
            /// Advised sink helpers; null before Init and again after the last helper is removed.
            /// </summary>
            private ArrayList m_aEventSinkHelpers;

            /// <summary>
            /// Null means not yet initialized, which is how add decides whether to call Init.
            /// </summary>
            private IConnectionPoint m_ConnectionPoint;


            private void Init()
            {
                IConnectionPoint connectionPoint = null;
                // Interface ID of the event interface whose connection point is requested below.
                Guid eventsIid = new Guid(new byte[]
			{
				121,
				110,
				100,
				175,
				202,
				42,
				135,
				75,
				166,
				127,
				105,
				77,
				48,
				207,
				222,
				230
			});
                this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
                this.m_ConnectionPoint = connectionPoint;
                this.m_aEventSinkHelpers = new ArrayList();
            }

            public void add_ExpandPath(_ISelectorEvents_ExpandPathEventHandler handler)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _ISelectorEvents_SinkHelper sinkHelper = new _ISelectorEvents_SinkHelper();
                    int dwCookie = 0;
                    // The cookie returned here is what remove later passes to Unadvise, so it is
                    // stored on the helper.
                    this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                    sinkHelper.m_dwCookie = dwCookie;
                    sinkHelper.m_ExpandPathDelegate = handler;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

            public void remove_ExpandPath(_ISelectorEvents_ExpandPathEventHandler handler)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // count is read before removal, so count <= 1 below means the removed
                        // helper was the only one; for example, one add followed by one remove
                        // gives count 1 and releases the connection point.
                        int count = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if (0 < count)
                        {
                            do
                            {
                                _ISelectorEvents_SinkHelper sinkHelper = (_ISelectorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                                // Only the first matching helper is removed; a handler added twice
                                // needs two removes.
                                if (sinkHelper.m_ExpandPathDelegate != null && sinkHelper.m_ExpandPathDelegate.Equals(handler))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        // Resetting these to null makes the next add call Init
                                        // again.
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                i++;
                            }
                            while (i < count);
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

            public _ISelectorEvents_EventProvider(object eventSource)
            {
                this.m_ConnectionPointContainer = (IConnectionPointContainer)eventSource;
            }

            public void Dispose()
            {
                // Calls ReleaseSinks, then tells the GC this object needs no finalization.
                this.ReleaseSinks();
                GC.SuppressFinalize(this);
            }
        }

}
