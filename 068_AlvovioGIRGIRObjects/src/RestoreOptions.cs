/*
 * Holds the choices for a restore as settable properties with defaults: the original place or
 * another location, a single folder, and how to treat existing items.
 */
using System;
namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Unlike the other records, this class does not derive from BaseEntity, so it has no Clone,
	/// and its Equals returns false on null rather than throwing.
	/// </summary>
	public sealed class RestoreOptions {
		#region Fields
		public enum OverwriteRule: byte  {
			AlwaysOverwrite = 0,
			PromptToOverwrite = 1,
			NeverOverwrite = 2,
			// The names the restore dialogs use.
			Always = AlwaysOverwrite, Overwrite = AlwaysOverwrite, Unconditional = AlwaysOverwrite,
			Prompt = PromptToOverwrite, Ask = PromptToOverwrite,
			Never = NeverOverwrite, Older = NeverOverwrite
		} // Enum OverwriteRule
		/// <summary>
		/// By default a restore goes to the original location with no target path, does not use a
		/// single folder, and always overwrites.
		/// </summary>
		private bool restoreToOriginalLocation = true;
		private string location = string.Empty;
		private bool singleFolder = false;
		private OverwriteRule overwriteRule = OverwriteRule.AlwaysOverwrite;
		#endregion
		#region Properties
		#region RestoreToOriginalLocation
		public bool RestoreToOriginalLocation {
			get { return this.restoreToOriginalLocation; }
			set { this.restoreToOriginalLocation = value; }
		}
		#endregion
		#region Location
		public string Location {
			get { return this.location; }
			set { this.location = value; }
		}
		#endregion
		#region SingleFolder
		public bool SingleFolder {
			get { return this.singleFolder; }
			set { this.singleFolder = value; }
		}
		#endregion
		#region Overwrite
		public OverwriteRule Overwrite {
			get { return this.overwriteRule; }
			set { this.overwriteRule = value; }
		}
		#endregion
		#endregion
	} // Class RestoreOptions
} // Namespace Alvovio.GIR.GIRObjects
