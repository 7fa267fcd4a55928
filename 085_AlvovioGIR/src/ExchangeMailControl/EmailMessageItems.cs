/*
 * Wraps a ManagedMailMessage as a bindable item whose read-only properties each read straight from
 * the wrapped message, and provides a sortable binding list of such items. SetMessage must run
 * before any property is read, since the properties dereference the stored message without a null
 * check.
 */
using System;
using Alvovio.GIR.GIRObjects;
using ShimLibrary;

namespace Alvovio.GIR.ExchangeMailControl
{
    public class EmailMessageItem : BaseEntity
    {
        private ManagedMailMessage managedMailMessage;

        public EmailMessageItem() 
        {
        }

        public void SetMessage(ManagedMailMessage msg)
        {
            managedMailMessage = msg;
        }

        /// <summary>
        /// Returns null until SetMessage has been called.
        /// </summary>
        public ManagedMailMessage GetMessage()
        {
            return managedMailMessage;
        }

        public string To 
        {
            get { return managedMailMessage.To; }
        }

        public string From
        {
            get { return managedMailMessage.From; }
        }

        public string Subject
        {
            get { return managedMailMessage.Subject; }
        }

        public DateTime Received
        {
            get 
            {
                DateTime dt = Convert.ToDateTime(managedMailMessage.ReceivedTime);
                // Seconds above 30 push the time up to the next minute: 10:04:45 gets 15 seconds
                // added and becomes 10:05:00, while 10:04:30 keeps its seconds unchanged.
                if (dt.Second > 30)
                {
                    dt = dt.AddSeconds(60 - dt.Second);
                }
                
                return dt;
            }
        }

        public DateTime DeletedTime
        {
            get { return Convert.ToDateTime(managedMailMessage.DeletedTime); }
        }

        public bool HasAttachment
        {
            get { return managedMailMessage.HasAttach; }
        }

        public int Severity
        {
            get { return managedMailMessage.Severity; }
        }

        public int Size
        {
            get { return managedMailMessage.Size; }
        }

        public bool IsSupported
        {
            get { return managedMailMessage.IsSupported; }
        }
    }

    public class EmailMessageItemCollection : SortableBindingList<EmailMessageItem>
    {
        public EmailMessageItemCollection() { }
    }

}
