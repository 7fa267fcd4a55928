-- Drops the journal function (SQLScripts.DeleteEventLogFunctions), run batch by batch (GO ends a batch).
--Delete Function
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='Convert2UTC' and [xtype]='FN')
drop function [dbo].[Convert2UTC];
