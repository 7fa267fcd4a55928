-- Drops the journal triggers on SQL Express (SQLScripts.DropTrigger), run batch by batch (GO ends a batch).
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='ashostDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[ashostDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asjobmapDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asjobmapDeleteTrigger];
GO
USE [aslog]
GO
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aslogwDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aslogwDeleteTrigger];
GO
USE [asdb]
GO
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asnodeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asnodeDeleteTrigger];
GO
USE [aspath]
GO
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnameDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnameDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspathnamewDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspathnamewDeleteTrigger];
GO
USE [asdb]
GO
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='aspoolDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[aspoolDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='assguidDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[assguidDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astapeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astapeDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astopologyDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astopologyDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='astpsesDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[astpsesDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmtopologyDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmtopologyDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='asvmwareDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[asvmwareDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_cpuInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_cpuInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_diskInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_diskInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fragment_recordDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fragment_recordDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_ipInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_ipInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_map_disk2volumeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_map_disk2volumeDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_memInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_memInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nicInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nicInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_nodeDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_nodeDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_node2hostDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_node2hostDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_osInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_osInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_volumeInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_volumeInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_agentInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_agentInfoDeleteTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoInsertTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoInsertTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoUpdateTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoUpdateTrigger];
IF EXISTS(SELECT * FROM [dbo].[sysobjects] WHERE [name]='tbl_wcf_fibercardInfoDeleteTrigger' and [xtype]='TR') DROP TRIGGER [dbo].[tbl_wcf_fibercardInfoDeleteTrigger];
