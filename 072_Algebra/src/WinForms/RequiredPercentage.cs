using System.Windows.Forms;

namespace Algebra.WinForms
{
	/// <summary>
	/// Asks for the percentage of the data the PCA's components must hold.
	/// </summary>
	public class RequiredPercentage : Form
	{
		/// <summary>
		/// Public so the caller reads Value after ShowDialog; 0 to 100 in 0.1 steps allows values
		/// such as 95.5.
		/// </summary>
		public NumericUpDown nudPercentage = new NumericUpDown { Left = 12, Top = 32, Width = 100, Minimum = 0, Maximum = 100, DecimalPlaces = 1, Increment = 0.1M };

		public RequiredPercentage()
		{
			Text = "Required percentage";
			ClientSize = new System.Drawing.Size(260, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// Setting DialogResult on the buttons closes the dialog with that result without a
			// click handler.
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 92, Top = 66 };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 174, Top = 66 };
			Controls.AddRange(new Control[] { new Label { Text = "Percentage of the data to keep:", Left = 12, Top = 10, AutoSize = true }, nudPercentage, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
