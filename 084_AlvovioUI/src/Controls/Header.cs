#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Themes;

#endregion

namespace Alvovio.UI.Controls
{
    /// <summary>
    ///   DESCRIPTION:
    ///   This class provides the functionality of the header
    /// </summary>
    public class Header : UserControl
    {
        private Label HeaderTitleLabel;

        private IContainer components;

        /// <summary>
        ///   The constructor for the Header object.  It will
        ///   create the view, set the Height and Dock, and set the title label.
        /// </summary>
        public Header() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set the height and dock style
            Height = Enterprise.ItemDetailsDialog.HeaderHeight;
            Dock = DockStyle.Top;

            // Set the title label
            HeaderTitleLabel.Text = Resources.StringTable.GetString("LABEL_NAME_OF_ITEM");
        }

        /// <summary>
        ///   Property that represents a header title
        /// </summary>
        [Category("Appearance"),
         Description("Text that is placed in the Title Bar and in the Header."),
        ]
        public string HeaderTitle
        {
            get { return HeaderTitleLabel.Text; }
            // Overwrites the localized title set in the constructor.
            set { HeaderTitleLabel.Text = value; }
        }

        /// <summary>
        ///   DoHeader_Paint sets the header background and draws the separator line.
        /// </summary>
        private void DoHeader_Paint(object sender, PaintEventArgs e)
        {
            // Theme colours are applied only when the theme uses system colours; otherwise the
            // background stays the white set in InitializeComponent. An empty clip rectangle skips
            // the work.
            if (!(e.ClipRectangle.IsEmpty) && (Enterprise.UseSystemColors))
            {
                BackColor = Enterprise.ItemDetailsDialog.HeaderBackgroundColor;
                Brush b = new SolidBrush(Enterprise.ItemDetailsDialog.HeaderSeparatorColor);
                try
                {
                    // One-pixel line on the last visible row, e.g. Height 26 gives y = 25.
                    Rectangle r = new Rectangle(0, Height - 1, Width, 1);
                    e.Graphics.FillRectangle(b, r);
                }
                finally
                {
                    // Disposed in finally so each paint releases its brush even if FillRectangle
                    // throws.
                    b.Dispose();
                }
            }
        }

        private void DoHeaderTitle_Layout(object sender, LayoutEventArgs e)
        {
            // The theme font is set before centring so the AutoSize label's height matches that
            // font.
            HeaderTitleLabel.Font = Enterprise.ItemDetailsDialog.HeaderTitleFont;
            // Keeps X and centres vertically, rounding down: (26 - 16) / 2 = 5.
            HeaderTitleLabel.Location
                = new Point(HeaderTitleLabel.Location.X, (Height - HeaderTitleLabel.Height)/2);
        }

        #region Designer Generated Code

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///   NOTE: The following procedure is required by the Designer
        ///   It can be modified using the Visual Forms Designer.  
        ///   Do not modify it using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HeaderTitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // HeaderTitleLabel
            // 
            this.HeaderTitleLabel.AutoSize = true;
            this.HeaderTitleLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderTitleLabel.Location = new System.Drawing.Point(4, 5);
            this.HeaderTitleLabel.Name = "HeaderTitleLabel";
            this.HeaderTitleLabel.Size = new System.Drawing.Size(96, 16);
            this.HeaderTitleLabel.TabIndex = 0;
            this.HeaderTitleLabel.Text = "<Name of Item>";
            this.HeaderTitleLabel.Layout += new System.Windows.Forms.LayoutEventHandler(this.DoHeaderTitle_Layout);
            // 
            // Header
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.HeaderTitleLabel);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(150, 26);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DoHeader_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
