using System;
using System.Windows.Controls;
using System.Windows;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// Interaction logic for Verticalgridsplitter.xaml
    /// </summary>
    [TemplatePart(Name = "CollapseButton", Type = typeof(Button))]
    public partial class VerticalGridSplitter : GridSplitter
    {
        /// <summary>
        /// When user clicks the button in the splitter, this event will be fired.
        /// </summary>
        public event CollapseButtonClickEventHandler CollapseButtonClickEvent;
        public delegate void CollapseButtonClickEventHandler(Object sender);
        #region Style and Template
        /// <summary>
        /// The element name of the button in the splitter. 
        /// </summary>
        private const string CollapseButtonElement = "CollapseButton";
        /// <summary>
        /// Stays null until a template that has a Button named CollapseButton is applied, so
        /// Expanded and Collapsed throw before that or when the template has no such part.
        /// </summary>
        private Button CollapseButton;

        // Override this member function to intercept and respond to changes to the associated ControlTemplate of a Control.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Find the name of button in the splitter control derived from the given nameScope parameter, that is the control template
            CollapseButton = GetTemplateChild(CollapseButtonElement) as Button;

            //Add the event handle.
            if (CollapseButton != null)
            {
                CollapseButton.Visibility = Visibility.Visible;
                // Handler is added each time the template is applied, so a control whose template
                // is reapplied keeps the earlier subscriptions on any button instance that is
                // reused.
                CollapseButton.Click += OnCollapseButtonClickEvent;
            }
        }

        /// <summary>
        /// When user clicks the button in the splitter, this event will be fired.
        /// </summary>
        private void OnCollapseButtonClickEvent(Object sender, RoutedEventArgs e)
        {
            if (CollapseButtonClickEvent != null)
            {
                // The sender passed on is the template button, not the splitter itself.
                CollapseButtonClickEvent(sender);
            }
        }

        /// <summary>
        /// Swaps the button style for the one with the left arrow; FindResource throws if the style
        /// key cannot be resolved from here.
        /// </summary>
        public void Expanded()
        {
            CollapseButton.Style = (Style)FindResource("SplitterButtonStyleWithLeftArrow");
        }

        public void Collapsed()
        {
            CollapseButton.Style = (Style)FindResource("SplitterButtonStyleWithRightArrow");
        }
        #endregion

        #region Constructor
        public VerticalGridSplitter()
        {
            InitializeComponent();
            // Set after InitializeComponent so the default style is looked up by this type rather
            // than by GridSplitter.
            DefaultStyleKey = typeof(VerticalGridSplitter);
        }
        #endregion
    }
}
