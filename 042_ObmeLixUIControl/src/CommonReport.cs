/*
 * A templated report control that lays out a summary area and a drill-in area in two grid rows
 * taken from its template. It turns clicks on the template's refresh, save, print and email
 * elements into plain Action events. OnApplyTemplate finds the named parts and wires their
 * handlers, and OnLoaded then sizes the rows from CanDrillinClose. After that, each visibility
 * change of the drill-in control resizes the rows according to IsDrillinVisible, and closing the
 * drill-in clears that flag and raises DrillinClosed. Template parts that are absent or of another
 * type are skipped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// Each named part is optional: OnApplyTemplate looks it up with an "as" cast and skips it when
    /// missing. ContentProperty sends XAML child content into Summary.
    /// </summary>
    [TemplatePart(Name = "PART_Drillin", Type = typeof(DrillInControl))]
    [TemplatePart(Name = "PART_SummaryRow", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_DrillinRow", Type = typeof(RowDefinition))]
    [TemplatePart(Name = "PART_Refresh", Type = typeof(UIElement))]
    [TemplatePart(Name = "PART_Email", Type = typeof(UIElement))]
    [TemplatePart(Name = "PART_Print", Type = typeof(UIElement))]
    [TemplatePart(Name = "PART_Save", Type = typeof(UIElement))]
    [ContentProperty("Summary")]
    public class CommonReport : Control
    {
        #region Dependency Property

        /// <summary>
        /// Filter, Summary and Drillin are typed as object and never read by this class, so they
        /// can hold any content the template presents.
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(object), typeof(CommonReport));

        public static readonly DependencyProperty SummaryProperty =
            DependencyProperty.Register("Summary", typeof(object), typeof(CommonReport));

        public static readonly DependencyProperty DrillinProperty =
            DependencyProperty.Register("Drillin", typeof(object), typeof(CommonReport));

        /// <summary>
        /// Defaults to false. OnLoaded overwrites it whenever both row parts exist, so a value set
        /// in XAML before loading does not last.
        /// </summary>
        public static readonly DependencyProperty IsDrillinVisibleProperty =
            DependencyProperty.Register("IsDrillinVisible", typeof(bool), typeof(CommonReport), new UIPropertyMetadata(false));

        public static readonly DependencyProperty DrillinTitleProperty =
            DependencyProperty.Register("DrillinTitle", typeof(string), typeof(CommonReport));

        /// <summary>
        /// Defaults to true. Only OnLoaded reads it, so changing it after loading does not change
        /// the layout by itself.
        /// </summary>
        public static readonly DependencyProperty CanDrillinCloseProperty =
            DependencyProperty.Register("CanDrillinClose", typeof(bool), typeof(CommonReport), new UIPropertyMetadata(true));

        /// <summary>
        /// Registered as SummaryHorScrollBarVisibility, while its CLR wrapper is
        /// SummaryCtrlHorScrollBarVisibility. XAML bindings must use the registered name. The
        /// vertical property below follows the same pattern.
        /// </summary>
        public static readonly DependencyProperty SummaryHorScrollBarVisibilityProperty =
            DependencyProperty.Register("SummaryHorScrollBarVisibility", typeof(ScrollBarVisibility), typeof(CommonReport), new UIPropertyMetadata(ScrollBarVisibility.Disabled));

        public static readonly DependencyProperty SummaryVerScrollBarVisibilityProperty =
            DependencyProperty.Register("SummaryVerScrollBarVisibility", typeof(ScrollBarVisibility), typeof(CommonReport), new UIPropertyMetadata(ScrollBarVisibility.Auto));

        #endregion

        static CommonReport()
        {
            // Makes WPF look up the default style keyed by this type, which supplies the template
            // holding the PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CommonReport), new FrameworkPropertyMetadata(typeof(CommonReport)));
        }

       #region Properties

        public ScrollBarVisibility SummaryCtrlHorScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)GetValue(SummaryHorScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(SummaryHorScrollBarVisibilityProperty, value);
            }
        }

        public ScrollBarVisibility SummaryCtrlVerScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)GetValue(SummaryVerScrollBarVisibilityProperty);
            }
            set
            {
                SetValue(SummaryVerScrollBarVisibilityProperty, value);
            }
        }

        public object Filter
        {
            get
            {
                return GetValue(FilterProperty);
            }
            set
            {
                SetValue(FilterProperty, value);
            }
        }

        public object Summary
        {
            get
            {
                return GetValue(SummaryProperty);
            }
            set
            {
                SetValue(SummaryProperty, value);
            }
        }

        public object Drillin
        {
            get
            {
                return GetValue(DrillinProperty);
            }
            set
            {
                SetValue(DrillinProperty, value);
            }
        }

        public bool IsDrillinVisible
        {
            get
            {
                return (bool)GetValue(IsDrillinVisibleProperty);
            }
            set
            {
                SetValue(IsDrillinVisibleProperty, value);
            }
        }

        public string DrillinTitle
        {
            get
            {
                return (string)GetValue(DrillinTitleProperty);
            }
            set
            {
                SetValue(DrillinTitleProperty, value);
            }
        }

        public bool CanDrillinClose
        {
            get
            {
                return (bool)GetValue(CanDrillinCloseProperty);
            }
            set
            {
                SetValue(CanDrillinCloseProperty, value);
            }
        }

        #endregion

        #region Events

        public event Action Refresh;

        public event Action Save;

        public event Action Print;

        public event Action Email;

        public event Action DrillinClosed;

        #endregion

        public RowDefinition SummaryRowDefinition { get; private set; }

        public RowDefinition DrillinRowDefinition { get; private set; }

        public CommonReport()
        {
            // Row sizing waits for Loaded because it needs the row parts that OnApplyTemplate
            // stores.
            this.Loaded += OnLoaded;
        }

        #region Protected methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Without both rows there is nothing to size, and the drill-in visibility handler is
            // never attached either.
            if (SummaryRowDefinition == null || DrillinRowDefinition == null)
            {
                return;
            }

            // A closable drill-in starts hidden: the summary row takes all star space and the
            // drill-in row shrinks to its content.
            if (this.CanDrillinClose)
            {
                this.IsDrillinVisible = false;
                this.SummaryRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.DrillinRowDefinition.Height = GridLength.Auto;
            }
            else
            {
                // A drill-in that cannot close stays shown, and the two 1* rows split the
                // remaining height equally. For example, 600 pixels left after the fixed rows
                // gives 300 to each.
                this.IsDrillinVisible = true;
                this.SummaryRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.DrillinRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // GetTemplateChild returns null for a missing name, and "as" turns a part of the wrong
            // type into null, so later code must check both properties.
            this.SummaryRowDefinition = this.GetTemplateChild("PART_SummaryRow") as RowDefinition;
            this.DrillinRowDefinition = this.GetTemplateChild("PART_DrillinRow") as RowDefinition;

            UIElement btnRefresh = this.GetTemplateChild("PART_Refresh") as UIElement;
            if (btnRefresh != null)
            {
                // MouseLeftButtonDown is used instead of a Click event so that any UIElement, not
                // just a button, can serve as the part.
                btnRefresh.MouseLeftButtonDown += this.OnRefresh;
            }

            UIElement btnSave = this.GetTemplateChild("PART_Save") as UIElement;
            if (btnSave != null)
            {
                btnSave.MouseLeftButtonDown += this.OnSave;
            }

            UIElement btnPrint = this.GetTemplateChild("PART_Print") as UIElement;
            if (btnPrint != null)
            {
                btnPrint.MouseLeftButtonDown += this.OnPrint;
            }

            UIElement btnEmail = this.GetTemplateChild("PART_Email") as UIElement;
            if (btnEmail != null)
            {
                btnEmail.MouseLeftButtonDown += this.OnEmail;
            }

            DrillInControl drillin = this.GetTemplateChild("PART_Drillin") as DrillInControl;
            if (drillin != null)
            {
                drillin.Closing += this.OnDrillinClosing;
                // The visibility handler dereferences both rows without checking, so it is
                // attached only when both were found.
                if (SummaryRowDefinition != null && DrillinRowDefinition != null)
                {
                    drillin.IsVisibleChanged += this.OnDrillinVisibleChanged;
                }
            }
        }

        private void OnRefresh(object sender, RoutedEventArgs e)
        {
            if (this.Refresh != null)
            {
                this.Refresh();
            }

            // The mouse press is marked handled even when no Refresh subscriber exists. The other
            // command handlers below do the same.
            e.Handled = true;
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            if (this.Save != null)
            {
                this.Save();
            }

            e.Handled = true;
        }

        private void OnPrint(object sender, RoutedEventArgs e)
        {
            if (this.Print != null)
            {
                this.Print();
            }

            e.Handled = true;
        }

        private void OnEmail(object sender, RoutedEventArgs e)
        {
            if (this.Email != null)
            {
                this.Email();
            }

            e.Handled = true;
        }

        protected virtual void OnDrillinClosing(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before DrillinClosed fires, so subscribers already see the
            // drill-in as hidden.
            this.IsDrillinVisible = false;

            if (this.DrillinClosed != null)
            {
                this.DrillinClosed();
            }
            e.Handled = true;
        }

        protected virtual void OnDrillinVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The layout follows IsDrillinVisible rather than the new value in the event args, so
            // the property and the drill-in control's real visibility must agree.
            if (IsDrillinVisible)
            {
                this.SummaryRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.DrillinRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                // The summary row keeps its 1* height and the drill-in row shrinks to its content
                // size, so the summary takes the freed space.
                this.DrillinRowDefinition.Height = GridLength.Auto;
            }
        }

        #endregion
    }
}
