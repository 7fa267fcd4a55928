using System;
using System.Xml.Serialization;

namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Id, Name, ClassId and ParentId are written to XML. Properties is kept in memory only.
	/// </summary>
	public class SharePointObjectInfo : BaseEntity {
		#region Attributes
		public string Id = string.Empty;
		public string Name = string.Empty;
		public string ClassId = string.Empty;
		public string ParentId = string.Empty;
		/// <summary>
		/// Excluded from XML, so it comes back empty after a round trip.
		/// </summary>
		[XmlIgnore]
		public string Properties = string.Empty;
		#endregion
		public SharePointObjectInfo() {
		}
	} // class SharePointObjectInfo

	/// <summary>
	/// Links a site path to the application and content database that host it. spsinfo.xml names
	/// its type SPSSiteMap.
	/// </summary>
	[XmlType("SPSSiteMap")]
	public class SharePointSiteMap : BaseEntity {
		#region Attributes
		public bool HostHeaderIsSiteName;
		public string Id = string.Empty;
		public string ApplicationId = string.Empty;
		public string DatabaseId = string.Empty;
		public string Path = string.Empty;
		#endregion
		public SharePointSiteMap() {
		}
	} // class SharePointSiteMap
} // namespace
