/*
 * Builds a fixed-size dialog base on BaseDialog with OK and Cancel buttons placed in
 * BaseButtonBar. The chrome properties are shadowed so that their setters always write one fixed
 * value, whatever is assigned. Load, OK and Cancel each reach a virtual hook through a private
 * handler that catches exceptions and shows them with ErrBox. On load, HighContrast runs before
 * OnLoad, and only when the system is in high-contrast mode. LocalizeText forwards to the Localize
 * hook.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using System.ComponentModel;
using Alvovio.UI.Controls;

namespace Alvovio.GIR.UIControl
{
    [Designer(typeof(ContentAreaDesigner))]
    public class BaseDialogView : BaseDialog
    {
        #region Constructor
        public BaseDialogView()
        {
            InitializeComponent();
            // This runs after InitializeComponent and applies the fixed chrome again. Because the
            // setters ignore their value, the arguments passed in SetDefaultBehavior make no
            // difference.
            SetDefaultBehavior();
        }
        #endregion

        #region Public Properties
        [Browsable(false)]
        public new bool ShowIcon
        {
            get { return base.ShowIcon; }
            // The value is ignored: assigning true still stores false. The Browsable(false)
            // attribute hides the property from the designer's property grid, and the same holds
            // for the four properties below.
            set { base.ShowIcon = false; }
        }

        [Browsable(false)]
        public new bool MaximizeBox
        {
            get { return base.MaximizeBox; }
            set { base.MaximizeBox = false; }
        }

        [Browsable(false)]
        public new bool MinimizeBox
        {
            get { return base.MinimizeBox; }
            set { base.MinimizeBox = false; }
        }

        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return base.FormBorderStyle; }
            // Any assigned style becomes FixedSingle, so the dialog can't be resized by its
            // border.
            set { base.FormBorderStyle = FormBorderStyle.FixedSingle; }
        }

        [Browsable(false)]
        public new Icon Icon
        {
            get { return base.Icon; }
            set { base.Icon = null; }
        }

        #endregion

        #region Private Methods

        private void SetDefaultBehavior()
        {
            ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = null;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Adjusts the path.To make it more user friendly.Removes the share name.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        protected string AdjustPath(string path)
        {
            // The string is cut after the first backslash, so "share\dir\file" becomes "dir\file".
            // With no backslash, IndexOf returns -1 and the whole string comes back. A null path
            // throws.
            return path.Substring(path.IndexOf('\\') + 1);
        }

        public override void LocalizeText()
        {
            Localize();
        }

        /// <summary>
        /// Override to provide implementation.
        /// </summary>
        protected virtual void Localize()
        {

        }

        private void SetHighContrastMode()
        {
            if (SystemInformation.HighContrast)
                HighContrast();
        }

        protected virtual void HighContrast()
        {
        }

        #endregion

        #region Events
        /// <summary>
        /// This is a separate overload, not Form.OnLoad(EventArgs). It is called from
        /// OnBaseDialogLoad after the high-contrast check.
        /// </summary>
        protected virtual void OnLoad(object sender, EventArgs e)
        {
        }

        protected virtual void OnOkClick(object sender, EventArgs e)
        {
        }

        protected virtual void OnCancelClick(object sender, EventArgs e)
        {
        }
        #endregion

        #region UNC Path Validation
        protected bool IsValidUNCPath(string folderPath)
        {
            // The path and this dialog's window handle are both passed to the shared utility.
            return UIControlUtil.IsValidUNCPath(folderPath, this.Handle);
        }

        public bool IsValidDirectory(string path)
        {
            return UIControlUtil.IsValidDirectory(path);
        }
        #endregion

        #region Events Handlers
        private void OnBaseDialogLoad(object sender, EventArgs e)
        {
            try
            {
                this.SetHighContrastMode();
                this.OnLoad(this, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.OnOkClick(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.OnCancelClick(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;
        protected Alvovio.UI.Controls.PelvetroButton cancelButton;
        protected Alvovio.UI.Controls.PelvetroButton okButton;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// The sizes fit together: content 309 plus bar 27 gives the 336 client height. OK at x 409
        /// and Cancel at x 489, each 75 wide, end at 564 inside the 567 width, and both are
        /// anchored to the top right. The tab order puts OK (5) before Cancel (6).
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new Alvovio.UI.Controls.PelvetroButton();
            this.okButton = new Alvovio.UI.Controls.PelvetroButton();
            this.BaseButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.okButton);
            this.BaseButtonBar.Controls.Add(this.cancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 309);
            this.BaseButtonBar.Size = new System.Drawing.Size(567, 27);
            // 
            // ContentArea
            //   
            this.ContentArea.Size = new System.Drawing.Size(567, 309);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton,true);
            this.cancelButton.Location = new System.Drawing.Point(489,3);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            this.okButton.Location = new System.Drawing.Point(409,3);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // BaseDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(567, 336);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogView";
            this.Text = "Base Dialog View";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.OnBaseDialogLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
