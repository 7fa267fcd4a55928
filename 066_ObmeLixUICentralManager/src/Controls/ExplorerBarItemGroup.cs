/*
 * A collapsible group control: the header `ToggleButton` and the content `ExpandableDecorator`
 * come from the control template and are bound to the group's own properties when the template is
 * applied. Clicking the header writes `IsExpanded` back through a two-way binding. The decorator
 * follows `IsExpanded` and takes its animation length from `ExpandOrCollapseDuration`. When
 * `IsExpanded` turns true, a bubbling `Expanded` event is raised so that ancestors can react.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace ObmeLix.UI.CentralManager.Controls {

    /// <summary>
    /// ExplorerBarItemGroup 的摘要說明。
    /// </summary>
    [TemplatePart(Name = "PART_HeaderSite", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_ContentSite", Type = typeof(ExpandableDecorator))]
    public class ExplorerBarItemGroup : HeaderedContentControl {

        #region IsExpanded property
        /// <summary>
        /// Defaults to `false`, so a new group starts collapsed; every change runs
        /// `OnIsExpandedChanged`.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded",
            typeof(bool),
            typeof(ExplorerBarItemGroup),
            new PropertyMetadata(false, OnIsExpandedChanged));

        public bool IsExpanded {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        private static void OnIsExpandedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var group = sender as ExplorerBarItemGroup;
            // While no template is set, the change is applied silently and no `Expanded` event is
            // raised.
            if ((group == null) || (group.Template == null))
                return;

            var isChecked = (bool)e.NewValue;
            // Only a change to `true` raises `Expanded`; collapsing raises nothing, and there is
            // no matching `Collapsed` event.
            if (isChecked)
                group.RaiseEvent(new RoutedEventArgs(ExpandedEvent, group));
        }
        #endregion

        #region HeaderIconURL property
        public static readonly DependencyProperty HeaderImageProperty =
            DependencyProperty.Register("HeaderImage", typeof(ImageSource), typeof(ExplorerBarItemGroup), new PropertyMetadata(null));

        public ImageSource HeaderImage {
            get { return (ImageSource)GetValue(HeaderImageProperty); }
            set { SetValue(HeaderImageProperty, value); }
        }
        #endregion

        #region Animation
        /// <summary>
        /// Defaults to `1000.0`. The value is not checked here; it reaches the decorator unchanged
        /// through the binding made in `OnApplyTemplate`.
        /// </summary>
        public static readonly DependencyProperty ExpandOrCollapseDurationProperty =
            DependencyProperty.Register("ExpandOrCollapseDuration", typeof(double),
            typeof(ExplorerBarItemGroup),
            new FrameworkPropertyMetadata(1000.0d));

        public double ExpandOrCollapseDuration {
            get { return ((double)base.GetValue(ExpandOrCollapseDurationProperty)); }
            set { base.SetValue(ExpandOrCollapseDurationProperty, value); }
        }
        #endregion

        #region IsPrimary property
        public static readonly DependencyProperty IsPrimaryProperty =
            DependencyProperty.Register("IsPrimary", typeof(bool),
            typeof(ExplorerBarItemGroup),
            new FrameworkPropertyMetadata(false));

        public bool IsPrimary {
            get { return ((bool)base.GetValue(IsPrimaryProperty)); }
            set { base.SetValue(IsPrimaryProperty, value); }
        }
        #endregion

        #region Expanded event
        /// <summary>
        /// Bubble routing lets a containing element attach one handler for the `Expanded` events of
        /// all its groups.
        /// </summary>
        public static readonly RoutedEvent ExpandedEvent =
            EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExplorerBarItemGroup));

        public event RoutedEventHandler Expanded {
            add { base.AddHandler(ExpandedEvent, value); }
            remove { base.RemoveHandler(ExpandedEvent, value); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Makes WPF look up the default style, and so the template with the two named parts, by
        /// this type rather than by `HeaderedContentControl`.
        /// </summary>
        static ExplorerBarItemGroup() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExplorerBarItemGroup), new FrameworkPropertyMetadata(typeof(ExplorerBarItemGroup)));
        }
        #endregion

        #region Method
        /// <summary>
        /// Called when System.Windows.FrameworkElement.ApplyTemplate() is called.
        /// </summary>
        public override void OnApplyTemplate() {

            // The base call runs first so the template's visual tree exists before
            // `GetTemplateChild` looks up the named parts.
            base.OnApplyTemplate();

            // The `as` cast means a missing part, or one of another type, is skipped without
            // error, leaving that part unbound.
            var toggleButton = this.GetTemplateChild("PART_HeaderSite") as ToggleButton;
            if (toggleButton != null) {
                var pathBinding = new Binding();
                pathBinding.RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent);
                pathBinding.Path = new PropertyPath("IsExpanded");
                // Two-way, so checking or unchecking the header sets `IsExpanded`, which in turn
                // fires `OnIsExpandedChanged` and may raise `Expanded`.
                pathBinding.Mode = BindingMode.TwoWay;

                toggleButton.SetBinding(ToggleButton.IsCheckedProperty, pathBinding);
            }

            var expandableDecorator = this.GetTemplateChild("PART_ContentSite") as ExpandableDecorator;
            if (expandableDecorator != null) {

                // `TemplatedParent` resolves to this group because the decorator lives inside its
                // template.
                var transitionBinding = new Binding();
                transitionBinding.RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent);
                transitionBinding.Path = new PropertyPath("IsExpanded");
                expandableDecorator.SetBinding(ExpandableDecorator.IsExpandedProperty, transitionBinding);

                // A new template replaces these bindings each time `OnApplyTemplate` runs, so they
                // always target the current parts.
                var durationBinding = new Binding();
                durationBinding.RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent);
                durationBinding.Path = new PropertyPath("ExpandOrCollapseDuration");
                expandableDecorator.SetBinding(ExpandableDecorator.ExpandOrCollapseDurationProperty, durationBinding);
            }
        }
        #endregion
    }
}
