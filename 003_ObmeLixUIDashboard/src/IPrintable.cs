/*
 * Renders a T data context to a string, with a printing flag, title and description.
 */
using System;

namespace ObmeLix.UI.Dashboard
{
    public interface IPrintable<T>
    {
        string Render(T dataContext);

        Boolean IsPrinting { get; set; }

        String Description { get; set; }

        String Title { get; set; }
    }
}
