/*
 * Gives restore views a shared base control that, when loaded, runs two overridable hooks in
 * order: LayoutControls, then Localize. Any exception from either hook is shown through
 * ErrBox.Show. The class also holds two state-change callbacks, set and read only through its
 * properties, and two wait handles for derived views to use. Close, LayoutControls and Localize do
 * nothing here and are meant to be overridden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.UIControl
{
    public class BaseRestoreView : UserControl
    {
        #region Private Members
        private StateChangeCallbackDelegate stateChangeCallback;
        private StateChangeMessageCallbackDelegate stateChangeMessageCallback;
        private IContainer components;
        #endregion

        #region Protected Members
        /// <summary>
        /// Both events start unsignaled (false); they are protected so derived views can set, reset
        /// and wait on them themselves.
        /// </summary>
        protected ManualResetEvent searchThreadRunning = new ManualResetEvent(false);
        protected ManualResetEvent searchThreadStop = new ManualResetEvent(false);
        protected bool isClosed;
        protected Color disabledColor = Color.LightGray;
        protected Color enabledColor = Color.Black;
        #endregion

        #region Public Constructor
        public BaseRestoreView()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// State Change Callback
        /// </summary>
        public StateChangeCallbackDelegate StateChangeCallback
        {
            get { return stateChangeCallback; }
            set { stateChangeCallback = value; }
        }

        /// <summary>
        /// State Change Message Callback
        /// </summary>
        public StateChangeMessageCallbackDelegate StateChangeMessageCallback
        {
            get { return stateChangeMessageCallback; }
            set { stateChangeMessageCallback = value; }
        }
        #endregion

        #region Public Methods

        public virtual void Close()
        {
        }
        #endregion

        #region Protected Methods

        protected virtual void LayoutControls()
        {
           
        }

        protected virtual void Localize()
        {
        
        }

        /// <summary>
        /// The hooks run in a fixed order, so a subclass's Localize always sees the controls as
        /// LayoutControls left them.
        /// </summary>
        private void PerformLoadOperation()
        {
            LayoutControls();
            Localize();
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Catching here keeps an exception thrown by either hook from leaving the Load event; the
        /// user sees it through ErrBox instead.
        /// </summary>
        private void OnBaseRestoreViewLoad(object sender, EventArgs e)
        {
            try
            {
                this.PerformLoadOperation();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        #endregion

        #region Component Designer generated code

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
        /// The Load handler attached here is the only place PerformLoadOperation is started from.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseRestoreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseRestoreView";
            this.Load += new System.EventHandler(this.OnBaseRestoreViewLoad);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
