/*
 * A templated WPF content control that shows a title bar, a toolbar tray, a footer and corner
 * buttons, and moves between display states stored in the PortletStatus dependency property.
 * OnApplyTemplate looks up the named template parts, throwing if any is missing, copies the
 * ToolBars collection into the tray and attaches mouse handlers whose only job is to assign
 * PortletStatus. The PortletStatus change callback saves the old value in LastPortletStatus and
 * then raises a preview routed event. If no handler marks the preview handled, it raises the
 * matching second routed event. IsLongWorkInProgressing counts nested busy requests and raises the
 * WorkStatusChanged CLR event whenever its stored value changes. The other dependency properties
 * only carry fonts, brushes and text for the template to bind to.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// Represents a portlet
    /// </summary>
    [TemplatePart(Name = "PART_MaxImage", Type = typeof(Image))]
    [TemplatePart(Name = "PART_CollapsedDownImage", Type = typeof(Image))]
    [TemplatePart(Name = "PART_ToolBarTray", Type = typeof(ToolBarTray))]
    [TemplatePart(Name = "PART_CloseImage", Type = typeof(Image))]
    [TemplatePart(Name = "PART_CollapsedUpImage", Type = typeof(Image))]
    [TemplatePart(Name = "PART_RestoreImage", Type = typeof(Image))]
    public class Portlet : ContentControl
    {
        /// <summary>
        /// Initializes the <see cref="Portlet"/> class.
        /// </summary>
        static Portlet()
        {           
            // Content is stretched both ways by default, so whatever is placed in the portlet
            // fills the area the template gives it unless a caller sets other alignments.
            HorizontalContentAlignmentProperty.OverrideMetadata(typeof(Portlet), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
            VerticalContentAlignmentProperty.OverrideMetadata(typeof(Portlet), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
            // Pointing the default style key at this type makes WPF look up the theme style keyed
            // by Portlet, which must supply a template containing every PART_ name that
            // OnApplyTemplate requires.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Portlet), new FrameworkPropertyMetadata(typeof(Portlet)));
        }

        /// <summary>
        /// Property-changed callback for IsLongWorkInProgressingProperty; WPF calls it only when
        /// the stored bool actually changes, so the CLR event fires once per true/false transition
        /// and not once per setter call.
        /// </summary>
        private static void OnWorkStatusChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var p = sender as Portlet;
            if (p == null)
            {
                return;
            }

            // The boxed new value is unboxed here and handed to the instance method, which
            // forwards it to subscribers.
            p.OnWorkStatusChanged((bool)e.NewValue);
        }
       
        /// <summary>
        /// Occurs when the portlet's work status changed.
        /// </summary>
        public event EventHandler<WorkStatusChangedEventArgs> WorkStatusChanged;

        /// <summary>
        /// Raises WorkStatusChanged with the new busy flag; with no subscribers nothing happens.
        /// </summary>
        private void OnWorkStatusChanged(bool isWork)
        {
            // Reading the delegate into a local first means the null check and the invocation see
            // the same delegate, even if subscribers change in between.
            var handler = this.WorkStatusChanged;
            if (handler != null)
            {
                handler(this, new WorkStatusChangedEventArgs(isWork));
            }
        }

        /// <summary>
        /// Change callback for PortletStatusProperty. It runs only after coercion has produced a
        /// value different from the current one, so assigning the same status twice raises no
        /// events.
        /// </summary>
        private static void OnPortletStatusPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var portlet = (Portlet)sender;
            var newStatus = (PortletStatus)e.NewValue;
            // LastPortletStatus must be written before the switch because the Normal case reads
            // it, and the double-click and restore handlers later read it to return to the state
            // that came before Maxed.
            portlet.LastPortletStatus = (PortletStatus)e.OldValue;
            switch (newStatus)
            {
                case PortletStatus.Normal:
                    // Normal is reached by two different transitions. From Collapsed it raises the
                    // CollapsedDowning pair. From Maxed, MaxedInColumn or any other state it
                    // raises the Restoring pair. Example: Collapsed → Normal raises
                    // PreviewCollapsedDowning then CollapsedDowning, while Maxed → Normal raises
                    // PreviewRestoring then Restoring.
                    if (portlet.LastPortletStatus == PortletStatus.Collapsed)
                    {
                        portlet.OnCollapsedDown();
                    }
                    else
                    {
                        portlet.OnRestore();
                    }
                    break;
                // Each other status maps to exactly one pair of events. A status value with no
                // case here is stored without raising anything.
                case PortletStatus.Collapsed:
                    portlet.OnCollapsedUp();
                    break;
                case PortletStatus.Maxed:
                    portlet.OnMax();
                    break;
                case PortletStatus.Closed:
                    portlet.OnClose();
                    break;
                case PortletStatus.MaxedInColumn:
                    portlet.OnMaxingInColumn();
                    break;
                case PortletStatus.ResetColumn:
                    portlet.OnResetColumn();
                    break;
            }
        }

        /// <summary>
        /// Coercion runs on every PortletStatus assignment before the value is stored. Whatever it
        /// returns becomes the effective value, and if that equals the current value, the change
        /// callback above does not run.
        /// </summary>
        private static object OnCoercePortletStatusProperty(DependencyObject sender, object baseValue)
        {
            var portlet = (Portlet)sender;
            var value = (PortletStatus)baseValue;
            if (value == PortletStatus.Closed)
            {
                MessageBox.Show("Not supported right now.");
                return portlet.PortletStatus;
            }

            if (portlet.PortletStatus == PortletStatus.Closed)
            {
                return PortletStatus.Closed;
            }

            // Every status other than Closed is accepted as requested.
            return baseValue;
        }        

        /// <summary>
        /// Overrides <see cref="FrameworkElement.OnApplyTemplate"/>.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template parts only exist after the base call has applied the template, so every
            // GetTemplateChild lookup below depends on this running first.
            base.OnApplyTemplate();

            // Each required part is looked up by name and cast with as. A missing part, or one of
            // the wrong type, ends template application with an ApplicationException that names
            // the part.
            ToolBarTray toolbarTray = this.GetTemplateChild("PART_ToolBarTray") as ToolBarTray;
            if (toolbarTray == null)
            {
                throw new ApplicationException("Can't find PART_ToolBarTray from the Portlet.Template.");
            }

            // The tray is filled only here, when the template is applied, so toolbars must be
            // added to ToolBars before that point. Toolbars added afterwards do not show until the
            // template is applied again. A null _toolBars means ToolBars was never read, and the
            // tray is left exactly as the template defines it.
            if (_toolBars != null)
            {
                if (_toolBars.Count > 0)
                {
                    // The tray's template-defined toolbars are cleared first so that the tray
                    // holds only the caller's toolbars, in collection order.
                    toolbarTray.ToolBars.Clear();
                    foreach (ToolBar toolbar in _toolBars)
                    {
                        toolbarTray.ToolBars.Add(toolbar);
                    }
                }
                else
                {
                    // Even reading ToolBars creates an empty collection, so a caller that reads
                    // ToolBars but adds nothing gets a collapsed tray and not an empty strip.
                    toolbarTray.Visibility = Visibility.Collapsed;
                }
            }

            Grid gridTitleBarBackground = this.GetTemplateChild("PART_TitleBarBackground") as Grid;
            if (gridTitleBarBackground == null)
            {
                throw new ApplicationException("Can't find PART_TitleBarBackground from the Portlet.Template.");
            }

            // The title bar background and the title text share one handler, so a double-click on
            // either one toggles the maximized state.
            gridTitleBarBackground.MouseLeftButtonDown += this.grid_TitleBarBackground_MouseLeftButtonDown;

            TextBlock titleTextBlock = this.GetTemplateChild("PART_Title") as TextBlock;
            if (titleTextBlock == null)
            {
                throw new ApplicationException("Can't find PART_Title from the Portlet.Template.");
            }

            titleTextBlock.MouseLeftButtonDown += this.grid_TitleBarBackground_MouseLeftButtonDown;

            // The four state images each get a handler that writes one target status. Each handler
            // marks the click handled so the mouse-down does not bubble further.
            Image collapsedUpImage = this.GetTemplateChild("PART_CollapsedUpImage") as Image;
            if (collapsedUpImage == null)
            {
                throw new ApplicationException("Can't find PART_CollapsedUpImage from the Portlet.Template.");
            }

            collapsedUpImage.MouseLeftButtonDown += this.collapsedUp_MouseLeftButtonDown;

            Image collapsedDownImage = this.GetTemplateChild("PART_CollapsedDownImage") as Image;
            if (collapsedDownImage == null)
            {
                throw new ApplicationException("Can't find PART_CollapsedDownImage from the Portlet.Template.");
            }

            collapsedDownImage.MouseLeftButtonDown += this.collapsedDown_MouseLeftButtonDown;

            Image maxImage = this.GetTemplateChild("PART_MaxImage") as Image;
            if (maxImage == null)
            {
                throw new ApplicationException("Can't find PART_MaxImage from the Portlet.Template.");
            }

            maxImage.MouseLeftButtonDown += this.max_MouseLeftButtonDown;

            Image closeImage = this.GetTemplateChild("PART_CloseImage") as Image;
            if (closeImage == null)
            {
                throw new ApplicationException("Can't find PART_CloseImage from the Portlet.Template.");
            }

            closeImage.MouseLeftButtonDown += this.close_MouseLeftButtonDown;

            Image restoreImage = this.GetTemplateChild("PART_RestoreImage") as Image;
            if (restoreImage == null)
            {
                throw new ApplicationException("Can't find PART_RestoreImage from the Portlet.Template.");
            }

            restoreImage.MouseLeftButtonDown += this.restore_MouseLeftButtonDown;

            // The footer toggle image is required here, and footerExpander_MouseLeftButtonDown
            // fetches it again by name when it is clicked.
            Image footerImage = this.GetTemplateChild("PART_FooterExpander") as Image;
            if (footerImage == null)
            {
                throw new ApplicationException("Can't find PART_FooterExpander from the Portlet.Template.");
            }

            footerImage.MouseLeftButtonDown += this.footerExpander_MouseLeftButtonDown;
        }

        /// <summary>
        /// Only a double-click (ClickCount 2) acts. Single clicks pass through unhandled, so they
        /// still reach the rest of the element tree.
        /// </summary>
        private void grid_TitleBarBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // The double-click toggles between Maxed and whatever state came before it.
                // Example: Collapsed → double-click → Maxed with Last = Collapsed → double-click →
                // Collapsed again, with Last now Maxed.
                this.PortletStatus = this.PortletStatus == PortletStatus.Maxed ? this.LastPortletStatus : PortletStatus.Maxed;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Collapsing goes through the PortletStatus setter, so coercion and the change callback
        /// decide which events fire.
        /// </summary>
        private void collapsedUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.PortletStatus = PortletStatus.Collapsed;

            e.Handled = true;
        }

        /// <summary>
        /// Setting Normal from Collapsed makes the change callback raise the CollapsedDowning pair
        /// and not Restoring.
        /// </summary>
        private void collapsedDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.PortletStatus = PortletStatus.Normal;

            e.Handled = true;
        }

        /// <summary>
        /// Maximizing from any state records that state in LastPortletStatus, which the restore
        /// button and the title double-click use to come back.
        /// </summary>
        private void max_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.PortletStatus = PortletStatus.Maxed;

            e.Handled = true;
        }

        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.PortletStatus = PortletStatus.Closed;

            e.Handled = true;
        }

        /// <summary>
        /// When the portlet is Maxed, restore returns to the saved previous state, so a portlet
        /// maximized from Collapsed returns to Collapsed. From any other state, restore sets
        /// Normal.
        /// </summary>
        private void restore_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.PortletStatus == PortletStatus.Maxed)
            {
                this.PortletStatus = this.LastPortletStatus;
            }
            else
            {
                this.PortletStatus = PortletStatus.Normal;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Per-instance footer state. It starts false, meaning the footer is treated as trimmed to
        /// one line until the first toggle click.
        /// </summary>
        private bool footerExpanded = false;
        /// <summary>
        /// Toggles the footer between a wrapped full view and a single trimmed line, and swaps the
        /// toggle image and tooltip to match. PART_Footer is optional here: if it is absent,
        /// nothing changes and footerExpanded keeps its value.
        /// </summary>
        private void footerExpander_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // img and tip are assigned on both branches before they are used, so the empty initial
            // values are never applied to the image.
            string img = "";
            string tip = "";

            #region change footer content

            // The footer TextBlock is fetched on each click and not cached in OnApplyTemplate, so
            // it always matches the template that is currently applied.
            TextBlock footerTextBlock = this.GetTemplateChild("PART_Footer") as TextBlock;
            if (footerTextBlock != null)
            {
                // Expanding removes trimming and turns on wrapping so the whole footer text shows.
                // Collapsing restores word-ellipsis trimming with no wrapping, for a single line.
                if (!footerExpanded)
                {
                    footerTextBlock.TextTrimming = TextTrimming.None;
                    footerTextBlock.TextWrapping = TextWrapping.Wrap;
                    img = "collapse.gif";
                    tip = WPFDashboard.Tooltip_CollapseFooter;
                    footerExpanded = true;
                }
                else
                {
                    footerTextBlock.TextTrimming = TextTrimming.WordEllipsis;
                    footerTextBlock.TextWrapping = TextWrapping.NoWrap;
                    img = "expand.gif";
                    tip = WPFDashboard.Tooltip_ExpandFooter;
                    footerExpanded = false;
                }

            #endregion

            #region change footer toggle ui

                Image footerToggleImage = this.GetTemplateChild("PART_FooterExpander") as Image;
                if (footerToggleImage != null)
                {
                    // The image is loaded with a pack URI from the Resources folder of the
                    // Dashboard.WPF.Resource assembly. The file name picked above is appended to
                    // the base path, so each toggle image must exist there under that name.
                    string imgBasePath = "pack://application:,,,/Dashboard.WPF.Resource;component/Resources/";
                    // ImageSourceConverter turns the pack URI string into an ImageSource. It
                    // throws if the resource cannot be resolved.
                    ImageSourceConverter convert = new ImageSourceConverter();
                    footerToggleImage.Source = (ImageSource)convert.ConvertFromString(imgBasePath + img);
                    footerToggleImage.ToolTip = tip;
                }

            #endregion
            }

            // The click is marked handled even when PART_Footer was not found.
            e.Handled = true;
        }

        #region Event

        #region Raise an event
        /// <summary>
        /// Every raiser below follows the same two-step pattern. It raises the preview event, and
        /// it raises the main event only if no preview handler set Handled. PortletStatus has
        /// already changed before this runs, so handling the preview suppresses only the second
        /// event and does not undo the state change.
        /// </summary>
        private void OnRestore()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewRestoringEvent, this);
            this.RaiseEvent(args);

            // A new RoutedEventArgs is built for the second event because the preview args are
            // tied to the preview RoutedEvent.
            if (args.Handled == false)
            {
                args = new RoutedEventArgs(RestoringEvent, this);
                this.RaiseEvent(args);
            }
        }

        /// <summary>
        /// Raised for the Closed status, using the same preview-then-main pattern.
        /// </summary>
        private void OnClose()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewClosingEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(ClosingEvent, this);
                this.RaiseEvent(args);
            }
        }

        private void OnMax()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewMaxingEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(MaxingEvent, this);
                this.RaiseEvent(args);
            }
        }

        private void OnCollapsedUp()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewCollapsedUpingEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(CollapsedUpingEvent, this);
                this.RaiseEvent(args);
            }
        }

        private void OnCollapsedDown()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewCollapsedDowningEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(CollapsedDowningEvent, this);
                this.RaiseEvent(args);
            }
        }
        /// <summary>
        /// Raised when PortletStatus becomes MaxedInColumn, using the same preview-then-main
        /// pattern.
        /// </summary>
        private void OnMaxingInColumn()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewMaxingInColumnEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(MaxingInColumnEvent, this);
                this.RaiseEvent(args);
            }
        }

        /// <summary>
        /// Raised for the ResetColumn status. Listeners attach with AddHandler and
        /// ResetColumnEvent, since it is registered as a routed event on this type.
        /// </summary>
        private void OnResetColumn()
        {
            RoutedEventArgs args = new RoutedEventArgs(PreviewResetColumnEvent, this);
            this.RaiseEvent(args);

            if (args.Handled == false)
            {
                args = new RoutedEventArgs(ResetColumnEvent, this);
                this.RaiseEvent(args);
            }
        }
        #endregion

        #region CLR Event Declaration
        /// <summary>
        /// The CLR event wrappers store handlers in the element's routed-event handler table
        /// through AddHandler and RemoveHandler. Subscribing with += is therefore the same as
        /// calling AddHandler with the matching RoutedEvent field.
        /// </summary>
        public event RoutedEventHandler CollapsedUping
        {
            add { this.AddHandler(CollapsedUpingEvent, value); }
            remove { this.RemoveHandler(CollapsedUpingEvent, value); }
        }
        public event RoutedEventHandler CollapsedDowning
        {
            add { this.AddHandler(CollapsedDowningEvent, value); }
            remove { this.RemoveHandler(CollapsedDowningEvent, value); }
        }

        public event RoutedEventHandler Maxing
        {
            add { this.AddHandler(MaxingEvent, value); }
            remove { this.RemoveHandler(MaxingEvent, value); }
        }

        public event RoutedEventHandler Closing
        {
            add { this.AddHandler(ClosingEvent, value); }
            remove { this.RemoveHandler(ClosingEvent, value); }
        }

        public event RoutedEventHandler Restoring
        {
            add { this.AddHandler(RestoringEvent, value); }
            remove { this.RemoveHandler(RestoringEvent, value); }
        }

        public event RoutedEventHandler MaxingInColumn
        {
            add { this.AddHandler(MaxingInColumnEvent, value); }
            remove { this.RemoveHandler(MaxingInColumnEvent, value); }
        }

        public event RoutedEventHandler PreviewCollapsedUping
        {
            add { this.AddHandler(PreviewCollapsedUpingEvent, value); }
            remove { this.RemoveHandler(PreviewCollapsedUpingEvent, value); }
        }

        public event RoutedEventHandler PreviewCollapsedDowning
        {
            add { this.AddHandler(PreviewCollapsedDowningEvent, value); }
            remove { this.RemoveHandler(PreviewCollapsedDowningEvent, value); }
        }

        public event RoutedEventHandler PreviewMaxing
        {
            add { this.AddHandler(PreviewMaxingEvent, value); }
            remove { this.RemoveHandler(PreviewMaxingEvent, value); }
        }

        public event RoutedEventHandler PreviewClosing
        {
            add { this.AddHandler(PreviewClosingEvent, value); }
            remove { this.RemoveHandler(PreviewClosingEvent, value); }
        }

        public event RoutedEventHandler PreviewRestoring
        {
            add { this.AddHandler(PreviewRestoringEvent, value); }
            remove { this.RemoveHandler(PreviewRestoringEvent, value); }
        }

        public event RoutedEventHandler PreviewMaxingInColumn
        {
            add { this.AddHandler(PreviewMaxingInColumnEvent, value); }
            remove { this.RemoveHandler(PreviewMaxingInColumnEvent, value); }
        }
        #endregion

        /// <summary>
        /// The main events are registered with bubbling, so an ancestor container can catch them
        /// from any portlet it hosts and read the portlet from the event source.
        /// </summary>
        public static readonly RoutedEvent CollapsedUpingEvent = EventManager.RegisterRoutedEvent("CollapsedUping", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent CollapsedDowningEvent = EventManager.RegisterRoutedEvent("CollapsedDowning", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent MaxingEvent = EventManager.RegisterRoutedEvent("Maxing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent RestoringEvent = EventManager.RegisterRoutedEvent("Restoring", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent MaxingInColumnEvent = EventManager.RegisterRoutedEvent("MaxingInColumn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        public static readonly RoutedEvent ResetColumnEvent = EventManager.RegisterRoutedEvent("ResetColumn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));

        /// <summary>
        /// "PreviewCollapsedUping"
        /// </summary>
        public static readonly RoutedEvent PreviewCollapsedUpingEvent = EventManager.RegisterRoutedEvent("PreviewCollapsedUping", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewCollapsedDowning"
        /// </summary>
        public static readonly RoutedEvent PreviewCollapsedDowningEvent = EventManager.RegisterRoutedEvent("PreviewCollapsedDowning", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewMaxing"
        /// </summary>
        public static readonly RoutedEvent PreviewMaxingEvent = EventManager.RegisterRoutedEvent("PreviewMaxing", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewClosing"
        /// </summary>
        public static readonly RoutedEvent PreviewClosingEvent = EventManager.RegisterRoutedEvent("PreviewClosing", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewRestoring"
        /// </summary>
        public static readonly RoutedEvent PreviewRestoringEvent = EventManager.RegisterRoutedEvent("PreviewRestoring", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewMaxingInColumn"
        /// </summary>
        public static readonly RoutedEvent PreviewMaxingInColumnEvent = EventManager.RegisterRoutedEvent("PreviewMaxingInColumn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        /// <summary>
        /// "PreviewResetColumn"
        /// </summary>
        public static readonly RoutedEvent PreviewResetColumnEvent= EventManager.RegisterRoutedEvent("PreviewResetColumn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Portlet));
        #endregion

        #region DP
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty BusyIconProperty;

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Portlet), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="TitleFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleFontSizeProperty = DependencyProperty.Register("TitleFontSize", typeof(double), typeof(Portlet), new PropertyMetadata(12.0));

        /// <summary>
        /// Identifies the <see cref="TitleFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleFontFamilyProperty = DependencyProperty.Register("TitleFontFamily", typeof(FontFamily), typeof(Portlet), new PropertyMetadata(new FontFamily("Arial")));

        /// <summary>
        /// Identifies the <see cref="TitleForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleForegroundProperty = DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="TitleFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleFontWeightProperty = DependencyProperty.Register("TitleFontWeight", typeof(FontWeight), typeof(Portlet), new PropertyMetadata(FontWeights.Bold));

        /// <summary>
        /// Identifies the <see cref="Description"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(Portlet), new PropertyMetadata(string.Empty));
        
        /// <summary>
        /// Identifies the <see cref="DescriptionFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionFontSizeProperty = DependencyProperty.Register("DescriptionFontSize", typeof(double), typeof(Portlet), new PropertyMetadata(11.0));

        /// <summary>
        /// Identifies the <see cref="DescriptionFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionFontFamilyProperty = DependencyProperty.Register("DescriptionFontFamily", typeof(FontFamily), typeof(Portlet), new PropertyMetadata(new FontFamily("Arial")));

        /// <summary>
        /// Identifies the <see cref="DescriptionForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionForegroundProperty = DependencyProperty.Register("DescriptionForeground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="DescriptionFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionFontWeightProperty = DependencyProperty.Register("DescriptionFontWeight", typeof(FontWeight), typeof(Portlet), new PropertyMetadata(FontWeights.Normal));

        /// <summary>
        /// Identifies the <see cref="DescriptionBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DescriptionBackgroundProperty = DependencyProperty.Register("DescriptionBackground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the <see cref="Footer"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterProperty = DependencyProperty.Register("Footer", typeof(string), typeof(Portlet), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="FooterFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterFontSizeProperty = DependencyProperty.Register("FooterFontSize", typeof(double), typeof(Portlet), new PropertyMetadata(11.0));

        /// <summary>
        /// Identifies the <see cref="FooterFontFamily"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterFontFamilyProperty = DependencyProperty.Register("FooterFontFamily", typeof(FontFamily), typeof(Portlet), new PropertyMetadata(new FontFamily("Arial")));

        /// <summary>
        /// Identifies the <see cref="FooterForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterForegroundProperty = DependencyProperty.Register("FooterForeground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="FooterFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterFontWeightProperty = DependencyProperty.Register("FooterFontWeight", typeof(FontWeight), typeof(Portlet), new PropertyMetadata(FontWeights.Normal));

        /// <summary>
        /// Identifies the <see cref="FooterBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterBackgroundProperty = DependencyProperty.Register("FooterBackground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the <see cref="ToolBarTrayBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolBarTrayBackgroundProperty = DependencyProperty.Register("ToolBarTrayBackground", typeof(Brush), typeof(Portlet), new PropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the <see cref="PortletStatus"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PortletStatusProperty = 
            DependencyProperty.Register("PortletStatus", typeof(PortletStatus), typeof(Portlet), new PropertyMetadata(PortletStatus.Normal, OnPortletStatusPropertyChanged, OnCoercePortletStatusProperty));

        /// <summary>
        /// Identifies the <see cref="LastPortletStatus"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LastPortletStatusProperty =
            DependencyProperty.Register("LastPortletStatus", typeof(PortletStatus), typeof(Portlet), new PropertyMetadata(PortletStatus.Normal));

        /// <summary>
        /// Identifies the <see cref="IsLongWorkInProgressing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsLongWorkInProgressingProperty = DependencyProperty.Register("IsLongWorkInProgressing", typeof(bool), typeof(Portlet), new PropertyMetadata(false, OnWorkStatusChanged));

        /// <summary>
        /// Identifies the <see cref="ControlButtonsVisibility"/> dependency property.
        /// </summary>      
        public static readonly DependencyProperty ControlButtonsVisibilityProperty = DependencyProperty.Register("ControlButtonsVisibility", typeof(Visibility), typeof(Portlet), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Backing field for ToolBars. It stays null until the getter is first read, and
        /// OnApplyTemplate uses that null to leave the template's own tray untouched.
        /// </summary>
        private Collection<ToolBar> _toolBars = null;
        #endregion

        #region Property
        /// <summary>
        /// Represents the last portlet status just before a portlet is initialized or the portlet status is changed.
        /// </summary>
        public PortletStatus LastPortletStatus
        {
            // Holds the status in effect just before the most recent PortletStatus change. It
            // starts as Normal.
            get
            {
                return (PortletStatus)this.GetValue(LastPortletStatusProperty);
            }
            // Only the PortletStatus change callback writes this through the private setter, which
            // keeps it in step with each status transition.
            private set
            {
                this.SetValue(LastPortletStatusProperty, value);
            }
        }

        /// <summary>
        /// Counts outstanding busy requests for IsLongWorkInProgressing. Each true adds one and
        /// each false subtracts one.
        /// </summary>
        private int busyCount = 0;
        /// <summary>
        /// Get or sets a value indicating whether content in a portlet is busy.
        /// </summary>
        public bool IsLongWorkInProgressing
        {
            get
            {
                return (bool)this.GetValue(IsLongWorkInProgressingProperty);
            }
            // The setter acts as a nesting counter and not a plain flag. The stored value changes
            // only when the count crosses zero. Example: true, true, false leaves the count at 1
            // and the value true. A second false brings the count to 0 and stores false.
            set
            {
                busyCount += value ? 1 : -1;

                // The current stored value is compared with the count so SetValue is called only
                // on a real transition. That keeps WorkStatusChanged to one call per transition.
                bool lastValue = (bool)GetValue(IsLongWorkInProgressingProperty);
                //reset to false
                if (lastValue && busyCount == 0)
                {
                    // The last outstanding request has ended, so the busy flag is cleared.
                    this.SetValue(IsLongWorkInProgressingProperty, false);
                    return;
                }

                //forece set to true
                if (!lastValue && busyCount > 0)
                {
                    // This is the first outstanding request while the flag is false, so the flag
                    // is set.
                    this.SetValue(IsLongWorkInProgressingProperty, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Represents the portlet display status.
        /// </summary>
        public PortletStatus PortletStatus
        {
            get
            {
                return (PortletStatus)this.GetValue(PortletStatusProperty);
            }
            // Each assignment first runs through OnCoercePortletStatusProperty and then through
            // OnPortletStatusPropertyChanged, so writing this property is how the mouse handlers
            // trigger the transition events.
            set
            {
                this.SetValue(PortletStatusProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DescriptionBackground"/> dependency property.
        /// </summary>
        public Brush DescriptionBackground
        {
            get
            {
                return (Brush)this.GetValue(DescriptionBackgroundProperty);
            }
            set
            {
                this.SetValue(DescriptionBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DescriptionFontSize"/> dependency property.
        /// </summary>
        public double DescriptionFontSize
        {
            get
            {
                return (double)this.GetValue(DescriptionFontSizeProperty);
            }
            set
            {
                this.SetValue(DescriptionFontSizeProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DescriptionFontFamily"/> dependency property.
        /// </summary>
        public FontFamily DescriptionFontFamily
        {
            get
            {
                return (FontFamily)this.GetValue(DescriptionFontFamilyProperty);
            }
            set
            {
                this.SetValue(DescriptionFontFamilyProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DescriptionForeground"/> dependency property.
        /// </summary>
        public Brush DescriptionForeground
        {
            get
            {
                return (Brush)this.GetValue(DescriptionForegroundProperty);
            }
            set
            {
                this.SetValue(DescriptionForegroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="DescriptionFontWeight"/> dependency property.
        /// </summary>
        public FontWeight DescriptionFontWeight
        {
            get
            {
                return (FontWeight)this.GetValue(DescriptionFontWeightProperty);
            }
            set
            {
                this.SetValue(DescriptionFontWeightProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="FooterBackground"/> dependency property.
        /// </summary>
        public Brush FooterBackground
        {
            get
            {
                return (Brush)this.GetValue(FooterBackgroundProperty);
            }
            set
            {
                this.SetValue(FooterBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="FooterFontSize"/> dependency property.
        /// </summary>
        public double FooterFontSize
        {
            get
            {
                return (double)this.GetValue(FooterFontSizeProperty);
            }
            set
            {
                this.SetValue(FooterFontSizeProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="FooterFontFamily"/> dependency property.
        /// </summary>
        public FontFamily FooterFontFamily
        {
            get
            {
                return (FontFamily)this.GetValue(FooterFontFamilyProperty);
            }
            set
            {
                this.SetValue(FooterFontFamilyProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="FooterForeground"/> dependency property.
        /// </summary>
        public Brush FooterForeground
        {
            get
            {
                return (Brush)this.GetValue(FooterForegroundProperty);
            }
            set
            {
                this.SetValue(FooterForegroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="FooterFontWeight"/> dependency property.
        /// </summary>
        public FontWeight FooterFontWeight
        {
            get
            {
                return (FontWeight)this.GetValue(FooterFontWeightProperty);
            }
            set
            {
                this.SetValue(FooterFontWeightProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="TitleFontSize"/> dependency property.
        /// </summary>
        public double TitleFontSize
        {
            get
            {
                return (double)this.GetValue(TitleFontSizeProperty);
            }
            set
            {
                this.SetValue(TitleFontSizeProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="TitleFontFamily"/> dependency property.
        /// </summary>
        public FontFamily TitleFontFamily
        {
            get
            {
                return (FontFamily)this.GetValue(TitleFontFamilyProperty);
            }
            set
            {
                this.SetValue(TitleFontFamilyProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="TitleForeground"/> dependency property.
        /// </summary>
        public Brush TitleForeground
        {
            get
            {
                return (Brush)this.GetValue(TitleForegroundProperty);
            }
            set
            {
                this.SetValue(TitleForegroundProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="TitleFontWeight"/> dependency property.
        /// </summary>
        public FontWeight TitleFontWeight
        {
            get
            {
                return (FontWeight)this.GetValue(TitleFontWeightProperty);
            }
            set
            {
                this.SetValue(TitleFontWeightProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Description"/> dependency property.
        /// </summary>
        public string Description
        {
            get
            {
                return (string)GetValue(DescriptionProperty);
            }
            set
            {
                SetValue(DescriptionProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="Footer"/> dependency property.
        /// </summary>
        public string Footer
        {
            get
            {
                return (string)GetValue(FooterProperty);
            }
            set
            {
                SetValue(FooterProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ToolBarTrayBackground"/> dependency property.
        /// </summary>
        public Brush ToolBarTrayBackground
        {
            // Brush for the toolbar tray area. It defaults to Transparent so the template's
            // background shows through.
            get
            {
                return (Brush)GetValue(ToolBarTrayBackgroundProperty);
            }
            set
            {
                SetValue(ToolBarTrayBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Represents the visibility of the buttons in the upper right corner
        /// </summary>
        public Visibility ControlButtonsVisibility
        {
            // Visibility of the corner state buttons. It defaults to Visible.
            get
            {
                return (Visibility)GetValue(ControlButtonsVisibilityProperty);
            }
            set
            {
                SetValue(ControlButtonsVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Provides a mechanism to store and retrieve the ToolBar objects which are needed to show in the portlet's toolbar tray part.
        /// </summary>
        public Collection<ToolBar> ToolBars
        {
            // The collection is created on first read and the same instance is returned
            // afterwards. Callers fill it in place, because there is no setter.
            get
            {
                // Creating the collection here means that reading ToolBars, even with nothing
                // added, makes OnApplyTemplate collapse the tray.
                if (_toolBars == null)
                {
                    _toolBars = new Collection<ToolBar>();
                }

                return _toolBars;
            }
        }
        #endregion
    }
}
