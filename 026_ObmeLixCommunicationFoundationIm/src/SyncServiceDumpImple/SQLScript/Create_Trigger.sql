-- Journal triggers on every table named {0}... except the journal's own: each insert, update and
-- delete writes the rows as <row col="value" ... /> into {0}EventLog under one transaction number,
-- an update as Delete then Insert (the same text CreateTriggerImpl builds on the central server).
declare @table sysname, @name sysname, @cols nvarchar(max), @head nvarchar(max), @sql nvarchar(max)
declare tables cursor local for
    select name from sys.tables
    where name like N'{0}%' and name not in (N'{0}EventLog', N'{0}AsyncSequence', N'{0}cdb_branch_logs')
open tables
fetch next from tables into @table
while @@fetch_status = 0
begin
    set @name = substring(@table, len(N'{0}') + 1, 128)
    set @cols = N''
    select @cols = @cols + N'+isnull(N'' ' + c.name + N'="''+' +
        case when t.name in (N'nvarchar', N'varchar') then N'dbo.EscapeXML([' + c.name + N'])'
             when t.name = N'datetime' then N'convert(nvarchar, [' + c.name + N'], 121)'
             else N'convert(nvarchar, [' + c.name + N'])' end + N'+N''"'', N'''')'
    from sys.columns c inner join sys.types t on t.user_type_id = c.user_type_id
    where c.object_id = object_id(@table) and not (@name = N'asvmware' and c.name = N'xml')
    set @head = N' as begin declare @tid bigint exec dbo.{0}GetAsyncSequence @val = @tid output '
    set @sql = N'insert into dbo.{0}EventLog (Contents, TransactionID, TableName, Operation) select N''<row''' + @cols + N'+N'' />'', @tid, N''' + @name + N''', '
    exec (N'create trigger dbo.[' + @table + N'InsertTrigger] on dbo.[' + @table + N'] after insert' + @head + @sql + N'N''Insert'' from inserted end')
    exec (N'create trigger dbo.[' + @table + N'UpdateTrigger] on dbo.[' + @table + N'] after update' + @head + @sql + N'N''Delete'' from deleted ' + @sql + N'N''Insert'' from inserted end')
    exec (N'create trigger dbo.[' + @table + N'DeleteTrigger] on dbo.[' + @table + N'] after delete' + @head + @sql + N'N''Delete'' from deleted end')
    fetch next from tables into @table
end
close tables
deallocate tables
