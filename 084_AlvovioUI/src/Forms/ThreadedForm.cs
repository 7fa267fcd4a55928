#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

#endregion

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Base form whose instances each run their own message loop on a dedicated STA thread. Create
    /// them through Launch, not through the constructor.
    /// </summary>
    public class ThreadedForm : Form
    {
        #region Module(Private) Constants
        private const Int32 BLOCKING_TIME = 1; // MilliSeconds of Sleep() function blocking.
        #endregion

        #region EventBroker Expose Members
        private delegate void DelProcessUIData(object userData);
        private DelProcessUIData delProcessUIData;
        #endregion

        #region Private Members
        /// <summary>
        /// These statics hand the type to the new thread and the instance back to the caller. Only
        /// one launch may use them at a time, under tfPadlock.
        /// </summary>
        private static Type tfType = null; // Type variable.
        private static ThreadedForm tfForm = null; // For Launch().
        private static readonly object tfPadlock = new object(); // For the lock in LaunchForm().
        #endregion

        #region Private Methods

        private static void ThreadStartUp() // Parameterless.
        {
            // Assignment happens only after the constructor returns, so the launcher's wait ends
            // on a fully constructed form. Run then blocks this thread until the form closes.
            ThreadedForm form = (ThreadedForm)Activator.CreateInstance(tfType);
            IntPtr formHandle = form.Handle; // Create the handle on this thread before publishing.
            tfForm = form;
            Application.Run(form);
        }

        // Launch a ThreadedForm of the specified type, waiting until class is fully constructed before returning
        // Avoids lots of complexities that arise when you do this non-blocking  e.g.
        //		- fully constructed instances exist prior to being closed if the form is completed
        //		- we don't loose track of the instance if the client doesn't keep a reference (it would still be
        //		  fine, at shut-down we would abruptly terminate the background thread, but that seems dumb).
        //		- ThreadNode entries always created prior to client gaining access to instance of the form
        private static ThreadedForm LaunchForm(Type formType)
        {
            Thread workerThread;

            // Need mechanism in place to ensure exclusive threaded form creation
            lock (tfPadlock)
            {
                // Create sub process.
                workerThread = new Thread(new ThreadStart(ThreadStartUp));

                // Pass the form type in.
                tfType = formType;

                // per MSDN reccommendation, correct apartment state must be set for a Thread that calls
                // OLE/COM code, such as DocumentManagers do via their Activate calls
                workerThread.IsBackground = true;
                // The apartment state must be set before Start; setting it afterwards throws.
                // Windows Forms and COM calls need STA.
                workerThread.SetApartmentState(ApartmentState.STA);
                workerThread.Priority = ThreadPriority.BelowNormal;
                // As a background thread it will not keep the process alive at shutdown.
                workerThread.Start();

                // spin until new thread is fully constructed
                while (tfForm == null)
                {
                    // Polls every BLOCKING_TIME (1 ms) until ThreadStartUp publishes the form.
                    Thread.Sleep(BLOCKING_TIME);
                }

                // notify ThreadMgr of the thread & its form
                ThreadNode tn = new ThreadNode(workerThread, tfForm);
                tn.FormThread = workerThread;
                ThreadMgr.AddThreadNode(tn);	// thread-safe

                // Clear the static member variables
                // Otherwise next time when the method is called, the tfType is already assigned to a value.
                // (the tf_Type is not null, it may cause some problems)
                tfForm = null;
                // Clearing tfForm before the lock is released makes the next launch wait for its
                // own form instead of returning this one.
                tfType = null;
                workerThread = null;

                // return the launched form
                return tn.Form;
            }
        }

        #endregion

        #region Public Access(Static) Methods

        // Launch() is called to create a new thread with ThreadedForm
        public static ThreadedForm Launch(Type formType) // Static.
        {
            return LaunchForm(formType);// Static.
        }

        #endregion

        #region Initializers

        private void InitializeDelegate()
        {
            delProcessUIData = new DelProcessUIData(ProcessUpdateUI);
        }

        #endregion

        #region Public Methods

        // This method called by the client to be discretionary about updating the UI
        // Invokes ProcessUpdateUI asynchronously; subclasses override ProcessUpdateUI to do the work.
        public void UpdateUI(object userData)
        {
            // Runs ProcessUpdateUI on a thread-pool thread, not the form's thread, so overrides
            // must marshal any control access themselves.
            delProcessUIData.BeginInvoke(userData, null, null);
        }

        // The Close() of the Form is not thread-safe, 
        // Must call Close of the Form on the thread, so that the message pump associated with the Form can be terminated
        public void Close()
        {
            try
            {
                //This force the Form handle to be created prior to BeginInvoke
                //This could throw an exception if the Form had already been closed
                IntPtr tempIntPtr = this.Handle;

                // Posts the close to the form's own message queue and returns without waiting for
                // it.
                this.BeginInvoke(new MethodInvoker(ProcessCloseForm));
            }
            catch (ObjectDisposedException)
            {
                // We don't care if the form is already disposed so we swallow this exception
            }
        }
        #endregion Public Methods

        #region Private Methods

        private void ProcessCloseForm()
        {
            // Runs on the form's thread. A call through a plain Form reference reaches Form.Close
            // directly and skips this marshalling.
            base.Close();
        }
        #endregion Private Methods

        #region Virtual Methods
        // Override this method to implement threading actions
        protected virtual void ProcessUpdateUI(object userData)
        {
        }
        #endregion Virtual Methods

        #region Event Overrides
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // ThreadMgr is told when closing goes ahead, on the form's own thread.
            if (!e.Cancel)
            {
                ThreadMgr.KillThread(this);
            }
        }
        #endregion

        #region Fields

        /// <summary> 
        /// Component Designer defined variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Disposing
        /// <summary> 
        /// Component override to clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be 
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Building Blocks
        public ThreadedForm()
        {
            InitializeComponent();
            InitializeDelegate();
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThreadedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "ThreadedForm";
            this.Text = "ThreadedForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
