/*
 * A COM+ serviced component through which callers create an SPSO12Manager and dispose of the
 * component. Its attributes enable component-level access checks and declare the role
 * "SPSO15GROUP" without adding Everyone to it. Both methods catch every exception and log it as a
 * fatal error instead of letting it reach the caller.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// The fixed Guid is the COM class id, so changing it changes the identity that registered
    /// clients use.
    /// </summary>
    [
    ComponentAccessControl(true),
    SecurityRole("SPSO15GROUP", false),
    Guid("9BDC14B5-9999-4941-BAB5-3F0C5AC259E6")
    ]
    [Serializable]
    public class SPSO12ServicedComponent : ServicedComponent, ISPSO12ServicedComponent
    {
        #region Constructors...
        public SPSO12ServicedComponent()
        {
            SPSO12Log.Verbose("SPSO12ServicedComponent.SPSO12ServicedComponent() Entered");
            SPSO12Log.Verbose("SPSO12ServicedComponent.SPSO12ServicedComponent() Exited");
        }
        #endregion

        #region ISPSO12ServicedComponent Members
        /// <summary>
        /// Calls ServicedComponent.Dispose. Any failure is only logged, so the caller gets no sign
        /// of it.
        /// </summary>
        public void RunDispose()
        {
            SPSO12Log.Verbose("SPSO12ServicedComponent.RunDispose() Entered");

            try
            {
                Dispose();
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.FatalError);
                SPSO12Log.Error(message, "SPSO12ServicedComponent.RunDispose() Exception");
                SPSO12Log.Log(message);
            }

            SPSO12Log.Verbose("SPSO12ServicedComponent.RunDispose() Exited");
        }

        /// <summary>
        /// On success the ref argument is replaced with a new manager. On failure it is left as
        /// passed in, and the returned result carries the error message.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12Manager(ref ISPSO12Manager manager)
        {
            SPSO12CallResultInformation rVal = new SPSO12CallResultInformation();

            SPSO12Log.Verbose("SPSO12ServicedComponent.CreateSPSO12Manager() Entered");

            try
            {
                manager = new SPSO12Manager();
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.FatalError);
                SPSO12Log.Error(message, "SPSO12ServicedComponent.CreateSPSO12Manager() Exception");
                SPSO12Log.Log(message);
                rVal.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12ServicedComponent.CreateSPSO12Manager() Exited");

            return rVal;
        }
        #endregion
    }
}
