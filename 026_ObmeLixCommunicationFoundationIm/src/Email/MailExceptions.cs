using System;

namespace ObmeLix.CommunicationFoundation.Impl.Email
{
	/// <summary>
	/// Mail Exception
	/// </summary>
	public class MailSenderExeption : Exception 
	{
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		public MailSenderExeption () 
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">The Exception's message</param>
		public MailSenderExeption (string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">The Exception's message</param>
		/// <param name="innerException">Inner Exception object</param>
		public MailSenderExeption (string message, Exception innerException): base(message, innerException)
		{
		}

		#endregion event handlers
	}

	/// <summary>
	/// Server Setting Exception
	/// </summary>
	public class InvalidServerSettingException : MailSenderExeption
	{
        /// <summary>
        /// Defaults to an empty string, but the constructor can overwrite it with null when null is
        /// passed.
        /// </summary>
        private string settingName = "";

		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		public InvalidServerSettingException (string settingName) 
		{
            // This constructor passes no message to the base class, so the exception message is
            // the default one and SettingName carries the detail.
            this.settingName = settingName;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Setting Name
		/// </summary>
		public string SettingName { get { return this.settingName; } }

		#endregion accessors
	}

	/// <summary>
	/// No From Address Exception
	/// </summary>
	public class NoFromAddressException : MailSenderExeption
	{
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
        public NoFromAddressException()
		{
		}

		#endregion event handlers
	}

	/// <summary>
	/// No To And CC Addresses Exception
	/// </summary>
	public class NoToAndCCAddressException : MailSenderExeption
	{
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
        public NoToAndCCAddressException()
		{
		}

		#endregion event handlers
	}

	/// <summary>
	/// Send Mail Exception
	/// </summary>
	public class SendMailException : MailSenderExeption
	{
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">smtp send mail exception</param>
        public SendMailException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion event handlers
	}

	/// <summary>
	/// Invalid From Address Exception
	/// </summary>
	public class InvalidFromAddressException : MailSenderExeption
	{
        /// <summary>
        /// Keeps the rejected address and display name so the caller can report which From values
        /// failed.
        /// </summary>
        private string address;
        private string displayName;
		
		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">format exception</param>
		/// <param name="address">Invalid From Address</param>
		/// <param name="displayName">Invalid DisplayName</param>
        public InvalidFromAddressException(string message, Exception innerException, string address, string displayName)
			: base(message, innerException)
		{
            this.address = address;
            this.displayName = displayName;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Invalid From Address
		/// </summary>
        public string Address { get { return this.address; } }

		/// <summary>
		/// Invalid DisplayName
		/// </summary>
        public string DisplayName { get { return this.displayName; } }

		#endregion accessors
	}

	/// <summary>
	/// Parse Address List Exception
	/// </summary>
	public class ParseAddressListException : MailSenderExeption
	{
        /// <summary>
        /// Keeps both raw address lists, since a parse failure may come from either.
        /// </summary>
        private string toAddress;
        private string ccAddress;

		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">format exception</param>
		/// <param name="toAddress">To Address List</param>
		/// <param name="ccAddress">CC Address List</param>
        public ParseAddressListException(string message, Exception innerException, string toAddress, string ccAddress)
			: base(message, innerException)
		{
            this.toAddress = toAddress;
            this.ccAddress = ccAddress;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// To Address List
		/// </summary>
		public string ToAddress { get { return this.toAddress; } }

		/// <summary>
		/// CC Address List
		/// </summary>
		public string CCAddress { get { return this.ccAddress; } }

		#endregion accessors
	}

	/// <summary>
	/// Invalid Email Address Exceptioin
	/// </summary>
	public class InvalidEmailAddressException : MailSenderExeption
	{
        private string address;

		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">format exception</param>
		/// <param name="address">Invalid Email Address</param>
		public InvalidEmailAddressException(string message, Exception innerException, string address) 
			: base(message, innerException)
		{
            this.address = address;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Invalid Email Address
		/// </summary>
		public string Address { get { return this.address; } }

		#endregion accessors
	}

	/// <summary>
	/// Error Attach File Exception
	/// </summary>
	public class ErrorAttachFileException : MailSenderExeption
	{
        /// <summary>
        /// Keeps the attachment name and path so the failing attachment can be identified.
        /// </summary>
        private string attachmentName;
        private string filePath;

		#region event handlers

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">Inner Exception</param>
		/// <param name="attachmentName">Attachment Name</param>
		/// <param name="filePath">File path</param>
		public ErrorAttachFileException (string message, Exception innerException, string attachmentName, string filePath) : base(message, innerException)
		{
            this.attachmentName = attachmentName;
            this.filePath = filePath;
		}

		#endregion event handlers

		#region accessors

		/// <summary>
		/// Attachment Name
		/// </summary>
		public string AttachmentName { get { return this.attachmentName; } }

		/// <summary>
		/// File Path
		/// </summary>
		public string FilePath { get { return this.filePath; } }

		#endregion accessors
	}
}
