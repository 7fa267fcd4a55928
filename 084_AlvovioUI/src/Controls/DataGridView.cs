using System.Windows.Forms;
using System.ComponentModel;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Renderer used to show columns of database cells
	/// </summary>
	public class DataGridView : System.Windows.Forms.DataGridView
	{
		#region Member Variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created at field initialisation, so it exists before the constructors call
        /// SetInitialProperties.
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();

		#endregion

		#region Constructors

		/// <summary>
		/// Same as base class except for some drawing issue workarounds
		/// </summary>
		public DataGridView() : base()
		{
			InitializeComponent();
			SetInitialProperties();
		}

		//Connects designer user configured object to parent container (Form).
		public DataGridView(IContainer container) 
		{
			///
			/// Required to support the Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			// Called after container.Add, so the grid is already registered with the container
			// when its properties are set.
			InitializeComponent();
			SetInitialProperties();
		}


		#endregion

		#region Methods

		/// <summary>
		/// Configure the initial values for the data grid
		/// </summary>
		private void SetInitialProperties()
		{
			// if we're using the system colors, then Enterprise.DataGridView.AlternatingBackColor returns
			//  unusable colors
			if (!Enterprise.UseSystemColors)
			{
				// The theme colours are applied only when system colours are off. Otherwise the
				// control's own defaults remain.
				BackColor = Enterprise.DataGridView.BackgroundColor;

				// only set this if NorleRex.UseSystemColors is false.  If NorleRex.UseSystemColors
				// then an alternating backcolor is applied, and looks very bad.
				if (!Enterprise.UseSystemColors)
				{
					this.dataGridViewCellStyle.BackColor = Enterprise.DataGridView.AlternatingBackColor;
					// No format provider is set, so alternating rows format the same as other
					// rows.
					AlternatingRowsDefaultCellStyle = this.dataGridViewCellStyle;
				}
			}

			// These settings apply under either colour mode. They make the grid read-only for row
			// count, with no row headers and whole-row selection.
			CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			RowHeadersVisible = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		}

		#endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only components is disposed here. The cell style is left to the base class and the
            // garbage collector.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
