/*
 * A home page pane that draws a 3D pie chart of one backup location's disk usage, split into
 * backup data, other used space and free space. Setting Connection or calling UpdateHistory only
 * raises a flag. An Application.Idle handler, hooked on Load, later rebuilds a drop-down menu of
 * the connection's non-CD backup locations and selects one, which fills the chart through
 * ResetStatisticsChart. The selected drive is kept in sDrive, so a rebuild reselects the same
 * location and a chart click passes it to quota enforcement. Hovering the mouse detaches the slice
 * under it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using Nevron.GraphicsCore;
using Nevron.NChart;
using Nevron.Standard;

using Alvovio.UI.Controls;
using Alvovio.UI.Localization;
using Alvovio.UI.Themes;
using Alvovio.Resources;
using VProObj;
using Alvovio.VPro.VProUI;

using Alvovio.VPro.VProConsole;
using System.Collections;

namespace Alvovio.VPro.VProConsole
{
    /// <summary>
    /// Home page pane showing the storage usage of a backup location.
    /// </summary>
    public class PaneHistory : HomePagePane
    {
        #region Member Vars
        /// <summary>
        /// Source of the backup location list read in BuildBackupLocationsMenu, and passed to the
        /// access and quota checks when the chart is clicked.
        /// </summary>
        private VProConnection m_Connection = null;

        /// <summary>
        /// Pie series created in InitPieChart. ResetStatisticsChart returns early while it is null,
        /// and the mouse handlers read it without checking.
        /// </summary>
        private NPieSeries pie;
        
        /// <summary>
        /// Theme colours indexed directly: 3 for backup, 1 for used non-backup and 2 for free
        /// space, so the array needs at least four entries.
        /// </summary>
        private Color[] pieColors = UI.Themes.Enterprise.ChartColors.GetAllColors();

        /// <summary>
        /// Index of the slice currently detached by hovering; -1 means no slice is detached.
        /// </summary>
        private int m_lastExplodedPieIndex = -1;

        /// <summary>
        /// Vertical margin of the footer label. InitPieChart and ResetStatisticsChart both apply
        /// it, so the footer keeps the same place after every reset.
        /// </summary>
        int FOOTER_LABEL_VERT_POS = 68;
        int LEGEND_VERT_POS = 78;

        /// <summary>
        /// Drive of the last location shown. It is null until the first selection, and it is not
        /// cleared when the location list becomes empty.
        /// </summary>
        private string sDrive = null;

        /// <summary>
        /// Set by UpdateHistory and consumed by Application_Idle, so the menu rebuild runs on the
        /// UI thread when it is idle rather than inside the caller.
        /// </summary>
        private bool m_bUpdateHistory = false;
        #endregion

        #region Microsoft-generated

        #region Constructor

        public PaneHistory()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            // Exclude the chart control from localization
            UI.Localization.ControlLocalizer.ExcludeControlFromLocalization(typeof(NChartControl));

            // initialize the pie chart in the pane
            InitPieChart();

            // The Idle hook is added on Load rather than here, so scheduled updates are only
            // processed once the pane has loaded.
            this.Load +=new EventHandler(PaneHistory_Load);

            // Assign the context menu strip to the dropdown button
            pelvetroDropDownButton.ContextMenuStrip = this.contextMenuStrip1;

        }

        #endregion 

        #region Connection Property Access

        /// <summary>
        /// Write-only. A non-null value schedules a rebuild, while null is stored without touching
        /// the chart.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;

                if (m_Connection != null)
                {
                    UpdateHistory();
                }
            }
        }

        #endregion

        #endregion

        #region Form/Tool/Task Initialization/ToolStripUIManager/ToolTip

        #region PaneHistory_Load

        private void PaneHistory_Load(object sender, System.EventArgs e)
        {
            // Idle fires often, so the handler does nothing unless an update has been flagged.
            Application.Idle +=new EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, System.EventArgs e)
        {
            if (m_bUpdateHistory)
            {
                // The flag is cleared before the rebuild, so an UpdateHistory call made during the
                // rebuild is handled on a later idle pass rather than lost.
                m_bUpdateHistory = false;
                BuildBackupLocationsMenu();
            }
        }
        /// <summary>
        /// Several calls made before the next idle pass merge into a single rebuild.
        /// </summary>
        public void UpdateHistory()
        {
            m_bUpdateHistory = true;
        }
        #endregion

        #endregion

        #region Data Access

        #region BackupLocations

        /// <summary>
        /// Rebuilds the location menu from the connection, then selects an entry by calling the
        /// click handler directly, which redraws the chart and updates sDrive. Any exception is
        /// swallowed, leaving the menu as far as it got.
        /// </summary>
        private void BuildBackupLocationsMenu()
        {
            this.Cursor = Cursors.Default;
            try
            {
                // Copied first because the click handler called below overwrites sDrive with the
                // newly selected drive.
                string sTmpDrive = sDrive;

                // Items are cleared so a rebuild never duplicates entries.
                contextMenuStrip1.Items.Clear();
                
                ArrayList Locations = m_Connection.BackupLocationItems;
                if (Locations != null && Locations.Count > 0)
                {
                    int nCount = 0;
                    foreach (BackupLocationItem item in Locations)
                    {
                        // CD drives are skipped before numbering, so the names BackupLocation1, 2
                        // and so on count only the listed locations.
                        if (item.IsDriveCD)
                            continue;

                        nCount++;

                        ToolStripMenuItem mItem
                            = new ToolStripMenuItem();
                        mItem.Name = "BackupLocation" + nCount;
                        mItem.Text = item.ToString();
                        mItem.Tag = item;

                        mItem.Click += new EventHandler(this.OnClickPelvetroDropDownButtonMenu);

                        contextMenuStrip1.Items.Add(mItem);
                    }
                }

                if (contextMenuStrip1.Items.Count > 0)
                {
                    // Falls back to the first entry when there is no previous drive or it is no
                    // longer listed.
                    int nIndex = 0;
                    if (sTmpDrive != null && sTmpDrive.Length > 0)
                    {
                        for ( int i = 0; i < contextMenuStrip1.Items.Count; i++)
                        {
                            BackupLocationItem item = contextMenuStrip1.Items[i].Tag as BackupLocationItem;

                            if (item != null)
                            {
                                // Example: if sDrive was "E:" and the menu holds C: then E:, index
                                // 1 is chosen and E: stays selected after the rebuild.
                                if (sTmpDrive.Equals(item.sDrive))
                                {
                                    nIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    // Called with a null EventArgs; the handler ignores it and reads only the
                    // item's Tag.
                    OnClickPelvetroDropDownButtonMenu(contextMenuStrip1.Items[nIndex], null);

                    // The drop-down button appears only when there is more than one location to
                    // choose from.
                    if (contextMenuStrip1.Items.Count > 1)
                        pelvetroDropDownButton.Visible = true;
                    else
                        pelvetroDropDownButton.Visible = false;
                }
                else
                {
                    // A null sender makes the handler pass a null name, so the chart shows the
                    // "not defined" footer with no slices.
                    OnClickPelvetroDropDownButtonMenu(null, null);
                    pelvetroDropDownButton.Visible = false;
                }
            }
            catch
            {
            }
            finally
            {
                // The cursor is set to Default on both entry and exit, so it ends as Default
                // whatever happens.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Button Click Handlers

        /// <summary>
        /// Shows the location of the chosen menu item. It records the item's drive in sDrive, reads
        /// its storage figures and redraws the chart. The sizes stay 0 when there is no item or the
        /// figures are invalid.
        /// </summary>
        private void OnClickPelvetroDropDownButtonMenu(object sender, EventArgs e)
        {
            ulong volSize      = 0;
            ulong volFreeSpace = 0;
            ulong backupSize   = 0;

            string sVol = "";

            ToolStripMenuItem mItem = null;
            if (sender != null)
            {
                // The sender must be a ToolStripMenuItem, because the cast throws for any other
                // type.
                mItem = (ToolStripMenuItem)sender;
            }

            BackupLocationItem blItem = null;
            Volume vol = null;

            if (mItem != null)
            {
                if (mItem.Tag != null )
                {
                    if (mItem.Tag is BackupLocationItem)
                    {
                        blItem = (BackupLocationItem)mItem.Tag;
                        sVol    = blItem.ToString();
                        this.sDrive = blItem.sDrive;

                        vol    = blItem.Volume;
                    }
                }
                    
            }
            else
            {
                // A null name tells ResetStatisticsChart to show "not defined". An item without a
                // BackupLocationItem tag instead keeps the empty string, so three zero-sized
                // slices are drawn.
                sVol = null;
            }

            // vol is only assigned together with blItem, so in practice this runs only when a
            // location item was found.
            if (blItem != null || vol != null)
            {
                if (GetStorageStatistics(blItem, vol, out volSize, out  volFreeSpace, out  backupSize) == false)
                {
                    // its not a valid volume, and we should indicate that fact
                    if (! (vol is IExternalVolume))
                    {
                        // Appends the localized unavailable state to the footer name unless the
                        // volume is external. The sizes stay 0 in either case.
                        sVol += " (" + StringTable.GetString("IMAGE_STATE_UNAVAILABLE") + ")";
                    }
                }
            }

            // The chart is always reset, so a failed lookup clears any figures left from the
            // previous location.
            ResetStatisticsChart(sVol, volSize, volFreeSpace, backupSize);
        }

        #endregion

        #region Pie Chart
        /// <summary>
        /// Configures the chart once: tooltip and cursor operations, mouse hooks, footer label,
        /// legend, 3D chart style and the single pie series that ResetStatisticsChart later fills.
        /// </summary>
        private void InitPieChart()
        {
            NTooltipInteractivityOperation tooltipOp = new NTooltipInteractivityOperation();
            // Delays are in milliseconds: shown after 0.5 s, hidden after 5 s, reshown after 0.1
            // s.
            tooltipOp.AutoPopDelay = 5000;
            tooltipOp.InitialDelay = 500;
            tooltipOp.ReshowDelay = 100;

            try
            {
                // OpenGL is tried first, and setting it throws when it is unavailable, which falls
                // back to GDI.
                nChartControlBase.Settings.RenderDevice = Nevron.GraphicsCore.RenderDevice.OpenGL;
            }
            catch (Exception)
            {
            	// No 3D video card, fall back to GDI.
				nChartControlBase.Settings.RenderDevice = RenderDevice.GDI;
            }
            nChartControlBase.InteractivityOperations.Add(tooltipOp);
            nChartControlBase.InteractivityOperations.Add(new NCursorChangeInteractivityOperation());

            // no border around chart background
            nChartControlBase.Background.FrameType = Nevron.GraphicsCore.FrameType.None;

            // register for mouse events to provide XP tool tips
            nChartControlBase.MouseMove += new MouseEventHandler(OnMouseMove);
            nChartControlBase.MouseLeave += new System.EventHandler(OnMouseLeave);
            // footer label
            NLabel label = nChartControlBase.Labels.AddFooter(StringTable.GetString("BACKUP_LOCATION_NOT_DEFINED"));
            label.TextProps.Backplane.Visible = false;
            label.TextProps.Shadow.Type = ShadowType.None;
            label.TextProps.HorzAlign = HorzAlign.Left;
            label.TextProps.VertAlign = VertAlign.Middle;
            // The same font and margins are used again in ResetStatisticsChart, which recreates
            // this label after clearing the labels.
            label.TextProps.Font = (Font)Enterprise.GetMagnifiedFont(Enterprise.FontFamily, 9, FontStyle.Bold);
            label.HorizontalMargin = 50;
            label.VerticalMargin   = FOOTER_LABEL_VERT_POS;

            // add a legend
            NLegend legend = nChartControlBase.Legends[0];
            legend.HorzAlign = HorzAlign.Left;
            legend.VertAlign = VertAlign.Middle;
            legend.HorizontalMargin = 50;
            legend.VerticalMargin = LEGEND_VERT_POS; 
            legend.Data.ExpandMode = LegendExpandMode.AutomaticHorizontalAndVertical;
            legend.Data.ColCount = 1;

            // Zero widths hide every grid and outline line in the legend.
            legend.Data.OutlineHorizontalLinesProps.Width
                = legend.Data.OutlineVerticalLinesProps.Width
                = legend.Data.VerticalLinesProps.Width
                = legend.Data.HorizontalLinesProps.Width
                = 0;

            legend.Backplane.Visible = false;
            // The legend shows series labels, but ResetStatisticsChart also adds its own items
            // with fixed colours and size tooltips.
            legend.Mode                   = LegendMode.SeriesLabels;

            // configure the chart
            NChart chart = nChartControlBase.Charts[0];
            chart.PredefinedChartStyle = PredefinedChartStyle.Classic_3D;
            chart.Height = 130;
            chart.MarginMode = MarginMode.Percentage;
            // In percentage mode the rectangle gives left, top, width and height as percentages of
            // the control.
            chart.Margins = new RectangleF(5,5,90,60);
            chart.View.SetPredefinedProjection(Nevron.GraphicsCore.PredefinedProjection.Isometric);
            chart.LightModel.SetPredefinedScheme(LightScheme.Effect_Fall);

            // create a pie series
            pie = (NPieSeries)chart.Series.Add(Nevron.NChart.SeriesType.Pie);
            pie.PieStyle = PieStyle.ThreeDEdged;
            pie.PieEdgePercent = 30;
            pie.Appearance.FillMode = AppearanceFillMode.Automatic;
            pie.Legend.Mode = SeriesLegendMode.SeriesLabels;
            // "<label>" shows each data point's label text, here the localized category name.
            pie.Legend.Format = "<label>";
            pie.DataLabels.Mode = DataLabelsMode.None;
            pie.DataLabels.Format = "<label>";
            pie.Interactivity.TooltipMode = SeriesTooltipMode.Point;
            pie.Interactivity.CursorMode = SeriesCursorMode.Point;
            pie.Interactivity.URLMode = SeriesURLMode.Point;
        }

        /// <summary>
        /// Clears the footer, legend and slices, then adds backup, used non-backup and free slices
        /// in that order when name is not null. The tooltip and cursor lists are added in step with
        /// the values, so each list index matches a slice index.
        /// </summary>
        public void ResetStatisticsChart(string name, ulong volSize, ulong volFreeSpace, ulong backupSize)
        {
            if (null == pie)
            {
                return;
            }

            // empty the legend
            NLegend legend = nChartControlBase.Legends[0];
            // Legend items are built by hand so each can carry its own colour and a size tooltip.
            legend.Data.Items.Clear();
            NLegendDataItem ldiItem = null;

            // empty the footer
            nChartControlBase.Labels.Clear();
            NLabel label = null;
            // The label from InitPieChart is removed by Labels.Clear, so it is recreated here with
            // the same formatting.
            if (null == name)
            {
                label = nChartControlBase.Labels.AddFooter(StringTable.GetString("BACKUP_LOCATION_NOT_DEFINED"));
            }
            else
            {
                label = nChartControlBase.Labels.AddFooter(name);
            }
            label.TextProps.Backplane.Visible = false;
            label.TextProps.Shadow.Type = ShadowType.None;
            label.TextProps.HorzAlign = HorzAlign.Left;
            label.TextProps.VertAlign = VertAlign.Middle;
            label.TextProps.Font = (Font)Enterprise.GetMagnifiedFont(Enterprise.FontFamily, 9, FontStyle.Bold);
            label.HorizontalMargin = 50;
            label.VerticalMargin = FOOTER_LABEL_VERT_POS; 


            // clear all the pie data points
            pie.Values.Clear();
            // Labels, tooltips, URLs, cursors and detachments are cleared with the values, so the
            // per-point lists stay aligned.
            pie.Labels.Clear();
            pie.Interactivity.Tooltips.Clear();
            pie.Interactivity.URLs.Clear();
            pie.Interactivity.Cursors.Clear();
            pie.Detachments.Clear();

            // With a null name the pie is left empty, which also disables hover detaching because
            // it needs at least two slices.
            if (name != null)
            {

                // add it to the pie
                ulong usedFree = volSize - ((volFreeSpace + backupSize));
                // The subtraction is unsigned and wraps when free plus backup exceeds the volume
                // size. Example: size 100, free 30, backup 80 wraps to a huge value, so free is
                // reduced to 100 - 80 = 20 and used to 0.
                if (usedFree > volSize)
                {
                    volFreeSpace = volSize - backupSize;
                    usedFree = 0;
                }

                string usedFreeSpaceString = UIMainUtils.GetSizeString(usedFree);
                string backupSizeString = UIMainUtils.GetSizeString(backupSize);
                string freeSpaceString = UIMainUtils.GetSizeString(volFreeSpace);

#region BACKUP
                // Slice 0 is backup, 1 is used non-backup and 2 is free space; the legend items
                // use the same colours in the same order.
                pie.Add(backupSize, StringTable.GetString("BACKUP_SIZE"), new NFillEffect(this.pieColors[3]), new NLineProperties());
                pie.Interactivity.Tooltips.Add(StringTable.GetString("BACKUP_SIZE") + " - " + backupSizeString);
                pie.Interactivity.Cursors.Add(CursorType.Hand);
                ldiItem = new NLegendDataItem();
                ldiItem.Text = StringTable.GetString("BACKUP_SIZE");
                // The legend tooltip shows only the size string, while the slice tooltip also
                // prefixes the category name.
                ldiItem.Interactivity.Tooltip =  backupSizeString;
                ldiItem.MarkFillEffect.Color = this.pieColors[3];
                legend.Data.Items.Add(ldiItem);
#endregion

#region USED AND NOT BACKUP

                pie.Add(usedFree, StringTable.GetString("USED_NON_BACKUP"), new NFillEffect(this.pieColors[1]), new NLineProperties());
                pie.Interactivity.Tooltips.Add(StringTable.GetString("USED_NON_BACKUP") + " - " + usedFreeSpaceString);
                pie.Interactivity.Cursors.Add(CursorType.Hand);
                ldiItem = new NLegendDataItem();
                ldiItem.Text = StringTable.GetString("USED_NON_BACKUP");
                ldiItem.Interactivity.Tooltip =  usedFreeSpaceString;
                ldiItem.MarkFillEffect.Color = this.pieColors[1];
legend.Data.Items.Add(ldiItem);

#endregion

#region FREE

                pie.Add(volFreeSpace, StringTable.GetString("FREE_SPACE"), new NFillEffect(this.pieColors[2]), new NLineProperties());
                pie.Interactivity.Tooltips.Add(StringTable.GetString("FREE_SPACE") + " - " + freeSpaceString);
                pie.Interactivity.Cursors.Add(CursorType.Hand);
                ldiItem = new NLegendDataItem();
                ldiItem.Text = StringTable.GetString("FREE_SPACE");
                ldiItem.Interactivity.Tooltip =  freeSpaceString;
                ldiItem.MarkFillEffect.Color = this.pieColors[2];
                legend.Data.Items.Add(ldiItem);
#endregion
            }

            // run some detachments
            pie.Detachments.FillRandomRange(pie.Values.Count, 0, 0);

            // Forces a redraw so the new slices and footer are shown at once.
            nChartControlBase.Refresh();
        }

        /// <summary>
        /// Reads the volume size, free space and backup size from the location item. It returns
        /// false, with size and free space 0, when there is no item or its drive size is 0. vol
        /// only supplies a drive name for the debug output when there is no item.
        /// </summary>
        private bool GetStorageStatistics(BackupLocationItem blItem, VProObj.Volume vol, out ulong volSize, out ulong volFreeSpace, out ulong backupSize)
        {
            bool bBadVolume = false;

            string drive = null;

            ulong size = 0;
            ulong freeSpace = 0;

            if (blItem != null)
            {
                drive = blItem.sDrive;
            }
            else
            {
                // Only the first character of the mount point is used, so "D" becomes "D:".
                drive = vol.MountPoint[0] + ":";
            }
            
            try
            {
                if (drive != null && blItem != null)
                {
                    // A drive size of 0 marks the volume as bad, and the free space is then left
                    // at 0.
                    if (blItem.uSizeOfDrive > 0)
                    {
                        size = blItem.uSizeOfDrive;
                        freeSpace = blItem.uSizeOfFreeSpace;
                    }
                    else
                    {
                        bBadVolume = true;
                    }
                }
                else
                {
                    bBadVolume = true;
                }
            }
            catch (Exception)
            {
            }

            volSize = size;
            volFreeSpace = freeSpace;

            if (blItem != null)
            {
                // Backup size is reported only for a good volume with a non-zero size; otherwise
                // it is 0, so all three slices end up 0.
                if (!bBadVolume && volSize > 0)
                {
                    ulong ref_size = blItem.uSizeOfBackups;

                    backupSize = ref_size;
                }
                else
                {
                    backupSize = 0;
                }
            }
            else
            {
                backupSize = 0;
            }

            // Writes the drive and the three figures to the debug output on every call, whether it
            // succeeded or failed.
            ProtectorUtils.OutputDebugInfo("PaneHistory::GetStorageStatistics");
            ProtectorUtils.OutputDebugInfo("\tVolume: " + drive);
            ProtectorUtils.OutputDebugInfo("\tSize: " + volSize);
            ProtectorUtils.OutputDebugInfo("\tFree: " + volFreeSpace);
            ProtectorUtils.OutputDebugInfo("\tBackup: " + backupSize);

            return !bBadVolume;
        }

        #endregion

        #endregion

        #region UPDATE-CHANGE-CONTROL
        /// <summary>
        /// mouse moves explode the pie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // With fewer than two slices there is nothing to set apart, and this also covers the
            // empty pie.
            if (pie.Values.Count < 2)
            {
                return;
            }

            // The hit test returns DataPointIndex -1 when the pointer is not over a slice.
            NHitTestResult result = nChartControlBase.HitTest(e.X, e.Y);

            // The chart is redrawn only when the hovered slice changes, not on every mouse move.
            if (result.DataPointIndex != m_lastExplodedPieIndex)
            {
                if (m_lastExplodedPieIndex != -1)
                {
                    // The previous slice is set back to 0 before the new one is pushed out by 5.
                    pie.Detachments[m_lastExplodedPieIndex] = 0.0f;
                }
                if (result.DataPointIndex != -1)
                {
                    pie.Detachments[result.DataPointIndex] = 5.0f;
                }
                m_lastExplodedPieIndex = result.DataPointIndex;

                nChartControlBase.Refresh();
            }
        }

        // return pie to unexploded on mouse exit from the chart area
        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Puts every slice back at 0; m_lastExplodedPieIndex is not changed here.
            for (int i = 0; i < pie.Detachments.Count; ++i)
            {
                pie.Detachments[i] = 0.0f;
            }
        }

        /// <summary>
        /// Any click on the pie series runs the access check on the connection. If that passes,
        /// size quotas are enforced for the drive in sDrive.
        /// </summary>
        private void nChartControlBase_MouseClick(object sender, MouseEventArgs e)
        {
            NHitTestResult result = nChartControlBase.HitTest(e.X, e.Y);

            if (result.Object is NPieSeries)
            {
                // Nothing more happens when the access check fails.
                if (UIMainUtils.CheckControlAccess(m_Connection, ParentForm) == false)
                    return;

                UIMainUtils.EnforceSizeQuotas(ParentForm , m_Connection, null, sDrive);
            }
        }
        #endregion

        #region Microsoft-generated
        private System.ComponentModel.IContainer components;
        private Nevron.NChart.NChartControl nChartControlBase;
        private Alvovio.UI.Controls.PelvetroContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components disposes the context menu strip, which was created with it as its
            // container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneHistory));
			this.nChartControlBase = new Nevron.NChart.NChartControl();
			this.contextMenuStrip1 = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(252, 22);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.nChartControlBase);
			this.ContentPanel.Size = new System.Drawing.Size(252, 230);
			// 
			// nChartControlBase
			// 
			this.nChartControlBase.BackColor = System.Drawing.SystemColors.Control;
			this.nChartControlBase.Background = ((Nevron.Standard.NBackground)(resources.GetObject("nChartControlBase.Background")));
			this.nChartControlBase.Charts = ((Nevron.NChart.NChartCollection)(resources.GetObject("nChartControlBase.Charts")));
			this.nChartControlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nChartControlBase.InteractivityOperations = ((Nevron.NChart.NInteractivityOperationsCollection)(resources.GetObject("nChartControlBase.InteractivityOperations")));
			this.nChartControlBase.Labels = ((Nevron.Standard.NLabelCollection)(resources.GetObject("nChartControlBase.Labels")));
			this.nChartControlBase.Legends = ((Nevron.NChart.NLegendCollection)(resources.GetObject("nChartControlBase.Legends")));
			this.nChartControlBase.Location = new System.Drawing.Point(0, 0);
			this.nChartControlBase.Name = "nChartControlBase";
			this.nChartControlBase.Settings = ((Nevron.NChart.NSettings)(resources.GetObject("nChartControlBase.Settings")));
			this.nChartControlBase.Size = new System.Drawing.Size(252, 230);
			this.nChartControlBase.TabIndex = 0;
			this.nChartControlBase.Text = "nChartControl1";
			this.nChartControlBase.Watermarks = ((Nevron.Standard.NWatermarkCollection)(resources.GetObject("nChartControlBase.Watermarks")));
 			this.nChartControlBase.MouseClick +=new MouseEventHandler(nChartControlBase_MouseClick);
 
 			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// PaneHistory
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "Recovery Point Storage Usage";
			this.Name = "PaneHistory";
			this.Size = new System.Drawing.Size(252, 252);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.ContentPanel, 0);
			this.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
