/*
 * Declares the COM-visible contracts, each tagged with a fixed Guid, for recording backup history
 * entries and keeping them in an XML history file. IBackupHistoryXmlToolsMgr is the factory: each
 * Create method hands back a new object through its ref parameter and reports the outcome as an
 * ISPSO12CallResultInformation. An IBackupHistoryData record exposes only getters, so it is filled
 * through its three set methods and then passed to IBackupHistoryXml.AddBackupHistoryData.
 * IBackupHistoryXml loads and saves the file, and answers queries by backup method or backup id
 * with an IBackupHistoryDataList.
 */
namespace ObmeLix.Agent.SPSO12
{
    using System;
    using System.Runtime.InteropServices;
	using ObmeLix.Backup.CatalogUIUtilities;

	/// <summary>
    /// IBackupDumpInfo
    /// </summary>
	[Guid("3197D573-05AC-4da1-AB55-EFF4DA60DF97")]
	public interface IBackupDumpInfo
	{
		string BackupID { get; }
		/// <summary>
		/// Options is unsigned while IBackupHistoryData.DumpOption is a signed int, so a value
		/// moved between the two needs a cast.
		/// </summary>
		uint Options { get; }
		string PellaRaServer { get; }

		string DumpLocation { get; }
		string ShareName { get; }
		string DumpServerName { get; }

	}
	/// <summary>
	/// IBackupHistoryData
	/// </summary>
	[Guid("22731280-12E7-467a-B040-40F2457289B4")]
	public interface IBackupHistoryData
	{
	    // Common Param
		string BackupMethod { get; }

		// Backup 
		string BackupID { get; }
		string BackupParentID { get; }
		string BackupTime { get; }

		// Manual Restore
		string SessionRoot { get; }
		int DumpOption { get; }
		/// <summary>
		/// The spelling PellaRarServer is part of the COM contract, so renaming it breaks bound
		/// clients.
		/// </summary>
		string PellaRarServer { get; }
		string OtherServerName { get; }
		string ShareName { get; }
		string PhysicalPath { get; }
		string BackupFolderName { get; }
		
		/// <summary>
		/// Sets the four fields read back by BackupID, BackupParentID, BackupTime and SessionRoot;
		/// the time travels as a string, not a DateTime.
		/// </summary>
		void setBackupParam( string strBackupID,
							 string strBackupParentID,
							 string strBackupTime,
				             string strSessionRoot );
		
		void setDumpLocationParam( int nDumpOption, 
								   string strPellaRar, 
								   string strOtherServerName, 
								   string strShareName,
								   string strPhysicalPath,
								   string strFolderName );
		void setBackupMethod( string strBackupMethod );
	}

	/// <summary>
	/// IBackupHistoryDataList
	/// </summary>
	[Guid("7C557829-C637-4617-A948-1527C635AFCC")]
	public interface IBackupHistoryDataList
	{
		int Count { get; }
		IBackupHistoryData this[int idx]{ get; }
	}

	/// <summary>
	/// IBackupHistoryXml
	/// </summary>
	[Guid("AFA88E46-BA37-448f-AE29-F8BF450D8F50")]
	public interface IBackupHistoryXml
	{
		void AddBackupHistoryData(IBackupHistoryData historydata);
		ISPSO12CallResultInformation DeserializeXML();
		ISPSO12CallResultInformation SerializeXML();
		ISPSO12CallResultInformation QueryByBackupMethod(string backupMethod, ref IBackupHistoryDataList dataList);
		ISPSO12CallResultInformation RemoveItemByBackupMethod(string backupMethod);
		ISPSO12CallResultInformation QueryByBackupId(string backupId, ref IBackupHistoryDataList dataList);
		ISPSO12CallResultInformation RemoveItemByBackupId(string backupId);
		ISPSO12CallResultInformation DeleteHistoryFile();
		/// <summary>
		/// Reports existence through the ref bool instead of a return value, so the caller's
		/// variable is overwritten.
		/// </summary>
		void IsHistoryFileExist( ref bool bExistFile);
		int GetItemCount();
	}

	/// <summary>
	/// IBackupHistoryXmlToolsMgr
	/// </summary>
	[Guid("3C278A90-0B38-43a0-8AB3-ADADE3D9C653")]
	public interface IBackupHistoryXmlToolsMgr
	{
	    ISPSO12CallResultInformation CreateBackupHistoryData(ref IBackupHistoryData backupHistoryData);
	    ISPSO12CallResultInformation CreateBackupDumpInfo(string xmlSegment, ref IBackupDumpInfo backupDumpInfo);
		ISPSO12CallResultInformation CreateBackupHistoryXml(ref IBackupHistoryXml backupHistoryXml);
	}
}
