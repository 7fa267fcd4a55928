/*
 * Shows one page at a time under a fixed-height strip of buttons, one button per page. The Pages
 * collection drives everything: Add and Remove change it, and then Refresh rebuilds the strip,
 * naming each button with its zero-based position. A click reads that position back and raises
 * BeforeSwitchPages so a handler can cancel or redirect the switch. ActivatePage then swaps the
 * visible page, checks the matching button and raises AfterSwitchPages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alvovio.GIR.UIControl {
    [Designer(typeof(ButtonTab.ButtonTabDesigner))]
    public class ButtonTab : UserControl {

        private const int MAX_PAGES = 100;

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        [DefaultValue(DockStyle.Fill)]
        [Description("Gets or sets which edge of the parent container a control is docked to.")]
        [Category("Layout")]
        public new DockStyle Dock
        {
            get
            {
                return base.Dock;
            }

            set
            {
            base.Dock = value;
            }

        }

        private IContainer components;

        public class AfterSwitchPagesEventArgs : EventArgs {

            private int oldIndex;

            protected int newIndex;

            internal AfterSwitchPagesEventArgs(int oldIndex, int newIndex) {
                this.oldIndex = oldIndex;
                this.newIndex = newIndex;
            }

            public int OldIndex {
                get { return oldIndex; }
            }

            public int NewIndex {
                get { return newIndex; }
            }
        }

        /// <summary>
        /// Given to BeforeSwitchPages handlers before any page changes. Setting Cancel stops the
        /// switch, and setting NewIndex redirects it, because OnBeforeSwitchPages activates
        /// whatever index is left here.
        /// </summary>
        public class BeforeSwitchPagesEventArgs : AfterSwitchPagesEventArgs {

            private bool cancel;

            internal BeforeSwitchPagesEventArgs(int oldIndex, int newIndex) : base(oldIndex, newIndex) {
            }

            public bool Cancel {
                get { return cancel; }
                set { cancel = value; }
            }

            public new int NewIndex {
                get { return newIndex; }

                set { newIndex = value; }
            }
        }

        /// <summary>
        /// A parent-control designer lets child controls be dropped onto the tab at design time,
        /// and the grid is switched off so it is not drawn over the pages.
        /// </summary>
        internal class ButtonTabDesigner : System.Windows.Forms.Design.ParentControlDesigner {
            protected override bool DrawGrid {
                get {
                    return false;
                }
            }
        }

        private FlowLayoutPanel flowLayoutPanel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The strip is docked to the top with equal minimum and maximum heights of 30, so only its
        /// width can change; ActivatePage later stretches it to the control's width.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.HighlanderNavigationBar;
            this.flowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.flowLayoutPanel.MaximumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanel.MinimumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flowLayoutPanel.Size = new System.Drawing.Size(572, 30);
            this.flowLayoutPanel.TabIndex = 8;
            // 
            // ButtonTab
            // 
            this.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "ButtonTab";
            this.Size = new System.Drawing.Size(572, 429);
            this.ResumeLayout(false);
            
        }

        public ButtonTab()
        {
            this.InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pages = new ButtonTabPageCollection(this);
        }

        private ButtonTabPage selectedPage;
        private ButtonTabPageCollection pages;

        [DefaultValue((Image)null)]
        [Description("Gets or sets the image displayed in the background of the tab bar")]
        [Category("BackgroundImage")]
        public Image TabBarBackgroundImage
        {
            get
            {
                return tabBarBackgroundImage;
            }
            set
            {
                if (tabBarBackgroundImage != value)
                {
                    tabBarBackgroundImage = value;
                    this.Invalidate();
                }
            }
        }

        [Description("Gets the collection of properties view pages in this button tab control.")]
        [Category("ButtonTab")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonTabPageCollection Pages {
            get {
                return this.pages;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ButtonTabPage SelectedPage {
            set {
                this.ActivatePage(value);
            }
            get {
                return this.selectedPage;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex {
            get {
                // Delegates to the collection's IndexOf for the current page, so it relies on
                // selectedPage being kept in step with Pages.
                return this.pages.IndexOf(this.selectedPage);
            }

            set {
                // With no pages, any value is accepted and nothing changes, since ActivatePage
                // returns at once for an index outside the collection.
                if (this.pages.Count == 0) {
                    this.ActivatePage(-1);
                }
                else if (value < -1 || value >= this.pages.Count) {
                    // The range admits -1, but ActivatePage ignores it, so -1 leaves the selection
                    // as it is; with three pages, 3 throws while 0 to 2 switch pages.
                    throw new System.ArgumentOutOfRangeException("SelectedIndex", value, "The page index must be between 0 and " + System.Convert.ToString(this.pages.Count - 1));
                }
                else {
                    this.ActivatePage(value);
                }
            }
        }
        private void ActivatePage(int index) {
            if (index < 0 || index >= this.pages.Count) {
                return;
            }

            ButtonTabPage page = this.pages[index];
            ActivatePage(page);
        }

        private void ActivatePage(ButtonTabPage page)
        {
            if (this.pages.Contains(page))
            {
                if (this.selectedPage != null)
                {
                    this.selectedPage.Visible = false;
                }
                // The old index must be read before selectedPage is replaced, because
                // SelectedIndex is computed from that field.
                int oldIndex = this.SelectedIndex;
                this.selectedPage = page;
                if (this.selectedPage != null)
                {
                    this.selectedPage.Parent = this;
                    if (!this.Contains(this.selectedPage))
                    {
                        this.Container.Add(this.selectedPage);
                    }

                    // Buttons are matched to the page by Title rather than by position, so every
                    // button whose title equals the new page's title is checked and all others are
                    // cleared.
                    foreach (Control control in flowLayoutPanel.Controls)
                    {
                        CustomButton customButton = control as CustomButton;
                        if (customButton != null)
                        {
                            customButton.Checked = (customButton.Title == selectedPage.Title);
                        }
                    }

                    this.selectedPage.Visible = true;
                    this.selectedPage.BringToFront();
                    this.flowLayoutPanel.SetBounds(0, 0, this.Width, this.flowLayoutPanel.Height);

                }
                if (selectedPage != null)
                {
                    selectedPage.Invalidate();
                }
                else {
                    Invalidate();
                }
                // Only the after-switch event is raised here; the before-switch event comes from
                // the button click path, so setting SelectedPage or SelectedIndex from code cannot
                // be cancelled.
                AfterSwitchPagesEventArgs e = new AfterSwitchPagesEventArgs(oldIndex, SelectedIndex);
                OnAfterSwitchPages(e);
            }
        }

        /// <summary>
        /// Picks the focusable child with the lowest TabIndex. On ties the first one found wins
        /// because the comparison is strict, and if no child can take focus the container itself is
        /// focused.
        /// </summary>
        private void FocusFirstTabIndex(Control container)
        {
            Control firstControl = null;
            foreach (Control c in container.Controls)
            {
                if (c.CanFocus)
                {
                    if (firstControl == null || c.TabIndex < firstControl.TabIndex)
                    {
                        firstControl = c;
                    }
                }
            }

            if (firstControl != null)
            {
                firstControl.Focus();
            }
            else
            {
                container.Focus();
            }
        }

        [Description("Occurs before the properties view pages are switched, giving the user a chance to validate.")]
        [Category("ButtonTab")]
        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;

        /// <summary>
        /// Handlers run first; if none of them sets Cancel, the index they leave in NewIndex is
        /// activated, which may differ from the button that was clicked.
        /// </summary>
        protected virtual void OnBeforeSwitchPages(BeforeSwitchPagesEventArgs e) {

            if (BeforeSwitchPages != null) {
                BeforeSwitchPages(this, e);
            }

            if (e.Cancel) return;

            // ActivatePage raises AfterSwitchPages itself.
            this.ActivatePage(e.NewIndex);
        }

        [Category("ButtonTab")]
        [Description("Occurs after the properties view pages are switched, giving the user a chance to setup the new page.")]
        public event AfterSwitchPagesEventHandler AfterSwitchPages;

        protected virtual void OnAfterSwitchPages(AfterSwitchPagesEventArgs e) {
            if (AfterSwitchPages != null) {
                AfterSwitchPages(this, e);
            }
        }

        /// <summary>
        /// The strip image is set again at load, and then the first page is shown if any exist. The
        /// Refresh called here is this class's own method, which rebuilds the buttons rather than
        /// only repainting.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.flowLayoutPanel.BackgroundImage = Alvovio.GIR.UIControl.Properties.Resources.HighlanderNavigationBar;
            if (pages.Count > 0) {
                this.ActivatePage(0);
            }

            Refresh();
        }

        private Image tabBarBackgroundImage;

        /// <summary>
        /// Refresh stores each button's zero-based position in its Name, so parsing the Name gives
        /// the page index to switch to. Any exception during the switch, including one thrown by a
        /// handler, is shown in an error box instead of escaping the click.
        /// </summary>
        private void OnButtonBarClick(object sender, EventArgs e)
        {
            try
            {
                CustomButton customButton = sender as CustomButton;
                if (customButton != null)
                {
                    OnBeforeSwitchPages(new BeforeSwitchPagesEventArgs(this.SelectedIndex, Int32.Parse(customButton.Name)));
                }
            }
            catch(Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Takes the page out of both the collection and the child controls, then rebuilds the
        /// buttons so the remaining buttons are renumbered from zero.
        /// </summary>
        public void Remove(ButtonTabPage buttonTabPage)
        {
            this.Pages.Remove(buttonTabPage);
            this.Controls.Remove(buttonTabPage);
            this.Refresh();
        }

        public void Add(ButtonTabPage buttonTabPage)
        {
            this.Pages.Add(buttonTabPage);
            this.Controls.Add(buttonTabPage);
            this.Refresh();
        }
        /// <summary>
        /// All page controls are taken out and put back around the insertion point. For pages A, B,
        /// C with index 1 and new page X, A is re-added, X is inserted to give A, X, B, C, and then
        /// B and C are re-added.
        /// </summary>
        public void Add(int index, ButtonTabPage buttonTabPage)
        {
            for (int i = 0; i < this.Pages.Count; i++)
            {
                this.Controls.Remove(this.Pages[i]);
            }

            for (int i = 0; i < index; i++)
            {
                this.Controls.Add(this.Pages[i]);
            }

            this.Pages.Insert(index, buttonTabPage);

            for (int i = index + 1; i < this.Pages.Count; i++)
            {
                this.Controls.Add(this.Pages[i]);
            }

            this.Refresh();
        }

        /// <summary>
        /// Click handlers are detached from the old buttons before the strip is cleared, so
        /// discarded buttons no longer call OnButtonBarClick; only controls whose type is exactly
        /// CustomButton are detached.
        /// </summary>
        public void Refresh()
        {
            foreach (Control ctrl in this.flowLayoutPanel.Controls)
            {
                if (ctrl.GetType().Equals(typeof(CustomButton)))
                {
                    ctrl.Click -= new EventHandler(this.OnButtonBarClick);
                }
            }

            this.flowLayoutPanel.Controls.Clear();
            int buttonIndex = 0;
            foreach (ButtonTabPage page in this.pages)
            {
                CustomButton customButton = new CustomButton();
                customButton.Title = page.Title;
                customButton.Name = buttonIndex.ToString();
                buttonIndex++;
                customButton.Click += new EventHandler(this.OnButtonBarClick);
                this.flowLayoutPanel.Controls.Add(customButton);
            }
            // The first button is checked whatever page is selected; ActivatePage sets the checks
            // again by title when a page is shown.
            if (this.flowLayoutPanel.Controls.Count > 0)
            {
                CustomButton customButton = this.flowLayoutPanel.Controls[0] as CustomButton;
                customButton.Checked = true;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        /// <summary>
        /// A control that is not a page is moved into the selected page, since adding it to another
        /// control's collection reparents it. With no page selected it stays here. For every
        /// non-page the base handler is skipped, so ControlAdded is not raised.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (!(e.Control is ButtonTabPage))
            {
                if (this.selectedPage != null)
                {
                    this.selectedPage.Controls.Add(e.Control);
                }
            }
            else
            {
                base.OnControlAdded(e);

            }

        }
    }
}
