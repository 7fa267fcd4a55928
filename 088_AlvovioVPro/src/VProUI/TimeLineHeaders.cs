/*
 * Paints the three header strips around the TimeLine grid from the owning TimeLine's colors,
 * fonts, scroll position and cell sizes. Every paint creates its brushes anew, so most Reset*
 * calls have nothing to do, and only the divider pen is cached. The day header also writes the x
 * positions of today, the display date and the first visible Saturday back into the TimeLine, and
 * invalidates the grid when they change. The row header maps a mouse press to a category index and
 * sets the TimeLine's selection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Base of the three TimeLine headers: each paints from the owning TimeLine's colors and fonts,
    /// and the Reset* calls drop the cached brushes so the next paint takes the new values.
    /// </summary>
    public abstract class TimeLineHeaderBase : Control
    {
        protected TimeLine timeLine;
        /// <summary>
        /// The only cached drawing object. It keeps the divider color from its last creation until
        /// ResetDividerPen runs again.
        /// </summary>
        protected Pen dividerPen;

        protected TimeLineHeaderBase(TimeLine tl)
        {
            timeLine = tl;
            TabStop = false;
            // Double buffering keeps the per-day fills and text from flickering while scrolling.
            DoubleBuffered = true;
            ResetDividerPen();
        }

        public void ResetDividerPen() { dividerPen = new Pen(timeLine.TicksDividerColor, 1); }
        /// <summary>
        /// Empty because OnPaint reads the current colors into new brushes on each paint.
        /// </summary>
        public void ResetHeaderBrush() { }
        public void ResetHeaderFont() { }
        public void ResetHeaderTextBrush() { }

        protected void FillGradient(Graphics g, Rectangle r, Color start, Color end)
        {
            // LinearGradientBrush throws on a zero-sized rectangle, so empty areas are skipped.
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush b = new LinearGradientBrush(r, start, end, LinearGradientMode.Vertical))
                g.FillRectangle(b, r);
        }
    }

    /// <summary>
    /// The month and day header above the grid. While painting it records, in grid coordinates,
    /// where today, the display date and the first Saturday fall, for the grid to shade them.
    /// </summary>
    public class TimeLineHeader : TimeLineHeaderBase
    {
        /// <summary>
        /// Set on every paint to the day under the left edge after scrolling.
        /// </summary>
        public DateTime firstDisplayedDate;

        public TimeLineHeader(TimeLine tl) : base(tl) { }

        public void ResetCellWidth() { }
        public void ResetCurDateBrush() { }
        public void ResetDisplayDateBrush() { }
        public void ResetDayHeaderTextBrush() { }
        public void ResetDayBackBrush() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int cell = timeLine.CellWidth;
            int half = Height / 2;
            int scroll = timeLine.HorzScrollPosition;
            DateTime start = timeLine.StartDate.Date;
            // For example, with cell width 20 and scroll 130, firstDay is 6 and its x is 1 + 120 -
            // 130 = -9, so that day is partly cut off at the left.
            int firstDay = Math.Max(0, scroll / cell);
            firstDisplayedDate = start.AddDays(firstDay);

            FillGradient(g, new Rectangle(0, 0, Width, half), timeLine.MonthHeaderGradientStart, timeLine.MonthHeaderGradientEnd);
            using (SolidBrush dayBack = new SolidBrush(timeLine.DayBackColor))
                g.FillRectangle(dayBack, 0, half, Width, Height - half);

            // A value of -1 means the day was not visible in this paint.
            int cur = -1, disp = -1, sat = -1;
            int lastMonth = -1;
            using (SolidBrush monthText = new SolidBrush(timeLine.MonthHeaderTextColor))
            using (SolidBrush dayText = new SolidBrush(timeLine.DayHeaderTextColor))
            using (SolidBrush curBrush = new SolidBrush(timeLine.CurrentDateColor))
            using (SolidBrush dispBrush = new SolidBrush(timeLine.DisplayDateColor))
            {
                // Runs until a day would start past the right edge, so exactly the visible days
                // are drawn.
                for (int d = firstDay; ; d++)
                {
                    int x = 1 + d * cell - scroll;
                    if (x > Width)
                        break;
                    DateTime day = start.AddDays(d);
                    // Today wins over the display date, so when they are the same day only the
                    // today color is used.
                    if (day == DateTime.Today) { cur = x; g.FillRectangle(curBrush, x, half, cell, Height - half); }
                    else if (day == timeLine.DisplayDate.Date) { disp = x; g.FillRectangle(dispBrush, x, half, cell, Height - half); }
                    if (sat == -1 && day.DayOfWeek == DayOfWeek.Saturday)
                        sat = x;
                    // The first visible day and each first of a month start a month label.
                    // Math.Max keeps a label whose month began off screen at the left edge.
                    if (day.Month != lastMonth)
                    {
                        lastMonth = day.Month;
                        g.DrawLine(dividerPen, x, 0, x, half);
                        g.DrawString(day.ToString("MMMM yyyy"), timeLine.MonthHeaderFont, monthText, Math.Max(x, 0) + 2, 4);
                    }
                    g.DrawLine(dividerPen, x, half, x, Height);
                    g.DrawString(day.Day.ToString(), Font, dayText, x + 2, half + 6);
                }
            }
            g.DrawLine(dividerPen, 0, half, Width, half);
            g.DrawLine(dividerPen, 0, Height - 1, Width, Height - 1);

            // The grid is invalidated only when a position changed, so a header repaint does not
            // force a grid repaint each time.
            if (cur != timeLine.curDateXPosition || disp != timeLine.displayDateXPosition || sat != timeLine.firstSaturdayPosition)
            {
                timeLine.curDateXPosition = cur;
                timeLine.displayDateXPosition = disp;
                timeLine.firstSaturdayPosition = sat;
                timeLine.grid.Invalidate();
            }
        }
    }

    /// <summary>The top-left box: the header text above the sub-header text.</summary>
    public class TimeLineDescHeader : TimeLineHeaderBase
    {
        public TimeLineDescHeader(TimeLine tl) : base(tl) { }

        public void ResetHeaderSubBrush() { }
        public void ResetHeaderSubFont() { }
        public void ResetHeaderSubTextBrush() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int half = Height / 2;
            // The top half takes the header gradient and text, and the bottom half takes the
            // sub-header.
            FillGradient(g, new Rectangle(0, 0, Width, half), timeLine.HeaderGradientStart, timeLine.HeaderGradientEnd);
            FillGradient(g, new Rectangle(0, half, Width, Height - half), timeLine.HeaderSubGradientStart, timeLine.HeaderSubGradientEnd);
            using (SolidBrush text = new SolidBrush(timeLine.HeaderTextColor))
                g.DrawString(timeLine.HeaderText ?? "", timeLine.HeaderFont, text, timeLine.HeaderTextMargin, 4);
            using (SolidBrush sub = new SolidBrush(timeLine.HeaderSubTextColor))
                g.DrawString(timeLine.HeaderSubText ?? "", timeLine.HeaderSubFont, sub, timeLine.HeaderTextMargin, half + 4);
            g.DrawLine(dividerPen, Width - 1, 0, Width - 1, Height);
        }
    }

    /// <summary>
    /// The category names left of the grid, one per visible category, with the category image.
    /// A click selects the row under the mouse.
    /// </summary>
    public class TimeLineRowHeader : TimeLineHeaderBase
    {
        public delegate void TimeLineRowClickHandler(TimeLineElement TimeLineElement);
        public event TimeLineRowClickHandler TimeLineRowClicked;

        /// <summary>
        /// Vertical offset added to each row's top, both when painting and when mapping a click.
        /// </summary>
        public int displayTop;
        public bool heightTruncated;

        public TimeLineRowHeader(TimeLine tl) : base(tl) { }

        public void ResetCellHeight() { }
        public void ResetHeaderSelectedBrush() { }
        public void ResetHeaderSelectedTextBrush() { }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // For example, with displayTop -30, CellHeight 20 and Y 15, the index is (15 + 30) /
            // 20 = 2. Integer division truncates toward zero, so a press up to 19 pixels above
            // displayTop also gives 0.
            int index = (e.Y - displayTop) / timeLine.CellHeight;
            if (timeLine.SelectRows && index >= 0 && index < timeLine.alOrderedVisibleCategories.Count && index != timeLine.SelectedIndex)
                timeLine.SelectedIndex = index;
            // Raised on each press, with a null element, whether or not the selection changed.
            if (TimeLineRowClicked != null)
                TimeLineRowClicked(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int cell = timeLine.CellHeight;
            ImageList images = timeLine.CategoryImageList;
            for (int i = 0; i < timeLine.alOrderedVisibleCategories.Count; i++)
            {
                TimeLineCategory tlc = timeLine.alOrderedVisibleCategories[i];
                Rectangle r = new Rectangle(0, displayTop + i * cell, Width, cell);
                bool selected = timeLine.SelectRows && i == timeLine.SelectedIndex;
                if (selected)
                    FillGradient(g, r, timeLine.RowHeaderSelGradientStart, timeLine.RowHeaderSelGradientEnd);
                else
                    FillGradient(g, r, timeLine.RowHeaderGradientStart, timeLine.RowHeaderGradientEnd);
                int x = 3;
                // An image is drawn only for a valid index. Otherwise the text starts at x = 3.
                if (images != null && tlc.ImageIndex > -1 && tlc.ImageIndex < images.Images.Count)
                {
                    g.DrawImage(images.Images[tlc.ImageIndex], x, r.Top + (cell - images.ImageSize.Height) / 2);
                    x += images.ImageSize.Width + 3;
                }
                // Falls back to the TimeLine's default row font when the category has none.
                Font font = tlc.Font ?? timeLine.RowHeaderDefaultFont;
                using (SolidBrush text = new SolidBrush(selected ? timeLine.RowHeaderSelTextColor : timeLine.RowHeaderTextColor))
                    g.DrawString(tlc.CategoryDisplayName ?? "", font, text, x, r.Top + (cell - font.Height) / 2);
                g.DrawLine(dividerPen, 0, r.Bottom, Width, r.Bottom);
            }
            g.DrawLine(dividerPen, Width - 1, 0, Width - 1, Height);
        }
    }
}
