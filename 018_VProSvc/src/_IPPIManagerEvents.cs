/*
 * Defines a COM event interface for a service's manager object, along with three enums used by its
 * callbacks and a sealed sink class that receives those callbacks. The interface gives each
 * callback a fixed dispatch ID from 1 to 38. The sink implements every interface method by
 * checking one delegate field and calling it with the same arguments, so a callback with no
 * delegate attached is dropped. The sink's constructor clears its cookie and every delegate, which
 * leaves it inert until delegates are assigned.
 */
namespace VProSvc {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The event source matches callbacks by the DispId values below, not by declaration order.
    /// Renumbering or reusing an ID makes a call land on the wrong handler or on none. New events
    /// need an unused ID.
    /// </summary>
    [TypeLibType(((short)(4096)))]
    [Guid("489E1446-9059-4A56-99E7-88C57B7AFAC7")]
    [ComImport()]
    [InterfaceType(((short)(2)))]
    public interface _IPPIManagerEvents {
        
        /// <summary>
        /// Job IDs, names and volume and drive strings are marshalled as BSTRs and arrive in
        /// managed code as System.String.
        /// </summary>
        [DispId(1)]
        void BackupJobBegin([In()] [MarshalAs(UnmanagedType.BStr)] string JobID);
        
        /// <summary>
        /// The int Status is passed through unchanged. Nothing here gives its values meaning, so
        /// handlers must not assume any encoding that this code does not define.
        /// </summary>
        [DispId(2)]
        void BackupJobEnd([In()] [MarshalAs(UnmanagedType.BStr)] string JobID, [In()] int Status);
        
        [DispId(3)]
        void VProStart();
        
        [DispId(4)]
        void VProStop();
        
        [DispId(5)]
        void DefaultLocationChanged();
        
        /// <summary>
        /// Parameters marked as IDispatch reach managed code as a plain object wrapping a COM
        /// object. Handlers reach its members through late binding or by casting to an interface
        /// that the object implements.
        /// </summary>
        [DispId(6)]
        void DriveCopyBegin([In()] [MarshalAs(UnmanagedType.IDispatch)] object CopyJob);
        
        [DispId(7)]
        void DriveCopyEnd([In()] [MarshalAs(UnmanagedType.IDispatch)] object CopyJob, [In()] int Status);
        
        [DispId(8)]
        void LicenseInstalled();
        
        [DispId(9)]
        void LicenseExpired();
        
        [DispId(10)]
        void RestoreBegin([In()] [MarshalAs(UnmanagedType.IDispatch)] object RestoreJob);
        
        [DispId(11)]
        void RestoreEnd([In()] [MarshalAs(UnmanagedType.IDispatch)] object RestoreJob, [In()] int Status);
        
        [DispId(12)]
        void VolumesChanged();
        
        [DispId(13)]
        void VProUninstall();
        
        /// <summary>
        /// Unlike most other object-carrying events, this one delivers an IDispatch status object
        /// rather than an int status code.
        /// </summary>
        [DispId(14)]
        void StatusUpdate([In()] [MarshalAs(UnmanagedType.IDispatch)] object Status);
        
        [DispId(15)]
        void TrayVisibilityChanged([In()] bool Visible);
        
        /// <summary>
        /// The event carries both a string name and an int. The sink forwards them in that order as
        /// A_1 and A_2.
        /// </summary>
        [DispId(16)]
        void BackupJobTriggered([In()] [MarshalAs(UnmanagedType.BStr)] string JobName, [In()] int ImageTriggered);
        
