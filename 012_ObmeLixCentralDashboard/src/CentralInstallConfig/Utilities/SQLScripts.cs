/*
 * Holds, as static string fields with no logic of their own, the T-SQL that builds and maintains a
 * central SQL Server database. Callers must fill the composite-format slots ({0}, {1}, and so on)
 * with string.Format, or bind the @-named values as command parameters, before sending a script.
 * The central scripts create or drop the database and its branch, group, log and schedule tables,
 * then add foreign keys that need those tables to exist first. Event-log scripts add a UTC
 * conversion function, an EventLog table and triggers that journal changed rows to it as XML.
 * Upgrade scripts copy rows into the dash_ tables of asdb_central and create or alter per-branch
 * tables.
 */
using System;
using System.Linq;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    /// <summary>
    /// Common SQL statments for Central Database.
    /// </summary>
    public class SQLScripts
    {
        #region Database

        #region Shared

        /// <summary>
        /// Passed as slot {1} of CreateCentralDB, which puts a backslash between this value and the
        /// file name, so the value carries no trailing separator. With a file name of Central, for
        /// example, the data file becomes ...\MSSQL\DATA\Central.mdf and the log becomes
        /// ...\MSSQL\DATA\Central_log.ldf. Each escaped \\ in the C# literal stands for one
        /// backslash. CREATE DATABASE resolves FILENAME on the SQL Server machine, so this
        /// directory has to exist there, not on the machine running the caller.
        /// </summary>
        public static readonly string DBFilePath = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\DATA";

        /// <summary>
        /// Create Database SQL. Positional parameters are below,
        /// 0: Database Name
        /// 1: Database Path (DBA.DBFilePath)
        /// 2: MDF File Name
        /// 3: Collation
        /// </summary>
        public static readonly string CreateCentralDB =
                @"  if exists (select * from sys.databases where name='{0}')
                begin
                EXEC msdb.dbo.sp_delete_database_backuphistory @database_name = N'{0}'
                ALTER DATABASE [{0}] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE
                ALTER DATABASE [{0}] SET  SINGLE_USER 
                drop database [{0}]
                end

                CREATE DATABASE [{0}] ON  PRIMARY 
                ( NAME = N'{0}', FILENAME = N'{1}\{2}.mdf',SIZE = 1048576KB , FILEGROWTH = 10% )
                 LOG ON 
                ( NAME = N'{0}_log', FILENAME = N'{1}\{2}_log.ldf' )
                ALTER  DATABASE [{0}] COLLATE {3}";


        /// <summary>
        /// Delete DB SQL. Positional parameters are below,
        /// 0: Database Name
        /// </summary>
        public static readonly string DeleteDB = @"
                if exists (select * from sys.databases where name='{0}')
                begin
                EXEC msdb.dbo.sp_delete_database_backuphistory @database_name = N'{0}'
                ALTER DATABASE [{0}] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE
                ALTER DATABASE [{0}] SET  SINGLE_USER 
                drop database [{0}]
                end";

        #endregion

        #region Table

        /// <summary>
        /// Create Table SQL in OneDB mode.
        /// </summary>
        public static readonly string OneDBModeBranchTable = @"
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_branchsite]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_branchsite](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [UUID] [uniqueidentifier] NOT NULL,
	                [BranchName] [nvarchar](256) NOT NULL,
	                [Status] [int] NOT NULL,
	                [ServerName] [nvarchar](256) NOT NULL,
	                [Location] [nvarchar](256) NOT NULL,
	                [Contact] [nvarchar](256) NOT NULL,
	                [LastConnection] [datetime] NOT NULL,
	                [Description] [nvarchar](256) NOT NULL,
	                [Comments] [nvarchar](256) NULL,
                 CONSTRAINT [PK_asdb_branchsite] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
            ";

        /// <summary>
        /// Create Table SQL in SeparateDB mode (before R12.5).
        /// </summary>
        public static readonly string SeparateDBModeBranchTable = @"
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON

                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[GetNodeName]') AND type in (N'FN', N'IF', N'TF', N'FS', N'FT'))
                BEGIN
                execute dbo.sp_executesql @statement = N'CREATE FUNCTION [dbo].[GetNodeName](@data varchar(64)) returns varchar(64) as BEGIN   if (@data is null or len(@data) = 0)   BEGIN 	  return @data   END 	declare @i int 	declare @l int 	while (substring(@data, 1, 1) = ''\'') 	BEGIN 		set @data = substring(@data, 2, len(@data) - 1) 	END 	select @l = charindex('' ('', @data) 	if (@l <> 0) 	BEGIN 		set @i = @l 		while (@l <> 0) 		BEGIN 			if (@i + 1 = len(@data)) 			BEGIN 				break 			END 			select @l = charindex('' ('', @data, @i + 1) 			if (@l = 0) 			BEGIN 				set @data = substring(@data, 1, @i - 1) 				break 			END 			set @i = @l 		END 	END 	select @l = charindex(''\'', @data) 	if (@l > 0) 	BEGIN 		return substring(@data, 1, @l - 1) 	END	  	else  	BEGIN 		return @data 	END 	return null END ' 
                END
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_branchsite]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_branchsite](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [UUID] [uniqueidentifier] NOT NULL,
	                [BranchName] [nvarchar](256) NOT NULL,
	                [DBName] [nvarchar](256) NOT NULL,
	                [Status] [int] NOT NULL,
	                [ServerName] [nvarchar](256) NOT NULL,
	                [Location] [nvarchar](256) NOT NULL,
	                [Contact] [nvarchar](256) NOT NULL,
	                [LastConnection] [datetime] NOT NULL,
	                [Description] [nvarchar](256) NOT NULL,
	                [Comments] [nvarchar](256) NULL,
                 CONSTRAINT [PK_asdb_branchsite] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
            ";

        /// <summary>
        /// Create central tables.
        /// </summary>
        public static readonly string CreateCentralTables =
                @"  
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON

                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[GetNodeName]') AND type in (N'FN', N'IF', N'TF', N'FS', N'FT'))
                BEGIN
                execute dbo.sp_executesql @statement = N'CREATE FUNCTION [dbo].[GetNodeName](@data varchar(64)) returns varchar(64) as BEGIN   if (@data is null or len(@data) = 0)   BEGIN 	  return @data   END 	declare @i int 	declare @l int 	while (substring(@data, 1, 1) = ''\'') 	BEGIN 		set @data = substring(@data, 2, len(@data) - 1) 	END 	select @l = charindex('' ('', @data) 	if (@l <> 0) 	BEGIN 		set @i = @l 		while (@l <> 0) 		BEGIN 			if (@i + 1 = len(@data)) 			BEGIN 				break 			END 			select @l = charindex('' ('', @data, @i + 1) 			if (@l = 0) 			BEGIN 				set @data = substring(@data, 1, @i - 1) 				break 			END 			set @i = @l 		END 	END 	select @l = charindex(''\'', @data) 	if (@l > 0) 	BEGIN 		return substring(@data, 1, @l - 1) 	END	  	else  	BEGIN 		return @data 	END 	return null END ' 
                END
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_branchsite]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_branchsite](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [UUID] [uniqueidentifier] NOT NULL,
	                [BranchName] [nvarchar](256) NOT NULL,
	                [DBName] [nvarchar](256) NOT NULL,
	                [Status] [int] NOT NULL,
	                [ServerName] [nvarchar](256) NOT NULL,
	                [Location] [nvarchar](256) NOT NULL,
	                [Contact] [nvarchar](256) NOT NULL,
	                [LastConnection] [datetime] NOT NULL,
	                [Description] [nvarchar](256) NOT NULL,
	                [Comments] [nvarchar](256) NULL,
                 CONSTRAINT [PK_asdb_branchsite] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
                
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_group]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_group](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [GroupName] [nvarchar](256) NOT NULL,
	                [Description] [nvarchar](256) NULL,
                 CONSTRAINT [PK_asdb_group] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
                
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_groupmap]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_groupmap](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [GroupID] [bigint] NOT NULL,
	                [BranchID] [bigint] NOT NULL,
                 CONSTRAINT [PK_asdb_groupmap] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
                
                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_logs]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_logs](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [BranchID] [bigint] NULL,
	                [Severity] [int] NOT NULL,
	                [Message] [nvarchar](1024) NOT NULL,
	                [DateTime] [datetime] NOT NULL,
                 CONSTRAINT [PK_asdb_logs] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END

                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[asdb_branchconfig]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[asdb_branchconfig](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [BranchID] [bigint] NOT NULL,
	                [SyncInterval] [int] NOT NULL,
	                [TransactInterval] [int] NOT NULL,
	                [MinRecordsEveryTime] [int] NOT NULL,
	                [MaxRecordsEveryTime] [int] NOT NULL,
	                [RequestInterval] [int] NOT NULL,
                    [State] [int] NOT NULL,
                 CONSTRAINT [PK_asdb_branchconfig] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END                

                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[as_dashboard_schedule]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[as_dashboard_schedule] (
	                [ID]			    [INT] IDENTITY(1, 1) NOT NULL,
	                [Name]			    [NVARCHAR](255),
	                [Description]	    [NVARCHAR](1024),
	                [ActionType]	    [INT],
	                [ScheduleType]	    [INT],
	                [ScheduleParam]	    [NTEXT],
	                [ActionTime]		[DATETIME],
	                [RepeatFrom]		[DATETIME],
	                [RepeatType]		[INT],
	                [RepeatParam]		[NTEXT],
	                [LastActionTime]	[DATETIME],
	                [ActedTimes]		[INT],
	                [UserID]			[INT] NOT NULL,
	                [CreatedAt]		    [DATETIME],
	                [LastModifiedAt]	[DATETIME],
                 CONSTRAINT [PK_as_dashboard_schedule] PRIMARY KEY CLUSTERED 
                 (
	                [ID] ASC
                 )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END

                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[as_dashboard_scheduleemail]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[as_dashboard_scheduleemail] (
	                [ID]				[INT]	IDENTITY(1, 1) NOT NULL,
	                [ScheduleID]		[INT]	NOT NULL,
	                [SenderName]		[NVARCHAR](255),
	                [FromAddress]		[NVARCHAR](255),
	                [ToAddresses]		[NVARCHAR](1024),
	                [CCAddresses]		[NVARCHAR](1024),
	                [Priority]		    [INT],
	                [MailSubject]		[NVARCHAR](1024),
	                [MailComment]		[NTEXT],
                 CONSTRAINT [PK_as_dashboard_scheduleemail] PRIMARY KEY CLUSTERED 
                 (
	                [ID] ASC
                 )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END

                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[as_dashboard_emailreport]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[as_dashboard_emailreport] (
	                [ID]				[INT]	IDENTITY(1, 1) NOT NULL,
	                [EmailID]			[INT]   NOT NULL,
	                [ReportID]		    [INT],
	                [ReportParam]		[NTEXT],
                 CONSTRAINT [PK_as_dashboard_emailreport] PRIMARY KEY CLUSTERED 
                 (
	                [ID] ASC
                 )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END

                SET ANSI_NULLS ON
                
                SET QUOTED_IDENTIFIER ON
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[as_dashboard_logmessage]') AND type in (N'U'))
                BEGIN
                CREATE TABLE [dbo].[as_dashboard_logmessage] (
	                [ID]			[INT]	IDENTITY(1, 1) NOT NULL,
	                [UserID]		[INT]	NOT NULL,
	                [Level]			[INT],
	                [Source]		[NVARCHAR](255),
	                [Time]			[DATETIME],
	                [Message]		[NTEXT],
                 CONSTRAINT [PK_as_dashboard_logmessage] PRIMARY KEY CLUSTERED 
                 (
	                [ID] ASC
                 )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                END
                ";



        /// <summary>
        /// Create Relationships SQL. 
        /// </summary>
        public static readonly string CreateRelationships =
                @"  IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_asdb_groupmap_asdb_branchsite]') AND parent_object_id = OBJECT_ID(N'[dbo].[asdb_groupmap]'))
                ALTER TABLE [dbo].[asdb_groupmap]  WITH CHECK ADD  CONSTRAINT [FK_asdb_groupmap_asdb_branchsite] FOREIGN KEY([BranchID])
                REFERENCES [dbo].[asdb_branchsite] ([ID])
                
                IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_asdb_groupmap_asdb_group]') AND parent_object_id = OBJECT_ID(N'[dbo].[asdb_groupmap]'))
                ALTER TABLE [dbo].[asdb_groupmap]  WITH CHECK ADD  CONSTRAINT [FK_asdb_groupmap_asdb_group] FOREIGN KEY([GroupID])
                REFERENCES [dbo].[asdb_group] ([ID])
                
                IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_asdb_logs_asdb_branchsite]') AND parent_object_id = OBJECT_ID(N'[dbo].[asdb_logs]'))
                ALTER TABLE [dbo].[asdb_logs]  WITH CHECK ADD  CONSTRAINT [FK_asdb_logs_asdb_branchsite] FOREIGN KEY([BranchID])
                REFERENCES [dbo].[asdb_branchsite] ([ID])
                
                IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_asdb_branchconfig_asdb_branchconfig]') AND parent_object_id = OBJECT_ID(N'[dbo].[asdb_branchconfig]'))
                ALTER TABLE [dbo].[asdb_branchconfig]  WITH CHECK ADD  CONSTRAINT [FK_asdb_branchconfig_asdb_branchconfig] FOREIGN KEY([BranchID])
                REFERENCES [dbo].[asdb_branchsite] ([ID])
            ";

        /// <summary>
        /// Query Branches with Groups
        /// </summary>
        public static readonly string QueryBranchWithGroup =
                @"  select
                    asdb_branchsite.id,
                    asdb_branchsite.UUID,
                    asdb_branchsite.BranchName,
                    asdb_branchsite.DBName,
                    asdb_branchsite.Status,
                    asdb_branchsite.ServerName,
                    asdb_branchsite.Location,
                    asdb_branchsite.Contact,
                    asdb_branchsite.LastConnection,
                    asdb_branchsite.Description,
                    asdb_branchsite.Comments,
                    asdb_group.GroupName
                    
                from asdb_branchsite
                left join asdb_groupmap on asdb_groupmap.branchid = asdb_branchsite.id
                left join asdb_group on asdb_groupmap.groupid = asdb_group.id
                where asdb_branchsite.status <> 6 ";

        #endregion

        #region Job Log Part

        /// <summary>
        /// Function Part
        /// </summary>
        public static readonly string CreateEventLogFunctions =
                @"--Functions
                create function Convert2UTC(@input datetime) returns datetime 
                as 
                begin 
                declare @UTCDatetime datetime 
                set @UTCDatetime = DATEADD(hour, (select DATEDIFF(hour, GETDate(), GetUTCDate())), @input)  
                return @UTCDatetime end;
                ";

        /// <summary>
        /// Table // SQLCreateTable_eventlog
        /// </summary>
        public static readonly string CreateEventLogTables =
                @"
                --Journal Table
                CREATE TABLE [dbo].[EventLog] (
	                [ID] [bigint] IDENTITY (1, 1) NOT NULL, 
	                [Contents] [xml] NULL, 
	                [Keys] [xml] NULL, 
	                [UpdateTime] [datetime] NULL, 
	                [TableName] [nvarchar](100) NULL, 
	                [Operation] [nvarchar](50)  NULL, 
	                CONSTRAINT [PK_EventLog] PRIMARY KEY CLUSTERED ([ID] ASC) WITH (IGNORE_DUP_KEY = OFF) 
                ON [PRIMARY]) ON [PRIMARY];

                CREATE TABLE [dbo].[cdb_branch_logs](
	                [ID] [bigint] IDENTITY(1,1) NOT NULL,
	                [BranchID] [bigint] NULL,
	                [Severity] [int] NOT NULL,
	                [Message] [nvarchar](256) NOT NULL,
	                [DateTime] [datetime] NOT NULL,
                 CONSTRAINT [PK_asdb_logs] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                ) ON [PRIMARY]
                ";

        /// <summary>
        /// Delete Function
        /// </summary>
        public static readonly string DeleteEventLogFunctions =
                @"--Delete Function
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='Convert2UTC' and [xtype]='FN')
                drop function [dbo].[Convert2UTC];
                ";

        /// <summary>
        /// Delete Table
        /// </summary>
        public static readonly string DeleteEventLogTables =
                @"--Delete EventLog Table
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='EventLog' and [xtype]='U')
                DROP TABLE [dbo].[EventLog];

                --Delete cdb_branch_logs
                IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[cdb_branch_logs]') AND type in (N'U'))
                DROP TABLE [dbo].[cdb_branch_logs]
                ";

        /// <summary>
        /// Trigger part on BS
        /// </summary>
        public static readonly string CreateTrigger =
                @"CREATE TRIGGER aspoolInsertTrigger ON dbo.aspool
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspool','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aspoolUpdateTrigger ON dbo.aspool
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [pool] as [pool] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspool','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER aspoolDeleteTrigger ON dbo.aspool
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspool','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aspathnameInsertTrigger ON dbo.aspathname
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathname','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aspathnameUpdateTrigger ON dbo.aspathname
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspathname','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER aspathnameDeleteTrigger ON dbo.aspathname
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathname','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aspathnamewInsertTrigger ON dbo.aspathnamew
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathnamew','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aspathnamewUpdateTrigger ON dbo.aspathnamew
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspathnamew','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER aspathnamewDeleteTrigger ON dbo.aspathnamew
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[path] as [path] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathnamew','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER ashostInsertTrigger ON dbo.ashost
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('ashost','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER ashostUpdateTrigger ON dbo.ashost
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [rhostid] as [rhostid] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('ashost','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER ashostDeleteTrigger ON dbo.ashost
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('ashost','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asjobmapInsertTrigger ON dbo.asjobmap
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjobmap','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asjobmapUpdateTrigger ON dbo.asjobmap
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asjobmap','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER asjobmapDeleteTrigger ON dbo.asjobmap
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjobmap','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER assguidInsertTrigger ON dbo.assguid
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('assguid','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER assguidUpdateTrigger ON dbo.assguid
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [sessid] as [sessid] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('assguid','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER assguidDeleteTrigger ON dbo.assguid
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('assguid','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aslogwInsertTrigger ON dbo.aslogw
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM inserted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aslogw','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER aslogwUpdateTrigger ON dbo.aslogw
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM inserted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aslogw','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER aslogwDeleteTrigger ON dbo.aslogw
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM deleted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aslogw','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astopologyInsertTrigger ON dbo.astopology
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astopology','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astopologyUpdateTrigger ON dbo.astopology
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astopology','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER astopologyDeleteTrigger ON dbo.astopology
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astopology','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asnodeInsertTrigger ON dbo.asnode
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asnode','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asnodeUpdateTrigger ON dbo.asnode
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asnode','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER asnodeDeleteTrigger ON dbo.asnode
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asnode','Delete',GetDate(), @Contents )
                end;
                

                CREATE TRIGGER asvmwareInsertTrigger ON dbo.asvmware
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmware','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asvmwareUpdateTrigger ON dbo.asvmware
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asvmware','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER asvmwareDeleteTrigger ON dbo.asvmware
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmware','Delete',GetDate(), @Contents )
                end;

                
                CREATE TRIGGER tbl_wcf_nodeInsertTrigger ON dbo.tbl_wcf_node
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_nodeUpdateTrigger ON dbo.tbl_wcf_node
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_node','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_nodeDeleteTrigger ON dbo.tbl_wcf_node
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_node2hostInsertTrigger ON dbo.tbl_wcf_node2host
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node2host','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_node2hostUpdateTrigger ON dbo.tbl_wcf_node2host
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [RhostID] as [RhostID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_node2host','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_node2hostDeleteTrigger ON dbo.tbl_wcf_node2host
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node2host','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_cpuInfoInsertTrigger ON dbo.tbl_wcf_cpuInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_cpuInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_cpuInfoUpdateTrigger ON dbo.tbl_wcf_cpuInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_cpuInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_cpuInfoDeleteTrigger ON dbo.tbl_wcf_cpuInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_cpuInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_diskInfoInsertTrigger ON dbo.tbl_wcf_diskInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_diskInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_diskInfoUpdateTrigger ON dbo.tbl_wcf_diskInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_diskInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_diskInfoDeleteTrigger ON dbo.tbl_wcf_diskInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_diskInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_fragment_recordInsertTrigger ON dbo.tbl_wcf_fragment_record
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fragment_record','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_fragment_recordUpdateTrigger ON dbo.tbl_wcf_fragment_record
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_fragment_record','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_fragment_recordDeleteTrigger ON dbo.tbl_wcf_fragment_record
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fragment_record','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_map_disk2volumeInsertTrigger ON dbo.tbl_wcf_map_disk2volume
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_map_disk2volume','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_map_disk2volumeUpdateTrigger ON dbo.tbl_wcf_map_disk2volume
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_map_disk2volume','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_map_disk2volumeDeleteTrigger ON dbo.tbl_wcf_map_disk2volume
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_map_disk2volume','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asjobInsertTrigger ON dbo.asjob
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjob','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asjobUpdateTrigger ON dbo.asjob
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asjob','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER asjobDeleteTrigger ON dbo.asjob
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjob','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astapeInsertTrigger ON dbo.astape
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astape','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astapeUpdateTrigger ON dbo.astape
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astape','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER astapeDeleteTrigger ON dbo.astape
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astape','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astpsesInsertTrigger ON dbo.astpses
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astpses','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER astpsesUpdateTrigger ON dbo.astpses
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astpses','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER astpsesDeleteTrigger ON dbo.astpses
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astpses','Delete',GetDate(), @Contents )
                end;
                

                CREATE TRIGGER asvmtopologyInsertTrigger ON dbo.asvmtopology
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmtopology','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER asvmtopologyUpdateTrigger ON dbo.asvmtopology
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asvmtopology','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER asvmtopologyDeleteTrigger ON dbo.asvmtopology
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmtopology','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_ipInfoInsertTrigger ON dbo.tbl_wcf_ipInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_ipInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_ipInfoUpdateTrigger ON dbo.tbl_wcf_ipInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_ipInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_ipInfoDeleteTrigger ON dbo.tbl_wcf_ipInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_ipInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_memInfoInsertTrigger ON dbo.tbl_wcf_memInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_memInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_memInfoUpdateTrigger ON dbo.tbl_wcf_memInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_memInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_memInfoDeleteTrigger ON dbo.tbl_wcf_memInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_memInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_nicInfoInsertTrigger ON dbo.tbl_wcf_nicInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_nicInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_nicInfoUpdateTrigger ON dbo.tbl_wcf_nicInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_nicInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_nicInfoDeleteTrigger ON dbo.tbl_wcf_nicInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_nicInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_osInfoInsertTrigger ON dbo.tbl_wcf_osInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_osInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_osInfoUpdateTrigger ON dbo.tbl_wcf_osInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_osInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_osInfoDeleteTrigger ON dbo.tbl_wcf_osInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_osInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_volumeInfoInsertTrigger ON dbo.tbl_wcf_volumeInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_volumeInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_volumeInfoUpdateTrigger ON dbo.tbl_wcf_volumeInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_volumeInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_volumeInfoDeleteTrigger ON dbo.tbl_wcf_volumeInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_volumeInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_agentInfoInsertTrigger ON dbo.tbl_wcf_agentInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_agentInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_agentInfoUpdateTrigger ON dbo.tbl_wcf_agentInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID],[NodeID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_agentInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_agentInfoDeleteTrigger ON dbo.tbl_wcf_agentInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_agentInfo','Delete',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_fibercardInfoInsertTrigger ON dbo.tbl_wcf_fibercardInfo
                FOR INSERT
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fibercardInfo','Insert',GetDate(), @Contents )
                end;
                
                CREATE TRIGGER tbl_wcf_fibercardInfoUpdateTrigger ON dbo.tbl_wcf_fibercardInfo
                FOR UPDATE
                AS
                DECLARE @Contents xml
                DECLARE @Keys xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  SET @Keys = (select [ID] as [ID],[NodeID] FROM deleted FOR XML RAW,BINARY BASE64)
                  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_fibercardInfo','Update',GetDate(), @Contents,@Keys )
                end;
                
                CREATE TRIGGER tbl_wcf_fibercardInfoDeleteTrigger ON dbo.tbl_wcf_fibercardInfo
                FOR DELETE
                AS
                DECLARE @Contents xml
                SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
                if (@Contents is not null)
                begin
                  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fibercardInfo','Delete',GetDate(), @Contents )
                end;
                
                ";

        /// <summary>
        /// Trigger part on BS
        /// </summary>
        public static string DropTrigger =
                @"IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoDeleteTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoInsertTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoUpdateTrigger];
                
                IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoDeleteTrigger];
                
                ";

        #endregion

        #region sql statement for upgrading of databases
        /// <summary>
        /// To insert a record into asdb_branchsite
        /// </summary>
        public static string SQLInsertBranchSiteForUpgrade =
                   @"INSERT INTO [asdb_central].[dbo].[dash_branchsite]
                                                       ([ID]
                                                       ,[UUID]
                                                       ,[BranchName]
                                                       ,[Status]
                                                       ,[ServerName]
                                                       ,[Location]
                                                       ,[Contact]
                                                       ,[LastConnection]
                                                       ,[Description]
                                                       ,[Comments]
                                                       ,[LastSyncID]
                                                       ,[Email]
                                                       ,[IP]
                                                       ,[UTCOffset]
                                                       ,[MajorVersion]
                                                       ,[MinorVersion]
                                                       ,[ServicePack]
                                                       ,[BuildNumber])
                                                 VALUES
                                                       (@ID
                                                       ,@UUID
                                                       ,@BranchName
                                                       ,@Status
                                                       ,@ServerName
                                                       ,@Location
                                                       ,@Contact
                                                       ,@LastConnection
                                                       ,@Description
                                                       ,@Comments
                                                       ,@LastSyncID
                                                       ,@Email
                                                       ,@IP
                                                       ,@UTCOffset
                                                       ,@MajorVersion
                                                       ,@MinorVersion
                                                       ,@ServicePack
                                                       ,@BuildNumber)";

        /// <summary>
        /// To insert a record into asdb_branchconfig
        /// </summary>
        public static string SQLInsertBranchSiteConfigForUpgrade =
                   @"INSERT INTO [asdb_central].[dbo].[dash_branchconfig]
                                                       ([BranchID]
                                                       ,[SyncTime]
                                                       ,[MaxRetryCount]
                                                       ,[RetryInterval]
                                                       ,[State])
                                                 VALUES
                                                       (@BranchID
                                                       ,@SyncTime
                                                       ,@MaxRetryCount
                                                       ,@RetryInterval
                                                       ,@State)";

        /// <summary>
        /// To insert a record in asdb_emailreport
        /// </summary>
        public static string SQLInsertEmailReportForUpgrade =
                   @"INSERT INTO [asdb_central].[dbo].[dash_emailreport]
                                                       ([ID]
                                                       ,[EmailID]
                                                       ,[ReportID]
                                                       ,[ReportParam])
                                                 VALUES
                                                       (@ID
                                                       ,@EmailID
                                                       ,@ReportID
                                                       ,@ReportParam)";


        /// <summary>
        /// To insert a record in asdb_group
        /// </summary>
        public static string SQLInsertGroupForUpgrade =
                    @"INSERT INTO [asdb_central].[dbo].[dash_group]
                                                       ([ID]
                                                       ,[GroupName]
                                                       ,[Description])
                                                 VALUES
                                                       (@ID, @GroupName, @Description)";

        /// <summary>
        /// To insert a record in asdb_groupmap
        /// </summary>
        public static string SQLInsertGroupMapForUpgrade =
                    @"INSERT INTO [asdb_central].[dbo].[dash_groupmap]
                                                       ([GroupID]
                                                       ,[BranchID])
                                                 VALUES
                                                       (@GroupID
                                                       ,@BranchID)";


        /// <summary>
        /// To insert a record in asdb_logmessage
        /// </summary>
        public static string SQLInsertLogMessageForUpgrade =
                    @"INSERT INTO [asdb_central].[dbo].[dash_logmessage]
                                                       ([UserID]
                                                       ,[Level]
                                                       ,[Source]
                                                       ,[Time]
                                                       ,[Message])
                                                 VALUES
                                                       (@UserID
                                                       ,@Level
                                                       ,@Source
                                                       ,@Time
                                                       ,@Message)";

        /// <summary>
        /// To insert a record in asdb_logs
        /// </summary>
        public static string SQLInsertLogForUpgrade =
                    @"INSERT INTO [asdb_central].[dbo].[dash_logs]
                                                       ([BranchID]
                                                       ,[Severity]
                                                       ,[Message]
                                                       ,[DateTime])
                                                 VALUES
                                                       (@BranchID
                                                       ,@Severity
                                                       ,@Message
                                                       ,@DateTime)";

        /// <summary>
        /// To insert a record in asdb_schedule
        /// </summary>
        public static string SQLInsertScheduleForUpgrade =
                   @"INSERT INTO [asdb_central].[dbo].[dash_schedule]
                                                   ([ID]
                                                   ,[Name]
                                                   ,[Description]
                                                   ,[ActionType]
                                                   ,[ScheduleType]
                                                   ,[ScheduleParam]
                                                   ,[ActionTime]
                                                   ,[RepeatFrom]
                                                   ,[RepeatType]
                                                   ,[RepeatParam]
                                                   ,[LastActionTime]
                                                   ,[ActedTimes]
                                                   ,[UserID]
                                                   ,[CreatedAt]
                                                   ,[LastModifiedAt])
                                             VALUES
                                                   (@ID
                                                   ,@Name
                                                   ,@Description
                                                   ,@ActionType
                                                   ,@ScheduleType
                                                   ,@ScheduleParam
                                                   ,@ActionTime
                                                   ,@RepeatFrom
                                                   ,@RepeatType
                                                   ,@RepeatParam
                                                   ,@LastActionTime
                                                   ,@ActedTimes
                                                   ,@UserID
                                                   ,@CreatedAt
                                                   ,@LastModifiedAt)";

        /// <summary>
        /// To insert a record in asdb_scheduleemail
        /// </summary>
        public static string SQLInsertScheduleEmailForUpgrade =
                    @"INSERT INTO [asdb_central].[dbo].[dash_scheduleemail]
                                                   ([ScheduleID]
                                                   ,[SenderName]
                                                   ,[FromAddress]
                                                   ,[ToAddresses]
                                                   ,[CCAddresses]
                                                   ,[Priority]
                                                   ,[MailSubject]
                                                   ,[MailComment])
                                             VALUES
                                                   (@ScheduleID
                                                   ,@SenderName
                                                   ,@FromAddress
                                                   ,@ToAddresses
                                                   ,@CCAddresses
                                                   ,@Priority
                                                   ,@MailSubject
                                                   ,@MailComment)";

        #region sql statement from DBA
        /// <summary>
        /// Template for a per-branch copy of the astpdrv table. The caller's value goes into slot
        /// {0}, so string.Format(SQLCreateTable_branch_astpdrv, 7) yields [dbo].[branch_7_astpdrv].
        /// The OBJECT_ID check, limited to user tables (type U), turns the script into a no-op when
        /// that table already exists, so it can be rerun. The table has no key or constraint, so
        /// repeated id values are accepted. With no ON clause it goes to the default filegroup. The
        /// char(n) columns are fixed width, so shorter values are stored and returned padded with
        /// trailing spaces.
        /// </summary>
        public static readonly string SQLCreateTable_branch_astpdrv =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_astpdrv]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_astpdrv](
	                                            [id] [int] NOT NULL,
	                                            [adapterid] [smallint] NULL,
	                                            [adapterbusid] [smallint] NULL,
	                                            [scsiid] [smallint] NULL,
	                                            [lun] [smallint] NULL,
	                                            [devicetype] [smallint] NULL,
	                                            [productname] [char](18) NULL,
	                                            [productrevision] [char](8) NULL,
	                                            [prevrevision] [char](8) NULL,
	                                            [vendorname] [char](10) NULL,
	                                            [compliance] [smallint] NULL,
	                                            [tdreserved1] [smallint] NULL,
	                                            [hdcleancount] [int] NULL,
	                                            [hdcleandate] [datetime] NULL,
	                                            [tdusagetime] [int] NULL,
	                                            [tdblocksize] [int] NULL,
	                                            [tdttlkbwritten] [int] NULL,
	                                            [tdttlmediaerr] [int] NULL,
	                                            [tdttlswerr] [int] NULL,
	                                            [tddestroyed] [smallint] NULL,
	                                            [tdreserved2] [smallint] NULL,
	                                            [tdreserved3] [char](4) NULL,
	                                            [tdhostname] [char](64) NULL,
	                                            [tdserialno] [char](32) NULL,
	                                            [tdservicedate] [datetime] NULL,
	                                            [tdttlkbread] [int] NULL,
	                                            [tdttlmounts] [int] NULL,
	                                            [tdttlseeks] [int] NULL,
	                                            [tdttlmovemedia] [int] NULL,
	                                            [tdreserved] [char](16) NULL,
	                                            [parentserialno] [char](32) NULL,
	                                            [totaldrives] [smallint] NULL,
	                                            [totalslots] [int] NULL,
	                                            [deviceflag] [int] NULL
                                            )
                                            END";
        /// <summary>
        /// Same guarded pattern for astpdrv_ext. {0} appears in both the existence check and the
        /// CREATE TABLE, and the two must name the same table. If they differ, the guard tests one
        /// name while the script creates another, and a rerun fails. deviceid is the only NOT NULL
        /// column, and nothing enforces its uniqueness. tdhostname is char(64), the same width as
        /// in the astpdrv template. SQL Server ignores trailing-space padding when comparing with
        /// =, so padded host names from both tables still compare equal.
        /// </summary>
        public static readonly string SQLCreateTable_branch_astpdrv_ext =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_astpdrv_ext]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_astpdrv_ext](
	                                            [deviceid] [int] NOT NULL,
	                                            [tdhostname] [char](64) NULL,
	                                            [adapterid] [smallint] NULL,
	                                            [adapterbusid] [smallint] NULL,
	                                            [scsiid] [smallint] NULL,
	                                            [lun] [smallint] NULL,
	                                            [devicestatus] [int] NULL	
                                            ) ON [PRIMARY]
                                            END";
        /// <summary>
        /// Unlike the templates above, this one declares a clustered primary key on id. With
        /// IGNORE_DUP_KEY = OFF, an insert that repeats an id raises an error instead of being
        /// skipped. Constraint names must be unique within a schema, so the key name carries the
        /// {0} suffix as well: for 7 it is PK__as_custom_group_7. Without the suffix, creating the
        /// table for a second branch would fail on the name clash. An insert that omits isvisible
        /// gets the default of 0, while guid, name, topologyid and ownerid must always be supplied.
        /// </summary>
        public static readonly string SQLCreateTable_branch_as_custom_group =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_as_custom_group]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_as_custom_group](
	                                            [id] [int] NOT NULL,
	                                            [topologyid] [int] NOT NULL,
	                                            [guid] [uniqueidentifier] NOT NULL,
	                                            [name] [nvarchar](64) NOT NULL,
	                                            [ownerid] [int] NOT NULL,
	                                            [comments] [nvarchar](256) NULL,
	                                            [isvisible] [int] NOT NULL DEFAULT ((0)),
                                             CONSTRAINT [PK__as_custom_group_{0}] PRIMARY KEY CLUSTERED 
                                            (
	                                            [id] ASC
                                            )WITH (IGNORE_DUP_KEY = OFF) ON [PRIMARY]
                                            ) ON [PRIMARY]
                                            END";
        /// <summary>
        /// Links a custom group, identified by its uniqueidentifier, to an rhostid. groupguid has
        /// the same type as the guid column in the branch_{0}_as_custom_group template, but no
        /// foreign key connects the two. Deleting a group therefore leaves its map rows in place
        /// unless they are removed separately. With no key or unique constraint, the same group and
        /// host pair can be stored more than once. Both columns are NOT NULL, so every row names a
        /// group and a host.
        /// </summary>
        public static readonly string SQLCreateTable_branch_as_custom_group_map =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_as_custom_group_map]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_as_custom_group_map](
	                                            [groupguid] [uniqueidentifier] NOT NULL,
	                                            [rhostid] [int] NOT NULL
                                            ) ON [PRIMARY]
                                            END";
        /// <summary>
        /// Only the five char name and serial columns (ds_groupname, dm_tapename, dm_serial,
        /// dm_groupname, dm_poolname) accept NULL. The other 16 columns are NOT NULL and have no
        /// DEFAULT, so an INSERT that leaves any of them out fails instead of filling in a value.
        /// This includes the four datetime columns (dm_duedate, pruneduedate, executiondate) and
        /// the flag and timeout integers. The table is created only when the {0}-named table is
        /// absent, so rerunning the script never changes an existing table's columns.
        /// </summary>
        public static readonly string SQLCreateTable_branch_asstaging =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_asstaging]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_asstaging](
	                                            [sessid] [int] NOT NULL,
	                                            [parentjobid] [int] NOT NULL,
	                                            [masterjobid] [int] NOT NULL,
	                                            [ds_groupname] [char](16) NULL,
	                                            [dm_tapename] [char](24) NULL,
	                                            [dm_taperandomid] [int] NOT NULL,
	                                            [dm_tapeseqnum] [int] NOT NULL,
	                                            [dm_serial] [char](32) NULL,
	                                            [dm_groupname] [char](16) NULL,
	                                            [dm_poolname] [char](16) NULL,
	                                            [dm_tapeselflag] [int] NOT NULL,
	                                            [dm_tapeseltimeout] [int] NOT NULL,
	                                            [dm_spanselflag] [int] NOT NULL,
	                                            [dm_spanseltimeout] [int] NOT NULL,
	                                            [dm_duedate] [datetime] NOT NULL,
	                                            [pruneduedate] [datetime] NOT NULL,
	                                            [executiondate] [datetime] NOT NULL,
	                                            [stagingflags] [int] NOT NULL,
	                                            [ismigrated] [int] NOT NULL,
	                                            [snaplock] [int] NOT NULL,
	                                            [lastvaliddest] [int] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// ServerName and domain are required nvarchar(256) values. ipaddress, TypeFlag and DAGName
        /// may be NULL. TypeFlag is a smallint, so it holds values from -32768 to 32767. The table
        /// declares no key, so nothing stops two rows from naming the same server. Any duplicate
        /// handling has to happen in the statements that fill the table. As with the other branch
        /// templates, the table name is fixed per branch by {0}, and the guard skips creation when
        /// that name already exists.
        /// </summary>
        public static readonly string SQLCreateTable_branch_as_ex_exchangeinfo =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_as_ex_exchangeinfo]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_as_ex_exchangeinfo](
	                                            [ServerName] [nvarchar](256) NOT NULL,
	                                            [ipaddress] [nvarchar](64) NULL,
	                                            [domain] [nvarchar](256) NOT NULL,
	                                            [TypeFlag] [smallint] NULL,
	                                            [DAGName] [nvarchar](256) NULL
                                            )
                                            END";
        /// <summary>
        /// size is bigint, so values above the int limit of 2,147,483,647 fit without overflow.
        /// nodeName and instanceName are the only nullable columns. Every insert must supply id,
        /// rhostName, categoryID, both version numbers, size, datetype and updatetime. Unlike the
        /// cpu, mem and nic trending templates, datetype has no DEFAULT here, so leaving it out
        /// makes the insert fail instead of storing 0.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_appTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_appTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_appTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostName] [nvarchar](64) NOT NULL,
	                                            [nodeName] [nvarchar](255) NULL,
	                                            [categoryID] [int] NOT NULL,
	                                            [majorVersion] [int] NOT NULL,
	                                            [minorVersion] [int] NOT NULL,
	                                            [instanceName] [nvarchar](255) NULL,
	                                            [size] [bigint] NOT NULL,
	                                            [datetype] [smallint] NOT NULL,
	                                            [updatetime] [datetime] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// Three DEFAULT constraints fill usage, coreindex and datetype with 0 when an insert omits
        /// them. Each is named with the {0} suffix because constraint names must be unique within
        /// the schema. For 7 that gives DF_tbl_wcf_cpuTrending_usage_7, so several branches' tables
        /// can coexist. coreindex is nvarchar(128) with a numeric default, so SQL Server converts
        /// the 0 and stores the text '0'. rhostname may be NULL here, unlike the mem, nic and disk
        /// trending templates, where it is required.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_cpuTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_cpuTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_cpuTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostname] [nvarchar](64) NULL,
	                                            [nodename] [nvarchar](255) NULL,
	                                            [usage] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_cpuTrending_usage_{0}]  DEFAULT ((0)),
	                                            [coreindex] [nvarchar](128) NOT NULL CONSTRAINT [DF_tbl_wcf_cpuTrending_coreindex_{0}]  DEFAULT ((0)),
	                                            [datetype] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_cpuTrending_datetype_{0}]  DEFAULT ((0)),
	                                            [speed] [int] NULL,
	                                            [updatedate] [datetime] NOT NULL,
	                                            [timepoint] [int] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// usage and datetype default to 0 through {0}-suffixed constraints, like the cpu template.
        /// capacity, PFusage, PFcapacity, updatedate and timepoint have no default and must be
        /// supplied, or the insert fails. usage and PFusage are smallint, limited to -32768 to
        /// 32767, while the two capacity columns are int. rhostname and nodename are both NOT NULL,
        /// so every row must carry a host and a node name.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_memTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_memTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_memTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostname] [nvarchar](64) NOT NULL,
	                                            [nodename] [nvarchar](255) NOT NULL,
	                                            [usage] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_memTrending_usage_{0}]  DEFAULT ((0)),
	                                            [capacity] [int] NOT NULL,
	                                            [PFusage] [smallint] NOT NULL,
	                                            [PFcapacity] [int] NOT NULL,
	                                            [datetype] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_memTrending_datetype_{0}]  DEFAULT ((0)),
	                                            [updatedate] [datetime] NOT NULL,
	                                            [timepoint] [int] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// Same layout as the other trending templates: usage and dateType default to 0 through
        /// {0}-suffixed constraints, and updatedate and timepoint are required. The column is
        /// spelled dateType here, with a capital T. Identifier case sensitivity follows the
        /// database collation, which CreateCentralDB takes as slot {3}. Under a case-sensitive
        /// collation, queries against this table must use that exact spelling. linkspeed is bigint
        /// and macAddr is a required nvarchar(50).
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_nicTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_nicTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_nicTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostname] [nvarchar](64) NOT NULL,
	                                            [nodename] [nvarchar](255) NOT NULL,
	                                            [usage] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_nicTrending_usage_{0}]  DEFAULT ((0)),
	                                            [linkspeed] [bigint] NOT NULL,
	                                            [macAddr] [nvarchar](50) NOT NULL,
	                                            [dateType] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_nicTrending_dateType_{0}]  DEFAULT ((0)),
	                                            [updatedate] [datetime] NOT NULL,
	                                            [timepoint] [int] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// diskindex is a required smallint that tells apart the disks of one node within the rows.
        /// throughput is bigint, so large counters do not overflow. datetype is the only column
        /// with a DEFAULT (0, named with the {0} suffix). Every other column, including timepoint
        /// and updatedate, must appear in each insert.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_phydskTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_phydskTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_phydskTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostname] [nvarchar](64) NOT NULL,
	                                            [nodename] [nvarchar](255) NOT NULL,
	                                            [diskindex] [smallint] NOT NULL,
	                                            [throughput] [bigint] NOT NULL,
	                                            [datetype] [smallint] NOT NULL CONSTRAINT [DF_tbl_wcf_phydskTrending_datetype_{0}]  DEFAULT ((0)),
	                                            [updatedate] [datetime] NOT NULL,
	                                            [timepoint] [int] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// All 13 columns are NOT NULL and none has a DEFAULT, so each insert has to provide every
        /// value, including installDate, language, spLvl and edition. The version is kept twice: as
        /// the numbers majorVersion and minorVersion, and as free text in version (nvarchar(32)).
        /// Nothing in the table keeps the two forms consistent with each other. The table has no
        /// key, so the same software entry can appear more than once per node.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_swInfo =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_swInfo]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_swInfo](
	                                            [id] [int] NOT NULL,
	                                            [rhostName] [nvarchar](64) NOT NULL,
	                                            [nodeName] [nvarchar](255) NOT NULL,
	                                            [categoryID] [int] NOT NULL,
	                                            [displayName] [nvarchar](128) NOT NULL,
	                                            [majorVersion] [int] NOT NULL,
	                                            [minorVersion] [int] NOT NULL,
	                                            [version] [nvarchar](32) NOT NULL,
	                                            [installDate] [datetime] NOT NULL,
	                                            [language] [int] NOT NULL,
	                                            [spLvl] [int] NOT NULL,
	                                            [edition] [nvarchar](64) NOT NULL,
	                                            [updateTime] [datetime] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// Five required columns and no key or DEFAULT. name is nvarchar(260) and version is
        /// nvarchar(32), both of which must be supplied along with installDate and updateTime. The
        /// table has no host or node column, so id and name are the only values that tell one row
        /// from another.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_swpatchInfo =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_swpatchInfo]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_swpatchInfo](
	                                            [id] [int] NOT NULL,
	                                            [name] [nvarchar](260) NOT NULL,
	                                            [version] [nvarchar](32) NOT NULL,
	                                            [installDate] [datetime] NOT NULL,
	                                            [updateTime] [datetime] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// All 12 columns are NOT NULL with no defaults. volume is only nvarchar(4), so a longer
        /// value fails with a truncation error. rootpath allows up to 260 characters. The sizes and
        /// counts (lastsessionsize, filenumber, filesize) are bigint, while filedurationyear and
        /// filedurationmonth are separate ints. An insert must also supply both policyupdatetime
        /// and lastupdate.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_unchgfile_info =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_unchgfile_info]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_unchgfile_info](
	                                            [id] [int] NOT NULL,
	                                            [hostname] [nvarchar](255) NOT NULL,
	                                            [volume] [nvarchar](4) NOT NULL,
	                                            [rootpath] [nvarchar](260) NOT NULL,
	                                            [lastsessionbegintime] [datetime] NOT NULL,
	                                            [lastsessionsize] [bigint] NOT NULL,
	                                            [filenumber] [bigint] NOT NULL,
	                                            [filesize] [bigint] NOT NULL,
	                                            [filedurationyear] [int] NOT NULL,
	                                            [filedurationmonth] [int] NOT NULL,
	                                            [policyupdatetime] [datetime] NOT NULL,
	                                            [lastupdate] [datetime] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// Four required columns: id, hostname (nvarchar(255)), excludedpath (nvarchar(260)) and
        /// updatetime. The table has no key, so a host can list many excluded paths, and the same
        /// path can also be stored twice. Like the other branch templates, the script only creates
        /// the table when the {0}-named table is absent and leaves an existing one untouched.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_unchgfile_policy =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_unchgfile_policy]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_unchgfile_policy](
	                                            [id] [int] NOT NULL,
	                                            [hostname] [nvarchar](255) NOT NULL,
	                                            [excludedpath] [nvarchar](260) NOT NULL,
	                                            [updatetime] [datetime] NOT NULL
                                            )
                                            END";
        /// <summary>
        /// updateTime is the only nullable column here, while the other trending templates require
        /// their time column. dateType has no DEFAULT, so it must always be given. volumename is
        /// limited to nvarchar(8). usedspace and capacity are bigint, so large byte counts fit.
        /// </summary>
        public static readonly string SQLCreateTable_branch_tbl_wcf_volTrending =
                              @"
                                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[branch_{0}_tbl_wcf_volTrending]') AND type in (N'U'))
                                            BEGIN
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_volTrending](
	                                            [id] [int] NOT NULL,
	                                            [rhostname] [nvarchar](64) NOT NULL,
	                                            [nodename] [nvarchar](255) NOT NULL,
	                                            [volumename] [nvarchar](8) NOT NULL,
	                                            [usedspace] [bigint] NOT NULL,
	                                            [capacity] [bigint] NOT NULL,
	                                            [dateType] [smallint] NOT NULL,
	                                            [updateTime] [datetime] NULL
                                            )
                                            END";
        /// <summary>
        /// Fill {0} with a table name and {1} with a column name. The script returns one row with a
        /// single column, IfExist, holding 'yes' or 'no'. The lookup goes through the syscolumns
        /// compatibility view. For a table that does not exist, OBJECT_ID returns NULL, no row
        /// matches, and the answer is 'no'. For example, ("dash_branchsite", "MajorVersion") gives
        /// 'no' before SQLAddR14ColumnsForBranchSite has run and 'yes' after it. Both values are
        /// placed inside quotes or brackets as raw text.
        /// </summary>
        public static readonly string SQLCheckColumnExist =
                              @"
                                            IF EXISTS (SELECT * FROM syscolumns WHERE id = OBJECT_ID(N'[dbo].[{0}]') and name = '{1}')
	                                            select 'yes' as IfExist
                                            else
	                                            select 'no' as IfExist";
        /// <summary>
        /// Adds four nullable int columns to dash_branchsite, so existing rows get NULL in each of
        /// them. None of the ALTER statements is guarded. Running the script a second time fails
        /// because the column already exists, so check first with SQLCheckColumnExist.
        /// SQLInsertBranchSiteForUpgrade writes to all four columns and fails until they exist. The
        /// script must run as its own batch before any statement that reads the new columns,
        /// because SQL Server resolves column names when it compiles a batch.
        /// </summary>
        public static readonly string SQLAddR14ColumnsForBranchSite =
                              @"
                                            ALTER TABLE [dbo].[dash_branchsite] ADD [MajorVersion] [int] NULL
                                            ALTER TABLE [dbo].[dash_branchsite] ADD [MinorVersion] [int] NULL
                                            ALTER TABLE [dbo].[dash_branchsite] ADD [ServicePack] [int] NULL
                                            ALTER TABLE [dbo].[dash_branchsite] ADD [BuildNumber] [int] NULL";
        /// <summary>
        /// Has no WHERE clause, so every row in dash_branchsite receives MajorVersion 12,
        /// MinorVersion 5, ServicePack 0 and BuildNumber 5854. It only works after
        /// SQLAddR14ColumnsForBranchSite has added those columns in an earlier batch. Running it
        /// after SQLSetLocalBranchVersion overwrites the row that script set, so the order of the
        /// two matters.
        /// </summary>
        public static readonly string SQLSetR125ValueForBranchSite =
                              @"
                                            UPDATE [dbo].[dash_branchsite]
                                               SET [MajorVersion] = 12
                                                 , [MinorVersion] = 5
                                                 , [ServicePack] = 0
                                                 , [BuildNumber] = 5854";
        /// <summary>
        /// Sets the four version columns of a single dash_branchsite row. Slots {0} to {3} take the
        /// numbers and {4} takes the row ID. All five are placed in the SQL without quotes, so each
        /// must format as a plain number. For example, arguments (14, 1, 0, 100, 7) produce SET
        /// [MajorVersion] = 14, [MinorVersion] = 1, [ServicePack] = 0, [BuildNumber] = 100 WHERE ID
        /// = 7. If no row has that ID, nothing changes and no error is raised.
        /// </summary>
        public static readonly string SQLSetLocalBranchVersion =
                              @"
                                            UPDATE [dbo].[dash_branchsite]
                                               SET [MajorVersion] = {0}
                                                 , [MinorVersion] = {1}
                                                 , [ServicePack] = {2}
                                                 , [BuildNumber] = {3}
                                            WHERE ID = {4}";
        /// <summary>
        /// {0} is the table, {1} the new column and {2} a bare type name such as int or datetime.
        /// The type is wrapped in brackets, so it cannot include a length; types that need one go
        /// through SQLAddNewCharColumn. The new column is always NULL-able, which lets SQL Server
        /// add it to a table that already has rows without needing a default.
        /// </summary>
        public static readonly string SQLAddNewColumn = "ALTER TABLE [dbo].[{0}] ADD [{1}] [{2}] NULL";
        /// <summary>
        /// Same as SQLAddNewColumn, with slot {3} for the length. For example, ("branch_7_astape",
        /// "note", "nvarchar", "64") produces ALTER TABLE [dbo].[branch_7_astape] ADD [note]
        /// [nvarchar](64) NULL. The statement is unguarded, so adding a column that already exists
        /// raises an error. Pair it with SQLCheckColumnExist to avoid that.
        /// </summary>
        public static readonly string SQLAddNewCharColumn = "ALTER TABLE [dbo].[{0}] ADD [{1}] [{2}]({3}) NULL";
        /// <summary>
        /// Calls sp_rename with '[{0}].[{1}]' as the column to rename, and {2}, without brackets,
        /// as the new name. sp_rename takes the new name literally, so any brackets passed in {2}
        /// would become part of the column name. The table is given without a schema and is
        /// resolved against the caller's default schema. For example, ("branch_7_astape", "old",
        /// "new") renames the column old to new.
        /// </summary>
        public static readonly string SQLRenameColumn = "EXEC sp_rename '[{0}].[{1}]', '{2}', 'COLUMN'";
        /// <summary>
        /// Drops dbo.{0} only when it exists as a user table, so the script runs without error
        /// against a name that is absent or that belongs to another kind of object. For example,
        /// "branch_7_astpdrv" drops that branch's copy and leaves every other branch's table in
        /// place.
        /// </summary>
        public static readonly string SQLDeleteTable =
                              @"
                                            IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'U'))
                                            DROP TABLE [dbo].[{0}]";
        /// <summary>
        /// Unlike the branch_{0} templates above, this CREATE TABLE has no existence guard, so it
        /// fails when the table is already there. Test for it first, for example by checking one of
        /// its columns with SQLCheckColumnExist. The clustered primary key spans topologyId,
        /// componentId, majorVersion and minorVersion. That allows one row per combination, and
        /// with IGNORE_DUP_KEY = OFF a second insert of the same four values raises an error. The
        /// key name carries {0}, so for 7 it is PK_tbl_wcf_component2license_7 and stays unique
        /// within the schema.
        /// </summary>
        public static readonly string SQLCreateLicenseToComponentTable =
                              @"
                                            CREATE TABLE [dbo].[branch_{0}_tbl_wcf_component2license](
	                                            [topologyId] [int] NOT NULL ,
	                                            [componentId] [int] NOT NULL ,
	                                            [majorVersion] [int] NOT NULL ,
	                                            [minorVersion] [int] NOT NULL ,
	                                            [totalLicenses] [int] NOT NULL ,
	                                            [usedLicenses] [int] NOT NULL ,
	                                            [unusedLicenses] [int] NOT NULL ,
	                                            [minLicensesNeed] [int] NOT NULL ,
	                                            [lastUpdate] [datetime] NOT NULL ,
                                             CONSTRAINT [PK_tbl_wcf_component2license_{0}] PRIMARY KEY CLUSTERED 
                                            (
	                                              [topologyId],
		                                            [componentId],
		                                            [majorVersion],
		                                            [minorVersion]
                                            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                            ) ON [PRIMARY]";
        #endregion


        #endregion

        #endregion
    }
}
