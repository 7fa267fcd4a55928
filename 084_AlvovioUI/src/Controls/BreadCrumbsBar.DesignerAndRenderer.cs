/*
 * Supplies design-time and paint support for the bread crumbs bar. The designer trims the
 * Properties window, and the renderer paints a one-pixel bevel along the strip's bottom edge. It
 * gives selected buttons a themed fill with a dark outline, and gives drop-down items system menu
 * colors. Button and drop-down button backgrounds go through one shared method, so both look the
 * same.
 */
namespace Alvovio.UI.Controls
{
    using System.ComponentModel.Design;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.Win32;
    using Alvovio.Resources;
    using static Alvovio.UI.Themes.Enterprise;



    /// <summary>
    /// Used at design time only; it changes nothing about how the control paints at run time.
    /// </summary>
    class BreadCrumbsBarDesigner : ControlDesigner
    {

        #region ControlDesigner implementation

        /// <summary>Remve properties from the Properties window that we shouldn't see.</summary>
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            // BreadCrumbsBar is non-themable, so remove the extra properties that themables use: 
            properties.Remove("BackColor");
            // IDictionary.Remove does nothing when a key is absent, so names the control does not
            // expose can stay in this list harmlessly.
            properties.Remove("Font");
            properties.Remove("BackgroundImage");
            properties.Remove("BackgroundImageLayout");
            properties.Remove("BorderStyle");
            properties.Remove("ForeColor");

            // Remove control layout properties: 
            properties.Remove("AutoSize");
            // Layout properties are hidden along with the appearance ones, so the designer cannot
            // size or scroll the bar through them.
            properties.Remove("AutoRelocate");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
            properties.Remove("MaximumSize");
            properties.Remove("MinimumSize");
        }

        #endregion
    
    }
    
    class BreadCrumbBarToolStripRenderer : ToolStripRenderer
    {

        /// <summary>
        /// The base background is not called, so only this bevel line is painted here.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            SolidBrush bevelBrush = new SolidBrush(Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BevelColor);
            try
            {
                // Fills a row one pixel high at y = Height - 1; for a strip 25 pixels tall that is
                // row 24, the last visible row.
                e.Graphics.FillRectangle(bevelBrush, 0, e.ToolStrip.Height - 1, e.ToolStrip.Width, 1);
            }
            finally
            {
                bevelBrush.Dispose();
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            DrawButtonBackground(e);
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            DrawButtonBackground(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Items shown directly on the bar keep whatever arrow color they already had; only
            // items in an open drop-down are recolored.
            if (e.Item.IsOnDropDown)
            {
                // Selected drop-down items use highlight text so the arrow stays readable on the
                // selected background.
                if (e.Item.Selected)
                {
                    e.ArrowColor = SystemColors.HighlightText;
                }
                else
                {
                    e.ArrowColor = SystemColors.MenuText;
                }
            }

            base.OnRenderArrow(e);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item.IsOnDropDown)
            {
                if (e.Item.Selected)
                {
                    e.TextColor = SystemColors.HighlightText;
                }
                else
                {
                    e.TextColor = SystemColors.MenuText;
                }
            }

            base.OnRenderItemText(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // rect fills the whole item; rect2 is one pixel smaller because DrawRectangle with a
            // one-pixel pen covers width + 1 pixels.
            Rectangle rect = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
            Rectangle rect2 = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);

            if (e.Item.Selected)
            {
                SolidBrush selectedBrush = new SolidBrush(SystemColors.GradientInactiveCaption);
                SolidBrush borderBrush = new SolidBrush(SystemColors.ControlDarkDark);
                Pen borderPen = new Pen(borderBrush);
                try
                {
                    e.Graphics.FillRectangle(selectedBrush, rect);
                    e.Graphics.DrawRectangle(borderPen, rect2);
                }
                finally
                {
                    selectedBrush.Dispose();
                    borderBrush.Dispose();
                    borderPen.Dispose();
                }
            }
            else
            {
                SolidBrush backBrush = new SolidBrush(SystemColors.Window);
                try
                {
                    e.Graphics.FillRectangle(backBrush, rect);
                }
                finally
                {
                    backBrush.Dispose();
                }
            }

            // The base call comes after the custom fill.
            base.OnRenderMenuItemBackground(e);
        }

        public virtual void DrawButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Unselected buttons get no background, so they blend into the bar.
            if (e.Item.Selected)
            {
                Rectangle rect = Rectangle.Empty;
                // Matches exact type names, so a subclass of these item types hits no case and
                // rect stays Rectangle.Empty.
                switch (e.Item.GetType().ToString())
                {
                    case "System.Windows.Forms.ToolStripButton":
                        rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
                        break;
                    case "System.Windows.Forms.ToolStripDropDownButton":
                        rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
                        break;
                    case "System.Windows.Forms.ToolStripSplitButton":
                        ToolStripSplitButton ssb = (ToolStripSplitButton)e.Item;
                        // Covers only the main part of a split button. With Width 40 and
                        // DropDownButtonWidth 11 the width is 31, so the outline spans x 0 to 31.
                        rect = new Rectangle(0, 0, e.Item.Width + 2 - ssb.DropDownButtonWidth, e.Item.Height - 1);
                        break;
                }

                SolidBrush selectedBrush = new SolidBrush(Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.ScrollButtonFocusColor);
                SolidBrush borderBrush = new SolidBrush(SystemColors.ControlDarkDark);
                Pen borderPen = new Pen(borderBrush);
                try
                {
                    e.Graphics.FillRectangle(selectedBrush, rect);
                    e.Graphics.DrawRectangle(borderPen, rect);

                    // Special casing for split buttons.
                    if (e.Item.GetType().ToString() == "System.Windows.Forms.ToolStripSplitButton")
                    {
                        ToolStripSplitButton ssb = (ToolStripSplitButton)e.Item;
                        // Outlines the drop-down part separately, starting where the main outline
                        // ends. With the numbers above it starts at x 31 and is 8 wide.
                        rect = new Rectangle(e.Item.Width + 2 - ssb.DropDownButtonWidth, 0, ssb.DropDownButtonWidth - 3, e.Item.Height - 1);
                        e.Graphics.DrawRectangle(borderPen, rect);
                    }
                }
                finally
                {
                    selectedBrush.Dispose();
                    borderBrush.Dispose();
                    borderPen.Dispose();
                }
            }
        }

    }
}
