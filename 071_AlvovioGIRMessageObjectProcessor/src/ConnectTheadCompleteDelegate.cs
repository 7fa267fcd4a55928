/*
 * A callback type that takes a ThreadStartResult and returns nothing.
 */
namespace Alvovio.GIR.MessageObjectProcessor
{ 
    public delegate void ConnectTheadCompleteDelegate(ThreadStartResult result);
}
