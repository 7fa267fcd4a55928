/*
 * Defines a dialog-page variant of the shared page base that turns off every wizard button and
 * clears the wizard parent, so it presents itself only as a random-access dialog page.
 * Construction runs in this order: the base constructor, then this class's designer setup, then
 * its own resets of button flags, colour and font. The wizard properties are re-exposed but hidden
 * from the designer grid. The page lifecycle methods keep the base's return-true behaviour.
 */
namespace Alvovio.UI.Forms
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Alvovio.UI.Controls;
    using Alvovio.UI.Wizards;
    using Alvovio.UI.Sources;
    using Alvovio.UI.Themes;
	
    public class RandomAccessDialogPage : RandomAccessOrWizardBasePage
    {
        public RandomAccessDialogPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
			// Clears all five wizard button flags and the wizard parent after designer setup. This
			// overrides the base defaults, where Back, Next, Next-enabled and Cancel start true.
			enableButtonBack = false; 
			showButtonNext = false; 
			showButtonFinish = false; 
			showButtonCancel = false; 
			enableButtonNext = false; 
			wizardParent = null; 

            // Set again because InitializeComponent has just replaced the colour with
            // SystemColors.Window; without this line the page would keep that system colour
            // instead of the themed one.
            this.BackColor = Enterprise.RandomAccessDialogPage.BackColor; 
            this.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

		}
		#region BW COMPATIBILITY WRAPPERS - do not use from .NET
		/// <summary>
		/// Browsable(false) keeps these overrides out of the Properties window, while every read
		/// and write still goes to the base fields.
		/// </summary>
		[Category("Dialog Page: Classic Wizard"),
		Description("Whether to enable the Back button when this page is active."),
		Browsable(false)]
		public override bool EnableButtonBack
		{
			get
			{
				return base.EnableButtonBack;
			}
			set
			{
				base.EnableButtonBack = value;
			}
		}
		[Category("Dialog Page: Classic Wizard"),
		Description("Whether to show the Next button when this page is active."),
		Browsable(false)]
		public override bool ShowButtonNext
		{
			get
			{
				return base.ShowButtonNext;
			}
			set
			{
				base.ShowButtonNext = value;
			}
		}
		[Category("Dialog Page: Classic Wizard"),
		Description("Whether to enable the Next button when this page is active."),
		Browsable(false)]
		public override bool EnableButtonNext
		{
			get
			{
				return base.EnableButtonNext;
			}
			set
			{
				base.EnableButtonNext = value;
			}
		}
		[Category("Dialog Page: Classic Wizard"),
		Description("Whether to the Finish button when this page is active."),
		Browsable(false)]
		public override bool ShowButtonFinish
		{
			get
			{
				return base.ShowButtonFinish;
			}
			set
			{
				base.ShowButtonFinish = value;
			}
		}
		[Category("Dialog Page: Classic Wizard"),
		Description("Whether to show the Cancel button when this page is active."),
		Browsable(false)]
		public override bool ShowButtonCancel
		{
			get
			{
				return base.ShowButtonCancel;
			}
			set
			{
				base.ShowButtonCancel = value;
			}
		}
		/// <summary>
		/// The base WizParent is not virtual, so this member hides it rather than overriding it;
		/// both routes still reach the same wizardParent field.
		/// </summary>
		[Category("Dialog Page: Classic Wizard"),
		Description("ClassicWizard which contains this ClassicWizardPage"),
		Browsable(false)]
		public ClassicWizard WizParent
		{
			get { return base.WizParent; }
			set { base.WizParent = value; }
		}
		#endregion BW COMPATIBILITY WRAPPERS - do not use from .NET
        public override void Activate()
        {
        }

        public override bool Apply()
        {
            return true;
        }

        public override bool ValidatePage()
        {
            return true;
        }

        public override bool Cancel()
        {
            return true;
        }

        #region Component Designer generated code
		private System.ComponentModel.IContainer components; 
        /// <summary>
        /// Disposes this class's own components container, which is separate from the base class's,
        /// then lets the base release its own.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RandomAccessDialogPage
			// 
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "RandomAccessDialogPage";
			this.Size = new System.Drawing.Size(294, 258);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
