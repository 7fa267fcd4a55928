-- The log of a branch's synchronization ({0}: table prefix).
if object_id(N'dbo.{0}cdb_branch_logs') is null
create table dbo.{0}cdb_branch_logs (
    ID bigint identity(1, 1) not null primary key,
    BranchID bigint null,
    Severity int not null,
    Message nvarchar(256) not null,
    DateTime datetime not null)
