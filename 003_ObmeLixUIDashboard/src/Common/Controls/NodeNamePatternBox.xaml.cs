/*
 * A compact pattern display that, when left-clicked, opens a drop-down editor below itself holding
 * a copy of the current Pattern. Typing in the editor is filtered key by key. Return or the Apply
 * button commits the text: the menu closes and, only if the text differs, Pattern is updated and
 * PatternChanged is raised with the new value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public partial class NodeNamePatternBox : UserControl
    {
        /// <summary>
        /// Keys rejected in the editor with or without modifiers; Oem2 is listed here, but
        /// IsInvalidInput lets it through when Shift is held.
        /// </summary>
        private static Key[] _invalidSingleKeys = new Key[] {
                Key.Oem3, Key.OemPlus, Key.Oem4, Key.Oem6, Key.Oem5,
                Key.Oem1, Key.Oem7, Key.OemComma, Key.Oem2,
        };
        /// <summary>
        /// Keys rejected only while Shift is held; OemPeriod appears only in this list, so without
        /// Shift it is accepted.
        /// </summary>
        private static Key[] _invalidShiftKeys = new Key[] {
                Key.Oem3, Key.D1, Key.D2, Key.D3, Key.D4, Key.D5, Key.D6, Key.D7, 
                Key.D9, Key.D0, Key.OemPlus, Key.Oem4, Key.Oem6, Key.Oem5, Key.Oem1,
                Key.Oem7, Key.OemComma, Key.OemPeriod
        };

        public class PatternChangedEventArgs : EventArgs
        {
            public string NewPattern { get; private set; }

            public PatternChangedEventArgs(string newPattern)
                : base()
            {
                NewPattern = newPattern;
            }
        }

        public event EventHandler<PatternChangedEventArgs> PatternChanged;

        public NodeNamePatternBox()
        {
            InitializeComponent();

            this.Focusable = true;
            // Anchors the editor menu below the pattern panel rather than at the mouse position.
            ContextMenu_Pattern.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ContextMenu_Pattern.PlacementTarget = StackPanel_Pattern;
        }

        /// <summary>
        /// Defaults to an empty string and binds two-way by default, so assigning Pattern in
        /// OnPatternChanged also writes back to a bound source.
        /// </summary>
        public static readonly DependencyProperty PatternProperty =
            DependencyProperty.Register("Pattern", typeof(string),
                typeof(NodeNamePatternBox),
                new FrameworkPropertyMetadata(
                string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Pattern
        {
            get { return this.GetValue(PatternProperty) as string; }
            set { SetValue(PatternProperty, value); }
        }

        /// <summary>
        /// Loads the committed Pattern into the editor on every open, so edits abandoned by closing
        /// the menu without applying are discarded.
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
            TextBox_PreviewPattern.Text = Pattern;
            TextBox_PreviewPattern.SelectAll();
            // make the TextBox shown in focus, so the selection and
            // the caret can be showed
            ContextMenu_Pattern.IsOpen = true;
            TextBox_PreviewPattern.Focus();

            e.Handled = true;
        }

        /// <summary>
        /// Swallows right-button releases so they stop routing here; the editor opens only through
        /// the left-click handler.
        /// </summary>
        private void OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void OnPatternChanged()
        {
            ContextMenu_Pattern.IsOpen = false;
            // Comparing first means that applying unchanged text closes the menu without raising
            // PatternChanged.
            if (TextBox_PreviewPattern.Text != Pattern)
            {
                Pattern = TextBox_PreviewPattern.Text;
                if (PatternChanged != null)
                {
                    PatternChanged(this, new PatternChangedEventArgs(Pattern));
                }
            }
        }

        private void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            OnPatternChanged();
            e.Handled = true;
        }

        /// <summary>
        /// Shift+Oem2 is checked first because Oem2 is also in the single-key list and would
        /// otherwise be rejected; for example, Shift+Oem2 returns false, Oem2 alone returns true,
        /// and D1 is rejected only with Shift.
        /// </summary>
        private bool IsInvalidInput(KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key == Key.Oem2)
            {
                return false;
            }

            if (_invalidSingleKeys.Contains(e.Key))
            {
                return true;
            }

            if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && _invalidShiftKeys.Contains(e.Key))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Return commits and is marked handled so the TextBox does not process it; rejected keys
        /// are marked handled so they are never typed.
        /// </summary>
        private void TextBox_PreviewPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                OnPatternChanged();
                e.Handled = true;
            }
            else if (IsInvalidInput(e))
            {
                e.Handled = true;
            }
        }
    }
}
