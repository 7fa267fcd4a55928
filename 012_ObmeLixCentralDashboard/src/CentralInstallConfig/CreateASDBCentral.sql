-- The tables of the central database (asdb_central), after SQLScripts.CreateCentralTables and
-- CreateRelationships under the dash_ names and with the columns the installer, the remoting
-- service and the upgrade (InstallationTool.Get*Columns) use. Run batch by batch (GO ends a batch).
SET ANSI_NULLS ON
SET QUOTED_IDENTIFIER ON
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_branchsite]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_branchsite](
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
	[LastSyncID] [bigint] NOT NULL DEFAULT 0,
	[Email] [nvarchar](256) NULL,
	[IP] [nvarchar](64) NULL,
	[UTCOffset] [int] NULL,
	[MajorVersion] [int] NULL,
	[MinorVersion] [int] NULL,
	[ServicePack] [int] NULL,
	[BuildNumber] [int] NULL,
 CONSTRAINT [PK_dash_branchsite] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_group]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_group](
	[ID] [bigint] IDENTITY(1,1) NOT NULL,
	[GroupName] [nvarchar](256) NOT NULL,
	[Description] [nvarchar](256) NULL,
 CONSTRAINT [PK_dash_group] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_groupmap]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_groupmap](
	[ID] [bigint] IDENTITY(1,1) NOT NULL,
	[GroupID] [bigint] NOT NULL,
	[BranchID] [bigint] NOT NULL,
 CONSTRAINT [PK_dash_groupmap] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_logs]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_logs](
	[ID] [bigint] IDENTITY(1,1) NOT NULL,
	[BranchID] [bigint] NULL,
	[Severity] [int] NOT NULL,
	[Message] [nvarchar](1024) NOT NULL,
	[DateTime] [datetime] NOT NULL,
 CONSTRAINT [PK_dash_logs] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_branchconfig]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_branchconfig](
	[ID] [bigint] IDENTITY(1,1) NOT NULL,
	[BranchID] [bigint] NOT NULL,
	[SyncTime] [datetime] NOT NULL,
	[MaxRetryCount] [int] NOT NULL,
	[RetryInterval] [int] NOT NULL,
	[State] [int] NOT NULL,
 CONSTRAINT [PK_dash_branchconfig] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_schedule]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_schedule](
	[ID] [INT] IDENTITY(1, 1) NOT NULL,
	[Name] [NVARCHAR](255),
	[Description] [NVARCHAR](1024),
	[ActionType] [INT],
	[ScheduleType] [INT],
	[ScheduleParam] [NTEXT],
	[ActionTime] [DATETIME],
	[RepeatFrom] [DATETIME],
	[RepeatType] [INT],
	[RepeatParam] [NTEXT],
	[LastActionTime] [DATETIME],
	[ActedTimes] [INT],
	[UserID] [INT] NOT NULL,
	[CreatedAt] [DATETIME],
	[LastModifiedAt] [DATETIME],
 CONSTRAINT [PK_dash_schedule] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_scheduleemail]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_scheduleemail](
	[ID] [INT] IDENTITY(1, 1) NOT NULL,
	[ScheduleID] [INT] NOT NULL,
	[SenderName] [NVARCHAR](255),
	[FromAddress] [NVARCHAR](255),
	[ToAddresses] [NVARCHAR](1024),
	[CCAddresses] [NVARCHAR](1024),
	[Priority] [INT],
	[MailSubject] [NVARCHAR](1024),
	[MailComment] [NTEXT],
 CONSTRAINT [PK_dash_scheduleemail] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_emailreport]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_emailreport](
	[ID] [INT] IDENTITY(1, 1) NOT NULL,
	[EmailID] [INT] NOT NULL,
	[ReportID] [INT],
	[ReportParam] [NTEXT],
 CONSTRAINT [PK_dash_emailreport] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[dash_logmessage]') AND type in (N'U'))
CREATE TABLE [dbo].[dash_logmessage](
	[ID] [INT] IDENTITY(1, 1) NOT NULL,
	[UserID] [INT] NOT NULL,
	[Level] [INT],
	[Source] [NVARCHAR](255),
	[Time] [DATETIME],
	[Message] [NTEXT],
 CONSTRAINT [PK_dash_logmessage] PRIMARY KEY CLUSTERED ([ID] ASC)
) ON [PRIMARY]
GO
IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_dash_groupmap_dash_branchsite]'))
ALTER TABLE [dbo].[dash_groupmap] WITH CHECK ADD CONSTRAINT [FK_dash_groupmap_dash_branchsite] FOREIGN KEY([BranchID]) REFERENCES [dbo].[dash_branchsite] ([ID])
IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_dash_groupmap_dash_group]'))
ALTER TABLE [dbo].[dash_groupmap] WITH CHECK ADD CONSTRAINT [FK_dash_groupmap_dash_group] FOREIGN KEY([GroupID]) REFERENCES [dbo].[dash_group] ([ID])
IF NOT EXISTS (SELECT * FROM sys.foreign_keys WHERE object_id = OBJECT_ID(N'[dbo].[FK_dash_branchconfig_dash_branchsite]'))
ALTER TABLE [dbo].[dash_branchconfig] WITH CHECK ADD CONSTRAINT [FK_dash_branchconfig_dash_branchsite] FOREIGN KEY([BranchID]) REFERENCES [dbo].[dash_branchsite] ([ID])
