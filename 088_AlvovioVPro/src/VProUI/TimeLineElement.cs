/*
 * Draws one timeline item as a small user control. It paints a background coloured by the item's
 * date or selection state, then either the item's image centred in the cell or its text with a
 * coloured marker bar. The constructor links the item and the element both ways and takes its
 * brush and settings from the owning TimeLine. On the first paint the control fixes the marker bar
 * width and may widen itself to fit the text, and later paints reuse that width.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Themes;
using Alvovio.UI.Controls;

#endregion

namespace Alvovio.VPro.VProUI
{
    public class TimeLineElement : UserControl
    {
        public const int MARKER_HEIGHT = 7;
        /// <summary>
        /// Static, so changing it moves the marker of every element between the top and bottom edge
        /// at their next paint.
        /// </summary>
        static public bool MARKER_ON_TOP = true;

        private System.ComponentModel.IContainer components;
        private Alvovio.UI.Controls.PelvetroContextMenuStrip timeLineElementContextMenu;
        public TimeLineItem timeLineItem;
        private SolidBrush brush;
        private SolidBrush backgroundBrush;
        private Font font;
        /// <summary>
        /// Set on the first paint, so the text measurement and timeBarWidth are computed once and
        /// are not redone after a later resize.
        /// </summary>
        private bool sizeSet;
        /// <summary>
        /// The marker bar width, which is the control width before any widening for text, so the
        /// bar keeps the item's own span.
        /// </summary>
        private int timeBarWidth;
        private TimeLine timeLine;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timeLineElementContextMenu = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // timeLineElementContextMenu
            // 
            this.timeLineElementContextMenu.Name = "timeLineElementContextMenu";
            this.timeLineElementContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // TimeLineElement
            // 
            this.Name = "TimeLineElement";
            this.Size = new System.Drawing.Size(56, 29);
            this.ResumeLayout(false);
        }

        public TimeLineElement(TimeLineItem item, TimeLine stl)
        {
            InitializeComponent();
            TabStop = false;
            DoubleBuffered = true;
            timeLine = stl;
            this.timeLineItem = item;
            brush = timeLine.GetSolidBrush(item.Color);
            font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_ELEMENT, FontStyle.Regular);
            // Back-link so the item can reach the control that draws it.
            item.Element = this;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!sizeSet && timeLineItem.Text != null)
            {
                SizeF size = e.Graphics.MeasureString(timeLineItem.Text, font);
                // Example: with Width 56 and text measuring 80.4, timeBarWidth stays 56 and Width
                // becomes 81, so the text fits but the marker covers only the first 56 px.
                if (size.Width > Width)
                {
                    timeBarWidth = Width;
                    Width = (int)size.Width + 1;
                }
                else
                {
                    timeBarWidth = Width;
                }
                sizeSet = true;
            }
            else if (!sizeSet)
            {
                sizeSet = true;
                timeBarWidth = Width;
            }

            // The first matching case wins: selected category row, then today, then the display
            // date, then a weekend, else the grid colour. An item dated today in the selected row
            // therefore shows the selection colour.
            if (timeLine.SelectRows && timeLineItem.CategoryName.Equals(timeLine.SelectedCategoryName))
            {
                 backgroundBrush = timeLine.GetSolidBrush(timeLine.GridSelRowColor);
            }
            else if (timeLineItem.StartTime.Date == DateTime.Today.Date)
            {
                backgroundBrush = timeLine.GetSolidBrush(timeLine.CurrentDateColor);
            }
            else if (timeLineItem.StartTime.Date == timeLine.DisplayDate.Date)
            {
                backgroundBrush = timeLine.GetSolidBrush(timeLine.DisplayDateColor);
            }
            else if (timeLine.GridHighlightWeekends &&
                (timeLineItem.StartTime.DayOfWeek == DayOfWeek.Saturday || timeLineItem.StartTime.DayOfWeek == DayOfWeek.Sunday))
            {
                backgroundBrush = timeLine.GetSolidBrush(timeLine.GridWeekendHighlightColor);
            }
            else
            {
                backgroundBrush = timeLine.GetSolidBrush(timeLine.GridBackColor);
            }

            e.Graphics.FillRectangle(backgroundBrush, 0, 0, Width, Height);
            if (timeLine.ItemImageList != null && timeLineItem.ImageIndex > -1 &&
                timeLineItem.ImageIndex < timeLine.ItemImageList.Images.Count)
            {
                // Centres the image in one cell. With CellWidth 30 and a 16 px image, left = (30 -
                // 16) / 2 = 7.
                int left = (timeLine.CellWidth - timeLine.ItemImageList.ImageSize.Width) / 2;
                int top = (timeLine.CellHeight - timeLine.ItemImageList.ImageSize.Height) / 2;
                e.Graphics.DrawImage(timeLine.ItemImageList.Images[timeLineItem.ImageIndex], left, top);
            }
            else
            {
                if (timeLineItem.Text != null)
                {
                    // The text starts 9 px down, just below the 7 px marker when the marker is on
                    // top.
                    e.Graphics.DrawString(timeLineItem.Text, font, Brushes.Black, 1.0f, 9.0f);
                }
                // Items coloured white get no marker bar.
                if (timeLineItem.Color != Color.White)
                {
                    if (MARKER_ON_TOP)
                    {
                        e.Graphics.FillRectangle(brush, 0, 0, timeBarWidth, MARKER_HEIGHT);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(brush, 0, Height - MARKER_HEIGHT, timeBarWidth, MARKER_HEIGHT);
                    }
                }
            }

        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do nothing
        }
    }
}
