-- The journal triggers on SQL Express, where aslogw is in aslog and aspathname(w) in aspath (SQLScripts.CreateTrigger), run batch by batch (GO ends a batch).
CREATE TRIGGER aspoolInsertTrigger ON dbo.aspool
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspool','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER aspoolUpdateTrigger ON dbo.aspool
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [pool] as [pool] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspool','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER aspoolDeleteTrigger ON dbo.aspool
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [pool] as [pool],[basenum] as [basenum],[nextnum] as [nextnum],[range] as [range],[minsaveset] as [minsaveset],[retention] as [retention],[setname] as [setname],dbo.Convert2UTC(activateddate) as activateddate,[hostname] as [hostname],[increment] as [increment],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('aspool','Delete',GetDate(), @Contents )
end;
GO
USE [aspath]
GO
CREATE TRIGGER aspathnameInsertTrigger ON dbo.aspathname
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathname','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER aspathnameUpdateTrigger ON dbo.aspathname
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspathname','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER aspathnameDeleteTrigger ON dbo.aspathname
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathname','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER aspathnamewInsertTrigger ON dbo.aspathnamew
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathnamew','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER aspathnamewUpdateTrigger ON dbo.aspathnamew
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aspathnamew','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER aspathnamewDeleteTrigger ON dbo.aspathnamew
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[path] as [path] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aspathnamew','Delete',GetDate(), @Contents )
end;
GO
USE [asdb]
GO
CREATE TRIGGER ashostInsertTrigger ON dbo.ashost
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('ashost','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER ashostUpdateTrigger ON dbo.ashost
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [rhostid] as [rhostid] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('ashost','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER ashostDeleteTrigger ON dbo.ashost
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [rhostid] as [rhostid],[topologyid] as [topologyid],[machinetype] as [machinetype],[networktype] as [networktype],[ostype] as [ostype],dbo.Convert2UTC(lastupdated) as lastupdated,[rhostname] as [rhostname],[appName] as [appName],[ipaddress] as [ipaddress],[osdesc] as [osdesc],[osver] as [osver],[hwtype] as [hwtype],[rhostsflags] as [rhostsflags],[tier] as [tier],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack],[BuildNumber] as [BuildNumber],[IsVisible] as [IsVisible] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('ashost','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asjobmapInsertTrigger ON dbo.asjobmap
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjobmap','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asjobmapUpdateTrigger ON dbo.asjobmap
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asjobmap','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER asjobmapDeleteTrigger ON dbo.asjobmap
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [jobid] as [jobid],[commonjobid] as [commonjobid],[masterslaveflag] as [masterslaveflag],[reserved] as [reserved],[reserved1] as [reserved1] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjobmap','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER assguidInsertTrigger ON dbo.assguid
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('assguid','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER assguidUpdateTrigger ON dbo.assguid
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [sessid] as [sessid] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('assguid','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER assguidDeleteTrigger ON dbo.assguid
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [sessid] as [sessid],[sessguid] as [sessguid],[msessguid] as [msessguid],[logicalpid] as [logicalpid],[physicalpid] as [physicalpid],[appType] as [appType],[scenarioid] as [scenarioid],[flag_ext] as [flag_ext],[encr_algo] as [encr_algo],[src_app_ver] as [src_app_ver],[password] as [password],[snapshotid] as [snapshotid] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('assguid','Delete',GetDate(), @Contents )
end;
GO
USE [aslog]
GO
CREATE TRIGGER aslogwInsertTrigger ON dbo.aslogw
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],asdb.dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM inserted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aslogw','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER aslogwUpdateTrigger ON dbo.aslogw
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],asdb.dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM inserted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('aslogw','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER aslogwDeleteTrigger ON dbo.aslogw
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],asdb.dbo.Convert2UTC(logtime) as logtime,[sessid] as [sessid],[moduleid] as [moduleid],[serverhost] as [serverhost],[agenthost] as [agenthost],[agenttype] as [agenttype],[msgtextid] as [msgtextid],[msgtext] as [msgtext],[username] as [username],[alertbitmap] as [alertbitmap],[resourceclassid] as [resourceclassid],[action] as [action],[resourcename] as [resourcename],[actionresult] as [actionresult],[attrtype] as [attrtype],[attrvalue] as [attrvalue],[msgtypeid] as [msgtypeid],[severity] as [severity],[destid] as [destid] FROM deleted where msgtypeid=256 or msgtypeid=8 FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert asdb.dbo.EventLog (tablename,operation,updatetime,contents) values ('aslogw','Delete',GetDate(), @Contents )
end;
GO
USE [asdb]
GO
CREATE TRIGGER astopologyInsertTrigger ON dbo.astopology
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astopology','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER astopologyUpdateTrigger ON dbo.astopology
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astopology','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER astopologyDeleteTrigger ON dbo.astopology
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [domainname] as [domainname],[primaryname] as [primaryname],[servername] as [servername],[class] as [class],[ostype] as [ostype],[santype] as [santype],[state] as [state],[topologyid] as [topologyid],[domainguid] as [domainguid],[admk] as [admk] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astopology','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asnodeInsertTrigger ON dbo.asnode
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asnode','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asnodeUpdateTrigger ON dbo.asnode
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asnode','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER asnodeDeleteTrigger ON dbo.asnode
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT dbo.Convert2UTC(schtime) as schtime,dbo.Convert2UTC(exectime) as exectime,[jobno] as [jobno],[commonjobid] as [commonjobid],[masterjobid] as [masterjobid],[nodename] as [nodename],[status] as [status],[bkmethod] as [bkmethod],[jobtype] as [jobtype],[isFullySelected] as [isFullySelected],[DRBackup] as [DRBackup],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[ServicePack] as [ServicePack] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asnode','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asvmwareInsertTrigger ON dbo.asvmware
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmware','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asvmwareUpdateTrigger ON dbo.asvmware
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asvmware','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER asvmwareDeleteTrigger ON dbo.asvmware
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [vcbproxyserver] as [vcbproxyserver],[esxserver] as [esxserver],[vmname] as [vmname],[ostype] as [ostype],[xmlsize] as [xmlsize],[vmtype] as [vmtype] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmware','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_nodeInsertTrigger ON dbo.tbl_wcf_node
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_nodeUpdateTrigger ON dbo.tbl_wcf_node
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_node','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_nodeDeleteTrigger ON dbo.tbl_wcf_node
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[Name] as [Name],[Virtualization] as [Virtualization],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_node2hostInsertTrigger ON dbo.tbl_wcf_node2host
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node2host','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_node2hostUpdateTrigger ON dbo.tbl_wcf_node2host
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [RhostID] as [RhostID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_node2host','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_node2hostDeleteTrigger ON dbo.tbl_wcf_node2host
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [RhostID] as [RhostID],[NodeID] as [NodeID],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_node2host','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_cpuInfoInsertTrigger ON dbo.tbl_wcf_cpuInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_cpuInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_cpuInfoUpdateTrigger ON dbo.tbl_wcf_cpuInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_cpuInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_cpuInfoDeleteTrigger ON dbo.tbl_wcf_cpuInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AddressWidth] as [AddressWidth],[Architecture] as [Architecture],[Availability] as [Availability],[DataWidth] as [DataWidth],[DeviceID] as [DeviceID],[Family] as [Family],[L2CacheSize] as [L2CacheSize],[Manufacturer] as [Manufacturer],[MaxClockSpeed] as [MaxClockSpeed],[Name] as [Name],[ProcessorId] as [ProcessorId],[ProcessorType] as [ProcessorType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_cpuInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_diskInfoInsertTrigger ON dbo.tbl_wcf_diskInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_diskInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_diskInfoUpdateTrigger ON dbo.tbl_wcf_diskInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_diskInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_diskInfoDeleteTrigger ON dbo.tbl_wcf_diskInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Caption] as [Caption],[Description] as [Description],[DeviceID] as [DeviceID],[DiskUsedSpace] as [DiskUsedSpace],[DiskThroughput] as [DiskThroughput],[InterfaceType] as [InterfaceType],[Manufacturer] as [Manufacturer],[MediaType] as [MediaType],[Model] as [Model],[Name] as [Name],[Partitions] as [Partitions],[Size] as [Size],[TotalCylinders] as [TotalCylinders],[TotalHeads] as [TotalHeads],[TotalSectors] as [TotalSectors],[TotalTracks] as [TotalTracks],[TracksPerCylinder] as [TracksPerCylinder],[SCSIBus] as [SCSIBus],[SCSILogicalUnit] as [SCSILogicalUnit],[SCSIPort] as [SCSIPort],[SCSITargetId] as [SCSITargetId],[Signature] as [Signature],[Index] as [Index],[DiskType] as [DiskType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_diskInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_fragment_recordInsertTrigger ON dbo.tbl_wcf_fragment_record
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fragment_record','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_fragment_recordUpdateTrigger ON dbo.tbl_wcf_fragment_record
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_fragment_record','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_fragment_recordDeleteTrigger ON dbo.tbl_wcf_fragment_record
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[volumeID] as [volumeID],[AverageFileSize] as [AverageFileSize],[AverageFragmentsPerFile] as [AverageFragmentsPerFile],[ClusterSize] as [ClusterSize],[ExcessFolderFragments] as [ExcessFolderFragments],[FilePercentFragmentation] as [FilePercentFragmentation],[FragmentedFolders] as [FragmentedFolders],[FreeSpace] as [FreeSpace],[FreeSpacePercent] as [FreeSpacePercent],[FreeSpacePercentFragmentation] as [FreeSpacePercentFragmentation],[MFTPercentInUse] as [MFTPercentInUse],[MFTRecordCount] as [MFTRecordCount],[PageFileSize] as [PageFileSize],[TotalExcessFragments] as [TotalExcessFragments],[TotalFiles] as [TotalFiles],[TotalFolders] as [TotalFolders],[TotalFragmentedFiles] as [TotalFragmentedFiles],[TotalMFTFragments] as [TotalMFTFragments],[TotalMFTSize] as [TotalMFTSize],[TotalPageFileFragments] as [TotalPageFileFragments],[TotalPercentFragmentation] as [TotalPercentFragmentation],[UsedSpace] as [UsedSpace],[VolumeSize] as [VolumeSize],dbo.Convert2UTC(InsertDate) as InsertDate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fragment_record','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_map_disk2volumeInsertTrigger ON dbo.tbl_wcf_map_disk2volume
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_map_disk2volume','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_map_disk2volumeUpdateTrigger ON dbo.tbl_wcf_map_disk2volume
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_map_disk2volume','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_map_disk2volumeDeleteTrigger ON dbo.tbl_wcf_map_disk2volume
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[diskID] as [diskID],[volumeID] as [volumeID] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_map_disk2volume','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asjobInsertTrigger ON dbo.asjob
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjob','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asjobUpdateTrigger ON dbo.asjob
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asjob','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER asjobDeleteTrigger ON dbo.asjob
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[no] as [no],[type] as [type],[status] as [status],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[owner] as [owner],[comment] as [comment],[jhostname] as [jhostname],[jsetname] as [jsetname],[jreserved] as [jreserved],[ThroughputMBPerMin] as [ThroughputMBPerMin],[makeupJobStatus] as [makeupJobStatus],[isMakeupJobConfig] as [isMakeupJobConfig],[jobexectype] as [jobexectype],[compression] as [compression],[encryption] as [encryption],[verifyAfterbackup] as [verifyAfterbackup],[alertConfig] as [alertConfig],[prepost] as [prepost],[virusScan] as [virusScan],[filter] as [filter] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asjob','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER astapeInsertTrigger ON dbo.astape
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astape','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER astapeUpdateTrigger ON dbo.astape
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astape','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER astapeDeleteTrigger ON dbo.astape
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[tapename] as [tapename],[randomid] as [randomid],[seqnum] as [seqnum],[tapetype] as [tapetype],[formatcode] as [formatcode],[mediacode] as [mediacode],[densitycode] as [densitycode],dbo.Convert2UTC(firstformat) as firstformat,dbo.Convert2UTC(lastformat) as lastformat,dbo.Convert2UTC(expiredate) as expiredate,dbo.Convert2UTC(destroyed) as destroyed,[curraidtapes] as [curraidtapes],[ttlraidtapes] as [ttlraidtapes],[blocksize] as [blocksize],[overwritepass] as [overwritepass],[udepass] as [udepass],[curmediaerr] as [curmediaerr],[curswerr] as [curswerr],[cursrerr] as [cursrerr],[curusagetime] as [curusagetime],[curkbwritten] as [curkbwritten],[ttlwritepass] as [ttlwritepass],[ttlreadpass] as [ttlreadpass],[ttlmediaerr] as [ttlmediaerr],[ttlswerr] as [ttlswerr],[ttlsrerr] as [ttlsrerr],[ttlusagetime] as [ttlusagetime],[ttlkbwritten] as [ttlkbwritten],[poolname] as [poolname],[serialnum] as [serialnum],[tapestatus] as [tapestatus],[poolsetstatus] as [poolsetstatus],[backuptype] as [backuptype],dbo.Convert2UTC(lastwrite) as lastwrite,dbo.Convert2UTC(lastread) as lastread,[locatstatus] as [locatstatus],dbo.Convert2UTC(locatsentdate) as locatsentdate,[locatid] as [locatid],[mbosavesetno] as [mbosavesetno],[reserved] as [reserved],[curreadpass] as [curreadpass],[curwritepass] as [curwritepass],[tapeflag] as [tapeflag],[thostname] as [thostname],[tapefull] as [tapefull],[tapepercentused] as [tapepercentused],[spanhsize] as [spanhsize],[spanlsize] as [spanlsize],[tapeflag_ext] as [tapeflag_ext] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astape','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER astpsesInsertTrigger ON dbo.astpses
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astpses','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER astpsesUpdateTrigger ON dbo.astpses
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [id] as [id] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('astpses','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER astpsesDeleteTrigger ON dbo.astpses
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [id] as [id],[jobid] as [jobid],[tapeid] as [tapeid],[status] as [status],[type] as [type],[num] as [num],[method] as [method],[flags] as [flags],[qfablocknum] as [qfablocknum],dbo.Convert2UTC(starttime) as starttime,dbo.Convert2UTC(endtime) as endtime,[totalkb] as [totalkb],[totalfiles] as [totalfiles],[totalmissed] as [totalmissed],[srchostid] as [srchostid],[srcpathid] as [srcpathid],[ownerid] as [ownerid],[streamnum] as [streamnum],[reserved] as [reserved],[fsnamelength] as [fsnamelength],[ThroughputMBPerMin] as [ThroughputMBPerMin],[TapeDrvID] as [TapeDrvID],[hostname] as [hostname],[compressedSizeKB] as [compressedSizeKB],[sizeOnTapeKB] as [sizeOnTapeKB],[subnum] as [subnum],[encr_loc] as [encr_loc],[encr_type] as [encr_type],[store_pw] as [store_pw],[scan_status] as [scan_status],[scan_method] as [scan_method] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('astpses','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asvmtopologyInsertTrigger ON dbo.asvmtopology
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmtopology','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER asvmtopologyUpdateTrigger ON dbo.asvmtopology
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('asvmtopology','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER asvmtopologyDeleteTrigger ON dbo.asvmtopology
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [vmname] as [vmname],[phost] as [phost],[VirtualCenterName] as [VirtualCenterName],[vmtype] as [vmtype],[ipaddress] as [ipaddress],[datastore] as [datastore] FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('asvmtopology','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_ipInfoInsertTrigger ON dbo.tbl_wcf_ipInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_ipInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_ipInfoUpdateTrigger ON dbo.tbl_wcf_ipInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_ipInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_ipInfoDeleteTrigger ON dbo.tbl_wcf_ipInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[nicID] as [nicID],[IP] as [IP],[Subnet] as [Subnet],[SubnetMask] as [SubnetMask],[DefGateway] as [DefGateway],[DNSDomain] as [DNSDomain],[DNSHostName] as [DNSHostName],[DHCPServer] as [DHCPServer],[PrefixLen] as [PrefixLen],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_ipInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_memInfoInsertTrigger ON dbo.tbl_wcf_memInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_memInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_memInfoUpdateTrigger ON dbo.tbl_wcf_memInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_memInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_memInfoDeleteTrigger ON dbo.tbl_wcf_memInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Capacity] as [Capacity],[DataWidth] as [DataWidth],[DeviceLocator] as [DeviceLocator],[FormFactor] as [FormFactor],[Manufacturer] as [Manufacturer],[MemoryType] as [MemoryType],[Speed] as [Speed],[Tag] as [Tag],[TotalWidth] as [TotalWidth],[TypeDetail] as [TypeDetail],[Name] as [Name],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_memInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_nicInfoInsertTrigger ON dbo.tbl_wcf_nicInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_nicInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_nicInfoUpdateTrigger ON dbo.tbl_wcf_nicInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_nicInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_nicInfoDeleteTrigger ON dbo.tbl_wcf_nicInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AdapterType] as [AdapterType],[MACAddress] as [MACAddress],[Manufacturer] as [Manufacturer],[Name] as [Name],[Speed] as [Speed],[Mtu] as [Mtu],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_nicInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_osInfoInsertTrigger ON dbo.tbl_wcf_osInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_osInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_osInfoUpdateTrigger ON dbo.tbl_wcf_osInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_osInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_osInfoDeleteTrigger ON dbo.tbl_wcf_osInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[nodeID] as [nodeID],[BuildNumber] as [BuildNumber],[BuildType] as [BuildType],[Caption] as [Caption],[CountryCode] as [CountryCode],[CSDVersion] as [CSDVersion],[CSName] as [CSName],[Manufacturer] as [Manufacturer],[OEMInfo] as [OEMInfo],[OSLanguage] as [OSLanguage],[ProductType] as [ProductType],[SerialNumber] as [SerialNumber],[ServicePackMajorVersion] as [ServicePackMajorVersion],[ServicePackMinorVersion] as [ServicePackMinorVersion],[SystemDevice] as [SystemDevice],[SystemDirectory] as [SystemDirectory],[SystemDrive] as [SystemDrive],[Version] as [Version],[WindowsDirectory] as [WindowsDirectory],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_osInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_volumeInfoInsertTrigger ON dbo.tbl_wcf_volumeInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_volumeInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_volumeInfoUpdateTrigger ON dbo.tbl_wcf_volumeInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_volumeInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_volumeInfoDeleteTrigger ON dbo.tbl_wcf_volumeInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[BlockSize] as [BlockSize],[Caption] as [Caption],[Name] as [Name],[Capacity] as [Capacity],[Compressed] as [Compressed],[DriveLetter] as [DriveLetter],[DriveType] as [DriveType],[FileSystem] as [FileSystem],[FreeSpace] as [FreeSpace],[DeviceID] as [DeviceID],[FreeSpacePercent] as [FreeSpacePercent],[VolumeType] as [VolumeType],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_volumeInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_agentInfoInsertTrigger ON dbo.tbl_wcf_agentInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_agentInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_agentInfoUpdateTrigger ON dbo.tbl_wcf_agentInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID],[NodeID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_agentInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_agentInfoDeleteTrigger ON dbo.tbl_wcf_agentInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[AgentName] as [AgentName],[Path] as [Path],[MajorVersion] as [MajorVersion],[MinorVersion] as [MinorVersion],[BuildVersion] as [BuildVersion],[Revision] as [Revision],[PortNumber] as [PortNumber],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_agentInfo','Delete',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_fibercardInfoInsertTrigger ON dbo.tbl_wcf_fibercardInfo
FOR INSERT
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fibercardInfo','Insert',GetDate(), @Contents )
end;
GO
CREATE TRIGGER tbl_wcf_fibercardInfoUpdateTrigger ON dbo.tbl_wcf_fibercardInfo
FOR UPDATE
AS
DECLARE @Contents xml
DECLARE @Keys xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM inserted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  SET @Keys = (select [ID] as [ID],[NodeID] FROM deleted FOR XML RAW,BINARY BASE64)
  insert dbo.EventLog (tablename,operation,updatetime,contents,keys) values ('tbl_wcf_fibercardInfo','Update',GetDate(), @Contents,@Keys )
end;
GO
CREATE TRIGGER tbl_wcf_fibercardInfoDeleteTrigger ON dbo.tbl_wcf_fibercardInfo
FOR DELETE
AS
DECLARE @Contents xml
SET @Contents = (SELECT [ID] as [ID],[NodeID] as [NodeID],[Availability] as [Availability],[Caption] as [Caption],[Description] as [Description],[DriverName] as [DriverName],[Name] as [Name],[Manufacturer] as [Manufacturer],[ProtocolSupported] as [ProtocolSupported],[HardwareVersion] as [HardwareVersion],[DriverVersion] as [DriverVersion],[MaxDataWidth] as [MaxDataWidth],[MaxNumberControlled] as [MaxNumberControlled],[MaxTransferRate] as [MaxTransferRate],[RawData] as [RawData],dbo.Convert2UTC(LastUpdate) as LastUpdate FROM deleted FOR XML RAW,BINARY BASE64)
if (@Contents is not null)
begin
  insert dbo.EventLog (tablename,operation,updatetime,contents) values ('tbl_wcf_fibercardInfo','Delete',GetDate(), @Contents )
end;
