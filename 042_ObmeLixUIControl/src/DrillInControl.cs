/*
 * Provides a content host with a close image in its template. Clicking the image first raises a
 * tunnelling PreviewClosing and then, unless a handler marks it handled, a bubbling Closing, so
 * ancestors can cancel or react to the close. The static constructor registers both routed events
 * and the string and bool dependency properties behind the CLR wrappers. It also points the
 * default style key at this type so the theme style supplies the template. Listeners attach
 * through the Closing and PreviewClosing events, which wrap AddHandler and RemoveHandler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObmeLix.UIControl
{
    [TemplatePart(Name = "PART_CloseBorder", Type = typeof(Border))]
    public class DrillInControl : ContentControl
    {
        // Declare a routed event (bubbling event)
        public static readonly RoutedEvent ClosingEvent;

        public static readonly RoutedEvent PreviewClosingEvent;

        public static readonly DependencyProperty CloseButtonTextProperty;

        public static readonly DependencyProperty CloseButtonToolTipProperty;

        public static readonly DependencyProperty TitleToolTipProperty;

        public static readonly DependencyProperty CanCloseProperty;

        static DrillInControl()
        {
            // Closing travels from this control up to its ancestors, while PreviewClosing travels
            // from the root down to it, so outer elements see the preview first.
            ClosingEvent = 
                EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrillInControl));

            PreviewClosingEvent = 
                EventManager.RegisterRoutedEvent("PreviewClosing", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(DrillInControl));

            // Defaults are empty text for the close button, null for both tool tips, and true for
            // CanClose.
            CloseButtonTextProperty = 
                DependencyProperty.Register("CloseButtonText", typeof(string), typeof(DrillInControl), new PropertyMetadata(string.Empty));
            CloseButtonToolTipProperty =
                DependencyProperty.Register("CloseButtonToolTip",
                                            typeof(string),
                                            typeof(DrillInControl),
                                            new PropertyMetadata(null));
            TitleToolTipProperty =
                DependencyProperty.Register("TitleToolTip",
                                            typeof(string),
                                            typeof(DrillInControl),
                                            new PropertyMetadata(null));
            CanCloseProperty = 
                DependencyProperty.Register("CanClose", typeof(bool), typeof(DrillInControl), new PropertyMetadata(true));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(DrillInControl), new FrameworkPropertyMetadata(typeof (DrillInControl)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The applied template must contain an Image named "Image_Close"; otherwise applying
            // it throws and no close handling is wired.
            Image closeIcon = GetTemplateChild("Image_Close") as Image;
            if (closeIcon == null)
            {
                throw new System.ApplicationException("Can't find PART_CloseBorder from the DrillInControl.Template.");
            }
            closeIcon.MouseLeftButtonDown += close_MouseLeftButtonDown;
        }

        private void close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RoutedEventArgs closingArgs = new RoutedEventArgs(PreviewClosingEvent, this);
            RaiseEvent(closingArgs);
            // A PreviewClosing handler that sets Handled cancels the close, and Closing is then
            // never raised.
            if ( !closingArgs.Handled )
            {
                closingArgs = new RoutedEventArgs(ClosingEvent, this);
                RaiseEvent(closingArgs);
            }
            // Marks the mouse press handled whether or not the close went ahead, so it stops
            // routing to parents.
            e.Handled = true;
        }

        // Provide CLR accessors for the event
        public event RoutedEventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        public event RoutedEventHandler PreviewClosing
        {
            add { AddHandler(PreviewClosingEvent, value); }
            remove { RemoveHandler(PreviewClosingEvent, value); }
        }

        public string CloseButtonText
        {
            get { return (string)GetValue(CloseButtonTextProperty); }
            set { SetValue(CloseButtonTextProperty, value); }
        }

        public string CloseButtonToolTip
        {
            get { return (string)GetValue(CloseButtonToolTipProperty); }
            set { SetValue(CloseButtonToolTipProperty, value); }
        }

        public string TitleToolTip
        {
            get { return (string)GetValue(TitleToolTipProperty); }
            set { SetValue(TitleToolTipProperty, value); }
        }

        public bool CanClose
        {
            get { return (bool)GetValue(CanCloseProperty); }
            set { SetValue(CanCloseProperty, value); }
        }
    }
}
