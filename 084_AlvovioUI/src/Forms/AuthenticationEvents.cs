/*
 * Callback signature for authentication events, passing the sender and an AuthenticationEventArgs.
 */
namespace Alvovio.UI.Forms
{
    public delegate void AuthenticationEventHander(object sender, AuthenticationEventArgs e);
}
