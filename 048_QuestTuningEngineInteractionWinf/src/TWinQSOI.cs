/*
 * Windows Forms version of TBaseQSOI that pumps messages with Application.DoEvents, builds
 * TCopyData around a hidden TWinCopyDataControl and runs engine loading on the thread that owns
 * the parent control.
 */
using System;
using System.Windows.Forms;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.EngineInteraction.Winform
{
    public class TWinQSOI : TBaseQSOI
    {
        // override in platfom
        protected override void ApplicationDoEvent()
        {
            Application.DoEvents();
        }

        protected override TCopyData CreateCopyData()
        {
            return new TCopyData(new TWinCopyDataControl());
        }

        protected override IntPtr LoadEngineSynchronization(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            IntPtr vResult = IntPtr.Zero;
            // If Parent is not a Control, no engine is loaded and IntPtr.Zero is returned.
            Control vParent = Parent as Control;
            if (vParent != null)
            {
                // Invoke waits until LoadEngine has run on the parent's thread and returns its
                // boxed IntPtr, which the cast unboxes.
                if (vParent.InvokeRequired)
                    vResult = (IntPtr)vParent.Invoke(new TBaseQSOI.TLoadEngineDelegate(LoadEngine), new object[] { aModule, aOnProgress, aOnComplete, aOnLostCommunication });
                else
                    vResult = LoadEngine(aModule, aOnProgress, aOnComplete, aOnLostCommunication);
            }
            return vResult;
        }
    }
}
