using System;
using System.Diagnostics;
using System.Threading;

namespace Quest.Tuning.Common.Business
{
    public class TBaseCommon
    {
        /// <summary>The product module whose engine is loaded; its number goes to the engine on its
        /// command line. The modules' names are not part of this code base.</summary>
        public enum ProductModule
        {
        }
    }

    /// <summary>
    /// Loads a native engine and talks to it by WM_COPYDATA: the engine is started with the module
    /// number and the handle of the copy-data window, and answers with msInitialHandshake.
    /// </summary>
    public abstract class TBaseQSOI
    {
        public delegate IntPtr TLoadEngineDelegate(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication);

        private const int HandshakeTimeoutMs = 30000;
        private TCopyData FCopyData;

        /// <summary>The control on whose UI thread the engine is loaded and the copy-data window lives.</summary>
        public object Parent { get; set; }
        /// <summary>The engine program started by LoadEngine.</summary>
        public string EngineFileName { get; set; }

        protected abstract void ApplicationDoEvent();
        protected abstract TCopyData CreateCopyData();
        protected abstract IntPtr LoadEngineSynchronization(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication);

        /// <summary>Starts the engine; returns its window handle, or IntPtr.Zero when it never answered.</summary>
        public IntPtr Load(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            return LoadEngineSynchronization(aModule, aOnProgress, aOnComplete, aOnLostCommunication);
        }

        /// <summary>Sends an execute request to the loaded engine and returns its reply code.</summary>
        public int Execute(string aXml)
        {
            return FCopyData.Send(TMsgType.msExecute, aXml).ToInt32();
        }

        protected IntPtr LoadEngine(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            FCopyData = CreateCopyData();
            FCopyData.Control.ParentControl = Parent;
            FCopyData.Progress += aOnProgress;
            FCopyData.Complete += aOnComplete;
            Process.Start(EngineFileName, string.Format("{0} {1}", (int)aModule, FCopyData.Control.Handle));

            DateTime vDeadline = DateTime.Now.AddMilliseconds(HandshakeTimeoutMs);
            while (FCopyData.HandshakeStatus != TInitialHandshake.clRequestReceived && DateTime.Now < vDeadline)
            {
                ApplicationDoEvent();
                Thread.Sleep(10);
            }
            if (FCopyData.HandshakeStatus != TInitialHandshake.clRequestReceived)
            {
                if (aOnLostCommunication != null)
                    aOnLostCommunication(this, string.Empty);
                return IntPtr.Zero;
            }
            return FCopyData.TargetHandle;
        }
    }
}
