namespace Alvovio.UI.Controls
{
    using System.Windows.Forms;

    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        /// <summary>
        /// Constructor to override the celltemplate
        /// </summary>
        public DataGridViewProgressColumn() : base()
        {
            // Each cell in this column is produced by cloning this template, so only what Clone
            // copies (the base cell state, Description, the flags, ProgressBarText and Value)
            // carries over from it to the cells.
            this.CellTemplate = new DataGridViewProgressCell();
        }
    }
}
