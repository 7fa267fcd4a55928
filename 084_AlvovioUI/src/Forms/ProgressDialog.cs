/*
 * Gives callers on any thread a progress window whose form lives on its own STA background thread
 * with its own message loop. The constructor starts that thread, which builds a ProgressBox and
 * runs Application.Run, and waits until the box exists. After that, Show, Close, PerformStep and
 * TaskValue forward to the box, which applies the changes on its timer. Cancel and pause clicks
 * come back through the box's delegates and are raised again as CancelClick and PauseClick, on the
 * box's thread. Task holds one unit of work: a range, a step and a value clamped into that range.
 */
using System;
using System.Threading;
using System.Collections; 
using System.Windows.Forms;

using Alvovio.Resources;

namespace Alvovio.UI.Forms
{
    public sealed class ProgressDialog
    {
        /// <summary>
        /// Indeterminate makes the matching bar a marquee; for a Task it also means that one
        /// PerformStep finishes it.
        /// </summary>
        public enum ProgressControlStyle
        {
            Determinate = 0,
            Indeterminate = 1
        };

        public delegate void CancelClickEventHandler(object sender, EventArgs e);
        public delegate void PauseClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// These are raised on the box's thread, not on the thread that built the dialog.
        /// </summary>
        public CancelClickEventHandler CancelClick;
        public PauseClickEventHandler PauseClick;

        /// <summary>
        /// Being static, this refers to the thread of the most recently built dialog.
        /// </summary>
        private static Thread progressThread;
        private ProgressBox progressBox;

        private bool showTaskProgress;
        private bool showStepXofY;
        private bool showPauseButton;
        private bool showCancelButton;
        private int maximumValue;

        private string operationDescription;
        private object progressLock = new object();
        private ArrayList tasks;
        private ProgressControlStyle operationProgressStyle;

        /// <summary>
        /// This overload always shows the Cancel button.
        /// </summary>
        public ProgressDialog(string description, ProgressControlStyle style, ArrayList tasks, bool showTaskProgressBar, bool showStepXofY, bool showPauseButton)
        {
            InitDialog(description, style, tasks, showTaskProgressBar, showStepXofY, showPauseButton, true);
        }

        public ProgressDialog(string description, ProgressControlStyle style, ArrayList tasks, bool showTaskProgressBar, bool showStepXofY, bool showPauseButton, bool showCancelButton)
        {
            InitDialog(description, style, tasks, showTaskProgressBar, showStepXofY, showPauseButton, showCancelButton);
        }

        private void OnButtonCancel_Click(object sender, EventArgs e)
        {
            if (this.CancelClick != null)
            {
                CancelClick(sender, e);
            }
        }

        private void OnButtonPause_Click(object sender, EventArgs e)
        {
            if (this.PauseClick != null)
            {
                PauseClick(sender, e);
            }
        }

        private void InitDialog(string description, ProgressControlStyle style, ArrayList tasks, bool showTaskProgressBar, bool showStepXofY, bool showPauseButton, bool showCancelButton)
        {
            this.operationDescription = description;
            this.operationProgressStyle = style;
            this.tasks = tasks;

            foreach (ProgressDialog.Task task in tasks)
            {
                // Computed the same way as ProgressBox's operationMax, with each task's steps
                // rounded up.
                this.maximumValue += (int)Math.Ceiling((float)(task.Maximum - task.Minimum) / (float)task.Step);
            }

            this.showTaskProgress = showTaskProgressBar;
            this.showStepXofY = showStepXofY;
            this.showPauseButton = showPauseButton;
            this.showCancelButton = showCancelButton;

            // The thread is a background thread, so its message loop does not keep the process
            // alive. STA is set before Start, because a thread that owns forms needs it and the
            // apartment cannot be changed once the thread runs.
            progressThread = new Thread(new ThreadStart(InitiateProgressBox));
            progressThread.IsBackground = true;
            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();

            // Polls every 20 ms until the new thread assigns progressBox, so the box exists before
            // the constructor returns.
            while (this.progressBox == null)
                Thread.Sleep(20);
        }

