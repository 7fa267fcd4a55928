-- Creates the tables of one branch (branch_{0}_<table>, {0} = the branch id in three digits) with the
-- columns of the same tables in this server's own asdb; run again, it re-creates them empty.
if object_id(N'dbo.branch_{0}_ashost') is not null drop table dbo.branch_{0}_ashost
GO
select * into dbo.branch_{0}_ashost from asdb.dbo.ashost where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asjob') is not null drop table dbo.branch_{0}_asjob
GO
select * into dbo.branch_{0}_asjob from asdb.dbo.asjob where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asjobmap') is not null drop table dbo.branch_{0}_asjobmap
GO
select * into dbo.branch_{0}_asjobmap from asdb.dbo.asjobmap where 1 = 0
GO
if object_id(N'dbo.branch_{0}_aslogw') is not null drop table dbo.branch_{0}_aslogw
GO
select * into dbo.branch_{0}_aslogw from asdb.dbo.aslogw where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asnode') is not null drop table dbo.branch_{0}_asnode
GO
select * into dbo.branch_{0}_asnode from asdb.dbo.asnode where 1 = 0
GO
if object_id(N'dbo.branch_{0}_aspathname') is not null drop table dbo.branch_{0}_aspathname
GO
select * into dbo.branch_{0}_aspathname from asdb.dbo.aspathname where 1 = 0
GO
if object_id(N'dbo.branch_{0}_aspathnamew') is not null drop table dbo.branch_{0}_aspathnamew
GO
select * into dbo.branch_{0}_aspathnamew from asdb.dbo.aspathnamew where 1 = 0
GO
if object_id(N'dbo.branch_{0}_aspool') is not null drop table dbo.branch_{0}_aspool
GO
select * into dbo.branch_{0}_aspool from asdb.dbo.aspool where 1 = 0
GO
if object_id(N'dbo.branch_{0}_assguid') is not null drop table dbo.branch_{0}_assguid
GO
select * into dbo.branch_{0}_assguid from asdb.dbo.assguid where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asstaging') is not null drop table dbo.branch_{0}_asstaging
GO
select * into dbo.branch_{0}_asstaging from asdb.dbo.asstaging where 1 = 0
GO
if object_id(N'dbo.branch_{0}_astape') is not null drop table dbo.branch_{0}_astape
GO
select * into dbo.branch_{0}_astape from asdb.dbo.astape where 1 = 0
GO
if object_id(N'dbo.branch_{0}_astopology') is not null drop table dbo.branch_{0}_astopology
GO
select * into dbo.branch_{0}_astopology from asdb.dbo.astopology where 1 = 0
GO
if object_id(N'dbo.branch_{0}_astpses') is not null drop table dbo.branch_{0}_astpses
GO
select * into dbo.branch_{0}_astpses from asdb.dbo.astpses where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asvmware') is not null drop table dbo.branch_{0}_asvmware
GO
select * into dbo.branch_{0}_asvmware from asdb.dbo.asvmware where 1 = 0
GO
if object_id(N'dbo.branch_{0}_asvmtopology') is not null drop table dbo.branch_{0}_asvmtopology
GO
select * into dbo.branch_{0}_asvmtopology from asdb.dbo.asvmtopology where 1 = 0
GO
if object_id(N'dbo.branch_{0}_astpdrv') is not null drop table dbo.branch_{0}_astpdrv
GO
select * into dbo.branch_{0}_astpdrv from asdb.dbo.astpdrv where 1 = 0
GO
if object_id(N'dbo.branch_{0}_astpdrv_ext') is not null drop table dbo.branch_{0}_astpdrv_ext
GO
select * into dbo.branch_{0}_astpdrv_ext from asdb.dbo.astpdrv_ext where 1 = 0
GO
if object_id(N'dbo.branch_{0}_as_custom_group') is not null drop table dbo.branch_{0}_as_custom_group
GO
select * into dbo.branch_{0}_as_custom_group from asdb.dbo.as_custom_group where 1 = 0
GO
if object_id(N'dbo.branch_{0}_as_custom_group_map') is not null drop table dbo.branch_{0}_as_custom_group_map
GO
select * into dbo.branch_{0}_as_custom_group_map from asdb.dbo.as_custom_group_map where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_node') is not null drop table dbo.branch_{0}_tbl_wcf_node
GO
select * into dbo.branch_{0}_tbl_wcf_node from asdb.dbo.tbl_wcf_node where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_node2host') is not null drop table dbo.branch_{0}_tbl_wcf_node2host
GO
select * into dbo.branch_{0}_tbl_wcf_node2host from asdb.dbo.tbl_wcf_node2host where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_agentinfo') is not null drop table dbo.branch_{0}_tbl_wcf_agentinfo
GO
select * into dbo.branch_{0}_tbl_wcf_agentinfo from asdb.dbo.tbl_wcf_agentinfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_nicInfo') is not null drop table dbo.branch_{0}_tbl_wcf_nicInfo
GO
select * into dbo.branch_{0}_tbl_wcf_nicInfo from asdb.dbo.tbl_wcf_nicInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_cpuinfo') is not null drop table dbo.branch_{0}_tbl_wcf_cpuinfo
GO
select * into dbo.branch_{0}_tbl_wcf_cpuinfo from asdb.dbo.tbl_wcf_cpuinfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_diskinfo') is not null drop table dbo.branch_{0}_tbl_wcf_diskinfo
GO
select * into dbo.branch_{0}_tbl_wcf_diskinfo from asdb.dbo.tbl_wcf_diskinfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_fragment_record') is not null drop table dbo.branch_{0}_tbl_wcf_fragment_record
GO
select * into dbo.branch_{0}_tbl_wcf_fragment_record from asdb.dbo.tbl_wcf_fragment_record where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_ipInfo') is not null drop table dbo.branch_{0}_tbl_wcf_ipInfo
GO
select * into dbo.branch_{0}_tbl_wcf_ipInfo from asdb.dbo.tbl_wcf_ipInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_volumeInfo') is not null drop table dbo.branch_{0}_tbl_wcf_volumeInfo
GO
select * into dbo.branch_{0}_tbl_wcf_volumeInfo from asdb.dbo.tbl_wcf_volumeInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_map_disk2volume') is not null drop table dbo.branch_{0}_tbl_wcf_map_disk2volume
GO
select * into dbo.branch_{0}_tbl_wcf_map_disk2volume from asdb.dbo.tbl_wcf_map_disk2volume where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_memInfo') is not null drop table dbo.branch_{0}_tbl_wcf_memInfo
GO
select * into dbo.branch_{0}_tbl_wcf_memInfo from asdb.dbo.tbl_wcf_memInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_osInfo') is not null drop table dbo.branch_{0}_tbl_wcf_osInfo
GO
select * into dbo.branch_{0}_tbl_wcf_osInfo from asdb.dbo.tbl_wcf_osInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_fibercardInfo') is not null drop table dbo.branch_{0}_tbl_wcf_fibercardInfo
GO
select * into dbo.branch_{0}_tbl_wcf_fibercardInfo from asdb.dbo.tbl_wcf_fibercardInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_component2license') is not null drop table dbo.branch_{0}_tbl_wcf_component2license
GO
select * into dbo.branch_{0}_tbl_wcf_component2license from asdb.dbo.tbl_wcf_component2license where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_appTrending') is not null drop table dbo.branch_{0}_tbl_wcf_appTrending
GO
select * into dbo.branch_{0}_tbl_wcf_appTrending from asdb.dbo.tbl_wcf_appTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_cpuTrending') is not null drop table dbo.branch_{0}_tbl_wcf_cpuTrending
GO
select * into dbo.branch_{0}_tbl_wcf_cpuTrending from asdb.dbo.tbl_wcf_cpuTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_memTrending') is not null drop table dbo.branch_{0}_tbl_wcf_memTrending
GO
select * into dbo.branch_{0}_tbl_wcf_memTrending from asdb.dbo.tbl_wcf_memTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_nicTrending') is not null drop table dbo.branch_{0}_tbl_wcf_nicTrending
GO
select * into dbo.branch_{0}_tbl_wcf_nicTrending from asdb.dbo.tbl_wcf_nicTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_phydskTrending') is not null drop table dbo.branch_{0}_tbl_wcf_phydskTrending
GO
select * into dbo.branch_{0}_tbl_wcf_phydskTrending from asdb.dbo.tbl_wcf_phydskTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_swInfo') is not null drop table dbo.branch_{0}_tbl_wcf_swInfo
GO
select * into dbo.branch_{0}_tbl_wcf_swInfo from asdb.dbo.tbl_wcf_swInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_swpatchInfo') is not null drop table dbo.branch_{0}_tbl_wcf_swpatchInfo
GO
select * into dbo.branch_{0}_tbl_wcf_swpatchInfo from asdb.dbo.tbl_wcf_swpatchInfo where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_unchgfile_info') is not null drop table dbo.branch_{0}_tbl_wcf_unchgfile_info
GO
select * into dbo.branch_{0}_tbl_wcf_unchgfile_info from asdb.dbo.tbl_wcf_unchgfile_info where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_unchgfile_policy') is not null drop table dbo.branch_{0}_tbl_wcf_unchgfile_policy
GO
select * into dbo.branch_{0}_tbl_wcf_unchgfile_policy from asdb.dbo.tbl_wcf_unchgfile_policy where 1 = 0
GO
if object_id(N'dbo.branch_{0}_tbl_wcf_volTrending') is not null drop table dbo.branch_{0}_tbl_wcf_volTrending
GO
select * into dbo.branch_{0}_tbl_wcf_volTrending from asdb.dbo.tbl_wcf_volTrending where 1 = 0
GO
if object_id(N'dbo.branch_{0}_as_ex_exchangeinfo') is not null drop table dbo.branch_{0}_as_ex_exchangeinfo
GO
select * into dbo.branch_{0}_as_ex_exchangeinfo from asdb.dbo.as_ex_exchangeinfo where 1 = 0
GO
