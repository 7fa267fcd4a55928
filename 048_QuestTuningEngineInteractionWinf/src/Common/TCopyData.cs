/*
 * Carries XML messages between this process and a native engine window through WM_COPYDATA. Send
 * encodes the text, pins it and passes it with the message type in dwData, returning whatever the
 * engine's window procedure answers. The TCopyData constructor hands itself to the control through
 * BaseCopyData, which gives the control the connection state and the handlers:
 * OnExecuteNonDispatch, OnProgress and OnComplete forward to the Execute delegate and the Progress
 * and Complete events. TMessageQueue locks its queue so one thread can push while another pops.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Quest.Tuning.Common.Business
{
    public delegate void EngineEventHandler(object aSender, string aXml);

    /// <summary>Message type, carried in COPYDATASTRUCT.dwData.</summary>
    public enum TMsgType
    {
        /// <summary>
        /// Each member's position, 0 through 4, is the number cast into dwData, so reordering
        /// members changes what the engine receives.
        /// </summary>
        msInitialHandshake,
        msExecute,
        msProgress,
        msComplete,
        msApplicationQuit
    }

    public enum TInitialHandshake
    {
        clNone,
        clRequestReceived
    }

    public class TXmlMessage
    {
        public TXmlMessage(TMsgType aMsgType, string aXml)
        {
            MsgType = aMsgType;
            Xml = aXml;
        }

        public TMsgType MsgType { get; private set; }
        public string Xml { get; private set; }
    }

    /// <summary>Messages kept for handling later on the thread that pops them.</summary>
    public class TMessageQueue
    {
        private readonly Queue<TXmlMessage> FQueue = new Queue<TXmlMessage>();

        public void Push(TXmlMessage aMessage)
        {
            lock (FQueue)
                FQueue.Enqueue(aMessage);
        }

        /// <summary>
        /// An empty queue yields null instead of throwing, so a caller can poll until null.
        /// </summary>
        public TXmlMessage Pop()
        {
            lock (FQueue)
                return FQueue.Count > 0 ? FQueue.Dequeue() : null;
        }
    }

    /// <summary>The window that receives the engine's WM_COPYDATA messages.</summary>
    public interface ICopyDataControl
    {
        TBaseCopyData BaseCopyData { get; set; }
        object ParentControl { get; set; }
        IntPtr Handle { get; }
        void Close();
        void Show();
    }

    /// <summary>State of one engine connection, filled by the copy-data control as messages arrive.</summary>
    public abstract class TBaseCopyData
    {
        public IntPtr TargetHandle { get; set; }
        public TInitialHandshake HandshakeStatus { get; set; }
        public TMessageQueue MessageQueue { get; set; }

        public abstract int OnExecuteNonDispatch(string aXml);
        public abstract void OnProgress(string aXml);
        public abstract void OnComplete(string aXml);
    }

    public class TCopyData : TBaseCopyData
    {
        private const int WM_COPYDATA = 0x004A;

        public TCopyData(ICopyDataControl aControl)
        {
            Control = aControl;
            // The back-link is what lets the control reach this object's state and handlers.
            aControl.BaseCopyData = this;
        }

        public ICopyDataControl Control { get; private set; }
        public event EngineEventHandler Progress;
        public event EngineEventHandler Complete;
        /// <summary>Answers the engine's execute requests; its result is the reply code.</summary>
        public Func<string, int> Execute { get; set; }

        public override int OnExecuteNonDispatch(string aXml)
        {
            // With no Execute delegate set the reply code is 0.
            return Execute != null ? Execute(aXml) : 0;
        }

        public override void OnProgress(string aXml)
        {
            if (Progress != null)
                Progress(this, aXml);
        }

        public override void OnComplete(string aXml)
        {
            if (Complete != null)
                Complete(this, aXml);
        }

        /// <summary>Sends one message to the engine window (UTF-16 with BOM) and returns its reply.</summary>
        public IntPtr Send(TMsgType aMsgType, string aXml)
        {
            // Encoding.Unicode's preamble is the two-byte UTF-16 byte order mark; the resize
            // appends room for the text, so "ab" gives 2 + 4 = 6 bytes.
            byte[] vBytes = System.Text.Encoding.Unicode.GetPreamble();
            Array.Resize(ref vBytes, vBytes.Length + System.Text.Encoding.Unicode.GetByteCount(aXml));
            // The text is written at offset 2, just after the mark, which relies on the preamble
            // being exactly two bytes.
            System.Text.Encoding.Unicode.GetBytes(aXml, 0, aXml.Length, vBytes, 2);
            // Pinning keeps the garbage collector from moving the array while the receiver reads
            // it through lpData.
            GCHandle vPin = GCHandle.Alloc(vBytes, GCHandleType.Pinned);
            try
            {
                TWin32API.COPYDATASTRUCT vCDS = new TWin32API.COPYDATASTRUCT();
                vCDS.dwData = new IntPtr((int)aMsgType);
                vCDS.cbData = vBytes.Length;
                vCDS.lpData = vPin.AddrOfPinnedObject();
                // SendMessage waits until the engine window has handled the message, so freeing
                // the pin afterwards is in order; wParam carries this side's window handle.
                return TWin32API.SendMessage(TargetHandle, WM_COPYDATA, Control.Handle, ref vCDS);
            }
            finally
            {
                vPin.Free();
            }
        }
    }

    public static class TWin32API
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        public static extern bool InSendMessage();

        [DllImport("user32.dll")]
        public static extern bool ReplyMessage(IntPtr lResult);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
    }
}
