/*
 * Models a SharePoint layout as a tree for XML serialization: SPSInfo holds web services, each web
 * service holds web applications, each application holds content databases, and each database
 * holds site maps.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Alvovio.GIR.GIRObjects
{
  /// <summary>
  /// The lists are untyped ArrayLists, so XmlSerializer learns the item types only through these
  /// XmlInclude attributes. An item of a type not listed fails to serialize.
  /// </summary>
  [XmlInclude(typeof(SharePointSiteMap))]
	public class SPSContentDBInfo : SharePointObjectInfo {
		#region Attributes
		public ArrayList SiteMapList;
		public bool UseHostHeader;
		public SharePointMDFInfo MDFInfo;
		public SharePointLDFInfo LDFInfo;
		public string MetaDataFileName = string.Empty;
		#endregion
		/// <summary>
		/// Creates the lists and file info objects so none is null after construction, including
		/// when XmlSerializer builds the object.
		/// </summary>
		public SPSContentDBInfo() {
			MDFInfo = new SharePointMDFInfo();
			LDFInfo = new SharePointLDFInfo();
			SiteMapList = new ArrayList();
		}
	} // class SPSContentDBInfo

  [XmlInclude(typeof(SPSContentDBInfo))]
	public class SPSWebApplication : SharePointObjectInfo {
		#region Attributes
		public ArrayList ContentDBList;
		#endregion
		public SPSWebApplication() {
			ContentDBList = new ArrayList();
		}
	} // class SPSWebApplication

  [XmlInclude(typeof(SPSWebApplication))]
	public class SPSWebService : SharePointObjectInfo {
		#region Attributes
		public SharePointObjectInfo SPSFarm;
		public ArrayList WebAppList;
		#endregion
		public SPSWebService() {
			WebAppList = new ArrayList();
			SPSFarm = new SharePointObjectInfo ();
		}
	} // class SPSWebService

  [XmlInclude(typeof(SPSWebService))]
	public class SPSInfo : BaseEntity {
		#region Attributes
		public bool IsSPS2010;
		public bool IsSPS2007;
		public bool IsSPS2003;
		public ArrayList WebSvcList;
		#endregion
		public SPSInfo() {
			WebSvcList = new ArrayList();
		}
	} // class SPSInfo
} // namespace
