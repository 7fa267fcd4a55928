/*
 * Wraps a ManagedAttachment as a list view row. Assigning Attachment sets the row text from
 * FormattedName and the icon from AttachmentImageIndex. The other properties read through to the
 * attachment. For an email message, its subject, fetched from the attached message, stands in for
 * the name.
 */
using System.Windows.Forms;
using Alvovio.GIR.UIControl;
using ShimLibrary;

namespace Alvovio.GIR.ExchangeMailControl
{
	/// <summary>
	/// An attachment item in a list view.
	/// </summary>
	internal sealed class AttachmentItem : ListViewItem
	{
		private ManagedAttachment attachment;
		/// <summary>
		/// Assign this before reading any other property, since they all dereference the
		/// attachment.
		/// </summary>
		public ManagedAttachment Attachment
		{
			get { return attachment; }
			set
			{
				attachment = value;
				this.Text = FormattedName;
                this.ImageIndex = AttachmentImageIndex;
			}
		}

		/// <summary>
		/// This is the name used on disk: an email message becomes its subject plus ".msg", and a
		/// missing name falls back to the UnknownAttachment resource.
		/// </summary>
		public string FileName
		{
			get
			{
				string name = attachment.Name;
				if (IsEmailMessage)
				{
					name = Subject + ".msg";
				}
				else if (string.IsNullOrEmpty(name))
				{
					name = UIControl.Properties.Resources.UnknownAttachment;
				}
				return name;
			}
		}

		public string Size
		{
			get { return StreamUtil.FormatSize(this.attachment.Size); }
		}

		public string FormattedName
		{
			get
			{
				string name = attachment.Name;
				if (IsEmailMessage)
				{
					name = Subject;
				}
				else if (string.IsNullOrEmpty(name))
				{
					name = UIControl.Properties.Resources.UnknownAttachment;
				}
				return string.Format(UIControl.Properties.Resources.Attachment, name, this.Size);
			}
		}

		public int AttachmentImageIndex
		{
			// The icon is looked up from FileName, so an email attachment is matched as
			// Subject.msg rather than by its own name.
			get { return SysImageList.Instance.ImgList.IconIndex(this.FileName); }
		}

		public bool IsHidden
		{
			get { return attachment.IsHidden; }
		}

		public bool IsSupported
		{
			get { return attachment.IsSupported; }
		}

		/// <summary>
		/// Determines if the attached item is an email message.
		/// </summary>
		public bool IsEmailMessage
		{
			get { return attachment.IsEmailMessage; }
		}

		/// <summary>
		/// Retrieves the message subject for an email message.
		/// </summary>
		private string subject = string.Empty;
		public string Subject
		{						
			get 
			{
				// The subject is fetched only while the cached value is empty, so an empty subject
				// on the message is fetched again on every read.
				if (string.IsNullOrEmpty(subject))
				{
					ShimError ferr = new ShimError();
					ManagedMailMessage message = attachment.GetAttachedMessage(ref ferr);
					subject = message.Subject;
					message.Dispose();
				}
				return subject;
			}
		}

		/// <summary>
		/// Restores an attached message.
		/// </summary>
		/// <param name="filename">The filename of the original message.</param>
		public void RestoreAttachment(string filename)
		{
			ShimError ferr = new ShimError();
			ManagedMailMessage message = attachment.GetAttachedMessage(ref ferr);
			message.RestoreMessage(filename);
			message.Dispose();
		}
	}
}
