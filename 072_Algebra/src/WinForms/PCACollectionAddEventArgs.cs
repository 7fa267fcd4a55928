/*
 * Carries an Add request to the control's subscribers. It exposes the current settings read-only
 * and starts uncancelled. A handler either supplies the new item through Data or sets Cancel.
 */
using System.ComponentModel;

namespace Algebra.WinForms
{
	/// <summary>
	/// Summary description for PCACollectionAddEventArgs.
	/// </summary>
	public class PCACollectionAddEventArgs : CancelEventArgs
	{
		private PCACollectionControlSettings settings;
		/// <summary>
		/// Stays null unless a handler fills it, and the control adds nothing while it is null.
		/// </summary>
		private Algebra.PCA.PCAData data = null;

		public PCACollectionAddEventArgs(PCACollectionControlSettings settings) : base(false)
		{
			this.settings = settings;
		}

		public PCACollectionControlSettings Settings
		{
			get
			{
				return settings;
			}
		}

		public Algebra.PCA.PCAData Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}
	}
}
