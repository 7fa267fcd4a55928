/*
 * Shows a progress window for an operation split into tasks, while the work runs on another
 * thread. Callers change shared counters under progressLock through PerformStep and the TaskValue
 * setter, which raise the currentTaskChanged and operationValueChanged flags. A 50 ms timer on the
 * box's own thread reads those flags, copies the values into the bars and labels, and clears the
 * flags. DoShow and Completed are picked up the same way, so the window is shown and closed only
 * from a timer tick. With task progress shown, the top bar tracks the overall step count and the
 * bottom bar the current task; otherwise the bottom bar carries the overall count.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Text;

using Alvovio.UI.Controls;
using static Alvovio.UI.Themes.Enterprise;
using Alvovio.Resources;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Dialog that shows the progress of an operation made up of tasks.
    /// </summary>
    internal class ProgressBox : BaseDialog
    {
        /// <summary>
        /// Both delegates have the same shape as EventHandler; they are raised from button clicks,
        /// so handlers run on the thread that owns this box.
        /// </summary>
        internal delegate void CancelClickEventHandler(object sender, EventArgs e);
        internal delegate void PauseClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// These stay null until a listener is added, and the click handlers check for null before
        /// raising them.
        /// </summary>
        internal CancelClickEventHandler CancelClick;
        internal PauseClickEventHandler PauseClick;

        private System.Windows.Forms.Label labelOperation;
        private System.Windows.Forms.ProgressBar progressBarTop;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Label labelTask;
        private Alvovio.UI.Controls.PelvetroButton buttonPause;
        private Alvovio.UI.Controls.PelvetroButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaster;
        private System.Windows.Forms.ProgressBar progressBarBottom;
        private System.Windows.Forms.Timer timer;

        private int nonContentAreaWidth;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// operationStep stays 1, so the overall bar moves one unit per task step.
        /// </summary>
        private int operationStep;
        /// <summary>
        /// operationValue counts the steps done across all tasks, from operationMin 0 up to
        /// operationMax.
        /// </summary>
        private int operationValue;
        private int operationMax;
        private int operationMin;
        /// <summary>
        /// This reaches tasks.Count once the last task hits its Maximum. PerformStep, TaskValue,
        /// SetTaskText and the timer tick compare it with tasks.Count before indexing.
        /// </summary>
        private int currentTaskIndex;
        /// <summary>
        /// The worker side sets these flags under progressLock and the timer tick clears them, so
        /// each change reaches the controls once, within about one tick.
        /// </summary>
        private bool currentTaskChanged;
        private bool showTaskProgress;
        private bool showStepXofY;
        private bool operationValueChanged;
        /// <summary>
        /// show asks for the window, shown records that Show() ran, and completed asks for a close.
        /// The tick closes only once shown is true, so setting Completed before DoShow leaves the
        /// box hidden and ticking; the first tick after DoShow then both shows and closes it.
        /// </summary>
        private bool show;
        private bool shown;
        private bool completed;
        private ArrayList tasks;
        /// <summary>
        /// This lock guards the counters, the tasks' values and both change flags between the
        /// caller's thread and the timer tick. C# locks are re-entrant, so the Value setter can
        /// take it again inside PerformStep and TaskValue.
        /// </summary>
        private object progressLock = new object();
        private ProgressDialog.ProgressControlStyle operationProgressStyle;

        internal ProgressBox(string progressDescription, ProgressDialog.ProgressControlStyle progressControlStyle, ArrayList taskList,
            bool showTaskProgressBar, bool showTaskStepXofY, bool showPauseButton, bool showCancelButton)
        {
            InitializeComponent();

            CancelClick = null;
            PauseClick = null;

            this.show = false;
            this.shown = false;
            this.completed = false;

            // Set descriptions.
            this.labelOperation.Text = progressDescription; 
            
            this.operationProgressStyle = progressControlStyle;
            // Only the list reference is stored, so the Task objects inside it are the ones that
            // are later stepped and read.
            this.tasks = taskList;
 
            // Set progress bar controls.
            this.showTaskProgress = showTaskProgressBar;
            this.showStepXofY = showTaskStepXofY;
            this.buttonPause.Visible = showPauseButton;
            this.buttonCancel.Visible = showCancelButton;
 
            // Calculate the values that the progress bar needs.
            currentTaskIndex = 0;
            currentTaskChanged = false;
            operationStep = 1;
            operationMin = 0;
            operationMax = 0;
            operationValue = 0;
            operationValueChanged = false;
            
            foreach (ProgressDialog.Task task in taskList)
            {
                // Each task adds its number of steps to the overall range, rounded up to a
                // whole step; a task from 0 to 10 with step 3 adds 4 (3.33 rounded up). A task with
                // step 0 makes this division undefined.
                operationMax += (int)Math.Ceiling((float)(task.Maximum - task.Minimum) / (float)task.Step);
            }

            // Start the timer that will kick off the UI update events. Mono only ticks a timer
            // started on a thread that already has a window, so the box's handle is made first.
            timer.Interval = 50;
            this.CreateHandle();
            this.timer.Start();

            // The two buttons get their text in LocalizeText instead.
            this.ExcludeControlFromLocalization(this.buttonPause);
            this.ExcludeControlFromLocalization(this.buttonCancel);
        }

        /// <summary>
        /// Both texts are set from the string table before ButtonAligner is given the buttons, so
        /// it works with the localized text.
        /// </summary>
        public override void LocalizeText()
        {
            this.buttonCancel.Text = StringTable.GetString("PROGRESSBOX_CANCEL_BUTTON");
            this.buttonPause.Text = StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON");

            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(this.buttonCancel);
            aligner.AddControl(this.buttonPause);
            aligner.Layout();
        }

        /// <summary>
        /// Runs once before the first display and copies the initial state into the controls. When
        /// task progress is shown, at least one task must exist, because tasks[currentTaskIndex] is
        /// read here without a range check.
        /// </summary>
        private void OnProgressBox_Load(object sender, EventArgs e)
        {
            labelStep.Visible = showStepXofY;
            progressBarTop.Visible = showTaskProgress;

            labelOperation.Font = Alvovio.UI.Themes.Enterprise.ProgressDialog.OperationFont;
            labelTask.Font = Alvovio.UI.Themes.Enterprise.ProgressDialog.TaskFont;
            labelStep.Font = Alvovio.UI.Themes.Enterprise.ProgressDialog.TaskFont;

            this.nonContentAreaWidth = this.Size.Width - this.ContentArea.Width;
            
            // With task progress, the top bar spans the whole operation and the bottom bar the
            // first task. For example, tasks 0..10 step 3 and 0..4 step 1 give a top range of 0..8
            // and a bottom range of 0..10 with step 3.
            if (showTaskProgress)
            {
                progressBarTop.Minimum = operationMin;
                progressBarTop.Maximum = operationMax;
                progressBarTop.Step = operationStep;
                progressBarTop.Value = operationValue;

                progressBarBottom.Minimum = ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
                progressBarBottom.Maximum = ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
                progressBarBottom.Step = ((ProgressDialog.Task)tasks[currentTaskIndex]).Step;
                progressBarBottom.Value = ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;

                // An indeterminate task is shown as a marquee, so its numeric value is not
                // visible.
                if (((ProgressDialog.Task)tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate)
                {
                    progressBarBottom.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    progressBarBottom.Style = ProgressBarStyle.Blocks;
                }
            }
            else
            {
                // Without task progress, only the bottom bar is visible, and it carries the
                // overall count.
                progressBarBottom.Minimum = operationMin;
                progressBarBottom.Maximum = operationMax;
                progressBarBottom.Step = operationStep;
                progressBarBottom.Value = operationValue;
            }

            // Column 0 gets whatever width the step label does not need. For example, a 465-wide
            // panel with 3 padding on each side and a 78-wide step label with 3 margin on each
            // side and no padding gives 465 - 6 - 78 - 6 - 0 = 375. The next statement then gives
            // column 1 the remaining 465 - 6 - 375 = 84.
            this.tableLayoutPanelMaster.ColumnStyles[0].Width = this.tableLayoutPanelMaster.Width
                - this.tableLayoutPanelMaster.Padding.Horizontal - this.labelStep.PreferredWidth
                - this.labelStep.Margin.Horizontal - this.labelStep.Padding.Horizontal;

            this.tableLayoutPanelMaster.ColumnStyles[1].Width = this.tableLayoutPanelMaster.Width
                - this.tableLayoutPanelMaster.Padding.Horizontal - this.tableLayoutPanelMaster.ColumnStyles[0].Width;

            // SetTaskText also sets the dialog height; without the step label, its text is just
            // cleared here.
            if (showStepXofY)
            {
                SetTaskText();
            }
            else
            {
                labelStep.Text = "";
            }

            // An indeterminate operation puts the marquee on whichever bar carries the overall
            // count: the top one with task progress, the bottom one otherwise. The tick then never
            // writes a value to that bar.
            if (operationProgressStyle == ProgressDialog.ProgressControlStyle.Indeterminate)
            {
                if (progressBarTop.Visible)
                {
                    progressBarTop.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    progressBarBottom.Style = ProgressBarStyle.Marquee;
                }
            }
        }

        /// <summary>
        /// Only forwards the click to CancelClick when a listener is set; closing the box is left
        /// to Completed.
        /// </summary>
        private void OnButtonCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
            {
                CancelClick(sender, e);
            }
        }

        /// <summary>
        /// The pause state exists only in the button text. If the text is the localized Pause
        /// string it becomes Continue, and the reverse otherwise. PauseClick carries no sign of
        /// which state was entered, so listeners must track the toggle themselves.
        /// </summary>
        private void OnButtonPause_Click(object sender, EventArgs e)
        {
            if (this.buttonPause.Text.Equals(Alvovio.Resources.StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON")))
            {
                buttonPause.Text = Alvovio.Resources.StringTable.GetString("PROGRESSBOX_CONTINUE_BUTTON");
            }
            else
            {
                buttonPause.Text = Alvovio.Resources.StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON");
            }

            if (PauseClick != null)
            {
                PauseClick(sender, e);
            }
        }

        /// <summary>
        /// Runs on the box's thread about every 50 ms and applies pending changes in a fixed order:
        /// show, task switch, value change, close.
        /// </summary>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // This flag keeps the finally block from restarting the timer on a form that this tick
            // has just closed.
            bool closed = false;
            try
            {
                // Stop the timer until completion of the current cycle so that execution overruns do not happen.
                this.timer.Enabled = false;    

                // Check for the need to show the form.
                if (!shown && show)
                {
                    shown = true;
                    Show();
                }

                // Check for the need to update the UI with a change in the task being performed.
                if (currentTaskChanged)
                {
                    lock (progressLock)
                    {
                        // The finished task's bar is filled first, before the next task's range
                        // replaces it. With no task left, the bar stays full.
                        if (showTaskProgress)
                        {
                            progressBarBottom.Value = progressBarBottom.Maximum;
                        }
                        currentTaskChanged = false;

                        // The next task's range and style are loaded only while tasks remain.
                        if (showTaskProgress && (currentTaskIndex) < (tasks.Count))
                        {
                            progressBarBottom.Minimum = ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
                            progressBarBottom.Maximum = ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
                            progressBarBottom.Step = ((ProgressDialog.Task)tasks[currentTaskIndex]).Step;
                            progressBarBottom.Value = ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;

                            if (((ProgressDialog.Task)tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate)
                            {
                                progressBarBottom.Style = ProgressBarStyle.Marquee;
                            }
                            else
                            {
                                progressBarBottom.Style = ProgressBarStyle.Blocks;
                            }
                        }
                    }
                }

                // Check for the need to update the UI with a change in the actual value in the progress bar.
                if (operationValueChanged)
                {
                    // operationValue and the task's value are read under the lock, so a step taken
                    // at the same moment cannot mix old and new numbers.
                    lock (progressLock)
                    {
                        operationValueChanged = false;

                        if (showTaskProgress)
                        {
                            // Marquee bars ignore their numeric value, so none is written to them.
                            if (progressBarTop.Style != ProgressBarStyle.Marquee)
                            {
                                progressBarTop.Value = operationValue;
                            }

                            if ((currentTaskIndex) < (tasks.Count))
                            {
                                progressBarBottom.Value = ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;
                            }
                        }
                        else
                        {
                            if (progressBarBottom.Style != ProgressBarStyle.Marquee)
                            {
                                progressBarBottom.Value = operationValue;
                            }
                        }

                        // The step text and height are refreshed on every value change, even when
                        // the step label is hidden.
                        SetTaskText();
                    }

                    // The finally block turns the timer on again unless the form closed, so this
                    // also holds when no value changed.
                    timer.Enabled = true;          
                }

                // Check for the need to close the form.
                if (completed && shown)
                {
                    // This is reached only after the form was shown. The timer is stopped here,
                    // and the finally block leaves it off.
                    Close();
                    timer.Stop();
                    closed = true;
                }
            }
            finally
            {
                if (!closed)
                {
                    this.timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Each call counts one step. The overall value rises by one, and the current task moves by
        /// its step (or straight to Maximum if it is indeterminate). A task that reaches Maximum
        /// hands over to the next one. For example, a task 0..10 step 3 goes 3, 6, 9, then 10 after
        /// clamping, so it ends after 4 calls, which matches the 4 it added to operationMax.
        /// </summary>
        internal void PerformStep()
        {
            lock (progressLock)
            {
                // After the last task has ended, further calls still raise the overall value but
                // touch no task.
                Value++;

                // Don't update a progress bar that has already completed if the operation cannot be completed yet.
                if ((currentTaskIndex) < (tasks.Count))
                {
                    ((ProgressDialog.Task)tasks[currentTaskIndex]).PerformStep();
                    // Testing for equality is enough here because Task.Value clamps at Maximum.
                    if (((ProgressDialog.Task)tasks[currentTaskIndex]).Value == ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum)
                    {
                        currentTaskIndex++;
                        currentTaskChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing once every task has ended, so the text and height keep the last task's
        /// values. Otherwise the step text gets the 1-based task number and the task count; for
        /// example, the second of three tasks gives 2 and 3.
        /// </summary>
        private void SetTaskText()
        {
            if (currentTaskIndex < tasks.Count)
            {
                // Layout is suspended while the text and height change, so the form lays out once,
                // at ResumeLayout.
                this.SuspendLayout();

                // Set step description.
                labelStep.Text = StringTable.Format("PROGRESSBOX_STEP", currentTaskIndex + 1, tasks.Count);
                labelTask.Text = ((ProgressDialog.Task)tasks[currentTaskIndex]).Description;

                // Resize the dialog according to the expected space for the current task.
                int newHeight = this.Height - this.ClientRectangle.Height;
                // The height starts from the frame and title bar (form height minus client height)
                // and adds each row in use, so the form fits whichever rows are visible.
                newHeight += BaseButtonBar.Height; // Space for button bar.
                newHeight += labelOperation.Height
                        + labelOperation.Margin.Vertical
                        + labelOperation.Padding.Vertical; // Space for "Operation" label.

                if (showTaskProgress)
                {
                    newHeight += progressBarTop.Height + progressBarTop.Margin.Vertical; // Space for "Operation" progress bar.
                }

                // The task label and the step label share one row, so only one height is added:
                // the task label's if it has any, otherwise the step label's when it is shown.
                if (labelTask.Height > 0)
                {
                    newHeight += labelTask.Height + labelTask.Margin.Vertical + labelTask.Padding.Vertical; // Space for "Task" label.
                }
                else if (showStepXofY)
                {
                    newHeight += labelStep.Height + labelStep.Margin.Vertical + labelStep.Padding.Vertical; // Space for "Step X of Y" label.
                }

                newHeight += progressBarBottom.Height + progressBarBottom.Margin.Vertical; // Space for "Task" progress bar.
                newHeight += tableLayoutPanelMaster.Margin.Vertical + tableLayoutPanelMaster.Padding.Vertical;

                // The height is written only when it differs, so an unchanged layout causes no
                // resize. The form's MinimumSize and MaximumSize (heights 100 to 500) still bound
                // it.
                if (this.Height != newHeight)
                {
                    this.Height = newHeight;
                }

                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Setting the value it already has does nothing, so a step that leaves the total unchanged
        /// raises no UI update.
        /// </summary>
        private int Value
        {
            get
            {
                return operationValue;
            }
            set
            {
                if (operationValue != value)
                {
                    lock (progressLock)
                    {
                        operationValue = value;
                        operationValueChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Once all tasks have ended, the getter returns the last task's value.
        /// </summary>
        internal int TaskValue
        {
            get
            {
                if ((currentTaskIndex) < (tasks.Count))
                {
                    return ((ProgressDialog.Task)tasks[currentTaskIndex]).Value;
                }
                else
                {
                    return ((ProgressDialog.Task)tasks[tasks.Count - 1]).Value;
                }
            }
            // The setter clamps the value into the current task's range, converts it into an
            // overall step count, and moves to the next task once the value reaches Maximum. For
            // example, with tasks 0..10 step 2 and 0..100 step 10, setting 35 during the second
            // task gives 10 / 2 = 5 earlier steps plus 35 / 10 = 3, so the overall value becomes
            // 8.
            set
            {
                // Values set after every task has ended are ignored.
                if ((currentTaskIndex) < (tasks.Count))
                {
                    lock (progressLock)
                    {
                        int taskValue = value;

                        if (taskValue > ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum)
                        {
                            taskValue = ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum;
                        }
                        else if (taskValue < ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum)
                        {
                            taskValue = ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum;
                        }

                        int overallSteps = 0;
                        for (int i = 0; i < currentTaskIndex; i++)
                        {
                            // Integer division truncates here, while the constructor rounds up,
                            // so the total can fall short of operationMax when a range is not a
                            // multiple of its step.
                            overallSteps += (((ProgressDialog.Task)tasks[i]).Maximum - ((ProgressDialog.Task)tasks[i]).Minimum) / ((ProgressDialog.Task)tasks[i]).Step;
                        }

                        // The division inside the cast is already an integer division, so the
                        // current task counts only whole steps taken from its Minimum.
                        overallSteps += (int)Math.Truncate((float)((taskValue - ((ProgressDialog.Task)tasks[currentTaskIndex]).Minimum) / ((ProgressDialog.Task)tasks[currentTaskIndex]).Step));
                        // The overall value and the task's own value are both written under the
                        // lock, so a tick sees both or neither.
                        Value = overallSteps;

                        ((ProgressDialog.Task)tasks[currentTaskIndex]).Value = taskValue;

                        // If the current task value has reached max, then increment the task.
                        if (((ProgressDialog.Task)tasks[currentTaskIndex]).Value == ((ProgressDialog.Task)tasks[currentTaskIndex]).Maximum)
                        {
                            // Moving past the last task leaves currentTaskIndex equal to
                            // tasks.Count, which the other members treat as finished.
                            currentTaskIndex++;
                            currentTaskChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The timer tick shows the box on its next run after this becomes true; setting it back to
        /// false afterwards does not hide the box.
        /// </summary>
        internal bool DoShow
        {
            get
            {
                return show;
            }
            set
            {
                show = value;
            }
        }

        /// <summary>
        /// Setting this true closes the box at the next tick once it has been shown.
        /// </summary>
        internal bool Completed
        {
            get
            {
                return completed;
            }
            set
            {
                completed = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer was created with components as its container, so disposing components
                // disposes the timer as well.
                if (components != null)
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
            this.components = new System.ComponentModel.Container();
            this.labelOperation = new System.Windows.Forms.Label();
            this.progressBarTop = new System.Windows.Forms.ProgressBar();
            this.labelTask = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.buttonCancel = new Alvovio.UI.Controls.PelvetroButton();
            this.buttonPause = new Alvovio.UI.Controls.PelvetroButton();
            this.tableLayoutPanelMaster = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarBottom = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.tableLayoutPanelMaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.buttonPause);
            this.BaseButtonBar.Controls.Add(this.buttonCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 114);
            this.BaseButtonBar.Size = new System.Drawing.Size(465, 27);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.tableLayoutPanelMaster);
            this.ContentArea.Size = new System.Drawing.Size(465, 114);
            // 
            // labelOperation
            // 
            this.labelOperation.AutoSize = true;
            this.tableLayoutPanelMaster.SetColumnSpan(this.labelOperation, 2);
            this.labelOperation.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOperation.Location = new System.Drawing.Point(6, 6);
            this.labelOperation.Margin = new System.Windows.Forms.Padding(3);
            this.labelOperation.Name = "labelOperation";
            this.labelOperation.Size = new System.Drawing.Size(218, 16);
            this.labelOperation.TabIndex = 0;
            this.labelOperation.Text = "Overall Operation Description";
            // 
            // progressBarTop
            // 
            this.progressBarTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanelMaster.SetColumnSpan(this.progressBarTop, 2);
            this.progressBarTop.Location = new System.Drawing.Point(6, 28);
            this.progressBarTop.Name = "progressBarTop";
            this.progressBarTop.Size = new System.Drawing.Size(453, 20);
            this.progressBarTop.TabIndex = 1;
            this.progressBarTop.Value = 100;
            this.progressBarTop.Visible = false;
            // 
            // labelTask
            // 
            this.labelTask.AutoSize = true;
            this.labelTask.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTask.Location = new System.Drawing.Point(6, 54);
            this.labelTask.Margin = new System.Windows.Forms.Padding(3);
            this.labelTask.Name = "labelTask";
            this.labelTask.Size = new System.Drawing.Size(177, 16);
            this.labelTask.TabIndex = 2;
            this.labelTask.Text = "Individual Task Description";
            // 
            // labelStep
            // 
            this.labelStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep.AutoSize = true;
            this.labelStep.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep.Location = new System.Drawing.Point(381, 54);
            this.labelStep.Margin = new System.Windows.Forms.Padding(3);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(78, 16);
            this.labelStep.TabIndex = 3;
            this.labelStep.Text = "Step X of Y";
            // 
            // buttonCancel
            // 
            BaseButtonBar.SetAutoResize508Button(this.buttonCancel, true);
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonCancel.Location = new System.Drawing.Point(293, 2);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancel_Click);
            // 
            // buttonPause
            // 
            BaseButtonBar.SetAutoResize508Button(this.buttonPause, true);
            this.buttonPause.AutoSize = true;
            this.buttonPause.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonPause.Location = new System.Drawing.Point(379, 2);
            this.buttonPause.Margin = new System.Windows.Forms.Padding(3, 2, 6, 2);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(80, 24);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Text = "Pause";
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.OnButtonPause_Click);
            // 
            // tableLayoutPanelMaster
            // 
            this.tableLayoutPanelMaster.ColumnCount = 2;
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 370F));
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanelMaster.Controls.Add(this.labelOperation, 0, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.progressBarTop, 0, 1);
            this.tableLayoutPanelMaster.Controls.Add(this.labelStep, 1, 2);
            this.tableLayoutPanelMaster.Controls.Add(this.labelTask, 0, 2);
            this.tableLayoutPanelMaster.Controls.Add(this.progressBarBottom, 0, 3);
            this.tableLayoutPanelMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMaster.Name = "tableLayoutPanelMaster";
            this.tableLayoutPanelMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanelMaster.RowCount = 4;
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.Size = new System.Drawing.Size(465, 114);
            this.tableLayoutPanelMaster.TabIndex = 5;
            // 
            // progressBarBottom
            // 
            this.progressBarBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanelMaster.SetColumnSpan(this.progressBarBottom, 2);
            this.progressBarBottom.Location = new System.Drawing.Point(6, 76);
            this.progressBarBottom.Name = "progressBarBottom";
            this.progressBarBottom.Size = new System.Drawing.Size(453, 20);
            this.progressBarBottom.TabIndex = 4;
            this.progressBarBottom.Value = 50;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // ProgressBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(465, 141);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(471, 500);
            this.MinimumSize = new System.Drawing.Size(471, 100);
            this.Name = "ProgressBox";
            this.Text = "Progress...";
            this.Load += new System.EventHandler(this.OnProgressBox_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.tableLayoutPanelMaster.ResumeLayout(false);
            this.tableLayoutPanelMaster.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
