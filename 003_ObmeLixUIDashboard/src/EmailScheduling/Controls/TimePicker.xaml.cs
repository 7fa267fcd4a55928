/*
 * Provides a time-of-day picker that wraps a Windows Forms DateTimePicker, set to a 24-hour
 * hour:minute format with up/down arrows, inside a WPF WindowsFormsHost. The picker is created in
 * the constructor but placed into the host only when the control's Loaded event fires. Value
 * exposes just the time of day on a fixed date.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;

namespace ObmeLix.UI.Dashboard.EmailScheduling.Controls
{
    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker : UserControl
    {
        #region Defination

        WinForms.DateTimePicker dateTimePicker;    

        #endregion

        #region Constructor
        public TimePicker()
        {
            InitializeComponent();
            WinForms.Application.EnableVisualStyles();

            dateTimePicker          = new WinForms.DateTimePicker();
            dateTimePicker.Format   = WinForms.DateTimePickerFormat.Custom;
            dateTimePicker.CustomFormat = "H:mm";
            // Up/down arrows replace the calendar drop-down for this time-only field.
            dateTimePicker.ShowUpDown = true;
            this.Loaded += new RoutedEventHandler(This_Loaded);

        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            windowsFormsHost.Child = dateTimePicker;

        }
        #endregion

        #region Properties

        public DateTime Value 
        { 
            get
            {
                if (dateTimePicker == null)
                {
                    return new DateTime();
                }

                // The date part is pinned to 1900-01-01, so a picker showing 14:05 yields
                // 1900-01-01 14:05:00. Seconds are carried through even though the format hides
                // them.
                return new DateTime(1900, 01, 01,
                    dateTimePicker.Value.Hour,
                    dateTimePicker.Value.Minute,
                    dateTimePicker.Value.Second);
            }

            set
            {
                if (dateTimePicker == null)
                {
                    return;
                }

                // The full DateTime passes through, date included, and DateTimePicker throws for
                // values outside its MinDate–MaxDate range.
                this.dateTimePicker.Value = value;
            }                     
        }
        #endregion

    }
}
