/*
 * Provides the shared base for pages hosted either in a random-access dialog or in a classic
 * wizard, holding settings a host can read: header text, visibility and enabled flags, list title
 * and group, indexes, a dirty flag, and wizard button flags. Each property is a direct get/set
 * over a protected field, so derived pages can also change the fields directly, as
 * RandomAccessDialogPage does. A static constructor passes the two header text property names to
 * ControlLocalizer.AddLocalizablePropertyName once per type. The lifecycle methods are virtual
 * hooks that do nothing or return true, so a page overrides only the steps it needs.
 */
using System;

namespace Alvovio.UI.Forms
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Alvovio.UI.Controls;
    using Alvovio.UI.Wizards;
    using Alvovio.UI.Sources;
    using Alvovio.UI.Themes;
    using Alvovio.UI.Localization;
    using Alvovio.UI.Helpers;

    public class RandomAccessOrWizardBasePage : PelvetroUserControl
    {
        /// <summary>
        /// Runs once, before the first instance or static member of this type is used, so the two
        /// names are added once no matter how many pages are created. The names are plain strings
        /// and must match HeaderTitle and HeaderDescription exactly; renaming either property
        /// without updating them leaves a string naming a property this type no longer has.
        /// </summary>
        static RandomAccessOrWizardBasePage()
        {
            ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage),
                                                        "HeaderTitle");
            ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage),
                                                        "HeaderDescription");
        }
        /// <summary>
        /// Releases the designer components container when disposing managed resources. The null
        /// check matters because InitializeComponent never creates the container, so it stays null
        /// unless other code assigns it.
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

        private System.ComponentModel.IContainer components;

        #region Fields and Properties

        /// <summary>
        /// Header strings start empty rather than null, so reading HeaderTitle or HeaderDescription
        /// before anything sets them yields an empty string.
        /// </summary>
        protected string headerTitle = "";
        protected string headerDescription = "";
        protected bool showHeader = true;
        protected bool showPage = true;
        /// <summary>
        /// Both indexes start at -1 until a host assigns them through the internal PageIndex and
        /// ListViewIndex setters. Since -1 is never a position in a zero-based collection, that
        /// value shows that no position has been set.
        /// </summary>
        protected int pageIndex = -1;
        protected int listViewIndex = -1;
        protected bool enablePage = true;
        protected string pageTitle = "";
        protected string pageGroup = "";
        protected bool isDirty = false;
        /// <summary>
        /// Null until a host sets DlgParent; nothing in this class assigns it, so code that reads
        /// it must allow for null.
        /// </summary>
        protected RandomAccessDialog dialogParent = null;
        protected bool validateOnPageExit = true;

        /* ClassicWizard properties */
        protected bool enableButtonBack = true;
        /// <summary>
        /// Wizard button defaults: Back, Next, Next-enabled and Cancel start true and Finish starts
        /// false, so a plain wizard page shows Back, Next and Cancel. Derived classes such as
        /// RandomAccessDialogPage overwrite these in their constructors.
        /// </summary>
        protected bool showButtonNext = true;
        protected bool showButtonFinish = false;
        protected bool showButtonCancel = true;
        protected bool enableButtonNext = true;
        protected ClassicWizard wizardParent = null;

        [Category("Dialog Page: Base Page"),
        Description("Whether to show the header when this page is active.")]
        public virtual bool ShowHeader
        {
            get
            {
                return this.showHeader;
            }
            set
            {
                this.showHeader = value;
            }
        }

        [Category("Dialog Page: Base Page"),
        Description("Whether to show this page or skip it.")]
        public virtual bool ShowPage
        {
            get
            {
                return this.showPage;
            }
            set
            {
                this.showPage = value;
            }
        }

        [Category("Dialog Page: Base Page"),
        Description("If the header is visible, this text is displayed in the header as a page title.")]
        public virtual string HeaderTitle
        {
            get { return this.headerTitle; }
            set { this.headerTitle = value; }
        }

        [Category("Dialog Page: Base Page"),
        Description("If the header is visible, this text is displayed in the header.")]
        public virtual string HeaderDescription
        {
            get { return this.headerDescription; }
            set { this.headerDescription = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Whether to enable this page for user input.")]
        public virtual bool PageEnabled
        {
            get
            {
                return enablePage;
            }
            set
            {
                enablePage = value;
            }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("This title is displayed in the page list at the left of the dialog.")]
        public virtual string PageTitle
        {
            get { return this.pageTitle; }
            set { this.pageTitle = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage.")]
        public RandomAccessDialog DlgParent
        {
            get { return this.dialogParent; }
            set { this.dialogParent = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can renumber the page. The setter stores the
        /// value unchecked, so a negative or out-of-range index is kept as given.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog"),
        Description("Index of this page in the dialog's page collection.  Intended for internal use only.")]
        internal int PageIndex
        {
            get
            {
                return this.pageIndex;
            }
            set
            {
                this.pageIndex = value;
            }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Index of this page in the dialog's listview.  Intended for internal use only.")]
        internal int ListViewIndex
        {
            get
            {
                return this.listViewIndex;
            }
            set
            {
                this.listViewIndex = value;
            }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog.")]
        public string PageGroup
        {
            get
            {
                return this.pageGroup;
            }
            set
            {
                this.pageGroup = value;
            }
        }

        /// <summary>
        /// Defaults to true; this class only stores the flag and never reads it itself.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog"),
        Description("Determines whether to call the page's Validate method before advancing to another dialog page.")]
        public virtual bool ValidateOnPageExit
        {
            get
            {
                return this.validateOnPageExit;
            }
            set
            {
                this.validateOnPageExit = value;
            }
        }

        /// <summary>
        /// Starts false, and this class only stores the flag; nothing here sets it when child
        /// controls change.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog"),
        Description("Flag indicating whether the page contents have been modified.")]
        public bool Dirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                this.isDirty = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Back button when this page is active.")]
        public virtual bool EnableButtonBack
        {
            get
            {
                return this.enableButtonBack;
            }
            set
            {
                this.enableButtonBack = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Next button when this page is active.")]
        public virtual bool ShowButtonNext
        {
            get
            {
                return this.showButtonNext;
            }
            set
            {
                this.showButtonNext = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Next button when this page is active.")]
        public virtual bool EnableButtonNext
        {
            get
            {
                return this.enableButtonNext;
            }
            set
            {
                this.enableButtonNext = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to the Finish button when this page is active.")]
        public virtual bool ShowButtonFinish
        {
            get
            {
                return this.showButtonFinish;
            }
            set
            {
                this.showButtonFinish = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Cancel button when this page is active.")]
        public virtual bool ShowButtonCancel
        {
            get
            {
                return this.showButtonCancel;
            }
            set
            {
                this.showButtonCancel = value;
            }
        }

        /// <summary>
        /// Not virtual, unlike the button properties. A derived class that declares its own
        /// WizParent hides this one, so calls through a base-typed reference reach this version.
        /// </summary>
        [Category("Dialog Page: Classic Wizard"),
        Description("ClassicWizard which contains this ClassicWizardPage")]
        public ClassicWizard WizParent
        {
            get { return this.wizardParent; }
            set { this.wizardParent = value; }
        }
        #endregion

        #region Constructor/Initializer
        /// <summary>
        /// Designer setup runs first and sets BackColor to White. The themed colour and magnified
        /// data font are applied afterwards so they replace the designer values.
        /// </summary>
        public RandomAccessOrWizardBasePage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.BackColor = Enterprise.RandomAccessDialogPage.BackColor;
            this.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RandomAccessOrWizardBasePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "RandomAccessOrWizardBasePage";
            this.ResumeLayout(false);

        }
        #endregion
        #region Validation Methods

        public virtual void Activate()
        {
            // empty; used for derived classes to implement behaviors
            // when a page gets activated
        }
        /// <summary>
        /// Apply, ValidatePage and the wizard hooks below all return true by default, so a page
        /// that overrides none of them reports success for every step.
        /// </summary>
        public virtual bool Apply()
        {
            return true;
        }
        public virtual bool ValidatePage()
        {
            return true;
        }
        /* ClassicWizard Events */
        public virtual bool Cancel()
        {
            return true;
        }
        /// <summary>
        /// RandomAccessDialogPage does not override Back, Next or Finish, so on those pages they
        /// keep returning true.
        /// </summary>
        public virtual bool Back()
        {
            return true;
        }
        public virtual bool Next()
        {
            return true;
        }
        public virtual bool Finish()
        {
            return true;
        }
        #endregion
    }
}
