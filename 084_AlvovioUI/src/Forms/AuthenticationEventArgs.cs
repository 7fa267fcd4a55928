using System;

namespace Alvovio.UI.Forms
{
    /// <summary>Event data of AuthenticationEventHander.</summary>
    public class AuthenticationEventArgs : EventArgs
    {
    }
}
