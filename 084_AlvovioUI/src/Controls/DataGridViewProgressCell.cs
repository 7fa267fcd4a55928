namespace Alvovio.UI.Controls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Implements a ProgressBar cell in a DataGridView.
    /// </summary>
    public class DataGridViewProgressCell : DataGridViewCell
    {
        #region Private Members

        /// <summary>
        /// Used to process long running tasks to update the control without blocking the main thread
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Description is only used at design time.
        /// </summary>
        private string description;

        /// <summary>
        /// Flag for if the mouse is over the control
        /// </summary>
        private bool mouseOver;

        /// <summary>
        /// Caches the height of the progress control, otherwise it default same height as cell.
        /// </summary>
        private int controlHeight;

        /// <summary>
        /// Indicats when the Cell should allow users to cancel an operation by clicking a button
        /// </summary>
        private bool allowCancelProgress;

        /// <summary>
        /// Indicates if the progress percentage should be shown.
        /// </summary>
        private bool showProgressText;

        /// <summary>
        /// Caches the bitmap for the Cancel button
        /// </summary>
        private Image cancelButton;

        /// <summary>
        /// BoundingRectangle for the cancel button
        /// </summary>
        private Rectangle cancelButtonBounds;

        /// <summary>
        /// Stores the text displayed on the progressbar
        /// </summary>
        private string progressBarText;

        /// <summary>
        /// Custom padding for the arrangement of the control in the cell.
        /// </summary>
        private Padding padding;

        /// <summary>
        /// Color for the border of the progress bar
        /// </summary>
        private Color boarderColor;
        
        /// <summary>
        /// Caches the progressbar colors
        /// </summary>
        private Color progressBarColor;

        /// <summary>
        /// Interior (Behind progress bar) Color: Used in 3d effects. 
        /// </summary>
        private Color interiorColorFrom;
        /// <summary>
        /// Interior (Behind progress bar) Color: Used in 3d effects.
        ///  </summary>
        private Color interiorColorTo;
        /// <summary>
        /// Interior highlight color, used when mouse hovers over. 
        /// </summary>
        private Color interiorHiliteColorFrom;

        /// <summary>
        /// Interior highlight color, used when mouse hovers over.
        /// </summary>
        private Color interiorHiliteColorTo;

        #endregion

        #region Events

        /// <summary>
        /// Event triggered when the process is aborted. Only used if AllowCancelProcess is set to true.
        /// </summary>
        public event EventHandler CancelProcess;

        /// <summary>
        /// Event triggered when the asynchronus process is completed. Only used when using the backgroundworker.
        /// </summary>
        public event EventHandler ProgressComplete;

        /// <summary>
        /// The asynchronus work; ResetAsynchronusProgress(true) attaches it before it starts the BackgroundWorker.
        /// </summary>
        public event DoWorkEventHandler DoWork;

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates if user should be able to abort progress processes
        /// </summary>
        public bool AllowCancelProgress
        {
            get
            {
                return this.allowCancelProgress;
            }
            set
            {
                this.allowCancelProgress = value;
            }
        }

        /// <summary>
        /// Indicates if the progress percentage should be shown
        /// </summary>
        public bool ShowProgressText
        {
            get
            {
                return this.showProgressText;
            }
            set
            {
                this.showProgressText = value;
            }
        }

        /// <summary>
        /// Returns true if the drawing and event handling for the cancel progress button/clicking should be executed. 
        /// </summary>
        private Boolean CancelEnabled
        {
            get
            {
                // The cancel button is live only while cancelling is allowed, a worker exists and
                // the value is below 100. The cast requires Value to hold a boxed int.
                return this.AllowCancelProgress && this.BackgroundWorker != null && (int)this.Value < 100;
            }
        }

        /// <summary>
        /// Bounding rectangle for the cancel button used to detect mouse clicks over the button/
        /// </summary>
        private Rectangle CancelButtonBounds
        {
            get
            {
                return this.cancelButtonBounds;
            }
            set
            {
                this.cancelButtonBounds = value;
            }
        }

        /// <summary>
        /// Returns the BackgroundWorker
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get
            {
                return backgroundWorker;
            }
        }

        /// <summary>
        /// Indicates if the mouse is hovering over the control
        /// </summary>
        private Boolean IsMouseOver
        {
            get
            {
                return this.mouseOver;
            }
        }

        /// <summary>
        /// Used when a new row is created (i.e. the user types into the last row).
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // New rows start at 0 so the int casts in painting and CancelEnabled find an int
                // rather than null.
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// Description is only used at design time.
        /// </summary>
        [DefaultValue("DataGridViewProgressCell")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets the formatted type of the value.
        /// </summary>
        /// <value>The formatted type of the value.</value>
        public override Type FormattedValueType
        {
            get
            {
                // The type follows whatever Value currently holds, which is Int32 while the cell
                // holds its usual int value.
                return this.Value.GetType();
            }
        }

        /// <summary>
        /// Returns the required type of the value for this Cell.
        /// </summary>
        /// <value>The type of the value.</value>
        public override Type ValueType
        {
            get
            {
                // The setter discards the assigned type, so the reported type always comes from
                // the current Value.
                return this.Value.GetType();
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the text to display on the progressbar, if not set the percentage gets displayed.
        /// </summary>
        public string ProgressBarText
        {
            get
            {
                return this.progressBarText;
            }
            set
            {
                this.progressBarText = value;
            }
        }

        #endregion

        #region Constructor & Dispose

        /// <summary>
        /// Public constructor, called when the user creates a new DataGridView
        /// </summary>
        public DataGridViewProgressCell()
            : base()
        {
            //Set default style colors and settings for the cell.
            this.padding = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.Padding;
            this.boarderColor = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBarBoarderColor;
            this.progressBarColor = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBarColor;
            this.interiorColorFrom = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.InteriorColorFrom;
            this.interiorColorTo = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.InteriorColorTo;
            this.interiorHiliteColorFrom = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.InteriorHiliteColorFrom;
            this.interiorHiliteColorTo = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.InteriorHiliteColorTo;
            this.controlHeight = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBarHeight;
            this.mouseOver = false;
            this.allowCancelProgress = false;
            this.showProgressText = false;
            this.cancelButton = Alvovio.UI.Properties.Resources.CancelProgress;

            //Default initial value.
            this.Value = 0;
        }
        /// <summary>
        /// No managed resources are used, just dispose the asyc thread.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            //Cancel the background worker that is working on the value
            if (disposing && this.backgroundWorker != null)
            { 
                // CancelAsync only sets CancellationPending. The running work stops only if it
                // checks that flag.
                this.backgroundWorker.CancelAsync();
                this.backgroundWorker.Dispose();
            }
        }

        /// <summary>
        /// Kill thread if the container gets destroyed before the thread is ready.
        /// </summary>
        private void DataGridView_Disposed(Object sender, EventArgs e)
        {
            //Cancel the background worker that is working on the value
            if (backgroundWorker != null)
            {
                // This runs when the hosting grid is disposed, so a still-running worker is told
                // to stop once the grid it would update is gone.
                backgroundWorker.CancelAsync();
                backgroundWorker.Dispose();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets and creates a new asynchronus BackgroundWorker
        /// </summary>
        public void ResetAsynchronusProgress(Boolean useAsynchronusProgress)
        {          
            //Set default color
            this.progressBarColor = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBarColor;
            
            //If there is an existing BackgroundWorker, kill it. 
            if (this.backgroundWorker != null)
            {
                // Unhook the old worker before dropping it, so that late progress or completion
                // from it cannot change this cell or fire ProgressComplete again.
                this.backgroundWorker.CancelAsync();
                this.backgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                this.backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                // The Disposed handler was attached to the grid the cell belonged to when the
                // worker started. Detaching is skipped when the cell has no grid.
                if (DataGridView != null)
                {
                    DataGridView.Disposed -= new EventHandler(DataGridView_Disposed);
                }
                this.backgroundWorker = null;
            }

            if (useAsynchronusProgress)
            {
                //Reset a new backgroundWorker to do the background processing
                this.backgroundWorker = new BackgroundWorker();
                // Both flags must be on, or ReportProgress and CancelAsync throw
                // InvalidOperationException.
                this.backgroundWorker.WorkerReportsProgress = true;
                this.backgroundWorker.WorkerSupportsCancellation = true;
                this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                this.backgroundWorker.DoWork += this.DoWork;
                // The cell itself is passed as the argument, so a DoWork handler receives it in
                // e.Argument.
                this.backgroundWorker.RunWorkerAsync(this);

                //Kill thread when the grid is closed prematurely.
                if (DataGridView != null)
                {
                    DataGridView.Disposed += new EventHandler(DataGridView_Disposed);
                }
            }
        }

        /// <summary>
        /// Process completed, signal to remove the process icon and allow further user input.
        /// </summary>
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Fire the ProgressComplete event to signal that the process completed.
            if (this.ProgressComplete != null)
            {
                // Raised before the reset, so handlers still see the worker through
                // BackgroundWorker. It fires for cancelled and failed runs too, since the result
                // in e is not inspected.
                this.ProgressComplete(this, EventArgs.Empty);
            }

            //Cancel the background worker
            this.ResetAsynchronusProgress(false);
        }
         

   
        /// <summary>
        /// Show the progress of the asynchronus process
        /// </summary>
        void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is ignored once the cell has no grid, because there is nothing left to
            // invalidate.
            if (this.DataGridView != null)
            {
                //Set the new value
                this.Value = e.ProgressPercentage;

                // Invalidate the cell so it can repaint from the new value.
                this.DataGridView.InvalidateCell(this);
            }
        }
        
        /// <summary>
        /// Returns true/false if the mouse is above the Cancel button.
        /// </summary>
        /// <param name="pt">Point to test if it's inside the cancel button's bounds</param>
        /// <returns>True if the cancel button is enabled and the supplied point is inside the button's rectangle.</returns>
        private Boolean PointOverCancelButton(Point pt)
        {
            Boolean hoverOver = false;

            if (this.CancelEnabled)
            {
                // Strict comparisons leave the button's edge pixels out of the hit area. The point
                // and the stored bounds are both relative to the cell's top-left corner.
                hoverOver = cancelButtonBounds.X < pt.X && pt.X < cancelButtonBounds.X + cancelButtonBounds.Width &&

                    cancelButtonBounds.Y < pt.Y && pt.Y < cancelButtonBounds.Y + cancelButtonBounds.Height;
            }

            return hoverOver;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Paint the progress bar.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {            
            //Set the height of the control within the cell
            Int32 controlTopStart = (cellBounds.Height - this.controlHeight) / 2;
            // Centre the bar vertically but never above the top padding. For example, a cell 22
            // high with a bar 14 high gives (22 - 14) / 2 = 4, and a top padding of 5 raises this
            // to 5.
            if (this.padding.Top > controlTopStart)
            {
                controlTopStart = this.padding.Top;
            }

            //Boarders: Left, Right(Infinity)
            Int32 cancelButtonHorizontalPadding = 3;
            // Horizontal space not used by the bar. With the cancel button it also reserves 3
            // pixels of gap plus the image width. For example, padding 2 and 2 with a 16 pixel
            // image leaves a 100 pixel cell a bar 100 - 23 = 77 wide.
            Int32 white_space = this.CancelEnabled ? this.padding.Right + this.padding.Left + cancelButtonHorizontalPadding + this.cancelButton.Width : this.padding.Right + this.padding.Left;

            //The item to be colored
            Rectangle progressOuterButtonOutline = new Rectangle(cellBounds.X + this.padding.Left, cellBounds.Y + controlTopStart, cellBounds.Width - white_space, this.controlHeight);
            // The fill area sits 2 pixels inside the outline on the top and left and is 3 pixels
            // smaller overall, which keeps it clear of the border drawn later.
            Rectangle progressMaxButtonOutline = new Rectangle(progressOuterButtonOutline.X + 2, progressOuterButtonOutline.Y + 2, progressOuterButtonOutline.Width - 3, progressOuterButtonOutline.Height - 3);
            int progressMaxWidth = progressMaxButtonOutline.Width;
            //Calculate the width of the progress bar            
            double progressPercentage = progressMaxButtonOutline.Width / 100.0;
            progressMaxButtonOutline.Width = (int)(progressPercentage * (int)this.Value);
            // Values above 100 are clamped so the fill never runs past the bar.
            if (progressMaxButtonOutline.Width > progressMaxWidth)
                progressMaxButtonOutline.Width = progressMaxWidth;

            // Draw the cell background as required
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(this.Selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                {
                    // Only the area outside the bar and the cancel ellipse is filled with the cell
                    // background, so those parts are not painted twice.
                    Region cellBoundry = new Region(progressOuterButtonOutline);
                    
                    // Combine the cancel Ellipse if it is visible
                    if (CancelEnabled)
                    {
                        // The same position the cancel image is drawn at further down: just right
                        // of the bar, after the 3 pixel gap.
                        Point circle = new Point(progressOuterButtonOutline.X + cancelButtonHorizontalPadding + progressOuterButtonOutline.Width, progressOuterButtonOutline.Y);
                        GraphicsPath cancelCircleEllipse = new GraphicsPath();
                        Rectangle cancelSize = new Rectangle(circle.X + 1, circle.Y + 1, this.cancelButton.Width - 3, this.cancelButton.Height - 1);
                        cancelCircleEllipse.AddEllipse(cancelSize);
                        cellBoundry.Union(cancelCircleEllipse);
                    }
                    
                    // Get the compliment of combined regions. This fill everything outside the progress bar boundries
                    Region backgroundRegion = new Region(cellBounds);
                    backgroundRegion.Exclude(cellBoundry);
                    graphics.FillRegion(cellBackground, backgroundRegion);
                }
            }

            // Standard grid borders are drawn after the background fill and before the bar, so the
            // bar is painted over them.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                //Resume drawing the standard borders
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            
            //Draw the 3D border around the progress bar *******************************************

            //3d effect bg
            if (Alvovio.UI.Themes.Enterprise.UseSystemColors)
            {
                using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                {
                    // With system colours, the area around the fill is given the plain cell colour
                    // instead of the themed gradients.
                    Region inactive3dEffectBg = new Region(progressOuterButtonOutline);
                    inactive3dEffectBg.Exclude(progressMaxButtonOutline);
                    graphics.FillRegion(cellBackground, inactive3dEffectBg);
                }
            }
            else
            {
                // Compute the extra drawing rectangle. this way we can enlarge the sub rect as necessary 
                // to indicate that the mouse is over the control
                Int32 enlargeSize = 3;
                // When hovered, the interior is shrunk by 3 pixels on each side. This leaves a 3
                // pixel band inside the outline for the highlight gradient.
                Rectangle insideInteriorColor = IsMouseOver ? new Rectangle(progressOuterButtonOutline.X + enlargeSize, progressOuterButtonOutline.Y + enlargeSize, progressOuterButtonOutline.Width - 2 * enlargeSize, progressOuterButtonOutline.Height - 2 * enlargeSize) : progressOuterButtonOutline;

                //Draw the interior unfill color by mouse over color.
                if (IsMouseOver)
                {
                    using (LinearGradientBrush brushInteriorColorHilite = new LinearGradientBrush(progressOuterButtonOutline, interiorHiliteColorFrom, interiorHiliteColorTo, LinearGradientMode.BackwardDiagonal))
                    {
                        // Only the band between the outline and the shrunken interior takes the
                        // highlight.
                        Region inactive3dEffectHilite = new Region(progressOuterButtonOutline);
                        inactive3dEffectHilite.Exclude(insideInteriorColor);
                        graphics.FillRegion(brushInteriorColorHilite, inactive3dEffectHilite);
                    }
                }

                //Draw the interior unfill bg color.
                using (LinearGradientBrush brushInteriorColor = new LinearGradientBrush(progressOuterButtonOutline, interiorColorFrom, interiorColorTo, LinearGradientMode.ForwardDiagonal))
                {
                    Region inactive3dEffect = new Region(insideInteriorColor);
                    // The filled part is excluded so the unfilled gradient does not show under the
                    // bar.
                    inactive3dEffect.Exclude(progressMaxButtonOutline);
                    graphics.FillRegion(brushInteriorColor, inactive3dEffect);
                }
            }

            //Draw the max 'filling up' bar
            using (SolidBrush progressBarBrush = new SolidBrush(this.progressBarColor))
            {
                graphics.FillRectangle(progressBarBrush, progressMaxButtonOutline);
            }

            //Draw the border around the designated progressBar
            ButtonBorderStyle bs = (Alvovio.UI.Themes.Enterprise.UseSystemColors) ? ButtonBorderStyle.Inset : ButtonBorderStyle.Solid;
            // The border is drawn last among the bar parts so that it sits on top of both fills.
            ControlPaint.DrawBorder(graphics, progressOuterButtonOutline, this.boarderColor, bs); 
            
            // Draw the Cancel button. 
            if(CancelEnabled)
            {
                Point buttonLocation = new Point(progressOuterButtonOutline.X + cancelButtonHorizontalPadding + progressOuterButtonOutline.Width, progressOuterButtonOutline.Y);
                graphics.DrawImage(this.cancelButton, buttonLocation);
            
                //store the bounds of the cancel button
                CancelButtonBounds = new Rectangle(buttonLocation.X - cellBounds.X, buttonLocation.Y - cellBounds.Y, this.cancelButton.Width, this.cancelButton.Height);
            }
            
            //Draw the progress percentage text 
            if (this.ShowProgressText)
            {

                // The percentage text is the default. A non-empty ProgressBarText replaces it,
                // while null or empty falls back to the percentage.
                String progressText = String.Format("{0}%", (int)this.Value);

                if (this.ProgressBarText != null && this.ProgressBarText.Length > 0)
                {
                    progressText = this.ProgressBarText;
                }

                Font paintFont = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressFont;
                SizeF textSize = graphics.MeasureString(progressText, paintFont);
                // The text is centred on the outline, and the extra 1 pixel nudges it down.
                PointF fontPosition = new PointF(progressOuterButtonOutline.X + (progressOuterButtonOutline.Width - textSize.Width) / 2, progressOuterButtonOutline.Y + 1 + (progressOuterButtonOutline.Height - textSize.Height) / 2);
                graphics.DrawString(progressText, paintFont, Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBrush, fontPosition);
            }
        }

        /// <summary>
        /// Clone a cell template
        /// </summary>
        public override object Clone()
        {
            // A fresh cell starts with the theme defaults. Colours, event handlers and the worker
            // are not copied.
            DataGridViewProgressCell dataGridViewCell = (DataGridViewProgressCell)base.Clone();
            dataGridViewCell.Description = Description;
            dataGridViewCell.AllowCancelProgress = AllowCancelProgress;
            dataGridViewCell.ShowProgressText = ShowProgressText;
            dataGridViewCell.ProgressBarText = ProgressBarText;
            // The value is copied as the same reference, so the clone holds an int as well.
            dataGridViewCell.Value = Value;

            return dataGridViewCell;
        }

        /// <summary>
        /// Create an accessibility subclass for this instance.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new DataGridViewProgressCellAccessibleObject(this);
        }

        /// <summary>
        /// When mouse enters the cell inial the MouseHoverEffect by invalidating the cell's borders.
        /// </summary>
        protected override void OnMouseEnter(Int32 rowIndex)
        {
            // Invalidate so Paint redraws the hover band from the new flag.
            mouseOver = true;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// When mouse leaves the cell inial the MouseLeaveEffect by invalidating the cell's borders.
        /// </summary>
        protected override void OnMouseLeave(Int32 rowIndex)
        {
            // Invalidate so the hover band is removed on the next paint.
            mouseOver = false;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// When user clicks the cell with the mouse. 
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The event coordinates are relative to the cell, which matches the stored cancel
            // button bounds.
            Point pt = new Point(e.X, e.Y);

            //Let attached events know when the cancel button is hit
            if (PointOverCancelButton(pt) )
            {
                //Kill overhead consuming thread(s)
                this.ResetAsynchronusProgress(false);

                //Changes the bar to be semi-transparent.
                this.progressBarColor = Alvovio.UI.Themes.Enterprise.DataGridViewProgressCell.ProgressBarCanceledColor;

                //Fire the CancelProcess event to signal that the user cancelled the process
                if (this.CancelProcess != null)
                {
                    // Raised after the worker has been released, so handlers see BackgroundWorker
                    // as null.
                    this.CancelProcess(this, EventArgs.Empty);
                }
             
                // Invalidate the entire cell
                this.DataGridView.InvalidateCell(this);
            }
        }

        #endregion

        #region DataGridViewProgressCell AccessibleObject Class

        protected class DataGridViewProgressCellAccessibleObject : DataGridViewCell.DataGridViewCellAccessibleObject
        {
            /// <summary>
            /// Accessibility Stub.
            /// </summary>
            public DataGridViewProgressCellAccessibleObject(DataGridViewCell owner) : base(owner)
            {

            }

            /// <summary>
            /// Determines the default action for the AccessibleObject. Stub for accessibility.
            /// </summary>
            /// <returns></returns>
            public override String DefaultAction
            {
                get
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Gets a string that describes the visual appearance of the specified object. 
            /// Stub for accessibility.
            /// </summary>
            /// <returns></returns>
            public override String Description
            {
                get
                {
                    return String.Empty;
                }
            }

            /// <summary>
            /// Performs the default action for the AccessibleObject. Stub for accessibility.
            /// </summary>
            /// <returns></returns>
            public override void DoDefaultAction()
            {
                // Delegates the default action to the base cell accessible object.
                base.DoDefaultAction();
            }

            /// <summary>
            /// Returns the number of children of the object.
            /// Stub for accessibility.
            /// </summary>
            /// <returns></returns>
            public override int GetChildCount()
            {
                //Make sure no children are fired.
                return -1;
            }

        }
        #endregion
    }
}
