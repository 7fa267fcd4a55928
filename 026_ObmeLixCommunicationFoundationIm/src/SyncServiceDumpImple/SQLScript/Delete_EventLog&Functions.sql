-- Drops what Create_EventLog&Functions.sql made for {0} (EscapeXML stays: every prefix uses it).
if object_id(N'dbo.{0}GetAsyncSequence') is not null drop procedure dbo.{0}GetAsyncSequence
GO
if object_id(N'dbo.{0}AsyncSequence') is not null drop table dbo.{0}AsyncSequence
GO
if object_id(N'dbo.{0}EventLog') is not null drop table dbo.{0}EventLog
