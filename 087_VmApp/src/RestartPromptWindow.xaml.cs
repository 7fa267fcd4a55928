/*
 * A dialog that asks whether to take a snapshot before a restart. It fills in a default snapshot
 * name and builds the description from the username stored for ServerName. Cancel closes it
 * without a result. The other two buttons set TakeSnapshot and DialogResult to true. Dragging the
 * title with the left button moves the window under mouse capture, snapped to the screen edge.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for RestartPromptWindow.xaml
    /// </summary>
    public partial class RestartPromptWindow : Window
    {
        #region fields...
        private string _vmName;
        private string _serverName;

        /// <summary>
        /// True from a captured left press on the title until release.
        /// </summary>
        private bool _movingWindow;
        /// <summary>
        /// Cursor position inside the window at the moment of the press.
        /// </summary>
        private Point _movingOffset;
        #endregion

        #region properties...
        public RestartPromptWindow()
        {
            InitializeComponent();

            txtSnapshotName.Text = App.GetSnapshotName();
        }

        public string VmName
        {
            get { return this._vmName ?? string.Empty; }
            set
            {
                this._vmName = value ?? string.Empty;
                txrVmName.Text = this._vmName;
            }
        }

        public string ServerName
        {
            get { return this._serverName ?? string.Empty; }
            set
            {
                this._serverName = value ?? string.Empty;
                // Rebuilt on each set, so any text the user typed is overwritten.
                txtSnapshotDesc.Text = App.GetSnapshotDesc(preRestart: true, username: Settings.GetUsernameForServer(this._serverName));
            }
        }

        public string SnapshotName
        {
            get { return this.txtSnapshotName.Text; }
        }

        public string SnapshotDesc
        {
            get { return this.txtSnapshotDesc.Text; }
        }

        public bool TakeSnapshot { get; private set; }
        #endregion

        #region event handlers...
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is set, so ShowDialog returns false and TakeSnapshot stays false.
            this.Close();
        }

        private void btnNoSnapshot_Click(object sender, RoutedEventArgs e)
        {
            this.TakeSnapshot = false;
            this.DialogResult = true;
            this.Close();
        }

        private void btnTakeSnapshot_Click(object sender, RoutedEventArgs e)
        {
            this.TakeSnapshot = true;
            this.DialogResult = true;
            this.Close();
        }

        private void tbTitle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }
            else if (!this.tbTitle.CaptureMouse())
            {
                return;
            }

            this._movingWindow = true;

            // Example: a press at (40,10) with the cursor at (540,210) puts the window at left
            // 500, top 200.
            this._movingOffset = e.GetPosition(this);
        }

        private void tbTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this._movingWindow)
            {
                return;
            }

            var mousePos = this.GetMousePosition();
            // Subtracting the press offset keeps the grabbed point under the cursor.
            mousePos.X -= this._movingOffset.X;
            mousePos.Y -= this._movingOffset.Y;

            var newPos = this.SnapToScreenEdge(0, mousePos);

            // Left and Top are only set when the snapped position really changed.
            if (newPos.X != this.Left || newPos.Y != this.Top)
            {
                this.Left = newPos.X;
                this.Top = newPos.Y;
            }
        }

        private void tbTitle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this._movingWindow = false;
            this.tbTitle.ReleaseMouseCapture();
        }
        #endregion      
    }
}
