/*
 * Delegate type taking an object array of items and returning nothing.
 */
namespace Alvovio.VPro.VProConsole
{
    public delegate void ShowItemsInvoker(object[] items);
}
