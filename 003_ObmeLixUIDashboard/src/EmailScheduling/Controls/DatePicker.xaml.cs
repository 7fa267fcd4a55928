namespace ObmeLix.UI.Dashboard.EmailScheduling.Controls
{
	/// <summary>
	/// Interaction logic for DatePicker.xaml
	/// </summary>
	public partial class DatePicker : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// The date-time picker.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePicker;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DatePicker()
		{
			// Hosts a Windows Forms DateTimePicker in WPF and exposes only the date part of its
			// value.
			this.InitializeComponent();

			// This turns on visual styles for the Windows Forms controls in the whole process, not
			// only for this picker.
			System.Windows.Forms.Application.EnableVisualStyles();

			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;

			// The picker is attached to the host only when the control is loaded. Until then,
			// Value already reads and writes the picker that is not yet shown.
			this.Loaded += new System.Windows.RoutedEventHandler(this.This_Loaded);
		}

		/// <summary>
		/// Called when we loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void This_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			// Set the Child property of WindowsFormsHost to the date-time picker.
			this.windowsFormsHost.Child = this.dateTimePicker;
		}

		/// <summary>
		/// Gets or sets the currently selected date.
		/// </summary>
		public System.DateTime Value
		{
			get
			{
				if (this.dateTimePicker == null) return new System.DateTime();

				// The time of day is dropped. For example, 14:30 on a given day is returned as
				// midnight of that day.
				return new System.DateTime(dateTimePicker.Value.Year, dateTimePicker.Value.Month, dateTimePicker.Value.Day);
			}

			set
			{
				// The field is set in the constructor, so this guard never returns early after
				// construction.
				if (this.dateTimePicker == null) return;

				this.dateTimePicker.Value = value;
			}
		}
	}
}
