-- The journal tables (SQLScripts.CreateEventLogTables), run batch by batch (GO ends a batch).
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
