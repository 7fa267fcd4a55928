using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
    /// <summary>
    /// A page of the main window: a borderless form filling the container the main window shows
    /// its pages in, working on the connection to the engine.
    /// </summary>
    public class PageBase : Form
    {
        protected VProConnection m_Connection;

        public PageBase()
        {
        }

        public PageBase(Control container, VProConnection vProConn)
        {
            m_Connection = vProConn;
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            Visible = false;
            container.Controls.Add(this);
        }

        public virtual VProConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        /// <summary>Called when backup jobs or recovery points changed.</summary>
        public virtual void JobsChanged()
        {
        }

        /// <summary>Called when the drives or their status settings changed.</summary>
        public virtual void VolumesChanged()
        {
        }

        /// <summary>Checks the engine can still be reached; the user is told when it cannot.</summary>
        protected bool ValidateConnection()
        {
            if (m_Connection == null)
                return false;
            Cursor = Cursors.WaitCursor;
            m_Connection.ValidateConnection();
            Cursor = Cursors.Default;
            return UIMainUtils.CheckControlAccess(m_Connection, ParentForm);
        }
    }

    /// <summary>A page holding one home page pane above another, each filling its share.</summary>
    public class PanePage : PageBase
    {
        private readonly HomePagePane[] m_Panes;

        protected PanePage(Control container, VProConnection vProConn, string title, params HomePagePane[] panes)
            : base(container, vProConn)
        {
            Text = title;
            m_Panes = panes;
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(5);
            table.BackColor = Color.FromArgb(191, 191, 191);
            table.RowCount = panes.Length;
            foreach (HomePagePane pane in panes)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / panes.Length));
                pane.Dock = DockStyle.Fill;
                pane.Margin = new Padding(5);
                table.Controls.Add(pane);
            }
            Controls.Add(table);
        }
    }

    /// <summary>The task links: backup, recovery and conversion.</summary>
    public class PageTasks : PanePage
    {
        private readonly PaneTasks m_PaneTasks;

        public PageTasks(Control container, VProConnection vProConn)
            : this(container, vProConn, new PaneTasks())
        {
        }

        private PageTasks(Control container, VProConnection vProConn, PaneTasks pane)
            : base(container, vProConn, Strings.TILE_TASKS, pane)
        {
            m_PaneTasks = pane;
        }

        public override VProConnection Connection
        {
            set
            {
                base.Connection = value;
                m_PaneTasks.Connection = value;
            }
        }
    }

    /// <summary>The tool links over the list of product options.</summary>
    public class PageTools : PanePage
    {
        private readonly PaneTools m_PaneTools;

        public PageTools(Control container, VProConnection vProConn)
            : this(container, vProConn, new PaneTools())
        {
        }

        private PageTools(Control container, VProConnection vProConn, PaneTools pane)
            : base(container, vProConn, Strings.TITLE_PAGETOOLS, pane, new PaneOptions())
        {
            m_PaneTools = pane;
        }

        public override VProConnection Connection
        {
            set
            {
                base.Connection = value;
                m_PaneTools.Connection = value;
            }
        }
    }
}
