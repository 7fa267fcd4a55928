/*
 * Hidden control that receives WM_COPYDATA messages from another window, turns their payload into
 * a string and passes it to the TBaseCopyData object held in BaseCopyData. The numeric dwData
 * field picks the action: a handshake stores the sender's handle from WParam, an execute request
 * calls back and returns its result, progress and completion are queued or forwarded, and a quit
 * request closes the parent. BaseCopyData must be set before any of these messages arrive, since
 * the handler uses it without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Quest.Tuning.Common.Business;


namespace Quest.Tuning.EngineInteraction.Winform
{
    // This control is placed above the form out of sight, instead 
    // of the area of the form where it has the potential of getting in 
    // the way of a user
    [ToolboxItem(false)]
    public class TWinCopyDataControl : Button, ICopyDataControl
    {
        private const int WM_COPYDATA = 0x004A;
        private const uint WM_CLOSE = 0x0010;

        private System.ComponentModel.IContainer components = null;
        private TBaseCopyData FBaseCopyData = null;


        public TBaseCopyData BaseCopyData
        {
            get { return FBaseCopyData; }
            set { FBaseCopyData = value; }
        }


        public object ParentControl
        {
            get { return Parent; }

            // Parent is only reassigned when the value differs; a value that is not a Control
            // becomes null through the as cast.
            set { if ((object)Parent != value) Parent = value as Control; }
        }


        public TWinCopyDataControl()
        {
            InitializeComponent();

            // The negative Y offset puts the control above the client area, so it never overlaps
            // the form's own controls even if it were shown.
            Location = new Point(0, - 30);
            Visible = false;
            TabStop = false;
        }
        
        ~TWinCopyDataControl()
        {
            Dispose(false);
        }


        public void Close()
        {
        }


        public new void Show()
        {
        }

        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        protected override void WndProc(ref Message aMessage)
        {
            // Only WM_COPYDATA is handled here; every other message keeps the default Button
            // processing.
            if (aMessage.Msg == WM_COPYDATA)
                Get_COPYDATA_Message(ref aMessage);
            else
                base.WndProc(ref aMessage);
        }


        private void Get_COPYDATA_Message(ref Message aMessage)
        {
            int vResultValue = 0;

            // Reads the COPYDATASTRUCT that the sender's LParam points to.
            TWin32API.COPYDATASTRUCT vCDS = (TWin32API.COPYDATASTRUCT )aMessage.GetLParam(typeof(TWin32API.COPYDATASTRUCT));

            Encoding vEncoding;
            string vXml = string.Empty;
            // With a zero length or null pointer, vXml stays empty but the message is still
            // dispatched by its type.
            if (vCDS.cbData > 0 && vCDS.lpData != IntPtr.Zero)
            {
                byte[] vBytes = new byte[vCDS.cbData];
                // The bytes are copied out because the sender's buffer is only valid while this
                // message is being handled.
                Marshal.Copy(vCDS.lpData, vBytes, 0, vCDS.cbData);

                // Check BOM
                if (vBytes.Length >= 2 && vBytes[0] == 255 && vBytes[1] == 254)
                    vEncoding = Encoding.Unicode;
                else if (vBytes.Length >= 2 && vBytes[0] == 254 && vBytes[1] == 255)
                    vEncoding = Encoding.BigEndianUnicode;
                else if (vBytes.Length >= 3 && vBytes[0] == 239 && vBytes[1] == 187 && vBytes[2] == 191)
                    vEncoding = Encoding.UTF8;
                else vEncoding = Encoding.Unicode;

                vXml = vEncoding.GetString(vBytes);
            }

            // dwData carries the message type as a plain integer.
            TXmlMessage vXmlMessage = new TXmlMessage((TMsgType)vCDS.dwData.ToInt32(), vXml);
            switch (vXmlMessage.MsgType)
            {
                // Description: Save the source window handle (Engine) to send the messages back to, 
                // and mark the handshake request as received.  
                case TMsgType.msInitialHandshake:
                {
                    // Replying first lets a sender blocked in SendMessage continue before the
                    // handshake state is stored.
                    aMessage.Result = IntPtr.Zero;
                    if (TWin32API.InSendMessage())
                        TWin32API.ReplyMessage(IntPtr.Zero);

                    FBaseCopyData.TargetHandle = aMessage.WParam;
                    FBaseCopyData.HandshakeStatus = TInitialHandshake.clRequestReceived;
                }
                break;
              case TMsgType.msExecute:
                {
                    //First call OnExecuteNonDispatch to get the result value then
                    //check if send back should be done or not.
                    vResultValue = FBaseCopyData.OnExecuteNonDispatch(vXmlMessage.Xml);
                    // The callback's result goes back to the sender both as the message result and
                    // through ReplyMessage, so a blocked sender receives the same value.
                    aMessage.Result = new IntPtr(vResultValue);
                    if (TWin32API.InSendMessage())
                        TWin32API.ReplyMessage(new IntPtr(vResultValue));
                }
                break;

                case TMsgType.msProgress:
                case TMsgType.msComplete:
                {
                    // With a queue present, the message is deferred; without one, the callback
                    // runs here inside the window procedure.
                    if (FBaseCopyData.MessageQueue != null)
                        FBaseCopyData.MessageQueue.Push(vXmlMessage);
                    else
                    {
                        if (vXmlMessage.MsgType == TMsgType.msProgress)
                            FBaseCopyData.OnProgress(vXmlMessage.Xml);
                        else
                            FBaseCopyData.OnComplete(vXmlMessage.Xml);
                    }
                    // Returns 1 to acknowledge that the progress or completion message was taken.
                    aMessage.Result = new IntPtr(1);
                    if (TWin32API.InSendMessage())
                        TWin32API.ReplyMessage(new IntPtr(1));
                }
                break;

                case TMsgType.msApplicationQuit:
                {
                    aMessage.Result = IntPtr.Zero;
                    if (TWin32API.InSendMessage())
                        TWin32API.ReplyMessage(IntPtr.Zero);

                    // PostMessage queues WM_CLOSE, so the parent closes after this handler returns
                    // rather than during it.
                    TWin32API.PostMessage(Parent.Handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
                break;
            }
        }
    }
}
