/*
 * Lists four sync failures: directory creation, file overwrite, missing BCP file, table export.
 */
using System.ServiceProcess;
using System.Data.SqlClient;

namespace BranchCFG
{
	internal enum SyncErrorCode
	{
		CreateDirFailed,
		CannotOverwriteExistingFile,
		CannotFindBCPFile,
		ExportTableFailed
	} 

}
