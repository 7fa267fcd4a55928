namespace ObmeLix.CommunicationFoundation.Impl.Email
{
    using System;
    using System.Collections.Generic;

	/// <summary>
	/// Mail Server Properties
	/// </summary>
	public class MailServerSettings
	{
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		public MailServerSettings()
		{
            this.SmtpServerHost = "";
            // 25 is the standard SMTP port.
            this.SmtpServerPort = 25;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Smtp Server Host
		/// </summary>
		public string SmtpServerHost { get; set; }

		/// <summary>
		/// Smtp Server Port
		/// </summary>
		public Int32 SmtpServerPort { get; set; }

		#endregion accessors
	}

    /// <summary>
    /// Pairs the name an attachment is shown under with the file it is read from; neither value is
    /// checked here.
    /// </summary>
    public class AttachmentItem
    {
        public string Name
        {
            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        public AttachmentItem(string name, string filePath)
        {
            this.Name = name;
            this.FilePath = filePath;
        }
    }


	/// <summary>
	/// Mail Properties
	/// </summary>
	public class MailSettings
	{
        /// <summary>
        /// Created once and exposed only through the read-only Attachments property, so callers add
        /// to this list rather than replace it.
        /// </summary>
        private List<AttachmentItem> attachementList = new List<AttachmentItem>();

		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		public MailSettings()
		{
            // Every string starts empty rather than null, so these fields can be read without null
            // checks unless a caller sets them to null.
            this.From = "";
            this.SenderName = "";
            this.TO = "";
            this.CC = "";
            // The message defaults to normal priority and to plain text unless IsContentHtml is
            // set.
            this.Priority = MailPriority.Normal;
            this.Subject = "";
            this.Content = "";
            this.IsContentHtml = false;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Sender's Email Address
		/// </summary>
		public string From { get; set; }

		/// <summary>
		/// Sender's Email Name
		/// </summary>
		public string SenderName { get; set; }

		/// <summary>
		/// Recipient's Email Address (must be valid addresses seperated with ; or ,)
		/// </summary>
		public string TO { get; set; }

		/// <summary>
		/// CC Recipient's Email Address (must be valid addresses seperated with ; or ,)
		/// </summary>
		public string CC { get; set; }

		/// <summary>
		/// Priority
		/// </summary>
		public MailPriority Priority { get; set; }

		/// <summary>
		/// Subject
		/// </summary>
		public string Subject { get; set; }

		/// <summary>
		/// Content
		/// </summary>
		public string Content { get; set; }

        /// <summary>
        /// True marks Content as HTML; false, the default, sends it as plain text.
        /// </summary>
        public bool IsContentHtml
        {
            get;
            set;
        }

		/// <summary>
		/// Attachment List (each item holds the Attachment Name and the File Path)
		/// </summary>
		public List<AttachmentItem> Attachments
		{
		    get
		    {
		        return this.attachementList;
		    }
		}

		#endregion accessors
	}
}
