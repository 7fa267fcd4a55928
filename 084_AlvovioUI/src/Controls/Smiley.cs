/*
 * All changes go through Value, which constrains the number, repaints and raises ValueChanged only
 * when the stored value differs. OnPaint derives the color, eyes and mouth from the value and
 * size. Keys and clicks step the value by one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// A face that shows a NetPromoter rating (0 to 10): the mouth turns from a frown to a smile
    /// and the face takes the rating's color. The arrow keys and clicks on the upper or lower half
    /// change the rating.
    /// </summary>
    public class Smiley : Control
    {
        private int value = NetPromoter.DEFAULT_VALUE;

        public event EventHandler ValueChanged;

        public Smiley()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public int Value
        {
            get { return value; }
            set
            {
                // When ConstrainValue maps a step back onto the current value, nothing is
                // repainted or raised.
                int constrained = NetPromoter.ConstrainValue(value);
                if (constrained != this.value)
                {
                    this.value = constrained;
                    Invalidate();
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The face is centered and uses the smaller side less 2 pixels, leaving room for the
            // outline.
            int size = Math.Min(Width, Height) - 2;
            Rectangle face = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush fill = new SolidBrush(NetPromoter.ColorForValue[value]))
            using (Pen pen = new Pen(Color.Black, Math.Max(1, size / 30f)))
            {
                e.Graphics.FillEllipse(fill, face);
                e.Graphics.DrawEllipse(pen, face);
                int eye = Math.Max(2, size / 10);
                // With size 100 the eyes are 10 pixels wide: the left spans 25 to 35 from face.X,
                // the right 65 to 75, and both start 30 below the top.
                e.Graphics.FillEllipse(Brushes.Black, face.X + size * 3 / 10 - eye / 2, face.Y + size * 3 / 10, eye, eye);
                e.Graphics.FillEllipse(Brushes.Black, face.X + size * 7 / 10 - eye / 2, face.Y + size * 3 / 10, eye, eye);
                // The mouth's middle moves from above (frown) to below (smile) its ends.
                float mouthY = face.Y + size * 0.68f;
                // Y grows downward, so a value above NEUTRAL_VALUE moves the control points below
                // the ends and makes a smile. At NEUTRAL_VALUE the mouth is straight, and at twice
                // that value it bends by 0.12 of size.
                float bend = (value - NetPromoter.NEUTRAL_VALUE) / (float)NetPromoter.NEUTRAL_VALUE * size * 0.12f;
                e.Graphics.DrawBezier(pen, face.X + size * 0.28f, mouthY, face.X + size * 0.4f, mouthY + bend,
                    face.X + size * 0.6f, mouthY + bend, face.X + size * 0.72f, mouthY);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Otherwise Up and Down count as navigation keys and never reach OnKeyDown.
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                Value++;
            }
            else if (e.KeyCode == Keys.Down)
            {
                Value--;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Focus();
            // With Height 40, a click at Y 19 raises the value and a click at Y 20 lowers it.
            Value += e.Y < Height / 2 ? 1 : -1;
            base.OnMouseClick(e);
        }
    }
}
