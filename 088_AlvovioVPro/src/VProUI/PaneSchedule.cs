/*
 * Home page pane that shows one status icon and label for all drives above a five-column list of
 * backup jobs. Setting Connection runs UpdateStatusIcon, which reduces the per-drive alert
 * statuses to a single worst value and refills the list from the connection's jobs. UCtrlFeature
 * pairs a clickable image and link with a description line and raises FeatureClicked when either
 * is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// The home page's schedule pane: the overall protection status of the drives as an icon and
    /// text, over the backup jobs with their last and next runs.
    /// </summary>
    public class PaneSchedule : HomePagePane
    {
        private VProConnection m_Connection;
        private readonly PictureBox m_pbStatus = new PictureBox();
        private readonly Label m_lblStatus = new Label();
        private readonly ListView m_lvJobs = new ListView();

        public PaneSchedule()
        {
            m_pbStatus.Location = new Point(8, 6);
            m_pbStatus.Size = new Size(16, 16);
            m_lblStatus.Location = new Point(30, 6);
            m_lblStatus.AutoSize = true;
            m_lblStatus.Font = Enterprise.GetEnterpriseFont(FontStyle.Bold);
            m_lvJobs.View = View.Details;
            m_lvJobs.FullRowSelect = true;
            m_lvJobs.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_lvJobs.SmallImageList = ImageService.MasterImageList16;
            m_lvJobs.Location = new Point(8, 28);
            m_lvJobs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (string key in new[] { "COL_NAME", "COL_TYPE", "COL_DESTINATION", "COL_LAST_RUN", "COL_NEXT_RUN" })
                m_lvJobs.Columns.Add(StringTable.GetString(key), 110);
            ContentPanel.Controls.Add(m_pbStatus);
            ContentPanel.Controls.Add(m_lblStatus);
            ContentPanel.Controls.Add(m_lvJobs);
            // Keeps the list filling the panel below the status line, with 8 px margins left and
            // right (16) and 28 px on top plus 6 px below (34). Math.Max stops a negative size
            // when the panel shrinks below these margins.
            ContentPanel.Resize += delegate { m_lvJobs.Size = new Size(Math.Max(0, ContentPanel.Width - 16), Math.Max(0, ContentPanel.Height - 34)); };
        }

        /// <summary>
        /// Write-only; each assignment refreshes the pane at once.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
                UpdateStatusIcon();
            }
        }

        /// <summary>Shows the worst drive status (not protected, partially, protected) and lists the jobs.</summary>
        public void UpdateStatusIcon()
        {
            // The list is cleared before the connection check, so while disconnected the list is
            // empty but the icon and label keep their last values.
            m_lvJobs.Items.Clear();
            if (m_Connection == null || !m_Connection.IsConnected)
                return;
            int worst = 0;
            foreach (Volume v in m_Connection.Volumes)
            {
                int status = VProUtils.GetAlertStatusForVolume(m_Connection, v);
                // Status 2 always wins and 1 only replaces 0, so the result is the highest of 0, 1
                // and 2 in any order. For example, statuses 1, 0, 2 give 2. Any other value is
                // ignored.
                if (status == 2 || (status == 1 && worst == 0))
                    worst = status;
            }
            // 0 maps to success, 1 to warning and 2 to error, for both the image and the text.
            m_pbStatus.Image = ImageService.GetImage(worst == 0 ? ImageService.Image16.DriveSuccess
                : worst == 1 ? ImageService.Image16.DriveWarning : ImageService.Image16.DriveError);
            m_lblStatus.Text = StringTable.GetString(worst == 0 ? "LBL_STATUS_PROTECTED"
                : worst == 1 ? "LBL_STATUS_PARTIALLY_PROTECTED" : "LBL_STATUS_NOT_PROTECTED");
            foreach (ImageJob job in m_Connection.Jobs)
            {
                OtherJobItem item = new OtherJobItem(m_Connection, null, job, (int)OtherJobItem.ProtectionType.Bkup);
                item.ShowProperties();
                // ShowProperties adds six cells; dropping the last one (the offsite location)
                // leaves the five this list has columns for.
                item.SubItems.RemoveAt(item.SubItems.Count - 1);
                m_lvJobs.Items.Add(item);
            }
        }
    }
}

namespace Alvovio.VPro.VProUI.UserControls
{
    /// <summary>A task link: an image, a name to click and a line that describes it.</summary>
    public class UCtrlFeature : UserControl
    {
        public delegate void FeatureClickedDelegate();
        public event FeatureClickedDelegate FeatureClicked;

        private readonly PictureBox m_pbImage = new PictureBox();
        private readonly LinkLabel m_llName = new LinkLabel();
        private readonly Label m_lblDescription = new Label();

        public UCtrlFeature()
        {
            m_pbImage.Location = new Point(0, 0);
            m_pbImage.Size = new Size(32, 32);
            m_pbImage.Cursor = Cursors.Hand;
            m_llName.Location = new Point(40, 0);
            m_llName.AutoSize = true;
            m_llName.LinkBehavior = LinkBehavior.HoverUnderline;
            m_llName.Font = Enterprise.GetEnterpriseFont(FontStyle.Bold);
            m_lblDescription.Location = new Point(40, 20);
            m_lblDescription.Size = new Size(440, 40);
            // The description stretches with the control's width, while the link label sizes
            // itself to its text.
            m_lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The image and the link raise the same event.
            m_pbImage.Click += delegate { OnFeatureClicked(); };
            m_llName.LinkClicked += delegate { OnFeatureClicked(); };
            Controls.Add(m_pbImage);
            Controls.Add(m_llName);
            Controls.Add(m_lblDescription);
        }

        public string FeatureName
        {
            get { return m_llName.Text; }
            set { m_llName.Text = value; }
        }

        public string FeatureDescription
        {
            get { return m_lblDescription.Text; }
            set { m_lblDescription.Text = value; }
        }

        public System.Drawing.Image FeatureImage
        {
            get { return m_pbImage.Image; }
            set { m_pbImage.Image = value; }
        }

        private void OnFeatureClicked()
        {
            // Clicks while disabled or with no handler attached are ignored.
            if (Enabled && FeatureClicked != null)
                FeatureClicked();
        }
    }
}
