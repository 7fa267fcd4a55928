/*
 * Shows the branch log table from the database as a paged list of 100 rows per page, filtered by
 * severity, in a dialog. On load and after every filter, page, sort or clear action, the list is
 * emptied, LoadPageCount recounts the pages, LoadLog fetches one page, and UpdateButton enables
 * the paging links from nCurrentPage and maxPage. Both queries take their WHERE text from
 * GetCondition, so the page count and the fetched page use the same filter. A page is always cut
 * from the rows ordered by ID descending. Clicking a column reorders only the rows of the page
 * already fetched.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using ObmeLix.CentralDashboard.RemotingService;
using System.Data;

namespace BranchCFG
{
    /// <summary>
    /// Dialog form whose Config must be assigned before it is shown, because the Load handler
    /// queries the database at once.
    /// </summary>
    public class AlertError : Form
    {
        /// <summary>
        /// Supplies the connection string, the database timeout and the argument for
        /// Database.IsDBBroken to every query in the form.
        /// </summary>
        private Configuration m_cfg = null;
        /// <summary>
        /// Page size used both in the page-count SQL and in the row limits of the page query.
        /// </summary>
        private const int RECORDS_PER_PAGE = 100;

        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        private Panel panel3;
        private Label txtPageNum;
        private Panel panel4;
        private Panel panel7;
        private ListView lvLog;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel6;
        private Panel panel5;
        private ComboBox cbxFilter;
        private Label label1;
        private Panel panel8;
        private LinkLabel btnFirst;
        private LinkLabel btnPrev;
        private LinkLabel btnNext;
        private LinkLabel btnLast;
        private Panel panel9;
        private LinkLabel btnClearLog;
        private LinkLabel linkLabelRefresh;
        private Panel panel10;
        private ImageList imageList_Severity;
        private LinkLabel linkLabelSave;
        private Button btnHelp;
        private Button btnClose;

        /// <summary>
        /// One-based page shown now; the paging handlers change it and it feeds the row offset in
        /// LoadLogInternal.
        /// </summary>
        private int nCurrentPage = 1;
        /// <summary>
        /// Page count from the last LoadPageCount; 0 when no row matches the filter.
        /// </summary>
        private int maxPage = 1;

        /// <summary>
        /// Sort direction for each of the three columns, indexed like nCurrentOrderColumn; each
        /// column keeps its own flag when another column is chosen.
        /// </summary>
        private bool[] blDesc = new bool[]{false,true,false};

        /// <summary>
        /// Column the fetched page is sorted by: 0 severity, 1 date (sorted by ID), 2 message.
        /// Starting at 1 with blDesc[1] true gives newest first.
        /// </summary>
        private int nCurrentOrderColumn = 1;

        public AlertError()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps the filter combo index to a SQL predicate on severity: 0 all, 1 to 3 a single
        /// severity, 4 severities 1 and 2, any other index all. The text is appended right after
        /// "where", so it must stay a bare predicate.
        /// </summary>
        private string GetCondition()
        {
            switch (cbxFilter.SelectedIndex)
            {
                case 0:
                    return " severity in (0,1,2) ";
                case 1:
                    return " severity=0 ";
                case 2:
                    return " severity=1 ";
                case 3:
                    return " severity=2 ";
                case 4:
                    return " severity in(1,2) ";
                default:
                    return " severity in (0,1,2)";
            }
        }
        /// <summary>
        /// Selecting index 0 raises SelectedIndexChanged, which already runs a first count and
        /// load; the calls below then count and load again after clearing the list.
        /// </summary>
        private void AlertError_Load(object sender, EventArgs e)
        {
            cbxFilter.SelectedIndex = 0;
            lvLog.Items.Clear();
            // Owner drawing is switched on here, and not in the designer, together with the two
            // handlers it needs.
            lvLog.OwnerDraw = true;
            lvLog.DrawColumnHeader +=
                new DrawListViewColumnHeaderEventHandler(lvLog_DrawColumnHeader);
            lvLog.DrawSubItem +=
                new DrawListViewSubItemEventHandler(lvLog_DrawSubItem);

            // A failed count stops the load before fetching rows; after a broken database the form
            // has already been closed.
            if (!LoadPageCount())
            {
                return;
            }
            if (!LoadLog())
            {
                return;
            }

            UpdateButton();
        }


        /// <summary>
        /// Leaves column headers to the default renderer; with OwnerDraw on, a header left undrawn
        /// would stay blank.
        /// </summary>
        private void lvLog_DrawColumnHeader(
            Object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }



        /// <summary>
        /// Draws the date and message cells itself; the first column, which holds the severity icon
        /// and text, keeps the default drawing.
        /// </summary>
        private void lvLog_DrawSubItem(object sender,
            DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawDefault = true;
                return;
            }

            Rectangle bounds;
            Rectangle rect;

            if (e.ColumnIndex == 0)
            {
                bounds = e.Item.GetBounds(ItemBoundsPortion.Icon);
                bounds = new Rectangle(e.Bounds.X + bounds.Width, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 1);
            }
            else
            {
                // Text is shifted 2 pixels right and 1 down from the cell edge, and the fill is 1
                // pixel shorter to keep the grid line visible.
                bounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 1);
            }

            // Selected rows get the system highlight colours. Unselected rows are filled with the
            // HighlightText brush and get a white background, so the grid lines show whatever the
            // row state.
            if ((e.ItemState & ListViewItemStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                e.SubItem.ForeColor = SystemColors.HighlightText;
                e.SubItem.BackColor = SystemColors.Highlight;
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.HighlightText, bounds);
                e.SubItem.ForeColor = SystemColors.ControlText;
                e.SubItem.BackColor = Color.FromArgb(255, 255, 255);
            }

            e.DrawBackground();
            e.DrawText();

            // The focus frame is drawn on the whole row, enlarged by 1 pixel, for each cell of the
            // focused row.
            if ((e.ItemState & ListViewItemStates.Focused) != 0)
            {
                rect = e.Item.GetBounds(ItemBoundsPortion.Entire);
                rect.Inflate(1, 1);
                e.DrawFocusRectangle(rect);
            }
        }


        /// <summary>
        /// Write-only; the caller sets it before showing the form.
        /// </summary>
        public Configuration Config
        {
            set { m_cfg = value; }
        }

        /// <summary>
        /// Reads the number of pages for the current filter into maxPage and writes "Page
        /// current/total" to the label. Returns false on any failure. If Database reports the
        /// connection broken, it warns and closes the form; otherwise it shows the exception text.
        /// </summary>
        private bool LoadPageCount()
        {
            using (RPCImpersonation obj = SyncSecurity.Impersonate())
            {
                try
                {
                    // The SQL rounds up: 250 matching rows give 250/100 = 2 with remainder 50, so
                    // 3 pages; 200 rows give exactly 2; 0 rows give 0.
                    string strsql = String.Format("select case when (count(id)%{0})<>0 then count(id)/{0}+1 else count(id)/{0} end as cnt from [cdb_branch_logs] where ", RECORDS_PER_PAGE) + GetCondition();

                    SqlConnection conn = new SqlConnection(m_cfg.ConnectioinString);
                    SqlCommand cmd = new SqlCommand(strsql, conn);
                    // A timeout setting that is not an integer throws here and falls into the same
                    // error handling as a failed connection.
                    cmd.CommandTimeout = int.Parse(m_cfg.ASDB.Timeout);
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        txtPageNum.Text = "Page " + nCurrentPage + "/" + dr["cnt"].ToString();
                        maxPage = int.Parse(dr["cnt"].ToString());
                    }

                    conn.Close();
                }
                catch (System.Exception ex)
                {
                    if (new Database(m_cfg).IsDBBroken())
                    {
                        MessageBox.Show(Resources.Message_DBBrokenAndQuit, Resources.Message_Caption_Warning,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                        return false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this,
                        Resources.Message_ConnectToDBFailed + ex.Message,
                        Resources.Message_Caption_Warning,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Wraps LoadLogInternal with the same error handling as LoadPageCount: it closes the form
        /// when the database is broken and otherwise shows the message. It returns whether the page
        /// loaded.
        /// </summary>
        private bool LoadLog()
        {
            try
            {
                LoadLogInternal(m_cfg.ConnectioinString);
            }
            catch (System.Exception e)
            {
                if (new Database(m_cfg).IsDBBroken())
                {
                    MessageBox.Show(Resources.Message_DBBrokenAndQuit, Resources.Message_Caption_Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                    return false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this,
                        Resources.Message_ConnectToDBFailed + e.Message,
                        Resources.Message_Caption_Warning,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Fetches the current page in one batch. A variable gets the smallest id among the first
        /// (page-1)*100+1 matching rows ordered by ID descending. Then at most 100 matching rows
        /// with id at or below it are read, newest first. Example: page 3 takes the top 201 rows,
        /// so the variable holds the 201st newest id, and rows 201 to 300 are returned. The rows
        /// are then sorted again in memory by the chosen column and added to the list.
        /// </summary>
        private void LoadLogInternal(string connStr)
        {
            using (RPCImpersonation obj = SyncSecurity.Impersonate())
            {
                // SET ROWCOUNT caps the second SELECT at one page and is reset to 0 at the end of
                // the batch, so later statements on the connection are not limited.
                string strsql =
                    @"declare @id bigint 
                                        select @id=" + GenerateMinMax() + @"(id) from (select top " + ((nCurrentPage - 1) * RECORDS_PER_PAGE + 1).ToString() + @" * from cdb_branch_logs where " + GetCondition() + GenerateOrder() + @") t1
                                        set rowcount " + RECORDS_PER_PAGE + @"
                                        SELECT [ID]
	                                          ,Severity as SevID
                                              ,[Severity]
                                              ,[Message]
                                              ,[DateTime]
                                          FROM [asdb].[dbo].[cdb_branch_logs] where id" + GenerateGreatLess() + @"@id and " + GetCondition() + " " + GenerateOrder() + @"
                                        set rowcount 0";
                SqlConnection conn = new SqlConnection(connStr);
                try
                {
                    SqlCommand cmd = new SqlCommand(strsql, conn);
                    cmd.CommandTimeout = int.Parse(m_cfg.ASDB.Timeout);
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    DataTable dtLogs = new DataTable();
                    dtLogs.Columns.Add("ID", typeof(long));
                    dtLogs.Columns.Add("Severity", typeof(int));
                    dtLogs.Columns.Add("DateTime");
                    dtLogs.Columns.Add("Message");
                    while (dr.Read())
                    {
                        // A value that cannot be parsed keeps the default DateTime, so the row
                        // still appears instead of stopping the whole page.
                        DateTime localTime = new DateTime();
                        try
                        {
                            localTime = DateTime.Parse(dr["DateTime"].ToString());

                        }
                        catch (System.Exception)
                        {

                        }
                        DataRow vrow = dtLogs.NewRow();
                        vrow["ID"] = (long)dr["ID"];
                        vrow["Severity"] = (int)dr["Severity"];
                        // The date is stored as display text in short date and time format, so
                        // sorting by column 1 uses ID rather than this string.
                        vrow["DateTime"] = localTime.ToShortDateString() + " " + localTime.ToShortTimeString();
                        vrow["Message"] = dr["Message"].ToString();
                        dtLogs.Rows.Add(vrow);

                    }
                    conn.Close();
                    // Select with a null filter returns every row in the order from
                    // GenerateOrderEX, which only reorders this one page.
                    foreach (DataRow item in dtLogs.Select(null, GenerateOrderEX()))
                    {
                        ListViewItem lvItem = new ListViewItem();
                        int nType = (int)item["Severity"];
                        // The severity number is used directly as the image index, matching the
                        // image list order message, warning, error.
                        lvItem.ImageIndex = nType;
                        lvItem.Text = GetSeverity(nType);
                        lvItem.SubItems.Add((string)item["DateTime"]);
                        lvItem.SubItems.Add((string)item["Message"]);
                        lvLog.Items.Add(lvItem);
                    }
                    // Width -2 lets the last column size itself to fill the rest of the list
                    // width.
                    lvLog.Columns[lvLog.Columns.Count - 1].Width = -2;
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the DataTable sort expression for nCurrentOrderColumn and adds " desc " when its
        /// blDesc flag is set. Any other column value gives an empty string, which leaves the rows
        /// unsorted.
        /// </summary>
        private string GenerateOrderEX()
        {
            switch (nCurrentOrderColumn)
            {
                case 0:
                    string orderSeverity = "Severity ";
                    if (blDesc[nCurrentOrderColumn]) orderSeverity += " desc ";
                    return orderSeverity;

                case 2:
                    string orderMessage = "Message ";
                    if (blDesc[nCurrentOrderColumn]) orderMessage += " desc ";
                    return orderMessage;

                case 1:
                    string orderId = "ID ";
                    if (blDesc[nCurrentOrderColumn]) orderId += " desc ";
                    return orderId;

            }
            return "";
        }

        /// <summary>
        /// 0 is shown as message and 1 as warning; any other value, not only 2, is shown as error.
        /// </summary>
        private string GetSeverity(int severity)
        {
            if (severity == 0)
            {
                return Resources.Message_Severity_Message;
            }
            if (severity == 1)
            {
                return Resources.Message_Severity_Warning;
            }
            return Resources.Message_Severity_Error;
        }

        /// <summary>
        /// Each paging handler ignores clicks other than the left button. It then clears the list,
        /// moves the page, and recounts before loading, so maxPage and the label follow rows added
        /// or removed meanwhile, and it updates the links last.
        /// </summary>
        private void btnNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            lvLog.Items.Clear();
            nCurrentPage++;
            LoadPageCount();
            LoadLog();

            UpdateButton();
        }

        /// <summary>
        /// Enables the links from the current position. With 0 or 1 page all four are off. On page
        /// 1 only Next and Last are on, on the last page only First and Prev, and on any middle
        /// page all four.
        /// </summary>
        private void UpdateButton()
        {
            if (maxPage == 0 || maxPage == 1)
            {
                btnFirst.Enabled = false;
                btnPrev.Enabled = false;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
                return;
            }
            if (nCurrentPage == 1)
            {
                btnFirst.Enabled = false;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
                btnLast.Enabled = true;
                return;
            }
            if (nCurrentPage == maxPage)
            {
                btnFirst.Enabled = true;
                btnPrev.Enabled = true;
                btnNext.Enabled = false;
                btnLast.Enabled = false;
                return;
            }
            btnFirst.Enabled = true;
            btnPrev.Enabled = true;
            btnNext.Enabled = true;
            btnLast.Enabled = true;
        }

        private void btnFirst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            lvLog.Items.Clear();
            nCurrentPage = 1;
            LoadPageCount();
            LoadLog();
            UpdateButton();
        }

        private void btnPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            lvLog.Items.Clear();
            nCurrentPage--;
            LoadPageCount();
            LoadLog();

            UpdateButton();
        }

        private void btnLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            lvLog.Items.Clear();
            // Jumps to the page count read by the previous LoadPageCount; the recount right after
            // only updates the label and maxPage.
            nCurrentPage = maxPage;
            LoadPageCount();
            LoadLog();

            UpdateButton();
        }

        /// <summary>
        /// Any filter change returns to page 1, because the old page number may not exist under the
        /// new filter.
        /// </summary>
        private void cbxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvLog.Items.Clear();
            nCurrentPage = 1;
            LoadPageCount();
            LoadLog();
            
            UpdateButton();
        }

        /// <summary>
        /// After a Yes answer, deletes every row of the log table whatever the current filter, then
        /// reloads page 1. On failure it either closes the form, when the database is broken, or
        /// reports the error and keeps the current list.
        /// </summary>
        private void btnClearLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            DialogResult result = MessageBox.Show(Resources.Message_ConfirmClearLog,
                Resources.Message_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                bool bResult = true;
                try
                {
                    using (RPCImpersonation obj = SyncSecurity.Impersonate()) 
                    {
                        string strSql = "delete from [cdb_branch_logs]";
                        SqlConnection conn = new SqlConnection( m_cfg.ConnectioinString);
                        SqlCommand cmd = new SqlCommand(strSql,
                            conn);
                        cmd.CommandTimeout = int.Parse(m_cfg.ASDB.Timeout);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    if (new Database(m_cfg).IsDBBroken())
                    {
                        MessageBox.Show(Resources.Message_DBBrokenAndQuit, Resources.Message_Caption_Warning,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Resources.Message_ClearLogsFailed + ex.Message,
                            Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        bResult = false;
                        return;
                    }
                }
                if (bResult==false)
                {
                    return;
                }
                lvLog.Items.Clear();
                nCurrentPage = 1;
                LoadPageCount();
                LoadLog();
                UpdateButton();
            }
            else
            {
                return;
            }

        }

        /// <summary>
        /// Only the three list columns can be sorted. Clicking the current sort column flips its
        /// direction; clicking another column makes it the sort column with its stored direction.
        /// The page number is kept and the same page is fetched again.
        /// </summary>
        private void lvLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column > 2)
            {
                return;
            }
            if (e.Column == nCurrentOrderColumn)
            {
                blDesc[e.Column] = !blDesc[e.Column];
            }
            else
            {
                nCurrentOrderColumn = e.Column;
            }

            lvLog.Items.Clear();
            LoadPageCount();
            LoadLog();
            UpdateButton();
        }

        /// <summary>
        /// Comparison used on id in the page query; it has to match GenerateMinMax and
        /// GenerateOrder for the page boundary to hold.
        /// </summary>
        private string GenerateGreatLess()
        {
            return "<=";
        }

        /// <summary>
        /// Aggregate used to find the boundary id among the top rows; with descending order the
        /// smallest of them is the last row before the wanted page.
        /// </summary>
        private string GenerateMinMax()
        {
            return "min";
        }

        /// <summary>
        /// Server-side order that defines which rows form each page, independent of the column the
        /// user sorts by.
        /// </summary>
        private string GenerateOrder()
        {
            return " order by ID desc";
        }

        /// <summary>
        /// Refresh reloads from page 1 through the First handler, with the same left-button check.
        /// </summary>
        private void btnRefreshLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            this.btnFirst_LinkClicked(sender, e);
        }

        /// <summary>
        /// Writes a CSV with a filter line, a header row and one row for each list item with
        /// exactly three cells. Only the page now shown is exported, in its on-screen order.
        /// </summary>
        private void linkLabelSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CSVExporter csvExporter = new CSVExporter();
            csvExporter.FileName = Resources.CSVExporter_LogFileName;
            csvExporter.Title = Resources.CSVExporter_LogTitle;
            csvExporter.AddRow();            
            csvExporter.AddRow(String.Format("{0}: {1}", Resources.String_Filter ,cbxFilter.Text));
            csvExporter.AddRow(); 
            csvExporter.AddRow(new string[] { Resources.String_Severity, Resources.String_Date, Resources.String_Information });
            if (this.lvLog.Items != null)
            {
                foreach (object item in this.lvLog.Items)
                {
                    ListViewItem lvi = item as ListViewItem;
                    if (lvi != null && lvi.SubItems != null && lvi.SubItems.Count == 3)
                    {
                        csvExporter.AddRow(new string[] { lvi.SubItems[0].Text, lvi.SubItems[1].Text, lvi.SubItems[2].Text });
                    }
                }
            }

            csvExporter.Save();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtil.OpenHelpTopic(HelpUtil.HelpTopic_BranchMgr); 
        }

        /// <summary>
        /// Releases the designer component container, which holds the severity image list, before
        /// the base form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires every click, column-click, filter and load handler used
        /// above, and sets the image list key order 0 message, 1 warning, 2 error that the severity
        /// values index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertError));
            this.panel2 = new Panel();
            this.panel10 = new Panel();
            this.btnHelp = new Button();
            this.btnClose = new Button();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel7 = new Panel();
            this.lvLog = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList_Severity = new ImageList(this.components);
            this.panel6 = new Panel();
            this.panel8 = new Panel();
            this.btnFirst = new LinkLabel();
            this.btnPrev = new LinkLabel();
            this.btnNext = new LinkLabel();
            this.btnLast = new LinkLabel();
            this.panel5 = new Panel();
            this.panel9 = new Panel();
            this.linkLabelSave = new LinkLabel();
            this.linkLabelRefresh = new LinkLabel();
            this.btnClearLog = new LinkLabel();
            this.cbxFilter = new ComboBox();
            this.label1 = new Label();
            this.txtPageNum = new Label();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.btnHelp);
            this.panel10.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = SystemColors.Control;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = SystemColors.Control;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.txtPageNum);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lvLog);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // lvLog
            // 
            this.lvLog.BackColor = SystemColors.Window;
            this.lvLog.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2});
            resources.ApplyResources(this.lvLog, "lvLog");
            this.lvLog.FullRowSelect = true;
            this.lvLog.GridLines = true;
            this.lvLog.Name = "lvLog";
            this.lvLog.SmallImageList = this.imageList_Severity;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = View.Details;
            this.lvLog.ColumnClick += new ColumnClickEventHandler(this.lvLog_ColumnClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // imageList_Severity
            // 
            this.imageList_Severity.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList_Severity.ImageStream")));
            this.imageList_Severity.TransparentColor = Color.Transparent;
            this.imageList_Severity.Images.SetKeyName(0, "LogMsg.PNG");
            this.imageList_Severity.Images.SetKeyName(1, "LogWarning.PNG");
            this.imageList_Severity.Images.SetKeyName(2, "LogError.PNG");
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel8);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnFirst);
            this.panel8.Controls.Add(this.btnPrev);
            this.panel8.Controls.Add(this.btnNext);
            this.panel8.Controls.Add(this.btnLast);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // btnFirst
            // 
            resources.ApplyResources(this.btnFirst, "btnFirst");
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.TabStop = true;
            this.btnFirst.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnFirst_LinkClicked);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.TabStop = true;
            this.btnPrev.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnPrev_LinkClicked);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.TabStop = true;
            this.btnNext.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnNext_LinkClicked);
            // 
            // btnLast
            // 
            resources.ApplyResources(this.btnLast, "btnLast");
            this.btnLast.Name = "btnLast";
            this.btnLast.TabStop = true;
            this.btnLast.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnLast_LinkClicked);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel9);
            this.panel5.Controls.Add(this.cbxFilter);
            this.panel5.Controls.Add(this.label1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.linkLabelSave);
            this.panel9.Controls.Add(this.linkLabelRefresh);
            this.panel9.Controls.Add(this.btnClearLog);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // linkLabelSave
            // 
            resources.ApplyResources(this.linkLabelSave, "linkLabelSave");
            this.linkLabelSave.Name = "linkLabelSave";
            this.linkLabelSave.TabStop = true;
            this.linkLabelSave.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSave_LinkClicked);
            // 
            // linkLabelRefresh
            // 
            resources.ApplyResources(this.linkLabelRefresh, "linkLabelRefresh");
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnRefreshLog_LinkClicked);
            // 
            // btnClearLog
            // 
            resources.ApplyResources(this.btnClearLog, "btnClearLog");
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.TabStop = true;
            this.btnClearLog.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnClearLog_LinkClicked);
            // 
            // cbxFilter
            // 
            this.cbxFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFilter.FormattingEnabled = true;
            this.cbxFilter.Items.AddRange(new object[] {
            resources.GetString("cbxFilter.Items"),
            resources.GetString("cbxFilter.Items1"),
            resources.GetString("cbxFilter.Items2"),
            resources.GetString("cbxFilter.Items3"),
            resources.GetString("cbxFilter.Items4")});
            resources.ApplyResources(this.cbxFilter, "cbxFilter");
            this.cbxFilter.Name = "cbxFilter";
            this.cbxFilter.SelectedIndexChanged += new EventHandler(this.cbxFilter_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtPageNum
            // 
            resources.ApplyResources(this.txtPageNum, "txtPageNum");
            this.txtPageNum.Name = "txtPageNum";
            // 
            // AlertError
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "AlertError";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.AlertError_Load);
            this.panel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
        }
     }
}
