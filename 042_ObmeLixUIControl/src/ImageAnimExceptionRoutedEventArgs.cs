/*
 * Routed event arguments with a public ErrorException field, so a handler receives an Exception
 * along with the event.
 */
using System;
using System.Windows;

namespace ObmeLix.UIControl
{
    public class ImageAnimExceptionRoutedEventArgs: RoutedEventArgs
    {
        public Exception ErrorException;

        public ImageAnimExceptionRoutedEventArgs(RoutedEvent routedEvent, object obj) : base(routedEvent, obj)
        {
        }
    }
}