        /// <summary>
        /// Runs on the progress thread, so the box's handle and timer belong to this thread.
        /// Application.Run without a form keeps the message loop going after the box closes.
        /// </summary>
        private void InitiateProgressBox()
        {
            Thread.CurrentThread.Name = "ProgressBox Thread";

            this.progressBox = new ProgressBox(this.operationDescription, this.operationProgressStyle, this.tasks, this.showTaskProgress, this.showStepXofY, this.showPauseButton, this.showCancelButton);
            this.progressBox.Text = StringTable.GetString("PROGRESSBOX_TITLE");
            // Box clicks are relayed through this dialog's handlers to its own CancelClick and
            // PauseClick.
            this.progressBox.CancelClick += new ProgressBox.CancelClickEventHandler(OnButtonCancel_Click);
            this.progressBox.PauseClick += new ProgressBox.PauseClickEventHandler(OnButtonPause_Click);
            
            Application.Run();
        }

        /// <summary>
        /// Only sets a flag; the box appears at its next timer tick.
        /// </summary>
        public void Show()
        {
            this.progressBox.DoShow = true;
        }

        /// <summary>
        /// Asks the box to close at its next tick once it has been shown; the progress thread's
        /// message loop keeps running.
        /// </summary>
        public void Close()
        {
            this.progressBox.Completed = true;
        }

        public void PerformStep()
        {
            this.progressBox.PerformStep();
        }

        public int TaskValue
        {
            get
            {
                return progressBox.TaskValue;
            }
            set
            {
                progressBox.TaskValue = value;
            }
        }

        public FormStartPosition StartPosition
        {
            get
            {
                return this.progressBox.StartPosition;
            }
            set
            {
                this.progressBox.StartPosition = value;
            }
        }

        public class Task
        {
            private int taskMin;
            private int taskMax;
            private int taskStep;
            private int taskValue;
            private string taskDescription;
            private ProgressControlStyle taskProgressStyle;

            /// <summary>
            /// This makes an indeterminate task with range 0..1 and step 1. One PerformStep sets it
            /// to Maximum and ends it, so it adds one step to the total.
            /// </summary>
            public Task(string description)
            {
                taskMin = 0;
                taskMax = 1;
                taskStep = 1;
                // Minimum and Maximum are set first because the Value setter clamps against them.
                this.Value = 0;
                taskDescription = description;
                taskProgressStyle = ProgressControlStyle.Indeterminate;
            }

            /// <summary>
            /// For example, range 5..20 with step 5 starts at 5 and ends after three steps (10, 15,
            /// 20), which matches the rounded-up 15 / 5 used for the total.
            /// </summary>
            public Task(string description, int minimum, int maximum, int step)
            {
                taskMin = minimum;
                taskMax = maximum;
                taskStep = step;
                this.Value = minimum;
                taskDescription = description;
                taskProgressStyle = ProgressControlStyle.Determinate;
            }

            /// <summary>
            /// A determinate step that overshoots is clamped to Maximum by Value, so the last step
            /// may be shorter than Step.
            /// </summary>
            internal void PerformStep()
            {
                if (taskProgressStyle == ProgressControlStyle.Indeterminate)
                {
                    this.Value = taskMax;
                }
                else
                {
                    this.Value += taskStep;
                }
            }

            /// <summary>
            /// Changing Minimum or Maximum does not re-clamp the current value.
            /// </summary>
            internal int Minimum
            {
                get
                {
                    return this.taskMin;
                }
                set
                {
                    this.taskMin = value;
                }
            }

            internal int Maximum
            {
                get
                {
                    return this.taskMax;
                }
                set
                {
                    this.taskMax = value;
                }
            }

            internal int Step
            {
                get
                {
                    return this.taskStep;
                }
                set
                {
                    this.taskStep = value;
                }
            }

            /// <summary>
            /// Any value is clamped into Minimum..Maximum; with 0..10, setting 12 stores 10 and
            /// setting -1 stores 0.
            /// </summary>
            internal int Value
            {
                get
                {
                    return this.taskValue;
                }
                set
                {
                    if (value > taskMax)
                    {
                        this.taskValue = taskMax;
                    }
                    else if (value < taskMin)
                    {
                        this.taskValue = taskMin;
                    }
                    else
                    {
                        this.taskValue = value;
                    }
                }
            }

            internal string Description
            {
                get
                {
                    return this.taskDescription;
                }
                set
                {
                    this.taskDescription = value;
                }
            }

            internal ProgressControlStyle Style
            {
                get
                {
                    return this.taskProgressStyle;
                }
                set
                {
                    this.taskProgressStyle = value;
                }
            }
        }
    }
}
