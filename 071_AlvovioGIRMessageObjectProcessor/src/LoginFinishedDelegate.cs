/*
 * A callback type that hands back an ErrorList status and returns nothing.
 */
using Alvovio.GIR.GIRObjects;
namespace Alvovio.GIR.MessageObjectProcessor

{
    public delegate void LoginFinishedDelegate(ErrorList status);
}
