/*
 * WPF user control that hosts a Windows Forms DateTimePicker set up as a spin-button time editor
 * in 24-hour H:mm format. The picker is created in the constructor but placed into the
 * XAML-defined windowsFormsHost only on Loaded. Value reads and writes the picker directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WFDateTimePicker = System.Windows.Forms.DateTimePicker;


namespace ObmeLix.UIControl
{
    using WF = System.Windows.Forms;

    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker : UserControl
    {
        private WFDateTimePicker dateTimePicker;

        public TimePicker()
        {
            InitializeComponent();

            // Turns on visual styles for Windows Forms controls in the process before the picker
            // is created.
            WF.Application.EnableVisualStyles();
            dateTimePicker = new WFDateTimePicker();
            dateTimePicker.Format = WF.DateTimePickerFormat.Custom;
            dateTimePicker.CustomFormat = "H:mm";
            dateTimePicker.ShowUpDown = true;

            this.Loaded += this.This_Loaded;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            this.windowsFormsHost.Child = this.dateTimePicker;
        }

        /// <summary>
        /// The current time.
        /// </summary>
        public DateTime Value
        {
            get
            {
                if (dateTimePicker == null)
                {
                    return new DateTime();
                }

                // The date part is replaced by a fixed day so only the time counts. A picker
                // showing 9:05 returns hour 9 and minute 5, and seconds are kept even though H:mm
                // hides them.
                return new DateTime(1900, 1, 1, this.dateTimePicker.Value.Hour, this.dateTimePicker.Value.Minute, this.dateTimePicker.Value.Second);
            }
            set
            {
                if (this.dateTimePicker == null)
                {
                    return;
                }

                // The full value, date included, goes to the picker, which rejects values outside
                // its MinDate to MaxDate range.
                this.dateTimePicker.Value = value;
            }
        }
    }
}
