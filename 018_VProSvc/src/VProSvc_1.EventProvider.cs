/*
 * Bridges a COM connection point to .NET event handlers. Each add_ method advises a fresh sink
 * helper that carries the caller's delegate, and keeps that helper and its cookie in one shared
 * list. Each remove_ method finds the first sink whose matching delegate equals the handler,
 * unadvises it and drops it from the list. Init looks up the connection point lazily, on the first
 * add after construction or after a full teardown. The connection point is released, and both
 * fields are cleared, when a removal takes out the only sink left in the list. Because the list
 * holds sinks of every event kind, the connection stays open while any subscription of any kind
 * remains, and every add and remove call locks on the provider so these changes never interleave.
 */
using System;

namespace VProSvc {
    internal sealed partial class _IPPIManagerEvents_EventProvider: System.IDisposable {
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty sink list. The
        /// add_ methods call it only while m_ConnectionPoint is null and while holding the instance
        /// lock. Removal clears the connection point and the list together, so Init never replaces
        /// a list whose sinks are still advised.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            System.Guid interfaceId;
            // The sixteen values below form the event interface identifier, laid out in the byte
            // order that the Guid(byte[]) constructor reads. Changing any one of them points
            // FindConnectionPoint at a different interface.
            byte[] guidBytes = new byte[16];
            guidBytes[0] = 70;
            guidBytes[1] = 20;
            guidBytes[2] = 158;
            guidBytes[3] = 72;
            guidBytes[4] = 89;
            guidBytes[5] = 144;
            guidBytes[6] = 86;
            guidBytes[7] = 74;
            guidBytes[8] = 153;
            guidBytes[9] = 231;
            guidBytes[10] = 136;
            guidBytes[11] = 197;
            guidBytes[12] = 123;
            guidBytes[13] = 122;
            guidBytes[14] = 250;
            guidBytes[15] = 199;
            interfaceId = new System.Guid(guidBytes);
            // Asks the container stored by the constructor for the connection point of that
            // interface. If the COM call fails, the exception leaves Init before either field is
            // set, so the calling add_ method aborts with nothing recorded. If the constructor was
            // given a null source, this is where the call first fails.
            m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
            // From here on, a non-null m_ConnectionPoint is what tells every add_ method that Init
            // need not run again.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connectionPoint;
            // A fresh list is made each time Init runs. After a full teardown the old list was set
            // to null, so no sink from before the teardown is carried over.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes a handler by giving it its own advised sink. It makes sure the connection
        /// point exists, advises a new helper, and records the cookie and this delegate on that
        /// helper. It then appends the helper to the shared list that every remove_ method scans.
        /// </summary>
        public void add_OffSiteProgressChanged(_IPPIManagerEvents_OffSiteProgressChangedEventHandler handler) {
            // Locking on the provider serializes this method with every other add_ and remove_
            // method, since all of them read and change m_ConnectionPoint and m_aEventSinkHelpers.
            lock (this) {
                // The connection point is null both before the first subscription and after the
                // last sink was removed. Either way, Init rebuilds the connection point and an
                // empty list.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                // Each subscription gets its own helper, so one COM connection exists per handler
                // added. Adding the same handler twice gives two helpers with two cookies.
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the connection point as the event sink and returns
                // the cookie that Unadvise needs later. If Advise throws, the helper is never
                // stored, so the list holds only sinks the connection point accepted.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is kept on the helper itself because removal finds the helper by its
                // delegate and must then unadvise that exact connection.
                sinkHelper.m_dwCookie = cookie;
                // This field is the one remove_OffSiteProgressChanged compares. Setting it ties
                // the sink to this event kind for matching.
                sinkHelper.m_OffSiteProgressChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Undoes one matching add. It scans the shared list from the front, and on the first sink
        /// whose OffSiteProgressChanged delegate equals the handler, it removes that entry and
        /// unadvises its cookie. Delegate equality means the same delegate type, target and method,
        /// so a new delegate built from the same method on the same object still matches. A handler
        /// that was never added, or a call made before any add, changes nothing.
        /// </summary>
        public void remove_OffSiteProgressChanged(_IPPIManagerEvents_OffSiteProgressChangedEventHandler handler) {
            lock (this) {
                // The list is null before the first add and after the last sink went away, in
                // which case there is nothing to unsubscribe.
                if (m_aEventSinkHelpers != null) {
                    // count is read once, before any removal, and it counts sinks of every event
                    // kind, not just this one.
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    // This guard keeps the do-while loop from indexing an empty list. The list can
                    // be empty yet non-null when an Advise call failed right after Init.
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            // The null check skips sinks that were not given this delegate. The
                            // cast to Delegate makes the comparison use Delegate.Equals on the
                            // stored handler.
                            if ((sinkHelper.m_OffSiteProgressChangedDelegate != null && (((System.Delegate)sinkHelper.m_OffSiteProgressChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                // Unadvise uses the cookie saved by the matching add, which ends
                                // that one connection. It runs after RemoveAt, so if it throws,
                                // the sink is already out of the list.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // When other sinks are still in the list (a count of 2 or more
                                // before removal), the connection point stays open and the loop
                                // stops, so each call removes only the first match. For example,
                                // with sinks [A, B], removing A leaves [B] and keeps the
                                // connection.
                                if (count>1) {
                                    break;
                                }
                                // This is reached only when the list held this one sink. For [A],
                                // removing A leaves the list empty, so the runtime wrapper for the
                                // connection point is released and both fields are cleared. The
                                // next add_ call then goes through Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // After the teardown above, index becomes 1, which equals count, so
                            // the loop ends without touching the null list. When there is no
                            // match, index walks on until every entry has been checked.
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_OffSiteProgressChanged, but stores the handler in the
        /// helper's DeviceRemoved field. Because the list is shared, a provider with one
        /// OffSiteProgressChanged sink and one DeviceRemoved sink has a count of 2, and removing
        /// either one leaves the connection open.
        /// </summary>
        public void add_DeviceRemoved(_IPPIManagerEvents_DeviceRemovedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // remove_DeviceRemoved compares only this field, so a handler added here is found
                // and unadvised only through that method.
                sinkHelper.m_DeviceRemovedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Finds the first sink whose DeviceRemoved delegate equals the handler, takes it out of
        /// the list and unadvises its cookie. The connection point is torn down only when that sink
        /// was the only entry in the list, whatever its event kind.
        /// </summary>
        public void remove_DeviceRemoved(_IPPIManagerEvents_DeviceRemovedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DeviceRemovedDelegate != null && (((System.Delegate)sinkHelper.m_DeviceRemovedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                // The cookie was saved on the helper when it was advised, so this
                                // call undoes exactly that one connection and no other.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adding the same handler twice makes two helpers with two different cookies, and both are
        /// stored in the list. remove_P2vConvertJobAdded then has to be called twice, since each
        /// call takes out only the first match.
        /// </summary>
        public void add_P2vConvertJobAdded(_IPPIManagerEvents_P2vConvertJobAddedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertJobAddedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Worked trace with sinks [A, B, C], where only C holds the P2vConvertJobAdded handler.
        /// count is 3, and indexes 0 and 1 fail the null check. Index 2 matches, so C is removed
        /// and unadvised. Since 3 &gt; 1, the loop breaks, leaving [A, B] with the connection still
        /// open.
        /// </summary>
        public void remove_P2vConvertJobAdded(_IPPIManagerEvents_P2vConvertJobAddedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertJobAddedDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertJobAddedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// If Advise throws, the helper is dropped before it reaches the list and the exception
        /// leaves the method. After a fresh Init, this can leave a connection point with an empty,
        /// non-null list, which the remove_ methods handle through their count check.
        /// </summary>
        public void add_DeleteP2vConvertJob(_IPPIManagerEvents_DeleteP2vConvertJobEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DeleteP2vConvertJobDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// A handler that was never added makes the loop scan every entry, find no equal
        /// DeleteP2vConvertJob delegate, and return with the list and connection point unchanged. A
        /// null handler never matches, because Equals on a stored delegate returns false for null.
        /// </summary>
        public void remove_DeleteP2vConvertJob(_IPPIManagerEvents_DeleteP2vConvertJobEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DeleteP2vConvertJobDelegate != null && (((System.Delegate)sinkHelper.m_DeleteP2vConvertJobDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                // Unadvise comes after RemoveAt, so even if this COM call throws,
                                // the sink is already gone from the list and a retry will not find
                                // it again.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// The connection point is created lazily. The first add_ call of any kind runs Init, and
        /// later calls reuse the result until a removal empties the list. The lock keeps two first
        /// calls on different threads from both running Init.
        /// </summary>
        public void add_P2vConvertJobChanged(_IPPIManagerEvents_P2vConvertJobChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertJobChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Matches on the P2vConvertJobChanged field only, so sinks added through other add_
        /// methods fail the null check. Because Delegate.Equals compares target and method, a
        /// freshly built delegate for the same method and object still finds the stored one.
        /// </summary>
        public void remove_P2vConvertJobChanged(_IPPIManagerEvents_P2vConvertJobChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertJobChangedDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertJobChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Each call grows the shared list by one. Starting from an empty provider, three add calls
        /// of any kinds give a count of 3, and the connection point is looked up only on the first
        /// of them.
        /// </summary>
        public void add_OffsiteCopyEnd(_IPPIManagerEvents_OffsiteCopyEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OffsiteCopyEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// The break after a match with a count above 1 also keeps the loop from reading past the
        /// shortened list. With [A, B] and a match at index 0, RemoveAt leaves one entry, and going
        /// on to index 1 would be out of range.
        /// </summary>
        public void remove_OffsiteCopyEnd(_IPPIManagerEvents_OffsiteCopyEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_OffsiteCopyEndDelegate != null && (((System.Delegate)sinkHelper.m_OffsiteCopyEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Clearing the list here makes later remove_ calls return at the
                                // null check until an add_ call runs Init again.
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the BackupJobBegin delegate on the new helper. The cookie is written onto the
        /// helper before it goes into the list, so every stored sink already carries the value its
        /// remove call will need.
        /// </summary>
        public void add_BackupJobBegin(_IPPIManagerEvents_BackupJobBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BackupJobBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Trace with a single stored sink holding this handler: count is 1 and index 0 matches, so
        /// the sink is removed and unadvised. Because 1 is not above 1, the connection point is
        /// released and both fields are set to null. index then becomes 1 and the loop ends.
        /// </summary>
        public void remove_BackupJobBegin(_IPPIManagerEvents_BackupJobBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_BackupJobBeginDelegate != null && (((System.Delegate)sinkHelper.m_BackupJobBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Runs under the same instance lock as every removal, so a sink is never appended to a
        /// list that a concurrent removal is tearing down.
        /// </summary>
        public void add_BackupJobEnd(_IPPIManagerEvents_BackupJobEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BackupJobEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Returns at once when no sinks have been advised yet or the last one was removed, because
        /// m_aEventSinkHelpers is then null. Otherwise it removes at most one sink whose
        /// BackupJobEnd delegate equals the handler.
        /// </summary>
        public void remove_BackupJobEnd(_IPPIManagerEvents_BackupJobEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_BackupJobEndDelegate != null && (((System.Delegate)sinkHelper.m_BackupJobEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Advises one helper per handler. The helper, not the handler, is the object passed to the
        /// connection point, and the cookie returned by Advise is the only value this class keeps
        /// for disconnecting it later.
        /// </summary>
        public void add_VProStart(_IPPIManagerEvents_VProStartEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VProStartDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Each call removes only the first equal VProStart delegate, scanning from index 0. When a
        /// handler was added twice, the older subscription goes first and the newer one stays
        /// advised.
        /// </summary>
        public void remove_VProStart(_IPPIManagerEvents_VProStartEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_VProStartDelegate != null && (((System.Delegate)sinkHelper.m_VProStartDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the handler in the VProStop field of a new helper and appends it. The list keeps
        /// insertion order, which decides which duplicate a later removal finds first.
        /// </summary>
        public void add_VProStop(_IPPIManagerEvents_VProStopEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VProStopDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Mixed-kind example: with [VProStart sink, VProStop sink], removing the VProStop handler
        /// sees a count of 2, removes index 1 and breaks. The connection point stays open for the
        /// remaining VProStart sink.
        /// </summary>
        public void remove_VProStop(_IPPIManagerEvents_VProStopEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_VProStopDelegate != null && (((System.Delegate)sinkHelper.m_VProStopDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// A null m_ConnectionPoint is the only trigger for Init. Since removal clears the
        /// connection point and the list together, a non-null connection point always comes with a
        /// list to append to.
        /// </summary>
        public void add_DefaultLocationChanged(_IPPIManagerEvents_DefaultLocationChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DefaultLocationChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Searches the shared list for a sink carrying this handler in its DefaultLocationChanged
        /// field, then removes and unadvises it. The connection point is released only if no other
        /// sink of any kind is left.
        /// </summary>
        public void remove_DefaultLocationChanged(_IPPIManagerEvents_DefaultLocationChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DefaultLocationChangedDelegate != null && (((System.Delegate)sinkHelper.m_DefaultLocationChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a DriveCopyBegin subscription as one more advised sink. The order inside the lock
        /// matters: Init first, then Advise, then storing the cookie and delegate, then the list
        /// append. Appending before Advise succeeds could leave an unadvised sink in the list.
        /// </summary>
        public void add_DriveCopyBegin(_IPPIManagerEvents_DriveCopyBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DriveCopyBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Stops after the first DriveCopyBegin match whenever other sinks remain. Continuing the
        /// loop would read entries shifted down by RemoveAt and could step past the end.
        /// </summary>
        public void remove_DriveCopyBegin(_IPPIManagerEvents_DriveCopyBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DriveCopyBeginDelegate != null && (((System.Delegate)sinkHelper.m_DriveCopyBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // From here until the next add_ call, the provider holds no
                                // connection point and no list, the same state it has right after
                                // construction.
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// With an empty provider, the first add_DriveCopyEnd call runs Init, advises one sink and
        /// leaves a count of 1. A second call skips Init and leaves a count of 2 on the same
        /// connection point.
        /// </summary>
        public void add_DriveCopyEnd(_IPPIManagerEvents_DriveCopyEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DriveCopyEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Trace with [X, Y], where X holds the DriveCopyEnd handler: count is 2 and index 0
        /// matches. X is removed, leaving [Y], its cookie is unadvised, and the loop breaks because
        /// 2 &gt; 1, so the connection point is kept.
        /// </summary>
        public void remove_DriveCopyEnd(_IPPIManagerEvents_DriveCopyEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DriveCopyEndDelegate != null && (((System.Delegate)sinkHelper.m_DriveCopyEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the LicenseInstalled handler on its own helper. Other event kinds may share the
        /// same connection point and list, but this helper is matched and unadvised only through
        /// remove_LicenseInstalled.
        /// </summary>
        public void add_LicenseInstalled(_IPPIManagerEvents_LicenseInstalledEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_LicenseInstalledDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// The search goes in list order and uses Delegate.Equals, so a multicast delegate matches
        /// only a stored delegate with the same invocation list, not a single part of it.
        /// </summary>
        public void remove_LicenseInstalled(_IPPIManagerEvents_LicenseInstalledEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_LicenseInstalledDelegate != null && (((System.Delegate)sinkHelper.m_LicenseInstalledDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same work as every other add_ method, but fills the LicenseExpired field. Each
        /// call costs one Advise round trip to the COM source, because sinks are never shared
        /// between handlers.
        /// </summary>
        public void add_LicenseExpired(_IPPIManagerEvents_LicenseExpiredEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_LicenseExpiredDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// When the only stored sink is this LicenseExpired handler, removal empties the list and
        /// releases the connection point. When any other sink is present, only that one sink is
        /// unadvised.
        /// </summary>
        public void remove_LicenseExpired(_IPPIManagerEvents_LicenseExpiredEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            // The release below runs only after Unadvise succeeds for the last
                            // sink, so the connection point is never released while this class
                            // still has a cookie advised on it.
                            if ((sinkHelper.m_LicenseExpiredDelegate != null && (((System.Delegate)sinkHelper.m_LicenseExpiredDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a RestoreBegin handler. Because of the lock, the null check on
        /// m_ConnectionPoint and the Init that may follow act as one step.
        /// </summary>
        public void add_RestoreBegin(_IPPIManagerEvents_RestoreBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_RestoreBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Performs at most one removal per call. With two RestoreBegin sinks for the same handler,
        /// the first call removes index 0 and breaks (count 2), and the second call sees count 1,
        /// removes the remaining one and tears the connection down.
        /// </summary>
        public void remove_RestoreBegin(_IPPIManagerEvents_RestoreBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_RestoreBeginDelegate != null && (((System.Delegate)sinkHelper.m_RestoreBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// The cookie and handler are attached after Advise returns. Until the append, the helper
        /// is reachable only through the connection point, which is why the whole sequence runs
        /// inside the lock.
        /// </summary>
        public void add_RestoreEnd(_IPPIManagerEvents_RestoreEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_RestoreEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Finds and drops the first sink holding this RestoreEnd handler. Sinks added through
        /// other add_ methods fail the null check on this field and are skipped.
        /// </summary>
        public void remove_RestoreEnd(_IPPIManagerEvents_RestoreEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_RestoreEndDelegate != null && (((System.Delegate)sinkHelper.m_RestoreEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling the list as well as the connection point keeps the pair
                                // consistent, which is what the add_ methods rely on when they
                                // test only m_ConnectionPoint.
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Every subscription, this VolumesChanged one included, is one entry in the list, so the
        /// list length equals the number of advised connections this provider holds.
        /// </summary>
        public void add_VolumesChanged(_IPPIManagerEvents_VolumesChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VolumesChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// A call with no stored VolumesChanged sink walks the whole list without a match, leaving
        /// every other subscription advised and the connection point unchanged.
        /// </summary>
        public void remove_VolumesChanged(_IPPIManagerEvents_VolumesChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_VolumesChangedDelegate != null && (((System.Delegate)sinkHelper.m_VolumesChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the VProUninstall handler. A second add of the same delegate is not merged with the
        /// first; it produces a separate sink and cookie.
        /// </summary>
        public void add_VProUninstall(_IPPIManagerEvents_VProUninstallEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VProUninstallDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes only the earliest VProUninstall sink whose delegate equals the handler. Because
        /// count includes all kinds, the connection point survives unless this sink was the last
        /// entry overall.
        /// </summary>
        public void remove_VProUninstall(_IPPIManagerEvents_VProUninstallEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_VProUninstallDelegate != null && (((System.Delegate)sinkHelper.m_VProUninstallDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                // This undoes the Advise made by add_VProUninstall for this
                                // helper. Since the helper is already out of the list, no later
                                // scan can unadvise the same cookie a second time.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a sink carrying the StatusUpdate delegate. If the lazy Init throws, for instance
        /// because FindConnectionPoint fails, no helper is created and the list is not touched.
        /// </summary>
        public void add_StatusUpdate(_IPPIManagerEvents_StatusUpdateEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_StatusUpdateDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Trace with [A, B, C], where B holds this StatusUpdate handler: count is 3 and index 0
        /// fails the null check. Index 1 matches, so B is removed and unadvised, and the loop
        /// breaks, leaving [A, C].
        /// </summary>
        public void remove_StatusUpdate(_IPPIManagerEvents_StatusUpdateEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_StatusUpdateDelegate != null && (((System.Delegate)sinkHelper.m_StatusUpdateDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the shared add_ sequence with the TrayVisibilityChanged field. Other add_
        /// methods never set this field, so only sinks created here can match in
        /// remove_TrayVisibilityChanged.
        /// </summary>
        public void add_TrayVisibilityChanged(_IPPIManagerEvents_TrayVisibilityChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_TrayVisibilityChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one TrayVisibilityChanged subscription, and closes the connection point only
        /// when the list had just that one entry before the removal.
        /// </summary>
        public void remove_TrayVisibilityChanged(_IPPIManagerEvents_TrayVisibilityChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_TrayVisibilityChangedDelegate != null && (((System.Delegate)sinkHelper.m_TrayVisibilityChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a BackupJobTriggered handler. Like every add_ method, it does not check for
        /// an existing equal handler, so repeated calls stack up sinks.
        /// </summary>
        public void add_BackupJobTriggered(_IPPIManagerEvents_BackupJobTriggeredEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BackupJobTriggeredDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// The null check on the list and the count check cover the two idle states: never
        /// subscribed (null) and subscribed but with an empty list after a failed Advise (count 0).
        /// </summary>
        public void remove_BackupJobTriggered(_IPPIManagerEvents_BackupJobTriggeredEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_BackupJobTriggeredDelegate != null && (((System.Delegate)sinkHelper.m_BackupJobTriggeredDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Allocates a helper whose P2vConvertSystemBegin field holds the handler and whose cookie
        /// identifies its connection. Both values stay on that helper for as long as it is in the
        /// list.
        /// </summary>
        public void add_P2vConvertSystemBegin(_IPPIManagerEvents_P2vConvertSystemBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertSystemBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Index-based scan, with a break once a match has been removed while other sinks remain.
        /// With count 4 and a match at index 2, the list drops to three entries and the loop ends
        /// right away.
        /// </summary>
        public void remove_P2vConvertSystemBegin(_IPPIManagerEvents_P2vConvertSystemBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertSystemBeginDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertSystemBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a P2vConvertSystemEnd sink. The first add after a teardown builds a new connection
        /// point through Init, since the old one was released and nulled.
        /// </summary>
        public void add_P2vConvertSystemEnd(_IPPIManagerEvents_P2vConvertSystemEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertSystemEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes the first matching P2vConvertSystemEnd handler. Later equal handlers, if
        /// any, stay advised until further calls remove them one by one.
        /// </summary>
        public void remove_P2vConvertSystemEnd(_IPPIManagerEvents_P2vConvertSystemEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertSystemEndDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertSystemEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                // Release happens only when count was 1, which means this removal
                                // emptied the list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the VProRebootingToSre handler on a new sink. Because the cookie comes back from
        /// Advise, it is assigned only after that call returns.
        /// </summary>
        public void add_VProRebootingToSre(_IPPIManagerEvents_VProRebootingToSreEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VProRebootingToSreDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Scans for the VProRebootingToSre delegate equal to the handler and, on a hit, removes
        /// the entry, then unadvises it. The connection point is released only for a single-entry
        /// list.
        /// </summary>
        public void remove_VProRebootingToSre(_IPPIManagerEvents_VProRebootingToSreEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_VProRebootingToSreDelegate != null && (((System.Delegate)sinkHelper.m_VProRebootingToSreDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a P2vHostServerCopy sink to the shared list. With two P2vHostServerCopy handlers
        /// and one of another kind, the list holds three sinks on one connection point.
        /// </summary>
        public void add_P2vHostServerCopy(_IPPIManagerEvents_P2vHostServerCopyEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vHostServerCopyDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Continuing the example with three sinks, removing one P2vHostServerCopy handler leaves
        /// two sinks and keeps the connection. Only when the last of the three goes does removal
        /// release the connection point.
        /// </summary>
        public void remove_P2vHostServerCopy(_IPPIManagerEvents_P2vHostServerCopyEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vHostServerCopyDelegate != null && (((System.Delegate)sinkHelper.m_P2vHostServerCopyDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a NotificationHandlerUpdated handler through its own advised helper. Init,
        /// Advise and the append all happen under the lock, so other threads never see a half-added
        /// sink.
        /// </summary>
        public void add_NotificationHandlerUpdated(_IPPIManagerEvents_NotificationHandlerUpdatedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_NotificationHandlerUpdatedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Finds the first helper whose NotificationHandlerUpdated delegate equals the handler,
        /// removes it, and unadvises it by its stored cookie.
        /// </summary>
        public void remove_NotificationHandlerUpdated(_IPPIManagerEvents_NotificationHandlerUpdatedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_NotificationHandlerUpdatedDelegate != null && (((System.Delegate)sinkHelper.m_NotificationHandlerUpdatedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                // The unadvise follows the removal, so the list is already
                                // consistent if the COM call fails.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an OptionsChanged subscription as one more sink in the shared list. Advise is
        /// called on every add, even when an equal handler is already stored.
        /// </summary>
        public void add_OptionsChanged(_IPPIManagerEvents_OptionsChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OptionsChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// A null handler, or one that was never passed to add_OptionsChanged, matches nothing. The
        /// loop runs to the end and the list keeps its size.
        /// </summary>
        public void remove_OptionsChanged(_IPPIManagerEvents_OptionsChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_OptionsChangedDelegate != null && (((System.Delegate)sinkHelper.m_OptionsChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the shared add_ sequence with the ConsolidateBegin field. Starting from a
        /// torn-down provider, this call first rebuilds the connection point and a new empty list.
        /// </summary>
        public void add_ConsolidateBegin(_IPPIManagerEvents_ConsolidateBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ConsolidateBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes a ConsolidateBegin subscription. The count test uses the size before removal, so
        /// count 2 means one sink remains afterwards and the connection point is kept.
        /// </summary>
        public void remove_ConsolidateBegin(_IPPIManagerEvents_ConsolidateBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_ConsolidateBeginDelegate != null && (((System.Delegate)sinkHelper.m_ConsolidateBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a ConsolidateEnd handler by advising its own helper. Each stored helper pairs
        /// exactly the handler set here with the cookie from Advise.
        /// </summary>
        public void add_ConsolidateEnd(_IPPIManagerEvents_ConsolidateEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ConsolidateEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest sink holding this ConsolidateEnd handler. When no other sink is
        /// left, it also releases the connection point so the next add starts from Init.
        /// </summary>
        public void remove_ConsolidateEnd(_IPPIManagerEvents_ConsolidateEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_ConsolidateEndDelegate != null && (((System.Delegate)sinkHelper.m_ConsolidateEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a P2vConvertVolumeBegin sink. Advise is made on the connection point that Init
        /// found for the interface identifier built there.
        /// </summary>
        public void add_P2vConvertVolumeBegin(_IPPIManagerEvents_P2vConvertVolumeBeginEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertVolumeBeginDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Trace where the list is [P] and P holds a different handler: count 1, index 0 fails
        /// Equals, index becomes 1, and the loop ends with nothing removed and the connection point
        /// kept.
        /// </summary>
        public void remove_P2vConvertVolumeBegin(_IPPIManagerEvents_P2vConvertVolumeBeginEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertVolumeBeginDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertVolumeBeginDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a P2vConvertVolumeEnd handler as a separate sink. Pairing the Begin and End
        /// events means two adds, two sinks and two cookies.
        /// </summary>
        public void add_P2vConvertVolumeEnd(_IPPIManagerEvents_P2vConvertVolumeEndEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_P2vConvertVolumeEndDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one P2vConvertVolumeEnd subscription. Sinks set up through
        /// add_P2vConvertVolumeBegin are skipped, because their P2vConvertVolumeEnd field was not
        /// set by that method.
        /// </summary>
        public void remove_P2vConvertVolumeEnd(_IPPIManagerEvents_P2vConvertVolumeEndEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_P2vConvertVolumeEndDelegate != null && (((System.Delegate)sinkHelper.m_P2vConvertVolumeEndDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a TrayOptionsChanged sink after advising it, so that sink's cookie is on record
        /// before the method leaves the lock.
        /// </summary>
        public void add_TrayOptionsChanged(_IPPIManagerEvents_TrayOptionsChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_TrayOptionsChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Finds the first TrayOptionsChanged match, removes it and unadvises it. The provider
        /// returns to its constructed state only when the list held that single sink.
        /// </summary>
        public void remove_TrayOptionsChanged(_IPPIManagerEvents_TrayOptionsChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_TrayOptionsChangedDelegate != null && (((System.Delegate)sinkHelper.m_TrayOptionsChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a HistoryChanged handler. Because m_aEventSinkHelpers is created by Init, the
        /// append that ends this method relies on Init having run either now or in an earlier add.
        /// </summary>
        public void add_HistoryChanged(_IPPIManagerEvents_HistoryChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_HistoryChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink whose HistoryChanged delegate equals the handler. The break once
        /// other sinks remain keeps the index from reaching past the shortened list.
        /// </summary>
        public void remove_HistoryChanged(_IPPIManagerEvents_HistoryChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_HistoryChangedDelegate != null && (((System.Delegate)sinkHelper.m_HistoryChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an AbilitiesChanged sink. If this is the first add after construction, Init runs
        /// and FindConnectionPoint is called on the container passed to the constructor.
        /// </summary>
        public void add_AbilitiesChanged(_IPPIManagerEvents_AbilitiesChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AbilitiesChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one AbilitiesChanged handler. A single-entry list is torn down fully, and a
        /// longer list only shrinks by one.
        /// </summary>
        public void remove_AbilitiesChanged(_IPPIManagerEvents_AbilitiesChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_AbilitiesChangedDelegate != null && (((System.Delegate)sinkHelper.m_AbilitiesChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                // ReleaseComObject lowers the runtime wrapper's reference count on
                                // the connection point. Setting the field to null right after
                                // keeps any later call from using the released wrapper.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a PolicyLevelChanged handler on its own sink, with the cookie kept for
        /// Unadvise. Repeated adds produce repeated sinks.
        /// </summary>
        public void add_PolicyLevelChanged(_IPPIManagerEvents_PolicyLevelChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_PolicyLevelChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes at most one PolicyLevelChanged sink per call, checking entries in the order they
        /// were added.
        /// </summary>
        public void remove_PolicyLevelChanged(_IPPIManagerEvents_PolicyLevelChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_PolicyLevelChangedDelegate != null && (((System.Delegate)sinkHelper.m_PolicyLevelChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a DriveAdded sink. Every add_ method shares the same list and connection point, so
        /// the order of subscriptions across kinds is the order of entries in the list.
        /// </summary>
        public void add_DriveAdded(_IPPIManagerEvents_DriveAddedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DriveAddedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Trace with [DriveAdded A, DriveAdded A]: the first call sees count 2, removes index 0
        /// and breaks. The second sees count 1, removes the remaining sink, releases the connection
        /// point and clears both fields.
        /// </summary>
        public void remove_DriveAdded(_IPPIManagerEvents_DriveAddedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_DriveAddedDelegate != null && (((System.Delegate)sinkHelper.m_DriveAddedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes a MasterChanged handler, running Init first if there is no connection point,
        /// then advising, recording and appending the new helper.
        /// </summary>
        public void add_MasterChanged(_IPPIManagerEvents_MasterChangedEventHandler handler) {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                _IPPIManagerEvents_SinkHelper sinkHelper = new _IPPIManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MasterChangedDelegate = handler;
                ((System.Collections.IList)m_aEventSinkHelpers).Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes the first sink holding this MasterChanged handler and unadvises it. If the list
        /// held only that sink, it also releases the connection point and clears both fields.
        /// </summary>
        public void remove_MasterChanged(_IPPIManagerEvents_MasterChangedEventHandler handler) {
            lock (this) {
                if (m_aEventSinkHelpers != null) {
                    int count = ((System.Collections.ICollection)m_aEventSinkHelpers).Count;
                    int index = 0;
                    if (0<count) {
                        do {
                            _IPPIManagerEvents_SinkHelper sinkHelper = (_IPPIManagerEvents_SinkHelper)((System.Collections.IList)m_aEventSinkHelpers)[index];
                            if ((sinkHelper.m_MasterChangedDelegate != null && (((System.Delegate)sinkHelper.m_MasterChangedDelegate).Equals((object)handler)))) {
                                ((System.Collections.IList)m_aEventSinkHelpers).RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count>1) {
                                    break;
                                }
                                // After this point, an add_ of any kind must find the connection
                                // point again through Init before it can advise.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            index++;
                        } while (index<count);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the event source as a connection point container. Nothing else happens here, so
        /// the connection point is not looked up until the first add_ call runs Init. A source that
        /// does not support IConnectionPointContainer makes this cast throw InvalidCastException,
        /// while a null source passes the cast and fails later inside Init.
        /// </summary>
        public _IPPIManagerEvents_EventProvider(System.Object source) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)source;
        }
        /// <summary>
        /// Runs Finalize directly, then calls GC.SuppressFinalize so the garbage collector does not
        /// run this object's finalizer again later.
        /// </summary>
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
