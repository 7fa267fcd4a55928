-- Drops the journal tables (SQLScripts.DeleteEventLogTables), run batch by batch (GO ends a batch).
--Delete EventLog Table
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='EventLog' and [xtype]='U')
DROP TABLE [dbo].[EventLog];

--Delete cdb_branch_logs
IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[cdb_branch_logs]') AND type in (N'U'))
DROP TABLE [dbo].[cdb_branch_logs]
