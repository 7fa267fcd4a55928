-- The journal function (SQLScripts.CreateEventLogFunctions), run batch by batch (GO ends a batch).
--Functions
create function Convert2UTC(@input datetime) returns datetime
as
begin
declare @UTCDatetime datetime
set @UTCDatetime = DATEADD(hour, (select DATEDIFF(hour, GETDate(), GetUTCDate())), @input)
return @UTCDatetime end;
