-- Drops every table of one branch (branch_{0}_<table>, {0} = the branch id in three digits): those
-- CreateTables4Branch.sql made and the branch's journal and log tables; their triggers go with them.
declare @sql nvarchar(max)
set @sql = N''
select @sql = @sql + N'drop table dbo.[' + name + N'];'
from sys.tables where name like N'branch[_]{0}[_]%'
exec (@sql)
