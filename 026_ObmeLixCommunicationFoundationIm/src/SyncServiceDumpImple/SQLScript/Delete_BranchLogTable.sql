if object_id(N'dbo.{0}cdb_branch_logs') is not null drop table dbo.{0}cdb_branch_logs
