/*
 * Shows past backup images and predicted future runs on a TimeLine grid, with one row per volume
 * plus a files-and-folders row when licensing enables it. Initialize builds the rows and starts a
 * BackgroundWorker. Its DoWork fills the DatedItems table via GetJobAndHistoryInformation, folds
 * each day's items of a row into one TimeLineItem with AddAnyTimeLineItem, and passes every grid
 * change to Do* wrappers that Invoke onto the UI thread under lockObject. The static gInitializing
 * flag gates this cycle: Initialize sets it and the worker clears it on finishing or failing, so
 * overlapping requests are dropped. A start-date change in the grid resets the dates and reruns
 * Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VProObj;
using VProAuto;
using VProScheduler;

using CONSOLE = Alvovio.VPro.VProConsole;
using System.Runtime.InteropServices;
using GIO = VProObj;
using System.Text;
using Alvovio.UI.Themes;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
    public class PageStatusTimeLine : System.Windows.Forms.UserControl
    {
        #region Constants

        /// <summary>
        /// Upper bound on history items kept per calendar day in one row.
        /// GetJobAndHistoryInformation applies it while collecting and DoWork applies it again
        /// while rendering, so a run of seven same-day images shows five.
        /// </summary>
        const int DAILY_HISTORY_LIMIT = 5;
        /// <summary>
        /// How many predictions one task may give on a single calendar day before the prediction
        /// search jumps to the next day; the third prediction on the same day triggers the jump.
        /// </summary>
        const int SAME_CATEGORY_DAILY_FUTURE_LIMIT = 2;
        /// <summary>
        /// Fixed height used for both MaximumSize and the grid's AutoScrollMinSize; the width
        /// always comes from the grid's AutoScrollMinWidth.
        /// </summary>
        const int CONTROL_HEIGHT_MAX = 5000;
        /// <summary>
        /// Key prefixes in DatedItems that keep a volume's history list and scheduled list apart: a
        /// volume with ID X is stored under "_History_X" and "_Scheduled_X", and the
        /// files-and-folders lists use the localized row name as the suffix.
        /// </summary>
        const string sHistory = "_History_";
        const string sScheduled = "_Scheduled_";

        #endregion
        #region Properties and Enums

        /// <summary>
        /// Signatures of this control's own events; they match the inner TimeLine's handlers so its
        /// callbacks can be passed straight through.
        /// </summary>
        public delegate void TimeLineClickHandler(TimeLineElement TimeLineElement);       
        public delegate void SelectedIndexChangedHandler(int selectedIndex);

        /// <summary>
        /// Backing delegate for TimeLineClicked; it is null while nobody subscribes, and
        /// timeLine_TimeLineClicked checks that before forwarding a click from the inner grid.
        /// </summary>
        private TimeLineClickHandler m_OnTimeLineClicked = null;
        public event TimeLineClickHandler TimeLineClicked 
        {
            add
            {
                m_OnTimeLineClicked += value;
            }
            remove
            {
                m_OnTimeLineClicked -= value;
            }
        }

        /// <summary>
        /// Backing delegate for SelectedIndexChanged; whether it is null also decides whether
        /// timeLine_SelectedIndexChanged clears ContextMenuStrip.
        /// </summary>
        private SelectedIndexChangedHandler m_OnSelectedIndexChanged = null;
        public event SelectedIndexChangedHandler SelectedIndexChanged
        {
            add
            {
                m_OnSelectedIndexChanged += value;
            }
            remove
            {
                m_OnSelectedIndexChanged -= value;
            }
        }

        /// <summary>
        /// Whether the files-and-folders row and its items exist. Initialize sets it from
        /// LicensingAbilities before starting the worker, and GetJobAndHistoryInformation and
        /// DoWork read it, so it stays true until the first Initialize that reaches that point.
        /// </summary>
        bool m_bshowFileFolder = true;
        /// <summary>
        /// Local TimeLineRow records; one is appended for each MyAddTimeLineCategory call, next to
        /// the real grid category.
        /// </summary>
        ArrangedItemsCollection<TimeLineRow> Categories;
        /// <summary>
        /// TimeLineItems handed to the grid during the current refresh. UpdateTimelineUI empties it
        /// before a new worker runs, and DoWork and AddAnyTimeLineItem append to it as each day's
        /// bar is finished.
        /// </summary>
        ArrangedItemsCollection<TimeLineItem> timeLineItems;
        #region VProConnection
        /// <summary>
        /// The connection is kept as object. Code that uses it casts it to VProConnection, and it
        /// is copied into every TimeLineRow and DatedItem.
        /// </summary>
        object theConnection;
        public object VProConnection
        {
            set
            {
                theConnection = value;
            }
            get
            {
                return theConnection;
            }
        }
        #endregion

        #region TimeLine
        public TimeLine TimeLine
        {
            get
            {
                return timeLine;
            }
        }
        #endregion

        /// <summary>
        /// Every Do* wrapper holds this around its grid call on the UI-thread branch, so no two of
        /// those grid calls overlap.
        /// </summary>
        object lockObject;


        /// <summary>
        /// Static, so the refresh gate is shared by every instance of this control. While one
        /// instance refreshes, Initialize on any other returns at once, and constructing any
        /// instance clears the gate.
        /// </summary>
        private static bool gInitializing;
        public bool Initializing
        {
            get
            {
                return gInitializing;
            }
            set
            {
                gInitializing = value;
            }
        }
        #region DatedItems

        /// <summary>
        /// Maps a key ("_History_" or "_Scheduled_" plus a volume ID or the files-and-folders name)
        /// to a List&lt;DatedItem&gt;. GetJobAndHistoryInformation replaces the table on each run,
        /// and Initialize nulls the old one first.
        /// </summary>
        Hashtable m_htDatedItems;

        public Hashtable DatedItems
        {
            get { return m_htDatedItems; }
            set { m_htDatedItems = value; }
        }

        #endregion

        #region DisplayDate

        /// <summary>
        /// True after the user moves the grid's start date, until the next worker run finishes. It
        /// makes GetJobAndHistoryInformation base the window on the user's date and makes DoWork
        /// scroll to it.
        /// </summary>
        bool m_bDisplayDateChanged;
        /// <summary>
        /// DateTime.MaxValue means no date has been chosen yet, and GetSelectedDate and
        /// GetJobAndHistoryInformation then use today. DoWork stores the grid's DisplayDate here
        /// after every successful run.
        /// </summary>
        DateTime m_userSelectedDisplayDate;

        #endregion
        #region NumberOfWeeks

        /// <summary>
        /// Weeks shown on each side of the selected date. With the default 6, the window runs from
        /// 42 days before the date through 42 days after it.
        /// </summary>
        int m_numWeeksBeyondSelectedDate;

        public int NumberOfWeeksBeyondSelectedDate
        {
            get { return this.m_numWeeksBeyondSelectedDate; }
            set { this.m_numWeeksBeyondSelectedDate = value; }
        }

        #endregion

        /// <summary>
        /// When true and the user has not changed the date, the next collection window is based on
        /// today. GetJobAndHistoryInformation sets it false on each pass that finds jobs, so later
        /// refreshes use the stored user date unless a caller sets it again.
        /// </summary>
        private bool isDateResetRequired = true;
        public bool IsDateResetRequired
        {
            set { isDateResetRequired = value; }
            get { return isDateResetRequired; }
        }

        #endregion

        #region other members

        /// <summary>
        /// ResetTimelineThread replaces this with a new worker on every refresh.
        /// </summary>
        private BackgroundWorker backgroundWorkerUpdateTimeline;
        /// <summary>
        /// True until the first worker run completes. That run opens the grid on today and scrolls
        /// there; later runs reopen on m_userSelectedDisplayDate.
        /// </summary>
        private bool bTimeLineNeverDisplayed;
        private System.ComponentModel.IContainer components;
        public TimeLine timeLine;

        #endregion

        #region Icons

        private enum Icons
        {
            None = -1,
            FileFolder = 0,
            Image = 1,
            ImageFuture = 2,
            ImageError = 3
        }

        #endregion    
        #region Ctor
        public PageStatusTimeLine()
            : base()
        {
            // Creates timeLine, so it must run before any line below that touches this.timeLine.
            InitializeComponent();

            // Replaces the designer's literal header texts with string-table values.
            LocalizeStrings();

            //set fonts for item headers
            this.timeLine.HeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
            this.timeLine.HeaderSubFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);			
            this.timeLine.MonthHeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
            this.timeLine.RowHeaderDefaultFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_ROWHEADER, FontStyle.Regular);
			
            // Clears the shared static gate, so creating an instance while another is refreshing
            // reopens the gate for both.
            PageStatusTimeLine.gInitializing = false;
            this.bTimeLineNeverDisplayed = true;

            this.lockObject = new object();

            this.m_bDisplayDateChanged = false;
            this.m_userSelectedDisplayDate = DateTime.MaxValue;
            this.m_numWeeksBeyondSelectedDate = 6;

            Categories = new ArrangedItemsCollection<TimeLineRow>();
            timeLineItems = new ArrangedItemsCollection<TimeLineItem>();

            // Categories and items draw from the same master list, so indices from
            // ImageService.GetImageIndex serve both.
            timeLine.CategoryImageList = ImageService.MasterImageList16;
            timeLine.ItemImageList = ImageService.MasterImageList16;

            
            // Clicks and selection changes are forwarded to this control's subscribers; a
            // start-date change triggers a full refresh.
            timeLine.TimeLineClicked += new TimeLine.TimeLineClickHandler(timeLine_TimeLineClicked);
            timeLine.SelectedIndexChanged += new TimeLine.SelectedIndexChangedHandler(timeLine_SelectedIndexChanged);
            timeLine.StartDateChanged += new TimeLine.StartDateChangedHandler(timeLine_StartDateChanged);
            
            // The width limit follows the grid's scrollable width; SetEndDate recomputes it
            // whenever the date range changes.
            MaximumSize = new Size(this.TimeLine.AutoScrollMinWidth, CONTROL_HEIGHT_MAX);
        }
        #endregion    
        #region Localize Strings

        private void LocalizeStrings()
        {
            this.timeLine.HeaderText = Resources.StringTable.GetString("LBL_BACKUPS");
            this.timeLine.HeaderSubText = Resources.StringTable.GetString("LBL_DRIVES");
        }

        #endregion
        #region EventHandling

        void timeLine_SelectedIndexChanged(int selectedIndex)
        {
            // ContextMenuStrip is cleared only when someone has subscribed.
            if (m_OnSelectedIndexChanged != null)
            {
                ContextMenuStrip = null;
                m_OnSelectedIndexChanged(selectedIndex);
            }
        }

        void timeLine_TimeLineClicked(TimeLineElement TimeLineElement)
        {
            if (m_OnTimeLineClicked != null)
            {
                m_OnTimeLineClicked(TimeLineElement);
            }
        }

        /// <summary>
        /// Reacts to the user moving the grid's start date. It is ignored while a refresh runs or
        /// before a connection exists. Otherwise it stores the grid's DisplayDate as the user date,
        /// clears the items, re-centres the dates and reruns Initialize.
        /// </summary>
        void timeLine_StartDateChanged()
        {
            if (Initializing)
            {
                return;
            }

            if (this.VProConnection == null)
            {
                return;
            }

            this.m_bDisplayDateChanged = true;
            this.m_userSelectedDisplayDate = this.TimeLine.DisplayDate;
    
            // The gate is raised around DoSetTimeLineDates so that, if writing StartDate raises
            // this event again, the nested call leaves at the first check instead of recursing.
            Initializing = true;

            this.TimeLine.ClearItemLists();

            // SetEndDate, reached through this call, reads m_userSelectedDisplayDate rather than
            // the argument, which is why that field is assigned first.
            this.DoSetTimeLineDates(this.TimeLine.DisplayDate);

            // Must drop before Initialize, which returns immediately while the gate is up.
            Initializing = false;
            
            this.Initialize(this.VProConnection);
        }

        #endregion
        #region Initialize
        /// <summary>
        /// Entry point for a rebuild; it needs a non-null connection that is connected and has
        /// volumes. It adds grid categories for mounted volumes, then the others, then the optional
        /// files-and-folders row, and starts the worker that fills the items. On success the gate
        /// stays raised until that worker clears it.
        /// </summary>
        public void Initialize(object connection)
        {
            // Initializing is set here and cleared only by the worker, by an early return or when
            // an exception leaves this method, so calls made while a refresh runs are dropped.
            if (Initializing)
            {
                return;
            }

            Initializing = true;
            try
            {
     
            if (connection == null)
            {
                // Thrown inside the try, so the catch below lowers the gate before rethrowing.
                throw new System.ArgumentNullException("connection");
            }
            this.VProConnection = connection;

            /// This happens when the console file is being rendered which causes a lot of
            /// NullReferenceExceptions which has slowed the rendering process
            VProConnection con = (VProConnection)connection;
            // A disconnected connection, or one without volumes, ends the call here with the gate
            // lowered and nothing added.
            if (con == null || !con.IsConnected || con.Volumes == null)
            {
                ProtectorUtils.OutputDebugInfo("PageStatusTimeLine.Initialize returned because of no connection");
                Initializing = false;
                return;
            }

            // Drops the previous data; the worker builds a fresh table.
            if (m_htDatedItems != null)
            {
                m_htDatedItems.Clear();
                m_htDatedItems = null;
            }

            // Blanks the grid's items through the UI-thread wrapper before the rows are added.
            DoShowUpdatingSchedule(false);

            //show hidden volumes?
            bool bshowHidd = VProUtils.GetShowHiddenFlag(ParentForm.ParentForm, true);
            TimeLineCategory tmlCategory = null;

            // Running position in con.Volumes, appended to the keys of unmounted volumes to keep
            // those keys distinct.
            int i = 0;

            // add volumes
            if (con.Volumes != null)
            {
                // Mounted volumes are sorted by mount point. SortedList.Add throws
                // ArgumentException on a repeated key, and that exception passes through the catch
                // below with the gate lowered.
                SortedList<string, Volume> mountedVolumesList = new SortedList<string, Volume>();
                SortedList<string, Volume> unmountedVolumesList = new SortedList<string, Volume>();

                foreach (Volume v in con.Volumes)
                {
                    i++;
                    if (v.Valid && v.Mounted)
                    {
                        mountedVolumesList.Add(v.MountPoint, v);
                    }
                    else
                    {
                        // Example: two unmounted volumes both named "Data" at positions 2 and 10
                        // get the keys "Data2" and "Data10". String ordering then puts "Data10"
                        // before "Data2", so these rows sort by key text, not by position.
                        unmountedVolumesList.Add(v.DisplayName + i.ToString(), v);
                    }
                }

                IList<Volume> mountedVolumes = mountedVolumesList.Values;
                IList<Volume> unmountedVolumes = unmountedVolumesList.Values;
                // Final row order: mounted volumes by mount point, then the others by their keys.
                IList<Volume> volumes = new List<Volume>();

                foreach (Volume v in mountedVolumes)
                {
                    volumes.Add(v);
                }
                foreach (Volume v in unmountedVolumes)
                {
                    volumes.Add(v);
                }                

                foreach (Volume v in volumes)
                {
                    CONSOLE.VolumeStatus vs = new CONSOLE.VolumeStatus(v);
                    // The volume's alert status selects the category icon in
                    // GetImageIndexForDriveStatus.
                    int stat = VProUtils.GetAlertStatusForVolume(con, vs.Volume);

                    // The category name is v.ID. DoWork and AddAnyTimeLineItem give each item the
                    // same ID as its CategoryName, which is how bars find their row.
                    tmlCategory = MyAddTimeLineCategory(
                        v.ID, 
                        VProUtils.GetVolumeDisplayText(v),
                        stat,
                        null, null, vs);
                    if (tmlCategory != null)
                    {
                        // Valid, mounted volumes are always visible; all others are visible only
                        // when the show-hidden flag is on.
                        tmlCategory.Visible = (vs.Volume.Valid && vs.Volume.Mounted) ? true : bshowHidd;
                    }
                }
            }
            // Stored in the field because the worker reads it later to decide on file/folder
            // history and the placeholder bar.
            m_bshowFileFolder = new LicensingAbilities(con).IsFileAndFolderBackupEnabled;
            if (m_bshowFileFolder)
            {
                // file and folder related
                CONSOLE.FileFolderStatus ffs = new CONSOLE.FileFolderStatus();
                int filestatus = ffs.GetStatus(con);
                // The localized name serves as both category key and display name. The worker keys
                // the file/folder data and items with this same string-table entry, so they must
                // all match.
                tmlCategory = MyAddTimeLineCategory(Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"),
                    Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"),
                    filestatus,
                    null,
                    Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold),
                    ffs);
            }

            #region add timeline items

            // Starts the worker and returns; the gate stays up until
            // backgroundWorkerUpdateTimeline_DoWork lowers it.
            this.UpdateTimelineUI();

            #endregion
            }
            catch
            {
                // Without this, any failure before the worker starts would leave the gate up and
                // block every later Initialize.
                Initializing = false;
                throw;
            }
        }

        /// <summary>
        /// Adds a category in two places: a TimeLineRow copy in Categories that carries this
        /// control, the grid and the connection, and the real grid category. Both get the same
        /// icon. Returns the grid's category, which Initialize uses to hide rows.
        /// </summary>
        private TimeLineCategory MyAddTimeLineCategory(string categoryName, string displayName,
            int status, string toolTip, Font font, object tag)
        {
            int iImage = GetImageIndexForDriveStatus(status, tag);
            TimeLineRow rowToAdd = new TimeLineRow();            
            rowToAdd.ParentCtrl = this;
            rowToAdd.ParentTimeLine = timeLine;
            rowToAdd.Connection = this.theConnection;
            rowToAdd.CategoryName = categoryName;
            rowToAdd.CategoryImageIndex = iImage;
            rowToAdd.CategoryToolTip = toolTip;
            rowToAdd.CategoryFont = font;
            rowToAdd.CategoryTag = tag;           
            Categories.Add(rowToAdd);

            return timeLine.AddTimeLineCategory(categoryName, displayName, iImage, toolTip, font, tag);
        }


        /// <summary>
        /// Picks a drive icon. A volume whose State has the default-volume flag bit set gets the
        /// plain drive icon whatever the status. Otherwise each listed eSTATE_STATUS value maps to
        /// its own icon, and any other value gets DriveUnknown. A tag that is not a volume status,
        /// such as the file/folder status, skips the flag test.
        /// </summary>
        private int GetImageIndexForDriveStatus(int status, object oVolStat)
        {
            int imageIndex;

            #region Check first for file states (default volume has eSTATUS_FLAG_VOLUME_DEFAULT flag)
            CONSOLE.VolumeStatus volumeStatus = oVolStat as CONSOLE.VolumeStatus;

            if (volumeStatus != null && volumeStatus.Volume != null && (volumeStatus.Volume.State & (long)CONSOLE.eSTATUS_FLAG.eSTATUS_FLAG_VOLUME_DEFAULT) != 0)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.Drive);   
            }
            #endregion
            else if (status == (int)VProObj.eSTATE_STATUS.eSTATE_STATUS_CRITICAL)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.DriveSuccess);
            }
            else if (status == (int)VProObj.eSTATE_STATUS.eSTATE_STATUS_NORMAL)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.Drive_ok);   
            }
            else if (status == (int)VProObj.eSTATE_STATUS.eSTATE_STATUS_SERIOUS)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.DriveError);   
            }
            else if (status == (int)VProObj.eSTATE_STATUS.eSTATE_STATUS_WARNING)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.DriveWarning);
            }
            else if (status == (int)VProObj.eSTATE_STATUS.eSTATE_STATUS_NOT_PRESENT)
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.Drive_NotPresent);   
            }
            else
            {
                imageIndex = ImageService.GetImageIndex(ImageService.Image16.DriveUnknown);   
            }

            return imageIndex;
        }

        #endregion
        #region Safe cross thread UI updates

        

        delegate void MyAddTimeLineItemDelegate(TimeLineItem item);
        /// <summary>
        /// Pattern shared by every Do* wrapper. On a worker thread InvokeRequired is true, so the
        /// method is re-issued on the UI thread with the same arguments, and Invoke blocks until it
        /// finishes. On the UI thread it takes lockObject and performs the grid call. Items
        /// therefore reach the grid in the order the worker produced them.
        /// </summary>
        private void DoAddTimeLineItem(TimeLineItem item)
        {
            if (InvokeRequired)
            {
                MyAddTimeLineItemDelegate del = new MyAddTimeLineItemDelegate(DoAddTimeLineItem);
                object[] parameters = new object[] { item };
                Invoke(del, parameters);
            }
            else
            {
                lock (lockObject)
                {
                    timeLine.AddTimeLineItem(item);
                }
            }
        }

        delegate void MyOnStartDateChangedDelegate();
 

        delegate void MyOnDatesDisplayedChangedDelegate();
        /// <summary>
        /// Tells the grid, on the UI thread, that its displayed dates have changed; DoWork calls it
        /// after setting dates and scroll.
        /// </summary>
        private void DoOnDatesDisplayedChanged()
        {
            if (InvokeRequired)
            {
                MyOnDatesDisplayedChangedDelegate del = new MyOnDatesDisplayedChangedDelegate(DoOnDatesDisplayedChanged);
                Invoke(del);
            }
            else
            {
                lock (lockObject)
                {
                    timeLine.OnDatesDisplayedChanged();
                }
            }
        }

        delegate void MyDoShowUpdatingScheduleDelegate(bool exceptionThrown);
        /// <summary>
        /// UI-thread wrapper for ShowUpdatingSchedule. Initialize calls it with false before adding
        /// rows, and the worker's catch calls it with true.
        /// </summary>
        private void DoShowUpdatingSchedule(bool exceptionThrown)  
        {
            if (InvokeRequired)
            {
                MyDoShowUpdatingScheduleDelegate del = new MyDoShowUpdatingScheduleDelegate(DoShowUpdatingSchedule);
                object[] parameters = new object[] { exceptionThrown };
                Invoke(del, parameters);
            }
            else
            {
                lock (lockObject)
                {
                    ShowUpdatingSchedule(exceptionThrown);
                }
            }
        }

        delegate void MyDoSetScrollBarToSelectedDateDelegate();
        /// <summary>
        /// UI-thread wrapper that centres the horizontal scroll on the selected date.
        /// </summary>
        private void DoSetScrollBarToSelectedDate()
        {
            if (InvokeRequired)
            {
                MyDoSetScrollBarToSelectedDateDelegate del = new MyDoSetScrollBarToSelectedDateDelegate(DoSetScrollBarToSelectedDate);
                Invoke(del);
            }
            else
            {
                lock (lockObject)
                {
                    SetScrollBarToSelectedDate();
                }
            }
        }

        delegate void MyDoSetTimeLineDatesDelegate(DateTime displayDate);
        /// <summary>
        /// UI-thread wrapper for SetTimeLineDates; the start-date handler and the end of each
        /// worker run use it.
        /// </summary>
        private void DoSetTimeLineDates(DateTime displayDate)
        {
            if (InvokeRequired)
            {
                MyDoSetTimeLineDatesDelegate del = new MyDoSetTimeLineDatesDelegate(DoSetTimeLineDates);
                object[] parameters = new object[] { displayDate };
                Invoke(del, parameters);
            }
            else
            {
                lock (lockObject)
                {
                    SetTimeLineDates(displayDate);
                }
            }
        }

        delegate void MySelectedIndexChangedDelegate(int selectedIndex);
        /// <summary>
        /// Writes the grid's SelectedIndex on the UI thread; DoWork uses it to select row 0 or to
        /// write back the current row.
        /// </summary>
        private void DoOnSelectedIndexChanged(int selectedIndex)
        {
            if (InvokeRequired)
            {
                MySelectedIndexChangedDelegate del = new MySelectedIndexChangedDelegate(DoOnSelectedIndexChanged);
                object[] parameters = new object[] { selectedIndex };
                Invoke(del, parameters);
            }
            else
            {
                lock (lockObject)
                {
                    timeLine.SelectedIndex = selectedIndex;
                }
            }
        }

        delegate void MyDoSetCursorDelegate(Cursor cursorType);
        /// <summary>
        /// Lets the worker show the wait cursor during its run and restore the default cursor in
        /// its finally.
        /// </summary>
        private void DoSetCursor(Cursor cursorType)
        {
            if (InvokeRequired)
            {
                MyDoSetCursorDelegate del = new MyDoSetCursorDelegate(DoSetCursor);
                object[] parameters = new object[] { cursorType };
                Invoke(del, parameters);
            }
            else
            {
                lock (lockObject)
                {
                    SetCursor(cursorType);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the history and job information from the VM or protector, and stores it
        /// in the structure that the class uses to order items, and to populate the UI timeline.
        /// </summary>
	    public void GetJobAndHistoryInformation()
	    {
            // Runs on the worker thread from DoWork, which has already checked the connection. It
            // fills scheduled predictions for each job across the visible window, keyed per
            // volume, then history images per volume and the file/folder history. DatedItems is
            // replaced up front, so no entries from a previous run remain.
            VProConnection con = (VProConnection)this.theConnection;

            DatedItems = new Hashtable();

            #region Scheduled
            // Get the present timepoint to base our lookups on

            if (con.Jobs != null)
            {
                // Midnight today. A prediction is kept only when it is later than this, and the
                // search never begins before it.
                DateTime currentPoint = DateTime.Today;
                DateTime startToMonitor;
                DateTime baseDate;
                // The today branch needs both no user change and a pending reset. Otherwise the
                // stored user date is used, with today as the fallback for the MaxValue sentinel.
                if (!this.m_bDisplayDateChanged && this.isDateResetRequired == true)
                {
                    //  (1) current behavior, show the calendar 
                    //      starting from todays date
                    baseDate = DateTime.Today;
                    startToMonitor = GetAdjustedStartDate(DateTime.Today);
                }
                else
                {
                    //  (2) if the user has made a modification, or the dialog was 
                    //      launched by user intent to restore, then the desired
                    //      behavior is the calendar startes at the user's selected
                    //      date
                    if (this.m_userSelectedDisplayDate == DateTime.MaxValue)
                    {
                        // This can occur if a mesage gets 
                        // displayed to the user when the UI is already open
                        baseDate = DateTime.Today;                        
                        startToMonitor = GetAdjustedStartDate(
                            DateTime.Today);
                    }
                    else
                    {
                        baseDate = this.m_userSelectedDisplayDate;
                        startToMonitor = GetAdjustedStartDate(
                            this.m_userSelectedDisplayDate);
                    }
                }
                // Reset the flag
                isDateResetRequired = false;
                // Trim to whole days only
                DateTime endToMonitor = GetAdjustedEndDate(baseDate).Date.AddDays(1);

                // endToMonitor, computed above, is midnight after the last shown day: for base
                // date D and 6 weeks it is the start of D+43, so runs on D+42 still count. Each
                // job's base and incremental tasks advance together, one prediction each per pass,
                // until neither is below endToMonitor.
                foreach (VProObj.ImageJob job in con.Jobs)
                {
                    // Assume no date
                    DateTime nextRun = DateTime.MaxValue;
                    DateTime nextIncrRun = DateTime.MaxValue;

                    // Safe cast
                    VProScheduler.IPQTask2 pqTask = job.Task as VProScheduler.IPQTask2;
                    VProScheduler.IPQTask2 pqIncrTask = job.IncrementalTask as VProScheduler.IPQTask2;

                    // Pick bounds for the scheduled time, to monitor only in the visible range
                    if (currentPoint > startToMonitor)
                    {
                        nextRun = currentPoint;
                        nextIncrRun = currentPoint;
                    }
                    else
                    {
                        nextRun = startToMonitor;
                        nextIncrRun = startToMonitor;
                    }
                    
                    // Reset flags to determine whether to create dummy items for 
                    // tasks without additional occurences
                    bool bFirstIteration = true;
                    bool bIncrFirstIteration = true;

                    // Reset counter, to avoid more than two items per day
                    int currentDayCountBase = 1;
                    int currentDayCountIncr = 1;

                    // Skip tasks that are missing or disabled
                    if (pqTask == null || !pqTask.Enabled)
                    {
                        nextRun = DateTime.MaxValue;
                    }
                    if (pqIncrTask == null || !pqIncrTask.Enabled)
                    {
                        nextIncrRun = DateTime.MaxValue;
                    }

                    // Iterate until we pass the ending date or run out of options
                    // to find tasks that will run in the range
                    do
                    {
                        // Get relative dates for the same span as the current UI view
                        try
                        {
                            if (nextRun != DateTime.MaxValue)
                            {   // This ensures that we don't return
                                // the same value again in the loop if the 
                                // number of occurences is super high
                                nextRun = nextRun.AddSeconds(1);
                                // The search start after the one-second step. Predicted dates are
                                // compared with it to count same-day results and to detect a
                                // predictor that no longer moves forward.
                                DateTime previousDateBase = nextRun;
                                do
                                {
                                    // Converted to local time, so the date comparisons below use
                                    // local calendar days.
                                    nextRun = pqTask.get_FutureRunTime(nextRun).ToLocalTime();

                                    // Determine whether to skip based on the limit on future items
                                    // other placeholder tasks get skipped
                                    if (previousDateBase.Date == nextRun.Date && !bFirstIteration)
                                    {   // SAME day is scheduled and this is NOT the first iteration
                                        ++currentDayCountBase;
                                    }
                                    else
                                    {   // Reset for new day
                                        currentDayCountBase = 1;
                                    }

                                    // Check for an infinite loop - i.e. if the predictor keeps returning available
                                    // times on the same day - should never happen for DAILY tasks!
                                    if (bFirstIteration == true ||
                                        (pqTask.RepeatInterval == eINTERVAL.DAILY &&
                                        previousDateBase.Date != nextRun.Date) ||
                                        currentDayCountBase <= SAME_CATEGORY_DAILY_FUTURE_LIMIT)
                                    {   // All cool, won't hit SAME daily schedule limit
                                        // Worked case: the first prediction is accepted at once.
                                        // After that, a result on the same date as the search
                                        // start raises the counter. The second same-day result
                                        // (count 2) is accepted. The third (count 3) fails, so the
                                        // search jumps to 00:00:01 the next day and asks again,
                                        // and a result there resets the counter to 1. A DAILY
                                        // task's result on a new date is accepted directly.
                                        break;
                                    }
                                    else
                                    {   // INFINITE LOOP!!
                                        // Break out anyway - will happen with erroneous daily schedules,
                                        // or a bug in the Predictor
                                        nextRun = nextRun.Date.AddDays(1).AddSeconds(1);
                                    }
                                } while (previousDateBase < nextRun && nextRun < endToMonitor);

                                // Stops this task's search when the predictor did not move past
                                // the start, meaning no further occurrence, or went beyond the
                                // window. MaxValue also takes this task out of the outer loop's
                                // condition.
                                if (previousDateBase >= nextRun ||
                                    nextRun > endToMonitor)
                                {   // Out of range - for e.g. ONCE is not repeated again
                                    nextRun = DateTime.MaxValue;
                                }

                                // It IS the first iteration if we got to here
                                bFirstIteration = false;
                            }
                        }
                        catch
                        {   // If get_FutureRunTime throws an exception, it means there is no 
                            // time found to run in the globally overriden time window
                            // The exception is raised only the first time, causing a dummy item 
                            // to be added.  Later other jobs can show up in the same item, 
                            // with the QuickInfo displaying bother.  Simply override it and continue
                            // with the next job.
                            nextRun = DateTime.MaxValue;
                        }

                        // Repeat the procedure for the incrementals, if enabled
                        try
                        {
                            if (nextIncrRun != DateTime.MaxValue)
                            {
                                nextIncrRun = nextIncrRun.AddSeconds(1);
                                // The incremental task goes through the same steps with its own
                                // start, counter and first-iteration flag, so its same-day limit
                                // is counted separately from the base task's.
                                DateTime previousDateIncr = nextIncrRun;
                                do
                                {
                                    nextIncrRun = pqIncrTask.get_FutureRunTime(nextIncrRun).ToLocalTime();

                                    // Determine whether to skip based on the limit on future items
                                    // other placeholder tasks get skipped
                                    if (previousDateIncr.Date == nextIncrRun.Date && !bIncrFirstIteration)
                                    {   // SAME day is scheduled and this is NOT the first iteration
                                        ++currentDayCountIncr;
                                    }
                                    else
                                    {   // Reset for new day
                                        currentDayCountIncr = 1;
                                    }

                                    // Check for an infinite loop - i.e. if the predictor keeps returning available
                                    // times on the same day - should never happen for DAILY tasks, but 
                                    // incrementals are sometimes returned with no time component by the Predictor!
                                    if (bIncrFirstIteration == true ||
                                        (pqIncrTask.RepeatInterval == eINTERVAL.DAILY &&
                                        previousDateIncr.Date != nextIncrRun.Date) ||
                                        currentDayCountIncr <= SAME_CATEGORY_DAILY_FUTURE_LIMIT)
                                    {   // All cool, won't hit SAME daily schedule limit
                                        break;
                                    }
                                    else
                                    {   // INFINITE LOOP!!
                                        // Break out anyway - will happen with erroneous daily schedules,
                                        // or a bug in the Predictor
                                        nextIncrRun = nextIncrRun.Date.AddDays(1).AddSeconds(1);
                                    }
                                } while (previousDateIncr < nextIncrRun && nextIncrRun < endToMonitor);

                                if (previousDateIncr >= nextIncrRun ||
                                    nextIncrRun > endToMonitor)
                                {   // Out of range - for e.g. ONCE is not repeated again
                                    nextIncrRun = DateTime.MaxValue;
                                }

                                // It IS the first iteration if we got to here
                                bIncrFirstIteration = false;
                            }
                        }
                        catch
                        {   // If get_FutureRunTime throws an exception, it means there is no 
                            // time found to run in the globally overriden time window
                            // The exception is raised only the first time, causing a dummy item 
                            // to be added.  Later other jobs can show up in the same item, 
                            // with the QuickInfo displaying bother.  Simply override it and continue
                            // with the next job.
                            nextIncrRun = DateTime.MaxValue;
                        }


                        // Add any predicted runtimes that are in range to be displayed
                        if (nextRun != DateTime.MaxValue || nextIncrRun != DateTime.MaxValue)
                        {
                            // One entry per volume the job covers. A file or folder job goes to
                            // the single files-and-folders key, and the break below ends the loop
                            // after its first volume, so each prediction is counted once.
                            string[] pCustomVolume = (string[])job.Volumes;
                            foreach (string volume in pCustomVolume)
                            {
                                string volKey;

                                if (job.Type == VProObj.eIMAGE_TYPE.eIMAGE_TYPE_FILE ||
                                    job.Type == VProObj.eIMAGE_TYPE.eIMAGE_TYPE_FOLDER)
                                {   // If a file/folder backup job - the items go in a custom category
                                    volKey = sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                                }
                                else
                                {   // Other jobs - the items go in a volume category
                                    volKey = sScheduled + volume;
                                }

                                List<DatedItem> pVolumeJobs =  (List<DatedItem>)DatedItems[volKey];

                                
                                    // Base and incremental predictions are added independently; a
                                    // pass where only one task is still in range adds just that
                                    // one.
                                    if (nextRun != DateTime.MaxValue && nextRun > currentPoint)
                                    {
                                        if (pVolumeJobs == null)
                                        {
                                            pVolumeJobs = new List<DatedItem>();
                                            DatedItems.Add(volKey, pVolumeJobs);
                                        }

                                        // Stored in UTC; DoWork and AddAnyTimeLineItem convert
                                        // back with ToLocalTime. The job's Enabled flag, not the
                                        // task's, sets EnabledType, which later selects the
                                        // disabled icons and tooltip text.
                                        DatedItem dItem = new DatedItem(DatedItem.CalendarTypeEnum.Future, (VProConnection)this.theConnection,
                                            nextRun.ToUniversalTime(), null, job, job.Type, eIMAGE_STATE.eIMAGE_STATE_DEFAULT, eIMAGE_REASON.eIMAGE_REASON_DEFAULT,
                                            job.ID, volume, job.DisplayName, job.Enabled ? DatedItem.EnabledTypeEnum.Enabled : DatedItem.EnabledTypeEnum.Disabled);
                                        pVolumeJobs.Add(dItem);
                                    }
                                    if (nextIncrRun != DateTime.MaxValue && nextIncrRun > currentPoint)
                                    {
                                        if (pVolumeJobs == null)
                                        {
                                            pVolumeJobs = new List<DatedItem>();
                                            DatedItems.Add(volKey, pVolumeJobs);
                                        }

                                        DatedItem dItem = new DatedItem(DatedItem.CalendarTypeEnum.Future, (VProConnection)this.theConnection,
                                            nextIncrRun.ToUniversalTime(), null, job, job.Type, eIMAGE_STATE.eIMAGE_STATE_DEFAULT, eIMAGE_REASON.eIMAGE_REASON_DEFAULT, job.ID,
                                            volume, job.DisplayName, job.Enabled ? DatedItem.EnabledTypeEnum.Enabled : DatedItem.EnabledTypeEnum.Disabled);
                                        pVolumeJobs.Add(dItem);
                                    }
                                if(volKey == sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"))
                                {
                                    break; 
                                }
                            }
                        }
                        // Loop around while there are occurrences left in the monitored range
                    } while (nextRun < endToMonitor || nextIncrRun < endToMonitor);
                }
            }
            #endregion

            #region History

            {
                // Volume used to look up file and folder job locations
                Volume pVolProt = null;
                // Get all images form all mounted and unmounted volumes
                foreach (Volume vol in con.Volumes)
                {
                    // Chooses the volume whose ID CreateImageHistoryFromFFHistory uses to look up
                    // job locations: the first listed volume, replaced by any system volume, with
                    // the last system volume found winning.
                    if (pVolProt == null)
                    {
                        pVolProt = vol;
                    }
                    if (vol.System)
                    {
                        pVolProt = vol;
                    }
                    string volKey = sHistory + vol.ID;
                    // All image types for this volume, read through the IVolume3 interface.
                    IVolume3 volume3 = vol as IVolume3;
                    object[] imagesList = (object[])volume3.get_ImagesEx(VProObj.eIMAGE_FILTER.eIMAGE_FILTER_ALL);
                    if (imagesList != null && imagesList.Length > 0)
                    {
                        // Copy the images to the stack so that it wont be necessary to iterate 
                        // this collection each time to get the mostRecentHistoryState
                        Stack stackImageList = new Stack();
                        // A Stack enumerates from the last pushed element. The loop below
                        // therefore walks the images in reverse array order, and Peek gives the
                        // last array element as the starting date.
                        foreach (object ImageData in imagesList)
                        {
                            stackImageList.Push(ImageData);
                        }

                        List<DatedItem> alImagesList = (List<DatedItem>)DatedItems[volKey];

                        if (alImagesList == null)
                        {
                            alImagesList = new List<DatedItem>();
                            DatedItems.Add(volKey, alImagesList);
                        }

                        DateTime currentDateTimeHistory = DateTime.MinValue;
                        DateTime previousDateTimeHistory = DateTime.MinValue;
                        if (stackImageList.Count > 0)
                        {
                            currentDateTimeHistory = ((IImage4)stackImageList.Peek()).Timestamp;
                        }
                        // ctr counts consecutive images that share a date. Example: eight images
                        // in a row dated D give ctr 1 to 8, so the first five are kept and the
                        // last three dropped; the next image on another date resets ctr to 1.
                        // Because the counter resets only when neighbouring dates differ, the cap
                        // applies per run of equal dates.
                        int ctr = 0;
                        if (!DatedItems.Contains(volKey))
                        {
                            DatedItems.Add(volKey, alImagesList);
                        }
                        foreach (IImage4 oImage in stackImageList)
                        {
                            previousDateTimeHistory = oImage.Timestamp;
                            if (currentDateTimeHistory.Date == previousDateTimeHistory.Date)
                            {
                                ++ctr;
                            }
                            else
                            {
                                ctr = 1;
                            }
                            if (ctr <= DAILY_HISTORY_LIMIT)
                            {
                                // History items keep the image's own Timestamp, State, Reason and
                                // job ID. EnabledType is None because history has no enabled
                                // state.
                                DatedItem item = new DatedItem(DatedItem.CalendarTypeEnum.History, (VProConnection)this.theConnection,
                                                oImage.Timestamp, oImage, null, oImage.Type,
                                                oImage.State, oImage.Reason, oImage.JobID, vol.ID, oImage.DisplayJobName, DatedItem.EnabledTypeEnum.None);
                                alImagesList.Add(item);
                            }
                            currentDateTimeHistory = oImage.Timestamp;
                        }
                    }
                }

                #region File and Folder history items

                // The whole file/folder history read sits in a try with an empty catch. Any
                // failure leaves that list as far as it got, and the rest of the refresh
                // continues.
                if (m_bshowFileFolder)
                {
                    try
                    {
                        IProtectorAuto4 ip = (IProtectorAuto4)(con.Protector);
                        // File/folder history from the protector interface, with the all-types
                        // filter.
                        object[] ffbHistList = (object[])ip.get_ffbHistoryEx(VProAuto.eIMAGE_FILTER.eIMAGE_FILTER_ALL, true);
                        if (ffbHistList != null && ffbHistList.Length > 0)
                        {
                            // Copy the images to the stack so that it wont be necessary to iterate 
                            // this collection each time to get the mostRecentHistoryState
                            Stack stackImageList = new Stack();
                            foreach (object ImageData in ffbHistList)
                            {
                                stackImageList.Push(ImageData);
                            }
                            DateTime currentDateTimeHistory = DateTime.MinValue;
                            DateTime previousDateTimeHistory = DateTime.MinValue;
                            if (stackImageList.Count > 0)
                            {
                                currentDateTimeHistory = ((FileFolderHistory)stackImageList.Peek()).ModDate;
                            }
                            int ctr = 0;
                            // Uses the same suffix as the files-and-folders row name, matching
                            // DoWork's lookup.
                            string volKey = sHistory + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                            List<DatedItem> alImagesList = (List<DatedItem>)DatedItems[volKey];

                            if (alImagesList == null)
                            {
                                alImagesList = new List<DatedItem>();
                                DatedItems.Add(volKey, alImagesList);
                            }
                            foreach (FileFolderHistory oFileFolderHist in stackImageList)
                            {
                                previousDateTimeHistory = oFileFolderHist.ModDate;
                                if (currentDateTimeHistory.Date == previousDateTimeHistory.Date)
                                {
                                    ++ctr;
                                }
                                else
                                {
                                    ctr = 1;
                                }
                                // Each kept entry is converted to an IImage4 so RestorePointItem
                                // can handle it like a volume image; ModDate becomes the run date.
                                if (ctr <= DAILY_HISTORY_LIMIT)
                                {
                                    // Convert to proper image history object
                                    IImage4 oImage = CreateImageHistoryFromFFHistory(con, pVolProt.ID, oFileFolderHist);
                                    // Add the item
                                    DatedItem item = new DatedItem(DatedItem.CalendarTypeEnum.History, (VProConnection)this.theConnection,
                                                oFileFolderHist.ModDate, oImage, null, oFileFolderHist.Type,
                                                oFileFolderHist.State, oFileFolderHist.ImageReason, oFileFolderHist.ImageJobID, oFileFolderHist.Source, oFileFolderHist.DisplayName, DatedItem.EnabledTypeEnum.None);
                                    alImagesList.Add(item);
                                }
                                currentDateTimeHistory = oFileFolderHist.ModDate;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
                #endregion
            }

            #endregion
        }

        #region Update Timeline UI

        /// <summary>
        /// Restarts the item fill: empties the local list and hands off to a new worker. The grid
        /// itself is cleared separately, through ShowUpdatingSchedule.
        /// </summary>
        public void UpdateTimelineUI()
        {
            timeLineItems.Clear();
            this.ResetTimelineThread();
        }

        void ResetTimelineThread()
        {
            // CancelAsync only requests cancellation of the old worker. The reference is then
            // dropped, and a fresh worker is created, wired to DoWork and started with the
            // connection as its argument.
            if (this.backgroundWorkerUpdateTimeline != null)
            {
                backgroundWorkerUpdateTimeline.CancelAsync();
                this.backgroundWorkerUpdateTimeline = null;
            }
            this.backgroundWorkerUpdateTimeline = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerUpdateTimeline.WorkerSupportsCancellation = true;
            this.backgroundWorkerUpdateTimeline.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerUpdateTimeline_DoWork);
            this.backgroundWorkerUpdateTimeline.RunWorkerAsync(this.theConnection);
        }

        #endregion

        #region backgroundWorkerUpdateTimeline_DoWork

        /// <summary>
        /// Worker body, running on a thread-pool thread. It collects the data, then walks
        /// con.Volumes in listed order, building one bar per day per row: history first, then
        /// predictions. It then does the files-and-folders row and finally sets dates, scrolling
        /// and selection through the UI-thread wrappers. Success and failure both lower the gate,
        /// and the finally restores the cursor.
        /// </summary>
        private void backgroundWorkerUpdateTimeline_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                /// This happens when the console file is being rendered which causes a lot of
                /// NullReferenceExceptions which has slowed the rendering process
                VProConnection con = (VProConnection)theConnection;
                // Leaving here lowers the gate; the finally below still runs.
                if (con == null || !con.IsConnected || con.Volumes == null)
                {
                    ProtectorUtils.OutputDebugInfo("PageStatusTimeLine.backgroundWorkerUpdateTimeline_DoWork returned because of no connection");
                    Initializing = false;
                    return;
                }
                DoSetCursor(Cursors.WaitCursor);
                this.GetJobAndHistoryInformation();           

                if (con.Volumes != null)
                {
                    VProObj.Volume volDefault = null;
                    TimeLineItem tmlItem = null;
                    DateTime previousDate = DateTime.MinValue;
                    VProObj.eIMAGE_STATE historyState = VProObj.eIMAGE_STATE.eIMAGE_STATE_DEFAULT;
                    bool bHistoryIconUsed = false;
                    bool bDisabledIconUsed = false;
                    int sameDayCount = 0;
                    string previousDisplayName = null;
                    bool bFutureDividerLineUsed = false;

                    // Each volume starts with cleared per-row state: no open bar, no previous
                    // date, default history state and all icon flags off.
                    foreach (VProObj.Volume volume in con.Volumes)
                    {
                        bool addedItem = false;

                        #region for each volume, add history timeline items and future timeline items

                        // History lists are keyed by volume.ID and future lists by
                        // VProUtils.GetVolumeID(volume). The latter must give the same strings
                        // that job.Volumes held when GetJobAndHistoryInformation built the keys.
                        List<DatedItem> alHistoryItems = (List<DatedItem>)DatedItems[sHistory + volume.ID];

                        tmlItem = null;
                        previousDate = DateTime.MinValue;
                        historyState = VProObj.eIMAGE_STATE.eIMAGE_STATE_DEFAULT;
                        bHistoryIconUsed = false;
                        bDisabledIconUsed = false;
                        bFutureDividerLineUsed = false;
                        sameDayCount = 0;
                        previousDisplayName = null;
                        if (alHistoryItems != null)
                        {
                            // Sorts by ascending RunDate through DatedItem.CompareTo, so same-day
                            // items sit together. AddAnyTimeLineItem relies on this to close a
                            // day's bar when the date changes.
                            alHistoryItems.Sort();

                            foreach (DatedItem ImageHistoryOrJob in alHistoryItems)
                            {
                                // previousDate moves only when AddAnyTimeLineItem accepts an item,
                                // through its ref parameter. Example: six history items on day D
                                // give sameDayCount 1 to 6, and only the first five are added.
                                DateTime runDate = ImageHistoryOrJob.RunDate.ToLocalTime();
                                if (runDate.Date != previousDate.Date)
                                {
                                    sameDayCount = 1;
                                }
                                else
                                {
                                    sameDayCount++;
                                }
                                // Last history state seen. It carries into the future loop, where
                                // GetImageID uses it when a prediction shares a day with history.
                                historyState = ImageHistoryOrJob.State;
                                if ((ImageHistoryOrJob.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.History) &&
                                    (sameDayCount <= DAILY_HISTORY_LIMIT))
                                {
                                    AddAnyTimeLineItem(ImageHistoryOrJob, volume, ref tmlItem, ref previousDate,
                                        historyState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerLineUsed, previousDisplayName, sameDayCount);
                                    previousDisplayName = ImageHistoryOrJob.DisplayName;
                                    addedItem = true;
                                }
                            }
                        }

                        #endregion

                        #region add future timeline items

                        List<DatedItem> alFutureItems = (List<DatedItem>)DatedItems[sScheduled + VProUtils.GetVolumeID(volume)];

                        if (volume.Valid)
                        {
                            if (volDefault == null)
                            {   // This is only for temporary (future schedule) items
                                // Which must be in some row
                                volDefault = volume;
                            }
                            if (volume.System)
                            {   // Prefer system volume for that
                                volDefault = volume;
                            }
                        }

                        // previousDate, sameDayCount and tmlItem continue from the history loop,
                        // so a prediction on the same day as the last history item joins that bar
                        // instead of starting a new one.
                        if (alFutureItems != null)
                        {
                            alFutureItems.Sort();

                            foreach (DatedItem ImageHistoryOrJob in alFutureItems)
                            {
                                DateTime runDate = ImageHistoryOrJob.RunDate.ToLocalTime();
                                if (runDate.Date != previousDate.Date)
                                {
                                    sameDayCount = 1;
                                }
                                else
                                {
                                    sameDayCount++;
                                }

                                if (ImageHistoryOrJob.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future)
                                {
                                    AddAnyTimeLineItem(ImageHistoryOrJob, volume, ref tmlItem, ref previousDate,
                                        historyState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerLineUsed, previousDisplayName, sameDayCount);
                                    previousDisplayName = ImageHistoryOrJob.DisplayName;
                                    addedItem = true;
                                }
                            }
                        }



                        // AddAnyTimeLineItem hands a bar to the grid only when the next day
                        // starts, so the row's last open bar is added here.
                        if (tmlItem != null)
                        {
                            timeLineItems.Add(tmlItem);
                            DoAddTimeLineItem(tmlItem);
                            addedItem = true;
                        }


                        #endregion

                        #region Add a temporary item to the volume category

                        // If the category is empty - make something to show
                        if (!addedItem)
                        {
                            // Placeholder when the row got nothing: a one-minute white bar at
                            // 01:00 today with red text and no menu, tagged with the volume
                            // status, so the row still holds an item.
                            DateTime startDate = DateTime.Today.AddHours(1);
                            DateTime endDate = startDate.AddMinutes(1);
                            TimeLineItem item = new TimeLineItem();
                            item.StartTime = startDate;
                            item.EndTime = endDate;
                            CONSOLE.VolumeStatus volumeStatus = new CONSOLE.VolumeStatus(volume);
                            item.Color = Color.White;
                            item.TextColor = Color.Red;
                            item.CategoryName = volume.ID;
                            item.CategoryDisplayName = VProUtils.GetVolumeDisplayText(volume);
                            item.ShowMenu = false;
                            item.Tag = volumeStatus; 
                            DoAddTimeLineItem(item);
                        }
                        #endregion
                    }

                    #region for file and folder, add the timeline items

                    {
                        // The same two-pass build for the files-and-folders row. vol is passed as
                        // null, so category and tooltip come from each item's own type and name.
                        List<DatedItem> alHistoryItems = (List<DatedItem>)DatedItems[sHistory + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS")];

                        bool bFileFolderItemAdded = false;
                        tmlItem = null;
                        previousDate = DateTime.MinValue;
                        historyState = VProObj.eIMAGE_STATE.eIMAGE_STATE_DEFAULT;
                        bHistoryIconUsed = false;
                        bDisabledIconUsed = false;
                        bFutureDividerLineUsed = false;
                        sameDayCount = 0;
                        previousDisplayName = null;
                        if (alHistoryItems != null)
                        {
                            alHistoryItems.Sort();

                            foreach (DatedItem ImageHistoryOrJob in alHistoryItems)
                            {
                                DateTime runDate = ImageHistoryOrJob.RunDate.ToLocalTime();
                                if (runDate.Date != previousDate.Date)
                                {
                                    sameDayCount = 1;
                                }
                                else
                                {
                                    sameDayCount++;
                                }
                                historyState = ImageHistoryOrJob.State;
                                if ((ImageHistoryOrJob.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.History) &&
                                    (sameDayCount <= DAILY_HISTORY_LIMIT))
                                {
                                    AddAnyTimeLineItem(ImageHistoryOrJob, null, ref tmlItem, ref previousDate,
                                        historyState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerLineUsed, previousDisplayName, sameDayCount);
                                    previousDisplayName = ImageHistoryOrJob.DisplayName;
                                    bFileFolderItemAdded = true;
                                }
                            }
                        }

                        #region add future timeline items

                        List<DatedItem> alFutureItems = (List<DatedItem>)DatedItems[sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS")];


                        if (alFutureItems != null)
                        {
                            alFutureItems.Sort();

                            foreach (DatedItem ImageHistoryOrJob in alFutureItems)
                            {
                                DateTime runDate = ImageHistoryOrJob.RunDate.ToLocalTime();
                                if (runDate.Date != previousDate.Date)
                                {
                                    sameDayCount = 1;
                                }
                                else
                                {
                                    sameDayCount++;
                                }
                                if (ImageHistoryOrJob.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future)
                                {
                                    AddAnyTimeLineItem(ImageHistoryOrJob, null, ref tmlItem, ref previousDate,
                                        historyState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerLineUsed, previousDisplayName, sameDayCount);
                                    previousDisplayName = ImageHistoryOrJob.DisplayName;
                                    bFileFolderItemAdded = true;
                                }
                            }
                        }



                        if (tmlItem != null)
                        {
                            timeLineItems.Add(tmlItem);
                            DoAddTimeLineItem(tmlItem);
                            bFileFolderItemAdded = true;
                        }


                        #endregion


                        #region Add a temporary item to "Files and Folders" category

                        // If the category is empty - make something to show
                        if (!bFileFolderItemAdded)
                        {
                            // No placeholder is added unless the row exists; its category name is
                            // the localized row name.
                            if (m_bshowFileFolder)
                            {
                                DateTime startDate = DateTime.Today.AddHours(1);
                                DateTime endDate = startDate.AddMinutes(1);
                                tmlItem = new TimeLineItem();
                                tmlItem.StartTime = startDate;
                                tmlItem.EndTime = endDate;
                                CONSOLE.FileFolderStatus filefolderstats = new CONSOLE.FileFolderStatus();
                                tmlItem.Color = Color.White;
                                tmlItem.TextColor = Color.Red;
                                tmlItem.CategoryName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                                tmlItem.ShowMenu = false;
                                tmlItem.Tag = filefolderstats;
                                DoAddTimeLineItem(tmlItem);
                            }
                        }
                        #endregion
                    }

                    #endregion
                }

                // The first completed run opens on today and scrolls there. Later runs reopen the
                // stored user date and scroll only if the user changed it.
                if (bTimeLineNeverDisplayed)
                {
                    DoSetTimeLineDates(DateTime.Today);
                    DoSetScrollBarToSelectedDate();
                }
                else
                {
                    DoSetTimeLineDates(this.m_userSelectedDisplayDate);

                    if (m_bDisplayDateChanged == true)
                    {
                        // Scroll the timeline if the user has picked a new date in the date control
                        DoSetScrollBarToSelectedDate();
                    }
                }
                // Lets the grid react to the date range set just above.
                DoOnDatesDisplayedChanged();

                // When there is at least one visible row, selects row 0 if nothing is selected;
                // otherwise writes the current index back.
                if (timeLine.alOrderedVisibleCategories.Count > 0)
                {
                    if (TimeLine.SelectedIndex == -1)
                    {
                        DoOnSelectedIndexChanged(0);
                    }
                    else
                    {
                        DoOnSelectedIndexChanged(TimeLine.SelectedIndex);
                    }
                }

                // Remembered so the next refresh reopens on the grid's current date.
                this.m_userSelectedDisplayDate = this.TimeLine.DisplayDate;

                this.m_bDisplayDateChanged = false;
                bTimeLineNeverDisplayed = false;
                // Lowered only after all the grid updates above, so any StartDateChanged they
                // raise is ignored by timeLine_StartDateChanged.
                PageStatusTimeLine.gInitializing = false;

            }
            catch (Exception exc)
            {
                // On failure the gate is lowered, the grid's items are cleared and the exception
                // is only traced.
                PageStatusTimeLine.gInitializing = false;
                DoShowUpdatingSchedule(true);

                Trace.WriteLine(exc);
            }
            finally
            {
                DoSetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Return the file and folder history converted into an Image history object
        /// </summary>
        /// <param name="currentConnection">Current Connection Object</param>
        /// <param name="FFVolumeID">ID of the volume used to look up the job's location</param>
        /// <param name="ffh">FileAndFolder History item</param>
        /// <returns></returns>
        private static IImage4 CreateImageHistoryFromFFHistory(VProConnection currentConnection, string FFVolumeID, FileFolderHistory ffh)
        {
            // Builds a new image object describing one file/folder history entry. The job's
            // location for FFVolumeID is used when the lookup succeeds. Any failure in that lookup
            // is swallowed, and spec, name, path and display name are then filled from
            // Destination.
            IImage4 oImage = new ImageClass();
            FolderLocation oFileLoc = new FolderLocationClass();
            // Get corresponding job object - used to replicate selections (source paths can include envvars)
            ImageJob pSourceJob = null;
            FolderLocation loc = null;
            try
            {
                pSourceJob = (ImageJob)currentConnection.Protector.get_ImageJob(ffh.ImageJobID);
                loc = (FolderLocation)pSourceJob.get_Location(FFVolumeID);
            }
            catch(System.Exception)
            {

            }

            // loc stays null when the job or its location could not be read.
            if (loc != null)
            {
                oFileLoc = loc;
            }
            else
            {
                // Replicate the file location with the Destination path - from which the history was generated
                oFileLoc.FileSpec = ffh.Destination;
                oFileLoc.Name = ffh.Destination;
                oFileLoc.Path = ffh.Destination;
                oFileLoc.DisplayName = ffh.Destination;
                oFileLoc.Extension = "";
            }
            // Copy the other attributes
            oImage.Location = (IImageLocation)oFileLoc;
            // Compression and encryption are fixed values, and Type is FILE even for folder
            // entries; Description holds the history file name.
            oImage.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NORMAL;
            oImage.Description = ffh.HistoryFile;
            oImage.DisplayJobName = ffh.DisplayName;
            oImage.Encryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_NONE;
            oImage.JobID = ffh.ImageJobID;
            oImage.Reason = ffh.ImageReason;
            oImage.State = ffh.State;
            oImage.Timestamp = ffh.ModDate;
            oImage.Type = eIMAGE_TYPE.eIMAGE_TYPE_FILE;
            return oImage;
        }

        /// <summary>
        /// Merges dated items into day bars. The caller keeps tmlItem, the open bar of the current
        /// row, and previousDate, its day start, across calls. A new date hands the open bar to the
        /// grid and starts a fresh one. The same date appends a RestorePointItem or ScheduleItem to
        /// the bar's Tag list, marks the bar Multiple and extends its tooltip. Any exception is
        /// traced and the item skipped without moving previousDate.
        /// </summary>
        private void AddAnyTimeLineItem(DatedItem item, VProObj.Volume vol, ref TimeLineItem tmlItem,
            ref DateTime previousDate, VProObj.eIMAGE_STATE historyState, 
            ref bool bHistoryIconUsed, ref bool bDisabledIconUsed, ref bool bFutureDividerLineUsed,
            string previousDisplayName, int sameDayCount)
        {
            try
            {
                // Example: an item at 14:30 local becomes a bar from 01:00 that day to 00:00 the
                // next day. previousDate later holds that 01:00 value, and only its Date is
                // compared.
                DateTime startDate = item.RunDate.ToLocalTime().Date.AddHours(1);
                DateTime endDate = startDate.AddHours(23);
                Color barColor = Color.White;
                string typeStr = "";
                string typeStrLong = "";
                string reasonStr = "";

                string bkupTime = item.RunDate.ToLocalTime().ToShortTimeString();

                int iImage = ImageService.GetImageIndex(ImageService.Image16.ImageUnknown);   

                // The first item of a row has no open bar, so nothing is handed over.
                if ((tmlItem != null) && (startDate.Date != previousDate.Date)) // a new (next) day?
                {
                    timeLineItems.Add(tmlItem);
                    DoAddTimeLineItem(tmlItem);
                    // The history-icon flag is tracked per day and restarts with each new bar.
                    bHistoryIconUsed = false;
                }

                GetTypeAndReason(item, ref barColor, ref typeStr, ref typeStrLong, ref reasonStr);

                // Must run before previousDate is updated at the end, because it compares
                // startDate with the old previousDate to choose a single or multiple icon.
                iImage = GetImageID(startDate, previousDate, ref bHistoryIconUsed, ref bDisabledIconUsed, historyState, item.ImageType, item.EnabledType, item.CalendarType);

                if (startDate.Date != previousDate.Date)
                {
                    tmlItem = new TimeLineItem();
                    List<object> objList = new List<object>();

                    tmlItem.StartTime = startDate;
                    tmlItem.EndTime = endDate;
                    tmlItem.Text = typeStr;
                    tmlItem.Color = barColor;

                    // Add more info to tooltip depending on the calendar type
                    switch (item.CalendarType)
                    {
                        case DatedItem.CalendarTypeEnum.Future:

                            // An empty display name falls back to the volume's display text.
                            tmlItem.ToolTipText = (item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(vol));
                            tmlItem.ToolTipText += " - " + item.RunDate.ToLocalTime().ToShortTimeString();

                            {
                                // Add the repeat schedule string if present
                                IPQTask2 pPQTask = (IPQTask2)item.ImageJob.IncrementalTask;
                                // The incremental task is preferred for the repeat text, with the
                                // base task as the fallback.
                                if (pPQTask == null)
                                {   // Use the base task if this is not an incremental job
                                    pPQTask = (IPQTask2)item.ImageJob.Task;
                                }
                                // Add the repeat schedule string
                                if (pPQTask != null)
                                {
                                    string strRepeat = pPQTask.DailyRepeatIntervalDisplayName;
                                    if (strRepeat.Length > 0)
                                    {
                                        tmlItem.ToolTipText += " (" + strRepeat + ")";
                                    }
                                }
                            }
                            if (item.EnabledType == DatedItem.EnabledTypeEnum.Disabled)
                            {
                                tmlItem.ToolTipText += " " + Resources.StringTable.GetString("DISABLED");
                            }
                            // Marks that this row already shows a future entry, so AddToToolTip
                            // adds no divider before later future lines.
                            bFutureDividerLineUsed = true;
                            break;

                        case DatedItem.CalendarTypeEnum.History:

                            tmlItem.ToolTipText = (item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(vol));
                            tmlItem.ToolTipText += "\n\t" + bkupTime + " " + reasonStr + " " + typeStrLong;
                            break;

                        default:
                            break;
                    }

                    // This protector file/folder backups may show in the "Files and Folders" category
                    if (item.ImageType == eIMAGE_TYPE.eIMAGE_TYPE_FILE || item.ImageType == eIMAGE_TYPE.eIMAGE_TYPE_FOLDER)
                    {
                        // File and folder items always go to the fixed files-and-folders row
                        // regardless of vol; every other item goes to vol's row by ID.
                        tmlItem.CategoryName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                        tmlItem.CategoryDisplayName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                    }
                    else
                    {
                        tmlItem.CategoryName = vol.ID;
                        tmlItem.CategoryDisplayName = VProUtils.GetVolumeDisplayText(vol);
                    }

                    // Tag holds the day's List<object> of RestorePointItem and ScheduleItem
                    // entries; later items on the same day cast Tag back to this list.
                    tmlItem.Tag = objList;

                    if (item.CalendarType == DatedItem.CalendarTypeEnum.History)
                    {
                        // The IImage4 is cast to the concrete Image class that RestorePointItem
                        // takes.
                        RestorePointItem rpItem = new RestorePointItem(item.VProConnection, vol, (VProObj.Image)item.ImageHistory);
                        objList.Add(rpItem);
                        tmlItem.Type = Resources.StringTable.GetString("TIMELINE_HISTORY");
                    }
                    else if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                    {
                        int nProtectionType = GetDriveItemProtectionType(item);
                        ScheduleItem schedItem = new ScheduleItem((VProConnection)VProConnection, vol, item.ImageJob, nProtectionType);
                        objList.Add(schedItem);
                        tmlItem.Type = Resources.StringTable.GetString("TIMELINE_SCHEDULED");
                    }



                }
                else // add multiple jobs in the same historyitem
                {
                    // A second item on the same day turns the bar into a Multiple bar; its text,
                    // colour and times remain those of the day's first item.
                    tmlItem.Type = Resources.StringTable.GetString("TIMELINE_MULTIPLE");
                    if (item.CalendarType == DatedItem.CalendarTypeEnum.History)
                    {
                        if (sameDayCount <= DAILY_HISTORY_LIMIT)
                        {
                            RestorePointItem rpItem = new RestorePointItem(item.VProConnection, vol, (VProObj.Image)item.ImageHistory);
                            ((List<object>)tmlItem.Tag).Add(rpItem);
                            AddToToolTip(item, previousDisplayName, ref bFutureDividerLineUsed, tmlItem, typeStrLong, reasonStr);
                        }
                    }
                    else if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                    {
                        // When a job's base and incremental runs, or two of its runs, fall on one
                        // day, the job adds one ScheduleItem and one tooltip line; later entries
                        // with the same job ID are skipped.
                        bool bSkip = false;
                        // Ensure that the same scheduled (not image/history) job is not added twice
                        foreach (object objItem in (List<object>)tmlItem.Tag)
                        {
                            ScheduleItem schedItem = objItem as ScheduleItem;
                            if (schedItem != null && schedItem.ImageJob.ID == item.ImageJobID)
                            {
                                bSkip = true;
                                break;
                            }
                        }
                        if (!bSkip)
                        {
                            int nProtectionType = GetDriveItemProtectionType(item);
                            ScheduleItem schedItem = new ScheduleItem((VProConnection)VProConnection, vol, item.ImageJob, nProtectionType);
                            ((List<object>)tmlItem.Tag).Add(schedItem);
                            AddToToolTip(item, previousDisplayName, ref bFutureDividerLineUsed, tmlItem, typeStrLong, reasonStr);
                        }
                    }
                }

                // Set for every item, so the bar ends up with the icon chosen for the day's last
                // item.
                tmlItem.ImageIndex = iImage;
                previousDate = startDate;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc);
            }
        }

        /// <summary>
        /// Maps image type to protection type: DEFAULT to None, FULL to Bkup, FILE and FOLDER to
        /// File, and every other type to Inc.
        /// </summary>
        private static int GetDriveItemProtectionType(DatedItem item)
        {
            int nProtectionType = (int)OtherJobItem.ProtectionType.None;
            switch (item.ImageType)
            {
                case eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT:
                    nProtectionType = (int)OtherJobItem.ProtectionType.None;
                    break;
                case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                    nProtectionType = (int)OtherJobItem.ProtectionType.Bkup;
                    break;
                case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                    nProtectionType = (int)OtherJobItem.ProtectionType.File;
                    break;
                case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                default:
                    nProtectionType = (int)OtherJobItem.ProtectionType.Inc;
                    break;
            }
            return nProtectionType;
        }

        /// <summary>
        /// Appends a same-day item's line to a bar's tooltip. Future lines carry run time, repeat
        /// text and a disabled marker, and get a dashed divider only while the row's divider flag
        /// is still clear. History lines repeat the name only when it differs from the previous
        /// item's name, followed by a tab, the time, the reason and the type.
        /// </summary>
        private static void AddToToolTip(DatedItem item, string previousDisplayName, ref bool bFutureDividerUsed, TimeLineItem tmlItem, string typeStrLong, string reasonStr)
        {
            switch (item.CalendarType)
            {
                case DatedItem.CalendarTypeEnum.Future:

                    if (bFutureDividerUsed == false)
                    {
                        tmlItem.ToolTipText += "\n--------------------";
                        bFutureDividerUsed = true;
                    }

                    // item.Volume resolves the volume from its ID through the connection on first
                    // use.
                    tmlItem.ToolTipText += "\n" + (item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(item.Volume));
                    tmlItem.ToolTipText += " - " + item.RunDate.ToLocalTime().ToShortTimeString();

                    {
                        // Add the repeat schedule string if present
                        IPQTask2 pPQTask = (IPQTask2)item.ImageJob.IncrementalTask;
                        if (pPQTask == null)
                        {   // Use the base task if this is not an incremental job
                            pPQTask = (IPQTask2)item.ImageJob.Task;
                        }
                        // Add the repeat schedule string
                        if (pPQTask != null)
                        {
                            string strRepeat = pPQTask.DailyRepeatIntervalDisplayName;
                            if (strRepeat.Length > 0)
                            {
                                tmlItem.ToolTipText += " (" + strRepeat + ")";
                            }
                        }
                    }
                    if (item.EnabledType == DatedItem.EnabledTypeEnum.Disabled)
                    {
                        tmlItem.ToolTipText += " " + Resources.StringTable.GetString("DISABLED");
                    }

                    break;

                case DatedItem.CalendarTypeEnum.History:

                    string volName = (item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(item.Volume));
                    if (previousDisplayName != volName)
                    {
                        tmlItem.ToolTipText += "\n" + volName;
                    }
                    tmlItem.ToolTipText += "\n\t" + item.RunDate.ToLocalTime().ToShortTimeString() +
                        " " + reasonStr + " " + typeStrLong;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// For history items the short text is always empty, the long text comes from the image
        /// type, and the bar colour and reason text come from the reason (green for manual, blue
        /// for scheduled, yellow for triggered, white otherwise). For future items only the reason
        /// text is set, and the caller's initial values stay for the rest.
        /// </summary>
        private static void GetTypeAndReason(DatedItem item, ref Color barColor, 
            ref string typeStr, ref string typeStrLong, ref string reasonStr)
        {
            if (item.CalendarType == DatedItem.CalendarTypeEnum.History)
            {
                switch (item.ImageType)
                {
                    case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FULL");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_BASE");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_CALCULATED_BASE");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_INCREMENTAL");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_CONSOLIDATED");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FILE_FOLDER");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FILE_FOLDER");
                        break;

                    case eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT:
                    default:

                        typeStr = "";
                        typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_UNKNOWN");
                        break;
                }

                switch (item.Reason)
                {
                    case eIMAGE_REASON.eIMAGE_REASON_MANUAL:
                        barColor = Color.Green;
                        reasonStr = Resources.StringTable.GetString("TIMELINE_MANUAL");
                        break;
                    case eIMAGE_REASON.eIMAGE_REASON_DEFAULT:
                        barColor = Color.Blue;
                        reasonStr = Resources.StringTable.GetString("TIMELINE_SCHEDULED");
                        break;
                    case eIMAGE_REASON.eIMAGE_REASON_EVENT:
                        barColor = Color.Yellow;
                        reasonStr = Resources.StringTable.GetString("TIMELINE_TRIGGERED");
                        break;
                    default:
                        barColor = Color.White;
                        reasonStr = "";
                        break;
                }
            }
            else if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
            {
                reasonStr = Resources.StringTable.GetString("TIMELINE_FUTURE_SCHEDULED");
            }
        }

        /// <summary>
        /// Icon for the first item of a day, chosen by calendar type, then by enabled state for
        /// future items or image state for history, then by image type; an unlisted type keeps
        /// ImageUnknown. It also sets bDisabledIconUsed for disabled future items and
        /// bHistoryIconUsed for history, which GetImageID reads for later items that day.
        /// </summary>
        private int GetImageIDForSingleItem(VProObj.eIMAGE_STATE state, VProObj.eIMAGE_TYPE type,
            ref bool bHistoryIconUsed, ref bool bDisabledIconUsed, DatedItem.EnabledTypeEnum currentItemEnabledType,
            DatedItem.CalendarTypeEnum currentItemCalendarType)
        {
            int iImage = ImageService.GetImageIndex(ImageService.Image16.ImageUnknown);   

            if (currentItemCalendarType == DatedItem.CalendarTypeEnum.Future)
            {
                if (currentItemEnabledType == DatedItem.EnabledTypeEnum.Enabled)
                {
                    #region Future, enabled

                    switch (type)
                    {
                        case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFullTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFullTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFileTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFileTemp);   
                            break;

                        default:
                            break;
                    }

                    #endregion
                }
                else
                {
                    #region Future, disabled

                    bDisabledIconUsed = true;

                    switch (type)
                    {
                        case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFullDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleDifferDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleDifferDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleDifferDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFullDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFileDisabled);
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleFileDisabled);
                            break;

                        default:
                            break;
                    }

                    #endregion
                }
            }
            else
            {
                #region Past/History

                bHistoryIconUsed = true;

                // Complete and interrupted images share icons, incomplete ones use the error
                // icons, and any other state uses the off icons.
                if (state == eIMAGE_STATE.eIMAGE_STATE_COMPLETE ||
                    state == eIMAGE_STATE.eIMAGE_STATE_INTERRUPTED)
                {
                    switch (type)
                    {
                        case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageUnknown);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncremental);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFile);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFile);   
                            break;

                        default:
                            break;
                    }
                }
                else if (state == eIMAGE_STATE.eIMAGE_STATE_INCOMPLETE)
                {
                    switch (type)
                    {
                        case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageUnknownError);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncrementalError);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncErrorTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncErrorTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncErrorTemp);   
                            break;
                        case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFileError);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFileError);   
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    switch (type)
                    {
                        case eIMAGE_TYPE.eIMAGE_TYPE_FULL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageUnknownOff);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncrementalOff);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_BASE_CALC:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncOffTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncOffTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_CONSOLIDATED:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageIncOffTemp);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFileOff);   
                            break;

                        case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER:
                            iImage = ImageService.GetImageIndex(ImageService.Image16.ImageFileOff);   
                            break;

                        default:
                            break;
                    }
                }
                #endregion
            }

            return iImage;
        }

        /// <summary>
        /// Check for five different belt types.  
        /// (1) Only one item on that day
        /// (2) Multiple items on that day
        /// (3) Multiple items including a history item
        /// (4) Multiple items that are all future scheduled items
        /// (5) Multiple items that include one or more disabled scheduled item(s)
        /// </summary>
        /// <param name="startDate">The current date in the loop</param>
        /// <param name="previousDate">The most recent past date in the loop</param>
        /// <param name="currentItemEnabledType">Enabled or Disabled Item</param>
        /// <param name="currentItemCalendarType">History or Future Item</param>
        /// <returns>the conventional value for the job image</returns>
        private int GetImageID(DateTime startDate, DateTime previousDate, ref bool bHistoryIconUsed, ref bool bDisabledIconUsed,
            VProObj.eIMAGE_STATE mostRecentHistoryState, VProObj.eIMAGE_TYPE currentType, 
            DatedItem.EnabledTypeEnum currentItemEnabledType, DatedItem.CalendarTypeEnum currentItemCalendarType)
        {
            int iImage = ImageService.GetImageIndex(ImageService.Image16.ImageMultiSuccess);   

            // Example: a day with a complete history item followed by a prediction. The first call
            // takes the single-item path and sets bHistoryIconUsed. The second sees the same date
            // and the set flag, so it shows the multi-history icon for the carried state. A day
            // with only enabled predictions ends with ScheduleMulti.
            if (startDate.Date != previousDate.Date)
            {
                return GetImageIDForSingleItem(mostRecentHistoryState, currentType,
                    ref bHistoryIconUsed, ref bDisabledIconUsed, currentItemEnabledType, currentItemCalendarType);
            }
            else
            {
                if (currentItemCalendarType == DatedItem.CalendarTypeEnum.History)
                {
                    iImage = GetImageIDForMultipleHistories(mostRecentHistoryState);
                    bHistoryIconUsed = true;
                }
                else if (bHistoryIconUsed == true)
                {
                    iImage = GetImageIDForMultipleHistories(mostRecentHistoryState);
                }
                else if ((bDisabledIconUsed == true) && (currentItemEnabledType == DatedItem.EnabledTypeEnum.Disabled))
                {
                    iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleMultiDisabled);   
                }
                else
                {
                    iImage = ImageService.GetImageIndex(ImageService.Image16.ScheduleMulti);   
                }
            }
            return iImage;
        }

        /// <summary>
        /// Multi-item icon chosen from a history state; a state not listed leaves the index at 0.
        /// </summary>
        private int GetImageIDForMultipleHistories(VProObj.eIMAGE_STATE currentState)
        {
            int iImage = 0; 
            switch (currentState)
            {
                case eIMAGE_STATE.eIMAGE_STATE_COMPLETE:
                case eIMAGE_STATE.eIMAGE_STATE_INTERRUPTED:
                    iImage = ImageService.GetImageIndex(ImageService.Image16.ImageMultiSuccess);   
                    break;

                case eIMAGE_STATE.eIMAGE_STATE_INCOMPLETE:
                    iImage = ImageService.GetImageIndex(ImageService.Image16.ImageError);   
                    break;

                case eIMAGE_STATE.eIMAGE_STATE_UNKNOWN:
                    iImage = ImageService.GetImageIndex(ImageService.Image16.ImageMulti);   
                    break;
            }

            return iImage;
        }

        #endregion

        #region Update Timeline Date Controls
        /// <summary>
        /// Example with CellWidth 35 and a grid 600 wide: 600 % 35 is 5, so width becomes 605, 17
        /// cells fit and half of that is 8. With the default range the selected date lies 42 days
        /// after StartDate, so the scroll position is 42*35 - 8*35 = 1190, placing the selected day
        /// near the middle of the view.
        /// </summary>
        private void SetScrollBarToSelectedDate()
        {
            DateTime selectedDate = GetSelectedDate();
            TimeSpan ts = selectedDate.Date - this.TimeLine.StartDate;

            int width = this.TimeLine.grid.Width;
            width += width % this.TimeLine.CellWidth;
            int numberOfCells = width / this.TimeLine.CellWidth;

            // Center the selected date in the visible part of the time line
            int numberOfCellsOnPage = numberOfCells / 2;

            this.TimeLine.HorzScrollPosition = ((ts.Days * this.TimeLine.CellWidth)
                - (numberOfCellsOnPage * this.TimeLine.CellWidth));
        }

        /// <summary>
        /// Maps the MaxValue sentinel to today; any stored date is returned as is.
        /// </summary>
        private DateTime GetSelectedDate()
        {
            DateTime selectedDate;
            if (this.m_userSelectedDisplayDate == DateTime.MaxValue)
            {
                selectedDate = DateTime.Today;
            }
            else
            {
                selectedDate = m_userSelectedDisplayDate;
            }
            return selectedDate;
        }

        /// <summary>
        /// Get the start date that is to be monitored for history/scheduled item changes.
        /// The calendar may currently be set to a different date to support user moving the 
        /// calendar further out into the future/past
        /// </summary>
        /// <param name="displayDate"></param>
        /// <returns></returns>
        public DateTime GetAdjustedStartDate(DateTime displayDate)
        {
            // Example: with 6 weeks, date D gives D minus 42 days, keeping D's time of day.
            return displayDate.AddDays(-7 * NumberOfWeeksBeyondSelectedDate);
        }

        /// <summary>
        /// Sets StartDate, then DisplayDate, then the end. SetEndDate reads
        /// m_userSelectedDisplayDate rather than displayDate, so the end follows the stored date.
        /// </summary>
        public void SetTimeLineDates(DateTime displayDate)
        {
            this.TimeLine.StartDate = GetAdjustedStartDate(displayDate);
            this.TimeLine.DisplayDate = displayDate;
            this.SetEndDate();
        }

        private void SetEndDate()
        {
            // Example: selected date D gives EndDate D+43 days, so D+42 is the last day shown;
            // this matches endToMonitor in GetJobAndHistoryInformation.
            this.TimeLine.EndDate = GetAdjustedEndDate(this.GetSelectedDate()).AddDays(1);

            //set the container to be more than the contained tmlCategories 
            this.MaximumSize = new Size(this.TimeLine.AutoScrollMinWidth, CONTROL_HEIGHT_MAX);
            // The grid's scroll extent follows the new width and the fixed height.
            this.TimeLine.grid.AutoScrollMinSize = new Size(this.TimeLine.AutoScrollMinWidth,
                CONTROL_HEIGHT_MAX);
        }

        /// <summary>
        /// Get the end date that is to be monitored for history/scheduled item changes.
        /// The calendar may currently be set to a different date to support user moving the 
        /// calendar further out into the future/past
        /// </summary>
        /// <param name="selectedDate"></param>
        /// <returns></returns>
        private DateTime GetAdjustedEndDate(DateTime selectedDate)
        {
            // Forward counterpart of GetAdjustedStartDate: date D gives D plus 42 days with the
            // default 6 weeks.
            return selectedDate.AddDays(7 * NumberOfWeeksBeyondSelectedDate);
        }
        #endregion
        #region statusbar ticker and cursor updates
        /// <summary>
        /// Empties the grid's item lists while a refresh rebuilds them.
        /// </summary>
        public void ShowUpdatingSchedule(bool exceptionThrown)
        {
            //make the UI blank while the job history is being updated.
            this.TimeLine.ClearItemLists();
        }

        public void SetCursor(Cursor cursorType)
        {
            Cursor = cursorType;
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The header texts set here are replaced by LocalizeStrings, and
        /// SelectedIndex -1 is the "none selected" value that DoWork tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timeLine = new TimeLine();
            this.SuspendLayout();
            // 
            // timeLine
            // 
            this.timeLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.timeLine.CellHeight = 25;
            this.timeLine.CellWidth = 35;
            this.timeLine.CurrentDateColor = Color.LightYellow;
            this.timeLine.DisplayDateColor = Color.FromArgb(186, 207, 248);
            this.timeLine.DayBackColor = Color.White;
            this.timeLine.DayHeaderTextColor = Color.Black;
            this.timeLine.GridBackColor = Color.White;
            this.timeLine.GridHighlightWeekends = true;
            this.timeLine.GridLineColor = Color.FromArgb(106, 140, 203);
            this.timeLine.GridSelRowColor = Color.FromArgb(186, 207, 248);
            this.timeLine.GridWeekendHighlightColor = Color.FromArgb(236, 242, 253);
            this.timeLine.HeaderGradientEnd = Color.FromArgb(8, 56, 148);
            this.timeLine.HeaderGradientStart = Color.FromArgb(90, 134, 214);
            this.timeLine.HeaderSubGradientEnd = Color.FromArgb(163, 193, 246);
            this.timeLine.HeaderSubGradientStart = Color.FromArgb(231, 240, 253);
            this.timeLine.HeaderSubText = "Drives";
            this.timeLine.HeaderSubTextColor = Color.Black;
            this.timeLine.HeaderText = "Backups";
            this.timeLine.HeaderTextColor = Color.White;
            this.timeLine.HeaderTextMargin = 3;
            this.timeLine.HorzScrollPosition = 0;
            this.timeLine.Location = new Point(0, 0);
            this.timeLine.MonthHeaderGradientEnd = Color.FromArgb(8, 56, 148);
            this.timeLine.MonthHeaderGradientStart = Color.FromArgb(90, 134, 214);
            this.timeLine.MonthHeaderTextColor = Color.White;
            this.timeLine.Name = "timeLine";
            this.timeLine.RowHeaderExtraColor = Color.FromArgb(172, 199, 247);
            this.timeLine.RowHeaderGradientEnd = Color.FromArgb(163, 193, 246);
            this.timeLine.RowHeaderGradientStart = Color.FromArgb(231, 240, 253);
            this.timeLine.RowHeaderMinWidth = 100;
            this.timeLine.RowHeaderSelGradientEnd = Color.FromArgb(8, 56, 148);
            this.timeLine.RowHeaderSelGradientStart = Color.FromArgb(163, 193, 246);
            this.timeLine.RowHeaderSelTextColor = Color.White;
            this.timeLine.RowHeaderTextColor = Color.Black;
            this.timeLine.RowHeaderVisible = true;
            this.timeLine.SelectedIndex = -1;
            this.timeLine.SelectRows = true;
            this.timeLine.Size = new Size(601, 157);
            this.timeLine.TabIndex = 0;
            this.timeLine.TicksDividerColor = Color.FromArgb(106, 140, 203);
            // 
            // PageStatusTimeLine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.timeLine);
            this.Name = "PageStatusTimeLine";
            this.Size = new Size(601, 157);
            this.ResumeLayout(false);
        }

        #endregion

        #region TimeLineRow class
        /// <summary>
        /// intialize a local copy of a timeline category since it
        /// cannot be added when the control is not on the main thread.  
        /// </summary>
        internal class TimeLineRow 
        {
            string categoryName;
            int categoryImageIndex;
            string categoryToolTip;
            Font categoryFont;
            object categoryTag;           
            PageStatusTimeLine parentCtrl = null;    
            object theConnection;       
            TimeLine parentTimeline =  null;
            /// <summary>
            /// Item collection created in the constructor; nothing in this class adds to it.
            /// </summary>
            ArrangedItemsCollection<TimeLineItem> theItems;    

            public string CategoryName
            {
                get
                {
                    return categoryName;
                }
                set
                {
                    categoryName = value;
                }
            }
            public int CategoryImageIndex
            {
                get
                {
                    return categoryImageIndex;
                }
                set
                {
                    categoryImageIndex = value;
                }
            }
            public string CategoryToolTip
            {
                get
                {
                    return categoryToolTip;
                }
                set
                {
                    categoryToolTip = value;
                }
            }
            public Font CategoryFont
            {
                get
                {
                    return categoryFont;
                }
                set
                {
                    categoryFont = value;
                }
            }
            public object CategoryTag
            {
                get
                {
                    return categoryTag;
                }
                set
                {
                    categoryTag = value;
                }
            }
            /// <summary>
            /// Write-only; MyAddTimeLineCategory fills these, and only VerifyConnections reads
            /// them.
            /// </summary>
            public PageStatusTimeLine ParentCtrl
            {
                set
                {
                    parentCtrl = value;
                }
            }            
            public TimeLine ParentTimeLine
            {
                set
                {
                    parentTimeline = value;
                }
            }     
            public object Connection
            {
                get
                {
                    return theConnection;
                }
                set
                {
                    theConnection = value;
                }
            }

            public TimeLineRow()
            {
                theItems = new ArrangedItemsCollection<TimeLineItem>();
            }

            /// <summary>
            /// Throws ArgumentNullException naming the first missing link, checked in the order
            /// ParentCtrl, ParentTimeLine, Connection. Initialize performs only this check.
            /// </summary>
            void VerifyConnections()
            {
                if (parentCtrl == null)
                {
                    throw new System.ArgumentNullException("ParentCtrl");
                }
                if (parentTimeline == null)
                {
                    throw new System.ArgumentNullException("ParentTimeLine");
                }
                if (theConnection == null)
                {
                    throw new System.ArgumentNullException("Connection");
                }
            }

            public void Initialize()
            {    
                VerifyConnections();
            }        
        }
        #endregion

        #region Nested Types: DatedItem

        /// <summary>
        /// One dated entry: a past image (History) or a predicted run (Future). Sorting uses
        /// RunDate, and several getters fill a cached field from the job or image on first read.
        /// </summary>
        internal class DatedItem : IComparable<DatedItem>
        {
            #region Accessory Enums

            internal enum CalendarTypeEnum { None, History, Future };
            internal enum EnabledTypeEnum { None, Disabled, Enabled };

            #endregion

            private CalendarTypeEnum m_calendarType;
            private VProConnection m_connection;
            private DateTime m_runDate;
            private IImage4 m_imageHistory;
            private ImageJob m_imageJob;
            private Volume m_volume;
            private eIMAGE_TYPE m_type;
            private eIMAGE_STATE m_state;
            private eIMAGE_REASON m_reason;
            private string m_imageJobID;
            private string m_volumeID;
            private string m_displayName;
            private string m_volumeName;
            private EnabledTypeEnum m_enabledType;

            public DatedItem(CalendarTypeEnum calendarType, VProConnection connection, DateTime runDate,
                IImage4 imageHistory, ImageJob imageJob, eIMAGE_TYPE type, eIMAGE_STATE state,
                eIMAGE_REASON reason, string imageJobID, string volumeID, string displayName, EnabledTypeEnum enabledType)
            {
                this.m_calendarType = calendarType;
                this.m_connection = connection;
                this.m_runDate = runDate;
                this.m_imageHistory = imageHistory;
                this.m_imageJob = imageJob;
                // The volume is not passed in; the Volume getter looks it up from m_volumeID when
                // first read.
                this.m_volume = null;
                this.m_type = type;
                this.m_state = state;
                this.m_reason = reason;
                this.m_imageJobID = imageJobID;
                this.m_volumeID = volumeID;
                this.m_displayName = displayName;
                this.m_enabledType = enabledType;
            }

            #region IComparable<DatedItem> Members

            /// <summary>
            /// Orders by RunDate. A null other sorts first and equal dates compare as 0; since
            /// List.Sort is not stable, items with the same timestamp may come out in any order.
            /// </summary>
            public int CompareTo(DatedItem other)
            {
                if (other == null)
                {
                    return 1;
                }

                if (other == this)
                {
                    return 0;
                }

                if (this.m_runDate > other.m_runDate)
                {
                    return 1;
                }
                else if (this.m_runDate == other.m_runDate)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            #endregion

            #region DataMembers: Read-Only

            public CalendarTypeEnum CalendarType { get { return this.m_calendarType; } }
            public EnabledTypeEnum EnabledType { get { return this.m_enabledType; } }
            public VProConnection VProConnection { get { return this.m_connection; } }
            public DateTime RunDate { get { return this.m_runDate; } }

            /// <summary>
            /// Looks up the volume only when nothing is cached and the ID is non-empty. Exceptions
            /// are traced and give null, and a null result means the next read tries again.
            /// </summary>
            public Volume Volume
            {
                get
                {
                    if (null == this.m_volume)
                    {
                        try
                        {
                            if (null != this.m_volumeID && "" != this.m_volumeID)
                            {
                                this.m_volume = this.m_connection.GetVolume(this.m_volumeID);
                            }
                        }
                        catch (Exception exc)
                        {
                            Trace.WriteLine(exc);
                        }
                    }
                    return this.m_volume;
                }
            }

            public IImage4 ImageHistory { get { return this.m_imageHistory; } }
            public ImageJob ImageJob { get { return this.m_imageJob; } }

            /// <summary>
            /// DEFAULT means no type was supplied. The type is then taken from the job for Future
            /// items or from the image for History items and cached; a None calendar type returns
            /// DEFAULT.
            /// </summary>
            public eIMAGE_TYPE ImageType
            {
                get
                {
                    if (eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT != this.m_type)
                    {
                        return this.m_type;
                    }
                    else
                    {
                        if (this.m_calendarType == CalendarTypeEnum.Future)
                        {
                            return (this.m_type = this.m_imageJob.Type);
                        }
                        else if (this.m_calendarType == CalendarTypeEnum.History)
                        {
                            return (this.m_type = this.m_imageHistory.Type);
                        }
                        else
                        {
                            return eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT;
                        }
                    }
                }
            }

            /// <summary>
            /// Only null triggers the fallback. An empty string is returned as is, and callers then
            /// show the volume text instead.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    if (null != this.m_displayName)
                    {
                        return this.m_displayName;
                    }
                    else
                    {
                        if (this.m_calendarType == CalendarTypeEnum.Future)
                        {
                            return (this.m_displayName = this.m_imageJob.DisplayName);
                        }
                        else if (this.m_calendarType == CalendarTypeEnum.History)
                        {
                            return (this.m_displayName = this.m_imageHistory.DisplayName);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }

            /// <summary>
            /// Cached display text of Volume; it is null while the volume cannot be resolved, and
            /// the lookup is retried on the next read.
            /// </summary>
            public string VolumeName
            {
                get
                {
                    if (null != this.m_volumeName)
                    {
                        return this.m_volumeName;
                    }
                    else
                    {
                        if (null != this.Volume)
                        {
                            return (this.m_volumeName = VProUtils.GetVolumeDisplayText(this.Volume));
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }

            /// <summary>
            /// Future and None items always report DEFAULT. A history item created with DEFAULT
            /// takes its state from the image and caches it.
            /// </summary>
            public eIMAGE_STATE State
            {
                get
                {
                    if (this.m_calendarType == CalendarTypeEnum.History)
                    {
                        if (eIMAGE_STATE.eIMAGE_STATE_DEFAULT != this.m_state)
                        {
                            return this.m_state;
                        }
                        else
                        {
                            return (this.m_state = this.m_imageHistory.State);
                        }
                    }
                    else if (this.m_calendarType == CalendarTypeEnum.Future)
                    {
                        return eIMAGE_STATE.eIMAGE_STATE_DEFAULT;
                    }
                    else
                    {
                        return eIMAGE_STATE.eIMAGE_STATE_DEFAULT;
                    }
                }
            }

            public eIMAGE_REASON Reason { get { return this.m_reason; } }

            public string ImageJobID { get { return this.m_imageJobID; } }
            #endregion
        }
        #endregion
    }
}
