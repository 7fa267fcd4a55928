namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Holds the database file name common to the data and log file descriptions.
	/// </summary>
	public abstract class SharePointBaseInfo : BaseEntity {
		#region Attributes
		public string FileName = string.Empty;
		#endregion
	} // class SharePointBaseInfo

	public class SharePointMDFInfo : SharePointBaseInfo {
	} // class SharePointMDFInfo
	public class SharePointLDFInfo : SharePointBaseInfo {

	} // class SharePointLDFInfo
} // namespace
