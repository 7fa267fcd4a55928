using System;
using System.Windows;
using System.Windows.Controls;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for ServerMoveDelete.xaml
    /// </summary>
    public partial class ServerMoveDelete : UserControl
    {
        #region Events

        /// <summary>
        /// 'Move Up' click event.
        /// </summary>
        public event EventHandler MoveUpClick = delegate { };

        /// <summary>
        /// 'Move Down' click event.
        /// </summary>
        public event EventHandler MoveDownClick = delegate { };
        
        /// <summary>
        /// 'Remove' click event.
        /// </summary>
        public event EventHandler RemoveClick = delegate { };

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerMoveDelete()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Gets/sets whether the 'Move Up' button is visible.
        /// </summary>
        public bool AllowMoveUp
        {
            // Defaults to true, so both move buttons show unless a caller turns them off.
            get { return (bool)GetValue(AllowMoveUpProperty); }
            set { SetValue(AllowMoveUpProperty, value); }
        }

        /// <summary>
        /// Dependency property registration for <see cref="AllowMoveUp"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowMoveUpProperty =
            DependencyProperty.Register("AllowMoveUp", typeof(bool), typeof(ServerMoveDelete),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Gets/sets whether the 'Move Down' button is visible.
        /// </summary>
        public bool AllowMoveDown
        {
            get { return (bool)GetValue(AllowMoveDownProperty); }
            set { SetValue(AllowMoveDownProperty, value); }
        }

        /// <summary>
        /// Dependency property registration for <see cref="AllowMoveDown"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowMoveDownProperty =
            DependencyProperty.Register("AllowMoveDown", typeof(bool), typeof(ServerMoveDelete),
            new UIPropertyMetadata(true));

        #endregion

        /// <summary>
        /// Override OnPropertyChanged to refresh moveup/movedown buttons.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // This override runs for every dependency property change, including before the named
            // buttons exist. Visibility is only applied once the control is initialized.
            if (!IsInitialized)
                return;

            // Hidden rather than Collapsed keeps the button's space in the horizontal panel. That
            // way Remove stays at the same position whichever move buttons are shown.
            btnMoveUp.Visibility = AllowMoveUp ? Visibility.Visible : Visibility.Hidden;
            btnMoveDown.Visibility = AllowMoveDown ? Visibility.Visible : Visibility.Hidden;
        }

        #region Events

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            // Each event starts with an empty handler, so raising it needs no null check even when
            // nothing has subscribed.
            MoveUpClick(this, EventArgs.Empty);
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            MoveDownClick(this, EventArgs.Empty);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            RemoveClick(this, EventArgs.Empty);
        }

        #endregion
    }
}
