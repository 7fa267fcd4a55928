/*
 * Renders a checkable tile: a centered image above a word-wrapped title, with a background image
 * and a frame when checked and a hover text color. A click, Space or Enter sets Checked to true.
 * Setting Checked raises CheckedChanging, then swaps the background through ResetTileBackground,
 * then raises CheckedChanged. Changes to Text, MaxDisplayableLines or MaxDisplayTextLength run
 * FitHeight, which raises HeightChanged only when the height actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TileTheme = Alvovio.UI.Themes.Enterprise.Tile;

namespace Alvovio.UI.Controls
{
    /// <summary>Event data of Tile.CheckedChanging: the value Checked is about to take.</summary>
    public class CheckedChangingEventArgs : EventArgs
    {
        /// <summary>
        /// The value Checked will hold once the handlers return; during the event Checked itself
        /// still reads the old value.
        /// </summary>
        public readonly bool NewValue;

        internal CheckedChangingEventArgs(bool newValue)
        {
            NewValue = newValue;
        }
    }

    /// <summary>Event data of Tile.HeightChanged.</summary>
    public class HeightChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A checkable tile of the primary navigation bar: an image over a title of at most
    /// MaxDisplayableLines lines and MaxDisplayTextLength characters. A click checks it.
    /// </summary>
    public class Tile : Control
    {
        private readonly Image image;
        private bool isChecked;
        private bool mouseOver;
        private int maxDisplayableLines = 2;
        private int maxDisplayTextLength = 80;
        private Image background;

        public event TileCheckedChangingHandler CheckedChanging;
        public event EventHandler CheckedChanged;
        public event TileHeightChangedHandler HeightChanged;

        public Tile(string title, Image image)
        {
            this.image = image;
            // Selectable lets the tile take focus, which the focus frame in OnPaint and the
            // Space/Enter handling in OnKeyDown rely on; ResizeRedraw repaints after FitHeight
            // changes Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Font = TileTheme.Font;
            ForeColor = TileTheme.ForeColor;
            BackColor = TileTheme.BackColor;
            Size = TileTheme.DefaultSize;
            // Text is set last because it triggers OnTextChanged and FitHeight, which measure with
            // the theme Font and Width assigned just above.
            Text = title;
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // Assigning the current value returns at once, so no event fires and the
                // background is not reloaded.
                if (value == isChecked)
                {
                    return;
                }
                if (CheckedChanging != null)
                {
                    CheckedChanging(this, new CheckedChangingEventArgs(value));
                }
                isChecked = value;
                ResetTileBackground();
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        public int MaxDisplayableLines
        {
            get { return maxDisplayableLines; }
            set { maxDisplayableLines = value; FitHeight(); }
        }

        public int MaxDisplayTextLength
        {
            get { return maxDisplayTextLength; }
            set { maxDisplayTextLength = value; FitHeight(); }
        }

        /// <summary>The title as shown: cut to MaxDisplayTextLength characters.</summary>
        private string DisplayText
        {
            // Only cut text gets "...": with the default limit of 80, a 100-character title shows
            // 80 characters plus the three dots.
            get { return Text.Length > maxDisplayTextLength ? Text.Substring(0, maxDisplayTextLength) + "..." : Text; }
        }

        /// <summary>Picks the background for the current width and checked state.</summary>
        public void ResetTileBackground()
        {
            background = isChecked ? Alvovio.UI.Properties.Resources.CheckedTileBackground : null;
            Invalidate();
        }

        private Rectangle TextBounds
        {
            get
            {
                // Text starts 4 pixels below the theme image rectangle and keeps a 2-pixel margin
                // on the other sides; FitHeight uses the same 4-pixel gap.
                int top = TileTheme.Image.Rectangle.Bottom + 4;
                return new Rectangle(2, top, Width - 4, Height - top - 2);
            }
        }

        private void FitHeight()
        {
            int lineHeight = Font.Height;
            // The wrapped height divided by the line height gives the line count, clamped to
            // 1..MaxDisplayableLines; e.g. a measured height of 45 at line height 15 gives 3, cut
            // to the default 2, and a limit of 0 still yields 1.
            int lines = Math.Max(1, Math.Min(maxDisplayableLines,
                TextRenderer.MeasureText(DisplayText, Font, new Size(Width - 4, 0), TextFormatFlags.WordBreak).Height / lineHeight));
            // With an image bottom of 40 and two 15-pixel lines: 40 + 4 + 30 + 8 = 82.
            int height = TileTheme.Image.Rectangle.Bottom + 4 + lines * lineHeight + 8;
            if (height != Height)
            {
                Height = height;
                if (HeightChanged != null)
                {
                    HeightChanged(this, new HeightChangedEventArgs());
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (background != null)
            {
                e.Graphics.DrawImage(background, ClientRectangle);
            }
            if (isChecked || Focused)
            {
                using (Pen frame = new Pen(TileTheme.Separator.Color))
                {
                    e.Graphics.DrawRectangle(frame, 0, 0, Width - 1, Height - 1);
                }
            }
            if (image != null)
            {
                Rectangle imageBounds = TileTheme.Image.Rectangle;
                imageBounds.X = (Width - imageBounds.Width) / 2;
                e.Graphics.DrawImage(image, imageBounds);
            }
            // EndEllipsis trims the title with an ellipsis where it still overflows TextBounds
            // after word wrap.
            TextRenderer.DrawText(e.Graphics, DisplayText, Font, TextBounds, mouseOver ? TileTheme.Text.MouseOverColor : ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        protected override void OnClick(EventArgs e)
        {
            // Checked is set before base.OnClick, so Click handlers already see the tile checked;
            // a click never unchecks it.
            Checked = true;
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                Checked = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }
    }
}
