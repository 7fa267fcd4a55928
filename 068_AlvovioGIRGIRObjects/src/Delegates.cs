/*
 * Callback types for CurrentState changes, with or without a message, and for a finished mount's
 * result and path.
 */
namespace Alvovio.GIR.GIRObjects {
	public delegate void StateChangeCallbackDelegate(CurrentState currentState);
	public delegate void StateChangeMessageCallbackDelegate(CurrentState currentState, string message);
	public delegate void MountThreadCompleteDelegate(int result, string mountedPath);
} // Namespace Alvovio.GIR.GIRObjects
