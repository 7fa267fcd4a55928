/*
 * Declares generic callback signatures for list item add and remove notifications; the Adding and
 * Removing ones also pass a ref cancel flag that a handler can set.
 */
namespace Alvovio.UI.Controls
{
    public delegate void ArrangedItemAddingHandler<T>(object sender, T item, int index, ref bool cancel);
    public delegate void ArrangedItemRemovingHandler<T>(object sender, T item, int index, ref bool cancel);
    public delegate void ArrangedItemAddedHandler<T>(object sender, T item, int index);
    public delegate void ArrangedItemRemovedHandler<T>(object sender, T item, int index);
}
