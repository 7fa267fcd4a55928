/*
 * Declares the delegate signatures and small data types that the Exchange mail control passes
 * between its parts. RecoveryThreadArguments carries what a restore needs as a single object.
 * MailboxItem is a row that reads each shown value straight from the ManagedMailbox set on it.
 * MailboxItemCollection holds those rows in a SortableBindingList so a grid can bind to them and
 * sort them.
 */
using System;
using System.Collections;
using Alvovio.GIR.GIRObjects;
using ShimLibrary;

namespace Alvovio.GIR.ExchangeMailControl
{
    public delegate void SuspendEngineDelegate();
    public delegate void ResumeEngineDelegate();
    public delegate void SelectionChangeCallbackDelegate();
    public delegate void ExchangeInfoCallbackDelegate(ExchangeInfo exchangeInfo);
    public delegate void DismountVolumesDelegate();
    internal delegate ErrorList RepairStorageGroupDelegate(StorageGroup storageGroup, MessageStore messageStore);
    internal delegate void AddMailboxDelegate(MailboxItem item);
    internal delegate void UpdateStatusLabel(string message);
    /// <summary>
    /// Takes a whole list, so messages are handed over in batches rather than one per call.
    /// </summary>
    internal delegate void AddMessageDelegate(System.Collections.Generic.List<EmailMessageItem> emailList);
    internal delegate void FillMessageListBeginDelegate();
    internal delegate void FillMessageListCompleteDelegate();
    internal delegate void FillMessageListErrorDelegate();
    internal delegate void OpenMessagesThreadCompleteDelegate();

    /// <summary>
    /// What RecoveryDlg restores: mailboxes, folders or messages, into one PST file.
    /// </summary>
    public class RecoveryThreadArguments
    {
        /// <summary>
        /// An untyped ArrayList, so items of any type can go in and each reader must cast what it
        /// takes out.
        /// </summary>
        public ArrayList RecoveryItemList = new ArrayList();
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string RestorePstFileName = string.Empty;
        public bool ShowDeletedMessages;
        public bool RemoteConnection;
    }

    /// <summary>
    /// A mailbox row of the mailbox list.
    /// </summary>
    public class MailboxItem : BaseEntity
    {
        /// <summary>
        /// Null until SetMailbox is called. Every property below reads through it, so reading one
        /// before that throws NullReferenceException.
        /// </summary>
        private ManagedMailbox managedMailbox;

        public void SetMailbox(ManagedMailbox mailbox)
        {
            managedMailbox = mailbox;
        }

        public ManagedMailbox GetMailbox()
        {
            return managedMailbox;
        }

        public string UserName
        {
            get { return managedMailbox.UserName; }
        }

        public string AccountName
        {
            get { return managedMailbox.AccountName; }
        }

        public UInt64 Size
        {
            get { return managedMailbox.Size; }
        }

        public int TotalItems
        {
            get { return managedMailbox.TotalItems; }
        }

        public DateTime LastLogonTime
        {
            get { return managedMailbox.LastLogonTime; }
        }

        public DateTime LastLogoffTime
        {
            get { return managedMailbox.LastLogoffTime; }
        }
    }

    /// <summary>
    /// Adds no members of its own and only names the list type used for mailbox rows.
    /// </summary>
    public class MailboxItemCollection : SortableBindingList<MailboxItem>
    {
    }
}
