/*
 * Slides its single child open or shut by animating a private Ratio between 0 and 1 whenever
 * IsExpanded changes. Ratio is registered with AffectsMeasure, so each animation frame re-runs
 * MeasureOverride, which reports the child's height scaled by Ratio. ArrangeOverride still gives
 * the child at least its full desired height and clips to the reported size, so the content is cut
 * off rather than squeezed. Each change starts a new animation from the current animated Ratio, so
 * reversing midway turns back from where it stands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ObmeLix.UI.CentralManager.Controls
{
    /// <summary>
    /// Holds the content of an ExplorerBarItemGroup and slides it open or shut when IsExpanded
    /// changes, over ExpandOrCollapseDuration milliseconds.
    /// </summary>
    public class ExpandableDecorator : Decorator
    {
        /// <summary>
        /// Defaults to false, so a new decorator starts shut with Ratio 0 and measures to zero
        /// height.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(ExpandableDecorator), new PropertyMetadata(false, OnIsExpandedChanged));

        /// <summary>
        /// In milliseconds; it is read only when IsExpanded changes, so a new value affects the
        /// next open or shut, not one already running.
        /// </summary>
        public static readonly DependencyProperty ExpandOrCollapseDurationProperty =
            DependencyProperty.Register("ExpandOrCollapseDuration", typeof(double), typeof(ExpandableDecorator), new PropertyMetadata(1000.0d));

        /// <summary>
        /// Shown part of the content height: 0 shut, 1 open.
        /// </summary>
        private static readonly DependencyProperty RatioProperty =
            DependencyProperty.Register("Ratio", typeof(double), typeof(ExpandableDecorator), new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public double ExpandOrCollapseDuration
        {
            get { return (double)GetValue(ExpandOrCollapseDurationProperty); }
            set { SetValue(ExpandOrCollapseDurationProperty, value); }
        }

        private static void OnIsExpandedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var decorator = (ExpandableDecorator)sender;
            var animation = new DoubleAnimation((bool)e.NewValue ? 1.0 : 0.0, new Duration(TimeSpan.FromMilliseconds(decorator.ExpandOrCollapseDuration)));
            decorator.BeginAnimation(RatioProperty, animation);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            // For example, a child measuring 200 high at Ratio 0.25 reports 50; the width is left
            // unscaled.
            return new Size(size.Width, size.Height * (double)GetValue(RatioProperty));
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // The child keeps its full height; what lies below the shown part is clipped.
            if (Child != null)
            {
                Child.Arrange(new Rect(0, 0, arrangeSize.Width, Math.Max(arrangeSize.Height, Child.DesiredSize.Height)));
            }
            Clip = new RectangleGeometry(new Rect(arrangeSize));
            return arrangeSize;
        }
    }
}
