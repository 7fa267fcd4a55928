-- Drops the journal triggers Create_Trigger.sql made on the tables named {0}...
declare @sql nvarchar(max)
set @sql = N''
select @sql = @sql + N'drop trigger dbo.[' + tr.name + N'];'
from sys.triggers tr inner join sys.tables t on t.object_id = tr.parent_id
where t.name like N'{0}%' and (tr.name like N'%InsertTrigger' or tr.name like N'%UpdateTrigger' or tr.name like N'%DeleteTrigger')
exec (@sql)
