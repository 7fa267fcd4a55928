-- The journal the sync triggers write ({0}: "" for this server's own tables, "branch_NNN_" for a
-- branch's copies on the central server), the sequence numbering its transactions, and the
-- EscapeXML function the triggers quote text with.
if object_id(N'dbo.{0}EventLog') is null
create table dbo.{0}EventLog (
    ID bigint identity(1, 1) not null primary key,
    Contents nvarchar(max) null,
    TransactionID bigint not null,
    TableName nvarchar(100) null,
    Operation nvarchar(50) null,
    UpdateTime datetime not null default getdate())
GO
if object_id(N'dbo.{0}AsyncSequence') is null
create table dbo.{0}AsyncSequence (ID bigint identity(1, 1) not null primary key, Dummy bit null)
GO
if object_id(N'dbo.{0}GetAsyncSequence') is not null drop procedure dbo.{0}GetAsyncSequence
GO
create procedure dbo.{0}GetAsyncSequence @val bigint output as
begin
    set nocount on
    insert into dbo.{0}AsyncSequence (Dummy) values (null)
    set @val = scope_identity()
    delete from dbo.{0}AsyncSequence where ID < @val
end
GO
if object_id(N'dbo.EscapeXML') is null
exec (N'create function dbo.EscapeXML (@value nvarchar(max)) returns nvarchar(max) as
begin
    return replace(replace(replace(replace(@value, N''&'', N''&amp;''), N''<'', N''&lt;''), N''>'', N''&gt;''), N''"'', N''&quot;'')
end')