        [DispId(17)]
        void P2vConvertSystemBegin([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);
        
        [DispId(18)]
        void P2vConvertSystemEnd([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
        
        [DispId(19)]
        void VProRebootingToSre([In()] [MarshalAs(UnmanagedType.BStr)] string RestoreJobID);
        
        [DispId(20)]
        void P2vHostServerCopy([In()] [MarshalAs(UnmanagedType.BStr)] string P2vJobID);
        
        [DispId(21)]
        void NotificationHandlerUpdated([In()] [MarshalAs(UnmanagedType.BStr)] string HandlerID);
        
        [DispId(22)]
        void OptionsChanged();
        
        [DispId(23)]
        void ConsolidateBegin([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob);
        
        [DispId(24)]
        void ConsolidateEnd([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConsolidateJob, [In()] int Status);
        
        [DispId(25)]
        void P2vConvertVolumeBegin([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConvertJob);
        
        [DispId(26)]
        void P2vConvertVolumeEnd([In()] [MarshalAs(UnmanagedType.IDispatch)] object ConvertJob, [In()] int Status);
        
        [DispId(27)]
        void TrayOptionsChanged([In()] bool TrayOption);
        
        /// <summary>
        /// The state is unsigned, so values from the source above int.MaxValue stay positive rather
        /// than wrapping to negative.
        /// </summary>
        [DispId(28)]
        void HistoryChanged([In()] uint State, [In()] [MarshalAs(UnmanagedType.BStr)] string Filename);
        
        [DispId(29)]
        void AbilitiesChanged();
        
        [DispId(30)]
        void PolicyLevelChanged([In()] [MarshalAs(UnmanagedType.BStr)] string VolumeID);
        
        [DispId(31)]
        void DriveAdded([In()] [MarshalAs(UnmanagedType.BStr)] string DriveLetter);
        
        [DispId(32)]
        void MasterChanged([In()] [MarshalAs(UnmanagedType.BStr)] string MasterID);
        
        /// <summary>
        /// The first argument is typed with the ePPI_OFFSITEPROGRESSEVENT enum declared in this
        /// file, so the marshalled integer maps straight onto its members. A value outside 0 to 3
        /// still arrives, just without a named member.
        /// </summary>
        [DispId(33)]
        void OffSiteProgressChanged([In()] ePPI_OFFSITEPROGRESSEVENT progressState, [In()] uint uProgress);
        
        [DispId(34)]
        void DeviceRemoved();
        
        [DispId(35)]
        void P2vConvertJobAdded([In()] [MarshalAs(UnmanagedType.BStr)] string JobID);
        
        [DispId(36)]
        void DeleteP2vConvertJob([In()] [MarshalAs(UnmanagedType.BStr)] string JobID);
        
        [DispId(37)]
        void P2vConvertJobChanged([In()] [MarshalAs(UnmanagedType.BStr)] string JobID);
        
        /// <summary>
        /// Status comes first here. The other *End events put the object first and the status last,
        /// so a handler copied from one of them needs its arguments reordered.
        /// </summary>
        [DispId(38)]
        void OffsiteCopyEnd([In()] int Status, [In()] [MarshalAs(UnmanagedType.IDispatch)] object SourceImage, [In()] [MarshalAs(UnmanagedType.IDispatch)] object DestLocation);
    }
    
    /// <summary>
    /// Each member is a distinct power of two, so members can be combined with bitwise OR and
    /// tested with AND. For example, USERLOGON | ONETOUCH is 1 | 4 = 5, and 5 &amp; ONETOUCH is
    /// nonzero. The type has no Flags attribute, so ToString on a combined value prints the number.
    /// </summary>
    public enum ePPI_NOTIFYEVENT_TYPE {
        
        /// <summary>
        /// The enum has no zero member, so default(ePPI_NOTIFYEVENT_TYPE) holds a value that
        /// matches no named event.
        /// </summary>
        PPI_NOTIFYEVENTTYPE_USERLOGON = 1,
        
        PPI_NOTIFYEVENTTYPE_USERLOGOFF = 2,
        
        PPI_NOTIFYEVENTTYPE_ONETOUCH = 4,
        
        PPI_NOTIFYEVENTTYPE_THREATCONCHANGE = 8,
        
        PPI_NOTIFYEVENTTYPE_OFFSITEVOLUME = 16,
    }
    
    /// <summary>
    /// The values run in sequence from 0, and OffSiteProgressChanged receives them as its first
    /// argument. A zero-initialised value reads as PPI_OFFSITE_SYNC_NEW_DRIVE.
    /// </summary>
    public enum ePPI_OFFSITEPROGRESSEVENT {
        
        PPI_OFFSITE_SYNC_NEW_DRIVE = 0,
        
        PPI_OFFSITE_SYNC_NEW_IMAGE = 1,
        
        PPI_OFFSITE_SYNC_PROGRESSUPDATE = 2,
        
        PPI_OFFSITE_SYNC_FINISHED = 3,
    }
    
    /// <summary>
    /// The values start at 1, so an unset field of this type (0) matches no member and can be told
    /// apart from every named OS type.
    /// </summary>
    public enum ePPI_OSTYPE {
        
        PPI_OSTYPE_DESKTOP = 1,
        
        PPI_OSTYPE_SERVER = 2,
        
        PPI_OSTYPE_SBSERVER = 3,
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IPPIManagerEvents_SinkHelper : _IPPIManagerEvents {
        
        /// <summary>
        /// The sink implements the interface with no class interface and is hidden in type
        /// libraries, so COM sees only the event methods. Each method follows one pattern: it tests
        /// its own delegate field and, when that field is set, forwards the arguments in their
        /// original order. When the field is null, the call returns without doing anything.
        /// </summary>
        public void OffSiteProgressChanged(ePPI_OFFSITEPROGRESSEVENT A_1, uint A_2) {
            if ((m_OffSiteProgressChangedDelegate != null)) {
                m_OffSiteProgressChangedDelegate(A_1, A_2);
            }
        }
        
        /// <summary>
        /// Parameterless events forward nothing. The delegate call is just the notification that
        /// the event occurred.
        /// </summary>
        public void DeviceRemoved() {
            if ((m_DeviceRemovedDelegate != null)) {
                m_DeviceRemovedDelegate();
            }
        }
        
        public void P2vConvertJobAdded(string A_1) {
            if ((m_P2vConvertJobAddedDelegate != null)) {
                m_P2vConvertJobAddedDelegate(A_1);
            }
        }
        
        public void DeleteP2vConvertJob(string A_1) {
            if ((m_DeleteP2vConvertJobDelegate != null)) {
                m_DeleteP2vConvertJobDelegate(A_1);
            }
        }
        
        public void P2vConvertJobChanged(string A_1) {
            if ((m_P2vConvertJobChangedDelegate != null)) {
                m_P2vConvertJobChangedDelegate(A_1);
            }
        }
        
        /// <summary>
        /// The three arguments are forwarded in interface order: status, source image object, then
        /// destination location object.
        /// </summary>
        public void OffsiteCopyEnd(int A_1, object A_2, object A_3) {
            if ((m_OffsiteCopyEndDelegate != null)) {
                m_OffsiteCopyEndDelegate(A_1, A_2, A_3);
            }
        }
        
        /// <summary>
        /// Method order in this class does not follow the DispId order. COM binds each call through
        /// the interface member it implements, so these methods can be reordered without effect.
        /// </summary>
        public void BackupJobBegin(string A_1) {
            if ((m_BackupJobBeginDelegate != null)) {
                m_BackupJobBeginDelegate(A_1);
            }
        }
        
        /// <summary>
        /// Begin and End arrive as separate calls. The sink keeps no link between them, so any
        /// pairing by job ID is left to the handlers.
        /// </summary>
        public void BackupJobEnd(string A_1, int A_2) {
            if ((m_BackupJobEndDelegate != null)) {
                m_BackupJobEndDelegate(A_1, A_2);
            }
        }
        
        public void VProStart() {
            if ((m_VProStartDelegate != null)) {
                m_VProStartDelegate();
            }
        }
        
        public void VProStop() {
            if ((m_VProStopDelegate != null)) {
                m_VProStopDelegate();
            }
        }
        
        public void DefaultLocationChanged() {
            if ((m_DefaultLocationChangedDelegate != null)) {
                m_DefaultLocationChangedDelegate();
            }
        }
        
        /// <summary>
        /// The COM object wrapper is handed on as received. The sink neither inspects nor releases
        /// it, so its lifetime is left to the handler and the runtime.
        /// </summary>
        public void DriveCopyBegin(object A_1) {
            if ((m_DriveCopyBeginDelegate != null)) {
                m_DriveCopyBeginDelegate(A_1);
            }
        }
        
        public void DriveCopyEnd(object A_1, int A_2) {
            if ((m_DriveCopyEndDelegate != null)) {
                m_DriveCopyEndDelegate(A_1, A_2);
            }
        }
        
        public void LicenseInstalled() {
            if ((m_LicenseInstalledDelegate != null)) {
                m_LicenseInstalledDelegate();
            }
        }
        
        public void LicenseExpired() {
            if ((m_LicenseExpiredDelegate != null)) {
                m_LicenseExpiredDelegate();
            }
        }
        
        public void RestoreBegin(object A_1) {
            if ((m_RestoreBeginDelegate != null)) {
                m_RestoreBeginDelegate(A_1);
            }
        }
        
        public void RestoreEnd(object A_1, int A_2) {
            if ((m_RestoreEndDelegate != null)) {
                m_RestoreEndDelegate(A_1, A_2);
            }
        }
        
        public void VolumesChanged() {
            if ((m_VolumesChangedDelegate != null)) {
                m_VolumesChangedDelegate();
            }
        }
        
        public void VProUninstall() {
            if ((m_VProUninstallDelegate != null)) {
                m_VProUninstallDelegate();
            }
        }
        
        public void StatusUpdate(object A_1) {
            if ((m_StatusUpdateDelegate != null)) {
                m_StatusUpdateDelegate(A_1);
            }
        }
        
        /// <summary>
        /// The marshalled bool is forwarded directly, so a handler receives true or false with no
        /// further conversion.
        /// </summary>
        public void TrayVisibilityChanged(bool A_1) {
            if ((m_TrayVisibilityChangedDelegate != null)) {
                m_TrayVisibilityChangedDelegate(A_1);
            }
        }
        
        public void BackupJobTriggered(string A_1, int A_2) {
            if ((m_BackupJobTriggeredDelegate != null)) {
                m_BackupJobTriggeredDelegate(A_1, A_2);
            }
        }
        
        public void P2vConvertSystemBegin(object A_1) {
            if ((m_P2vConvertSystemBeginDelegate != null)) {
                m_P2vConvertSystemBeginDelegate(A_1);
            }
        }
        
        public void P2vConvertSystemEnd(object A_1, int A_2) {
            if ((m_P2vConvertSystemEndDelegate != null)) {
                m_P2vConvertSystemEndDelegate(A_1, A_2);
            }
        }
        
        public void VProRebootingToSre(string A_1) {
            if ((m_VProRebootingToSreDelegate != null)) {
                m_VProRebootingToSreDelegate(A_1);
            }
        }
        
        public void P2vHostServerCopy(string A_1) {
            if ((m_P2vHostServerCopyDelegate != null)) {
                m_P2vHostServerCopyDelegate(A_1);
            }
        }
        
        public void NotificationHandlerUpdated(string A_1) {
            if ((m_NotificationHandlerUpdatedDelegate != null)) {
                m_NotificationHandlerUpdatedDelegate(A_1);
            }
        }
        
        public void OptionsChanged() {
            if ((m_OptionsChangedDelegate != null)) {
                m_OptionsChangedDelegate();
            }
        }
        
        public void ConsolidateBegin(object A_1) {
            if ((m_ConsolidateBeginDelegate != null)) {
                m_ConsolidateBeginDelegate(A_1);
            }
        }
        
        public void ConsolidateEnd(object A_1, int A_2) {
            if ((m_ConsolidateEndDelegate != null)) {
                m_ConsolidateEndDelegate(A_1, A_2);
            }
        }
        
        public void P2vConvertVolumeBegin(object A_1) {
            if ((m_P2vConvertVolumeBeginDelegate != null)) {
                m_P2vConvertVolumeBeginDelegate(A_1);
            }
        }
        
        public void P2vConvertVolumeEnd(object A_1, int A_2) {
            if ((m_P2vConvertVolumeEndDelegate != null)) {
                m_P2vConvertVolumeEndDelegate(A_1, A_2);
            }
        }
        
        public void TrayOptionsChanged(bool A_1) {
            if ((m_TrayOptionsChangedDelegate != null)) {
                m_TrayOptionsChangedDelegate(A_1);
            }
        }
        
        /// <summary>
        /// Arguments keep their types through the forward: A_1 is the unsigned state and A_2 is the
        /// file name string.
        /// </summary>
        public void HistoryChanged(uint A_1, string A_2) {
            if ((m_HistoryChangedDelegate != null)) {
                m_HistoryChangedDelegate(A_1, A_2);
            }
        }
        
        public void AbilitiesChanged() {
            if ((m_AbilitiesChangedDelegate != null)) {
                m_AbilitiesChangedDelegate();
            }
        }
        
        public void PolicyLevelChanged(string A_1) {
            if ((m_PolicyLevelChangedDelegate != null)) {
                m_PolicyLevelChangedDelegate(A_1);
            }
        }
        
        public void DriveAdded(string A_1) {
            if ((m_DriveAddedDelegate != null)) {
                m_DriveAddedDelegate(A_1);
            }
        }
        
        public void MasterChanged(string A_1) {
            if ((m_MasterChangedDelegate != null)) {
                m_MasterChangedDelegate(A_1);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink. Every
        /// field starts cleared, so no callback reaches any handler until a delegate is assigned.
        /// </summary>
        internal _IPPIManagerEvents_SinkHelper() {
            // The cookie starts at zero, so a freshly built sink has no nonzero cookie until code
            // elsewhere assigns one.
            m_dwCookie = 0;
            // Clearing each delegate field makes the matching event method take its null branch
            // and return silently. Assigning a delegate later enables that event alone.
            m_OffSiteProgressChangedDelegate = null;
            m_DeviceRemovedDelegate = null;
            m_P2vConvertJobAddedDelegate = null;
            m_DeleteP2vConvertJobDelegate = null;
            m_P2vConvertJobChangedDelegate = null;
            m_OffsiteCopyEndDelegate = null;
            m_BackupJobBeginDelegate = null;
            m_BackupJobEndDelegate = null;
            m_VProStartDelegate = null;
            m_VProStopDelegate = null;
            m_DefaultLocationChangedDelegate = null;
            m_DriveCopyBeginDelegate = null;
            m_DriveCopyEndDelegate = null;
            m_LicenseInstalledDelegate = null;
            m_LicenseExpiredDelegate = null;
            m_RestoreBeginDelegate = null;
            m_RestoreEndDelegate = null;
            m_VolumesChangedDelegate = null;
            m_VProUninstallDelegate = null;
            m_StatusUpdateDelegate = null;
            m_TrayVisibilityChangedDelegate = null;
            m_BackupJobTriggeredDelegate = null;
            m_P2vConvertSystemBeginDelegate = null;
            m_P2vConvertSystemEndDelegate = null;
            m_VProRebootingToSreDelegate = null;
            m_P2vHostServerCopyDelegate = null;
            m_NotificationHandlerUpdatedDelegate = null;
            m_OptionsChangedDelegate = null;
            m_ConsolidateBeginDelegate = null;
            m_ConsolidateEndDelegate = null;
            m_P2vConvertVolumeBeginDelegate = null;
            m_P2vConvertVolumeEndDelegate = null;
            m_TrayOptionsChangedDelegate = null;
            m_HistoryChangedDelegate = null;
            m_AbilitiesChangedDelegate = null;
            m_PolicyLevelChangedDelegate = null;
            m_DriveAddedDelegate = null;
            m_MasterChangedDelegate = null;
        }
    }
}
