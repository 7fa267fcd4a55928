/*
 * Draws a status panel as a white area with a vertical gradient band that fades from white to the
 * background colour of the control's grandparent, falling back to its parent's or its own colour.
 * OnPaint does all the drawing itself. It keeps one gradient brush and rebuilds it when the brush
 * is missing or when the grandparent's background no longer matches the stored colour.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Alvovio.VPro.VProConsole
{
    public class PanelDriveStatus : UserControl
    {
        private LinearGradientBrush gradBrush;
        private Color lastColor = Color.White;

        public PanelDriveStatus()
        {
            InitializeComponent();
            // Double buffering, together with the empty OnPaintBackground, lets OnPaint draw the
            // whole surface in one pass without flicker.
            DoubleBuffered = true;            
        }

        /// <summary>
        /// Left empty because OnPaint first fills the full bounds white, so any default background
        /// painting would only be drawn over.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White,0, 0, Bounds.Width, Bounds.Height);

            // The band starts 113 px down and is Height - 100 tall. With Height 300 it covers y
            // 113 to 313, past the bottom edge, and the overflow is clipped.
            Rectangle rectGrad = new Rectangle(0, 113, Width, Height - 100);
            
            if (gradBrush == null ||
                ( Parent != null && 
                  Parent.Parent != null &&
                   lastColor.ToArgb() != Parent.Parent.BackColor.ToArgb()))
            {
                // The old brush is disposed before it is replaced, because a GDI+ brush holds an
                // unmanaged handle.
                if (gradBrush != null)
                    gradBrush.Dispose();

                gradBrush = new LinearGradientBrush(new Rectangle(0, 112, Width, Height - 100),
                    Color.White,
                    (Parent != null && Parent.Parent != null) ? Parent.Parent.BackColor : (Parent != null ? Parent.BackColor : BackColor),
                        LinearGradientMode.Vertical);
            }

            e.Graphics.FillRectangle(gradBrush, rectGrad);
        }

        #region Components Definition
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        }
        #endregion
        #endregion
    }
}
