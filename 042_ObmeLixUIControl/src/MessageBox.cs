using System.Windows;

using System;
using System.Runtime.CompilerServices;

namespace ObmeLix.UIControl 
{
    /// <summary>
    /// TextValidation EventHandler<TextValidationFailedEventArgs>.
    /// </summary>
    /// <param name="eventSender">Event sender.</param>
    /// <param name="eventArgs">Event argument.</param>
    public delegate void TextValidationFailedEventHandler(object eventSender, TextValidationFailedEventArgs eventArgs);
}
