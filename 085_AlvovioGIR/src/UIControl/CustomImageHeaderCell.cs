/*
 * Paints a column header's background and borders through the base cell, then draws HeaderImage
 * centred over them in place of text. With no image set, the header is left blank.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// A column header that shows an image, centred, instead of text.
    /// </summary>
    public class CustomImageHeaderCell : DataGridViewColumnHeaderCell
    {
        public Image HeaderImage { get; set; }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Masking out ContentForeground and passing a null formatted value keeps the base cell
            // from drawing any header text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, null, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            if (HeaderImage != null)
            {
                // For example, a 16-pixel image in a 100x24 cell starts 42 pixels right of Left
                // and 4 below Top. Odd differences round down.
                graphics.DrawImage(HeaderImage, cellBounds.Left + (cellBounds.Width - HeaderImage.Width) / 2,
                    cellBounds.Top + (cellBounds.Height - HeaderImage.Height) / 2, HeaderImage.Width, HeaderImage.Height);
            }
        }
    }
}
