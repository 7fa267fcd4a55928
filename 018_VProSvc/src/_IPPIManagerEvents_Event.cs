/*
 * Declares the managed side of the _IPPIManagerEvents event source: a handler delegate for each
 * event, the event interface that clients subscribe through, the sink helper's delegate fields and
 * cookie, and the provider's state and teardown. When code subscribes through
 * _IPPIManagerEvents_Event on the COM object, the runtime creates an
 * _IPPIManagerEvents_EventProvider, whose explicit event accessors pass each handler to its add_
 * and remove_ methods. The provider holds the connection point, its container and a list of sink
 * helpers. Each helper keeps the cookie from Advise, which teardown gives back to Unadvise before
 * the connection point is released.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace VProSvc {
    // The members tlbimp writes beside the event provider and sink helper of _IPPIManagerEvents:
    // one delegate per event, the managed event interface, and the fields both classes use.
    [ComVisible(false)] public delegate void _IPPIManagerEvents_BackupJobBeginEventHandler(string JobID);
    /// <summary>
    /// Takes the same JobID string as BackupJobBegin plus an int Status. The End delegates for
    /// DriveCopy, Restore, P2vConvertSystem, Consolidate and P2vConvertVolume have the same
    /// job-then-Status shape.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_BackupJobEndEventHandler(string JobID, int Status);
    /// <summary>
    /// Has no parameters, as do VProStop, DefaultLocationChanged, LicenseInstalled, LicenseExpired,
    /// VolumesChanged, VProUninstall, OptionsChanged, AbilitiesChanged and DeviceRemoved; their
    /// handlers learn only that the event fired.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_VProStartEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_VProStopEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DefaultLocationChangedEventHandler();
    /// <summary>
    /// The job arrives as a plain object, so a handler must cast or late-bind it before using its
    /// members.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DriveCopyBeginEventHandler(object CopyJob);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DriveCopyEndEventHandler(object CopyJob, int Status);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_LicenseInstalledEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_LicenseExpiredEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_RestoreBeginEventHandler(object RestoreJob);
    /// <summary>
    /// Receives the same kind of object as RestoreBegin, plus the int Status.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_RestoreEndEventHandler(object RestoreJob, int Status);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_VolumesChangedEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_VProUninstallEventHandler();
    /// <summary>
    /// The status arrives as a single object rather than a numeric code.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_StatusUpdateEventHandler(object Status);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_TrayVisibilityChangedEventHandler(bool Visible);
    /// <summary>
    /// Names the job by JobName, not by the JobID that BackupJobBegin and BackupJobEnd use;
    /// ImageTriggered is an int, not a bool.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_BackupJobTriggeredEventHandler(string JobName, int ImageTriggered);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertSystemBeginEventHandler(object ConvertJob);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertSystemEndEventHandler(object ConvertJob, int Status);
    /// <summary>
    /// Takes the restore job as an id string, while RestoreBegin and RestoreEnd pass the job as an
    /// object.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_VProRebootingToSreEventHandler(string RestoreJobID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vHostServerCopyEventHandler(string P2vJobID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler(string HandlerID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_OptionsChangedEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_ConsolidateBeginEventHandler(object ConsolidateJob);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_ConsolidateEndEventHandler(object ConsolidateJob, int Status);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler(object ConvertJob);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertVolumeEndEventHandler(object ConvertJob, int Status);
    /// <summary>
    /// Like TrayVisibilityChanged, carries a single bool.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_TrayOptionsChangedEventHandler(bool TrayOption);
    /// <summary>
    /// The only delegate whose first argument is a uint, State; it is followed by a file name
    /// string.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_HistoryChangedEventHandler(uint State, string Filename);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_AbilitiesChangedEventHandler();
    [ComVisible(false)] public delegate void _IPPIManagerEvents_PolicyLevelChangedEventHandler(string VolumeID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DriveAddedEventHandler(string DriveLetter);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_MasterChangedEventHandler(string MasterID);
    /// <summary>
    /// Carries a value of the ePPI_OFFSITEPROGRESSEVENT enum and an unsigned progress number.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_OffSiteProgressChangedEventHandler(ePPI_OFFSITEPROGRESSEVENT progressState, uint uProgress);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DeviceRemovedEventHandler();
    /// <summary>
    /// P2vConvertJobAdded, DeleteP2vConvertJob and P2vConvertJobChanged name the job by its JobID
    /// string, while the P2vConvert Begin and End delegates pass the job as an object.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertJobAddedEventHandler(string JobID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_DeleteP2vConvertJobEventHandler(string JobID);
    [ComVisible(false)] public delegate void _IPPIManagerEvents_P2vConvertJobChangedEventHandler(string JobID);
    /// <summary>
    /// Here Status comes first, before the two objects, unlike the other End delegates where it
    /// comes last; handlers must follow this parameter order.
    /// </summary>
    [ComVisible(false)] public delegate void _IPPIManagerEvents_OffsiteCopyEndEventHandler(int Status, object SourceImage, object DestLocation);

    /// <summary>
    /// Binds this interface to the source interface _IPPIManagerEvents and to the provider class.
    /// Subscribing through this interface on the COM object makes the runtime build an
    /// _IPPIManagerEvents_EventProvider and route add and remove to it. FHidden keeps the interface
    /// out of type library browsers, and ComVisible(false) keeps it from being exposed to COM.
    /// </summary>
    [ComEventInterface(typeof(_IPPIManagerEvents), typeof(_IPPIManagerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IPPIManagerEvents_Event {
        /// <summary>
        /// Each event uses the delegate declared for it above; subscribing goes through the
        /// provider's explicit accessors, not through a field.
        /// </summary>
        event _IPPIManagerEvents_BackupJobBeginEventHandler BackupJobBegin;
        event _IPPIManagerEvents_BackupJobEndEventHandler BackupJobEnd;
        event _IPPIManagerEvents_VProStartEventHandler VProStart;
        event _IPPIManagerEvents_VProStopEventHandler VProStop;
        event _IPPIManagerEvents_DefaultLocationChangedEventHandler DefaultLocationChanged;
        event _IPPIManagerEvents_DriveCopyBeginEventHandler DriveCopyBegin;
        event _IPPIManagerEvents_DriveCopyEndEventHandler DriveCopyEnd;
        event _IPPIManagerEvents_LicenseInstalledEventHandler LicenseInstalled;
        event _IPPIManagerEvents_LicenseExpiredEventHandler LicenseExpired;
        event _IPPIManagerEvents_RestoreBeginEventHandler RestoreBegin;
        event _IPPIManagerEvents_RestoreEndEventHandler RestoreEnd;
        event _IPPIManagerEvents_VolumesChangedEventHandler VolumesChanged;
        event _IPPIManagerEvents_VProUninstallEventHandler VProUninstall;
        event _IPPIManagerEvents_StatusUpdateEventHandler StatusUpdate;
        event _IPPIManagerEvents_TrayVisibilityChangedEventHandler TrayVisibilityChanged;
        /// <summary>
        /// BackupJobTriggered is separate from the BackupJobBegin and BackupJobEnd pair and has its
        /// own delegate, which names the job.
        /// </summary>
        event _IPPIManagerEvents_BackupJobTriggeredEventHandler BackupJobTriggered;
        event _IPPIManagerEvents_P2vConvertSystemBeginEventHandler P2vConvertSystemBegin;
        event _IPPIManagerEvents_P2vConvertSystemEndEventHandler P2vConvertSystemEnd;
        event _IPPIManagerEvents_VProRebootingToSreEventHandler VProRebootingToSre;
        event _IPPIManagerEvents_P2vHostServerCopyEventHandler P2vHostServerCopy;
        event _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler NotificationHandlerUpdated;
        event _IPPIManagerEvents_OptionsChangedEventHandler OptionsChanged;
        event _IPPIManagerEvents_ConsolidateBeginEventHandler ConsolidateBegin;
        event _IPPIManagerEvents_ConsolidateEndEventHandler ConsolidateEnd;
        event _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler P2vConvertVolumeBegin;
        event _IPPIManagerEvents_P2vConvertVolumeEndEventHandler P2vConvertVolumeEnd;
        event _IPPIManagerEvents_TrayOptionsChangedEventHandler TrayOptionsChanged;
        event _IPPIManagerEvents_HistoryChangedEventHandler HistoryChanged;
        event _IPPIManagerEvents_AbilitiesChangedEventHandler AbilitiesChanged;
        event _IPPIManagerEvents_PolicyLevelChangedEventHandler PolicyLevelChanged;
        event _IPPIManagerEvents_DriveAddedEventHandler DriveAdded;
        event _IPPIManagerEvents_MasterChangedEventHandler MasterChanged;
        /// <summary>
        /// The only event whose arguments include an enum.
        /// </summary>
        event _IPPIManagerEvents_OffSiteProgressChangedEventHandler OffSiteProgressChanged;
        event _IPPIManagerEvents_DeviceRemovedEventHandler DeviceRemoved;
        event _IPPIManagerEvents_P2vConvertJobAddedEventHandler P2vConvertJobAdded;
        event _IPPIManagerEvents_DeleteP2vConvertJobEventHandler DeleteP2vConvertJob;
        event _IPPIManagerEvents_P2vConvertJobChangedEventHandler P2vConvertJobChanged;
        /// <summary>
        /// A new event needs a delegate above, an entry here, a sink helper field and a provider
        /// accessor pair, so that the four lists stay in step.
        /// </summary>
        event _IPPIManagerEvents_OffsiteCopyEndEventHandler OffsiteCopyEnd;
    }

    public sealed partial class _IPPIManagerEvents_SinkHelper {
        /// <summary>
        /// Identifies this sink's connection; Finalize passes it to IConnectionPoint.Unadvise, so
        /// it must not change while the sink is connected.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One public delegate field per event, each typed with that event's handler delegate;
        /// public, so the provider's partial class can reach them.
        /// </summary>
        public _IPPIManagerEvents_BackupJobBeginEventHandler m_BackupJobBeginDelegate;
        public _IPPIManagerEvents_BackupJobEndEventHandler m_BackupJobEndDelegate;
        public _IPPIManagerEvents_VProStartEventHandler m_VProStartDelegate;
        public _IPPIManagerEvents_VProStopEventHandler m_VProStopDelegate;
        public _IPPIManagerEvents_DefaultLocationChangedEventHandler m_DefaultLocationChangedDelegate;
        public _IPPIManagerEvents_DriveCopyBeginEventHandler m_DriveCopyBeginDelegate;
        public _IPPIManagerEvents_DriveCopyEndEventHandler m_DriveCopyEndDelegate;
        public _IPPIManagerEvents_LicenseInstalledEventHandler m_LicenseInstalledDelegate;
        public _IPPIManagerEvents_LicenseExpiredEventHandler m_LicenseExpiredDelegate;
        public _IPPIManagerEvents_RestoreBeginEventHandler m_RestoreBeginDelegate;
        public _IPPIManagerEvents_RestoreEndEventHandler m_RestoreEndDelegate;
        public _IPPIManagerEvents_VolumesChangedEventHandler m_VolumesChangedDelegate;
        public _IPPIManagerEvents_VProUninstallEventHandler m_VProUninstallDelegate;
        /// <summary>
        /// StatusUpdate's handler field, with the same delegate type the event uses, as every field
        /// here has.
        /// </summary>
        public _IPPIManagerEvents_StatusUpdateEventHandler m_StatusUpdateDelegate;
        public _IPPIManagerEvents_TrayVisibilityChangedEventHandler m_TrayVisibilityChangedDelegate;
        public _IPPIManagerEvents_BackupJobTriggeredEventHandler m_BackupJobTriggeredDelegate;
        public _IPPIManagerEvents_P2vConvertSystemBeginEventHandler m_P2vConvertSystemBeginDelegate;
        public _IPPIManagerEvents_P2vConvertSystemEndEventHandler m_P2vConvertSystemEndDelegate;
        public _IPPIManagerEvents_VProRebootingToSreEventHandler m_VProRebootingToSreDelegate;
        public _IPPIManagerEvents_P2vHostServerCopyEventHandler m_P2vHostServerCopyDelegate;
        public _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler m_NotificationHandlerUpdatedDelegate;
        public _IPPIManagerEvents_OptionsChangedEventHandler m_OptionsChangedDelegate;
        public _IPPIManagerEvents_ConsolidateBeginEventHandler m_ConsolidateBeginDelegate;
        public _IPPIManagerEvents_ConsolidateEndEventHandler m_ConsolidateEndDelegate;
        public _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler m_P2vConvertVolumeBeginDelegate;
        public _IPPIManagerEvents_P2vConvertVolumeEndEventHandler m_P2vConvertVolumeEndDelegate;
        public _IPPIManagerEvents_TrayOptionsChangedEventHandler m_TrayOptionsChangedDelegate;
        public _IPPIManagerEvents_HistoryChangedEventHandler m_HistoryChangedDelegate;
        public _IPPIManagerEvents_AbilitiesChangedEventHandler m_AbilitiesChangedDelegate;
        public _IPPIManagerEvents_PolicyLevelChangedEventHandler m_PolicyLevelChangedDelegate;
        public _IPPIManagerEvents_DriveAddedEventHandler m_DriveAddedDelegate;
        public _IPPIManagerEvents_MasterChangedEventHandler m_MasterChangedDelegate;
        public _IPPIManagerEvents_OffSiteProgressChangedEventHandler m_OffSiteProgressChangedDelegate;
        public _IPPIManagerEvents_DeviceRemovedEventHandler m_DeviceRemovedDelegate;
        public _IPPIManagerEvents_P2vConvertJobAddedEventHandler m_P2vConvertJobAddedDelegate;
        public _IPPIManagerEvents_DeleteP2vConvertJobEventHandler m_DeleteP2vConvertJobDelegate;
        public _IPPIManagerEvents_P2vConvertJobChangedEventHandler m_P2vConvertJobChangedDelegate;
        /// <summary>
        /// The last delegate field, matching the event OffsiteCopyEnd; a field added here also
        /// needs its event and provider accessor.
        /// </summary>
        public _IPPIManagerEvents_OffsiteCopyEndEventHandler m_OffsiteCopyEndDelegate;
    }

    internal sealed partial class _IPPIManagerEvents_EventProvider : _IPPIManagerEvents_Event {
        /// <summary>
        /// The event source as IConnectionPointContainer; Finalize neither reads nor releases it.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers currently advised; Finalize unadvises each one by its cookie and then drops
        /// the list.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point the sinks are advised on; null means nothing to undo, and Finalize
        /// checks for that first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Explicit implementation, so the event is reachable only through
        /// _IPPIManagerEvents_Event; add and remove pass the handler on to this class's
        /// add_BackupJobBegin and remove_BackupJobBegin.
        /// </summary>
        event _IPPIManagerEvents_BackupJobBeginEventHandler _IPPIManagerEvents_Event.BackupJobBegin { add { add_BackupJobBegin(value); } remove { remove_BackupJobBegin(value); } }
        event _IPPIManagerEvents_BackupJobEndEventHandler _IPPIManagerEvents_Event.BackupJobEnd { add { add_BackupJobEnd(value); } remove { remove_BackupJobEnd(value); } }
        event _IPPIManagerEvents_VProStartEventHandler _IPPIManagerEvents_Event.VProStart { add { add_VProStart(value); } remove { remove_VProStart(value); } }
        event _IPPIManagerEvents_VProStopEventHandler _IPPIManagerEvents_Event.VProStop { add { add_VProStop(value); } remove { remove_VProStop(value); } }
        /// <summary>
        /// Parameterless events are forwarded in the same way; only the delegate type differs.
        /// </summary>
        event _IPPIManagerEvents_DefaultLocationChangedEventHandler _IPPIManagerEvents_Event.DefaultLocationChanged { add { add_DefaultLocationChanged(value); } remove { remove_DefaultLocationChanged(value); } }
        event _IPPIManagerEvents_DriveCopyBeginEventHandler _IPPIManagerEvents_Event.DriveCopyBegin { add { add_DriveCopyBegin(value); } remove { remove_DriveCopyBegin(value); } }
        event _IPPIManagerEvents_DriveCopyEndEventHandler _IPPIManagerEvents_Event.DriveCopyEnd { add { add_DriveCopyEnd(value); } remove { remove_DriveCopyEnd(value); } }
        event _IPPIManagerEvents_LicenseInstalledEventHandler _IPPIManagerEvents_Event.LicenseInstalled { add { add_LicenseInstalled(value); } remove { remove_LicenseInstalled(value); } }
        event _IPPIManagerEvents_LicenseExpiredEventHandler _IPPIManagerEvents_Event.LicenseExpired { add { add_LicenseExpired(value); } remove { remove_LicenseExpired(value); } }
        event _IPPIManagerEvents_RestoreBeginEventHandler _IPPIManagerEvents_Event.RestoreBegin { add { add_RestoreBegin(value); } remove { remove_RestoreBegin(value); } }
        event _IPPIManagerEvents_RestoreEndEventHandler _IPPIManagerEvents_Event.RestoreEnd { add { add_RestoreEnd(value); } remove { remove_RestoreEnd(value); } }
        event _IPPIManagerEvents_VolumesChangedEventHandler _IPPIManagerEvents_Event.VolumesChanged { add { add_VolumesChanged(value); } remove { remove_VolumesChanged(value); } }
        event _IPPIManagerEvents_VProUninstallEventHandler _IPPIManagerEvents_Event.VProUninstall { add { add_VProUninstall(value); } remove { remove_VProUninstall(value); } }
        event _IPPIManagerEvents_StatusUpdateEventHandler _IPPIManagerEvents_Event.StatusUpdate { add { add_StatusUpdate(value); } remove { remove_StatusUpdate(value); } }
        event _IPPIManagerEvents_TrayVisibilityChangedEventHandler _IPPIManagerEvents_Event.TrayVisibilityChanged { add { add_TrayVisibilityChanged(value); } remove { remove_TrayVisibilityChanged(value); } }
        event _IPPIManagerEvents_BackupJobTriggeredEventHandler _IPPIManagerEvents_Event.BackupJobTriggered { add { add_BackupJobTriggered(value); } remove { remove_BackupJobTriggered(value); } }
        event _IPPIManagerEvents_P2vConvertSystemBeginEventHandler _IPPIManagerEvents_Event.P2vConvertSystemBegin { add { add_P2vConvertSystemBegin(value); } remove { remove_P2vConvertSystemBegin(value); } }
        event _IPPIManagerEvents_P2vConvertSystemEndEventHandler _IPPIManagerEvents_Event.P2vConvertSystemEnd { add { add_P2vConvertSystemEnd(value); } remove { remove_P2vConvertSystemEnd(value); } }
        event _IPPIManagerEvents_VProRebootingToSreEventHandler _IPPIManagerEvents_Event.VProRebootingToSre { add { add_VProRebootingToSre(value); } remove { remove_VProRebootingToSre(value); } }
        event _IPPIManagerEvents_P2vHostServerCopyEventHandler _IPPIManagerEvents_Event.P2vHostServerCopy { add { add_P2vHostServerCopy(value); } remove { remove_P2vHostServerCopy(value); } }
        event _IPPIManagerEvents_NotificationHandlerUpdatedEventHandler _IPPIManagerEvents_Event.NotificationHandlerUpdated { add { add_NotificationHandlerUpdated(value); } remove { remove_NotificationHandlerUpdated(value); } }
        event _IPPIManagerEvents_OptionsChangedEventHandler _IPPIManagerEvents_Event.OptionsChanged { add { add_OptionsChanged(value); } remove { remove_OptionsChanged(value); } }
        event _IPPIManagerEvents_ConsolidateBeginEventHandler _IPPIManagerEvents_Event.ConsolidateBegin { add { add_ConsolidateBegin(value); } remove { remove_ConsolidateBegin(value); } }
        event _IPPIManagerEvents_ConsolidateEndEventHandler _IPPIManagerEvents_Event.ConsolidateEnd { add { add_ConsolidateEnd(value); } remove { remove_ConsolidateEnd(value); } }
        event _IPPIManagerEvents_P2vConvertVolumeBeginEventHandler _IPPIManagerEvents_Event.P2vConvertVolumeBegin { add { add_P2vConvertVolumeBegin(value); } remove { remove_P2vConvertVolumeBegin(value); } }
        event _IPPIManagerEvents_P2vConvertVolumeEndEventHandler _IPPIManagerEvents_Event.P2vConvertVolumeEnd { add { add_P2vConvertVolumeEnd(value); } remove { remove_P2vConvertVolumeEnd(value); } }
        event _IPPIManagerEvents_TrayOptionsChangedEventHandler _IPPIManagerEvents_Event.TrayOptionsChanged { add { add_TrayOptionsChanged(value); } remove { remove_TrayOptionsChanged(value); } }
        event _IPPIManagerEvents_HistoryChangedEventHandler _IPPIManagerEvents_Event.HistoryChanged { add { add_HistoryChanged(value); } remove { remove_HistoryChanged(value); } }
        event _IPPIManagerEvents_AbilitiesChangedEventHandler _IPPIManagerEvents_Event.AbilitiesChanged { add { add_AbilitiesChanged(value); } remove { remove_AbilitiesChanged(value); } }
        event _IPPIManagerEvents_PolicyLevelChangedEventHandler _IPPIManagerEvents_Event.PolicyLevelChanged { add { add_PolicyLevelChanged(value); } remove { remove_PolicyLevelChanged(value); } }
        event _IPPIManagerEvents_DriveAddedEventHandler _IPPIManagerEvents_Event.DriveAdded { add { add_DriveAdded(value); } remove { remove_DriveAdded(value); } }
        event _IPPIManagerEvents_MasterChangedEventHandler _IPPIManagerEvents_Event.MasterChanged { add { add_MasterChanged(value); } remove { remove_MasterChanged(value); } }
        /// <summary>
        /// Forwards to add_OffSiteProgressChanged and remove_OffSiteProgressChanged, which take the
        /// delegate with the enum argument.
        /// </summary>
        event _IPPIManagerEvents_OffSiteProgressChangedEventHandler _IPPIManagerEvents_Event.OffSiteProgressChanged { add { add_OffSiteProgressChanged(value); } remove { remove_OffSiteProgressChanged(value); } }
        event _IPPIManagerEvents_DeviceRemovedEventHandler _IPPIManagerEvents_Event.DeviceRemoved { add { add_DeviceRemoved(value); } remove { remove_DeviceRemoved(value); } }
        event _IPPIManagerEvents_P2vConvertJobAddedEventHandler _IPPIManagerEvents_Event.P2vConvertJobAdded { add { add_P2vConvertJobAdded(value); } remove { remove_P2vConvertJobAdded(value); } }
        event _IPPIManagerEvents_DeleteP2vConvertJobEventHandler _IPPIManagerEvents_Event.DeleteP2vConvertJob { add { add_DeleteP2vConvertJob(value); } remove { remove_DeleteP2vConvertJob(value); } }
        event _IPPIManagerEvents_P2vConvertJobChangedEventHandler _IPPIManagerEvents_Event.P2vConvertJobChanged { add { add_P2vConvertJobChanged(value); } remove { remove_P2vConvertJobChanged(value); } }
        /// <summary>
        /// The last accessor pair; the interface requires a pair for every one of its events, or
        /// the class does not compile.
        /// </summary>
        event _IPPIManagerEvents_OffsiteCopyEndEventHandler _IPPIManagerEvents_Event.OffsiteCopyEnd { add { add_OffsiteCopyEnd(value); } remove { remove_OffsiteCopyEnd(value); } }

        // Unadvises every sink still connected and releases the connection point; Dispose calls it.
        private void Finalize() {
            // Holds the lock on this instance, so teardown does not interleave with other code of
            // this class that locks the same object.
            lock (this) {
                // After one full run this field is null, so a second call returns at once.
                if (m_ConnectionPoint == null) return;
                // Each helper's cookie is given back to the connection point. If Unadvise throws,
                // the loop stops and the release below does not run, so both fields stay set.
                foreach (_IPPIManagerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                // Releases the runtime's reference to the connection point; the wrapper must not
                // be used afterwards.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                // Cleared so that a later call takes the early return above.
                m_ConnectionPoint = null;
                // Drops the helper list and its delegates, which can then be collected.
                m_aEventSinkHelpers = null;
            }
        }
    }
}
