/*
 * A user control made of a header strip docked at the top and a content panel that fills the rest.
 * The header holds a left edge image panel, a right edge image panel and a drop-down button docked
 * to the right. The caption is not a child label: HeaderText is stored and then painted onto the
 * header by OnHeaderPanelPaint, at an offset scaled by Enterprise.AccessibleScale. The constructor
 * builds the child controls first and only then adjusts the header height and high-contrast
 * visibility. Resizing the content panel repaints the whole control.
 */
namespace Alvovio.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Windows.Forms;
    using Alvovio.UI.Themes;

    public class HomePagePane : System.Windows.Forms.UserControl
    {   
        // Required designer variable
        private System.ComponentModel.IContainer components;

        #region Data
        /// <summary>
        /// Caption painted by OnHeaderPanelPaint; it stays null until HeaderText is set.
        /// </summary>
        private string headerText;
        public System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel pnlHeaderRight;
        public System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel pnlHeaderLeft;

        private PelvetroDropDownButton pelvetroDropDownBtn;
        #endregion


        #region Construction and Destruction
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pelvetroDropDownBtn = new Alvovio.UI.Controls.PelvetroDropDownButton();
            this.pnlHeaderLeft = new System.Windows.Forms.Panel();
            this.pnlHeaderRight = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 22);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(250, 228);
            this.ContentPanel.TabIndex = 1;
            this.ContentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnContentPanelPaint);
            this.ContentPanel.Resize += new System.EventHandler(this.OnContentPanelResize);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(191)), ((System.Byte)(191)));
            this.panelHeader.BackgroundImage = global::Alvovio.UI.Properties.Resources.home_headerTile;
            this.panelHeader.Controls.Add(this.pelvetroDropDownBtn);
            this.panelHeader.Controls.Add(this.pnlHeaderLeft);
            this.panelHeader.Controls.Add(this.pnlHeaderRight);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panelHeader.Size = new System.Drawing.Size(250, 22);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPanelPaint);
            // 
            // pelvetroDropDownBtn
            // 
            this.pelvetroDropDownBtn.ArrowAccent = true;
            this.pelvetroDropDownBtn.ArrowDirection = Alvovio.UI.Controls.PelvetroDropDownButton.Direction.South;
            this.pelvetroDropDownBtn.BackColor = System.Drawing.Color.Transparent;
            this.pelvetroDropDownBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pelvetroDropDownBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pelvetroDropDownBtn.Location = new System.Drawing.Point(226, 0);
            this.pelvetroDropDownBtn.MouseOverColor = System.Drawing.Color.LightSteelBlue;
            this.pelvetroDropDownBtn.Name = "pelvetroDropDownBtn";
            this.pelvetroDropDownBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pelvetroDropDownBtn.Size = new System.Drawing.Size(14, 22);
            this.pelvetroDropDownBtn.TabIndex = 4;
            this.pelvetroDropDownBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHeaderLeft
            // 
            this.pnlHeaderLeft.BackgroundImage = global::Alvovio.UI.Properties.Resources.home_headerL;
            this.pnlHeaderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Size = new System.Drawing.Size(10, 22);
            this.pnlHeaderLeft.TabIndex = 3;
            // 
            // pnlHeaderRight
            // 
            this.pnlHeaderRight.BackgroundImage = global::Alvovio.UI.Properties.Resources.home_headerR;
            this.pnlHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHeaderRight.Location = new System.Drawing.Point(240, 0);
            this.pnlHeaderRight.Name = "pnlHeaderRight";
            this.pnlHeaderRight.Size = new System.Drawing.Size(10, 22);
            this.pnlHeaderRight.TabIndex = 1;
            this.pnlHeaderRight.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanelButtonPadding);
            // 
            // HomePagePane
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.panelHeader);
            this.Name = "HomePagePane";
            this.Size = new System.Drawing.Size(250, 250);
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public HomePagePane()
        {
            InitializeComponent();

            // Replaces the designer's 22-pixel height with the value from Enterprise.HomePage;
            // this must follow InitializeComponent, because panelHeader does not exist before it.
            this.panelHeader.Height = Enterprise.HomePage.ContentPaneHeaderHeight;
            // Only the right edge panel is hidden; the header tile, the left edge and the
            // drop-down button stay visible.
            if (System.Windows.Forms.SystemInformation.HighContrast)
            {
                // Don't make any custom modifications to support high-contrast mode.
                // See SharedAccessibility component for details.

                this.pnlHeaderRight.Visible = false;
            }
        }

        #region Properties
        /// <summary>
        /// Description/Caption for the content panel
        /// </summary>
        [
        Category("HomePagePane"),
        Description("This text is displayed in the content pane header.")
        ] public virtual string HeaderText
        {
            get { return headerText; }

            set
            {
                // Outside design mode the new text shows up only at the header's next paint.
                headerText = value;

                // Repaint in design mode since we don't get a repaint event.
                if (this.DesignMode)
                {
                    this.panelHeader.Refresh();
                }
            }
        }

        public System.Windows.Forms.Panel PanelHeader
        {
            get { return panelHeader; }
        }

        /// <summary>
        /// Gives callers access to the header's drop-down button.
        /// </summary>
        public PelvetroDropDownButton pelvetroDropDownButton
        {
            get { return this.pelvetroDropDownBtn; }
        }
        #endregion

        #region Event Handlers

        private void OnHeaderPanelPaint(object sender, PaintEventArgs e)
        {
            if (e != null)
            {
                // Packege up distinct graphics objects that we want to
                // take advantage of GDI+ scope and automatic cleanup.
                Graphics g = e.Graphics;
                Font headerTextFont = Enterprise.HomePage.HeaderTextFont;
                SolidBrush headerTextBrush =
                    new SolidBrush(Enterprise.HomePage.HeaderTextColor);

                try
                {
                    // The offset grows with Enterprise.AccessibleScale; for example, a scale of
                    // 1.5 gives x = 21, and y = 4 because the int cast truncates 4.5.
                    int x = (int)(14 * Enterprise.AccessibleScale);
                    int y = (int)(3 * Enterprise.AccessibleScale); 
                      
                    g.DrawString(
                        headerText, headerTextFont, headerTextBrush, x, y);
                }
                finally
                {
                    // A brush is created on every paint, so it is disposed here even if DrawString
                    // throws; the font belongs to Enterprise.HomePage and is not disposed.
                    headerTextBrush.Dispose();
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        #endregion

        #region User Functions
        private void OnPaintPanelButtonPadding(object sender, PaintEventArgs e)
        {
        }
        private void OnContentPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
  
        }

        private void OnContentPanelResize(object sender, System.EventArgs e)
        {
            // This refreshes the whole control rather than only the content panel, so the header
            // caption is invalidated and repainted along with it.
            this.Refresh();
        }

        /// <summary>
        /// Update the contents of the home page to what they should be now
        /// </summary>
        public virtual void UpdateValues()
        {
        }

        #endregion
    }
}
