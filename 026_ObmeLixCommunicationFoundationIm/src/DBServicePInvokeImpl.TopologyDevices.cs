#region Imports

// .NET Framework Base Class Library
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Security.Principal;

// PellaRa Base Class Library

// PellaRa Communication Foundation
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Impl;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;

#endregion

namespace ObmeLix.CommunicationFoundation.Impl
{
    using System.ServiceModel;
    using System.Reflection;
    using System.ServiceProcess;

    // ----------------------------------------------------------- Class Header

    /// <summary>
    /// DB Service Implementation using P/Invoke.
    /// </summary>
    // ============================================================= Class Body
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Reads backup topology from an ODBC database while running under the context returned by
        /// Impersonate(). It returns virtual machine records, tape device rows, their per-host
        /// connection rows, and device lists filtered by server, id or parent serial number. Each
        /// public method follows the same sequence: trace entry, impersonate, build a connection
        /// from connectionString, apply commandTimeOut, open, trace the command, map reader rows
        /// into transfer objects through the GetString/GetInt32/GetUInt32/GetDateTime helpers,
        /// trace the count, and trace exit in finally. GetAllVMInfo also merges rows that describe
        /// the same VM placement and normalises the combined agent flags through AdjustAgentTypes.
        /// Dispose order is fixed by the nesting: reader first, then connection, then the
        /// impersonation context.
        /// </summary>
        public Topo_VMInfo[] GetAllVMInfo(string primaryServer, NodeFilter nodeFilter, BranchParameter[] branchParameter)
        {
            // nodeFilter is dereferenced before any tracing, so a null filter throws
            // NullReferenceException before the entry event is written.
            int tier = nodeFilter.Tier;
            string nodePattern = nodeFilter.NamePattern;
            // The entry event V000004 pairs with V000005 in the finally block, so every call that
            // gets past this point logs an exit, including calls that throw.
            ASTrace.Trace( ASEvents.V000004, MethodInfo.GetCurrentMethod() );
            ASTrace.TraceVerbose( COMPONENT_NAME,
                                  "{0}: primaryServer: '{1}', tier: {2}, nodePattern: '{3}'",
                                  MethodInfo.GetCurrentMethod(), primaryServer, tier, nodePattern );

            // There is no catch here: failures from impersonation, opening the connection or
            // running the query reach the caller unchanged, after the exit trace.
            try
            {
                // The connection is nested inside the impersonation context, so it is created,
                // opened and disposed while that context is active.
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    // Unlike the device queries below, this command is created directly, so its
                    // connection is assigned explicitly on the next line.
                    OdbcCommand command = new OdbcCommand();

                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    // The query joins asvmware to asvmtopology on the node name normalised by
                    // dbo.GetNodeName plus the VM type. It then left-joins two subqueries: host
                    // info from GetSQLForGettingHostInfo in {0}, and the latest finished backup,
                    // whose path table comes from GetPathnameTable in {1}. Because both joins are
                    // left joins, a VM with no host or backup data still yields a row with NULL in
                    // those columns. The backup subquery takes the maximum exectime per node and
                    // joins asnode back on that time, so two node rows with the same maximum time
                    // give two rows for one VM.
                    command.CommandText = String.Format(
                        @"
							select 
								asvmware.vmname					as VMName,
								asvmware.vmtype					as VMType,
								asvmtopology.phost				as PhysicalMachine,
								asvmtopology.VirtualCenterName	as VirtualCenter,
								asvmware.vcbproxyserver			as VCBProxy,
								hostinfo.tier					as NodeTier,
								hostinfo.networktype			as AgentTypeFlags,
								hostinfo.ostype					as OSType,
								hostinfo.MajorVersion			as MajorVersion,
								hostinfo.MinorVersion			as MinorVersion,
								node_backup_info.BackupServer	as LastBackupServer,
								node_backup_info.NodeStatus		as LastBackupStatus,
								node_backup_info.BackupTime		as LastBackupTime
							from asvmware
							inner join asvmtopology
								on dbo.GetNodeName( asvmware.vmname ) = dbo.GetNodeName( asvmtopology.vmname )
									and asvmware.vmtype = asvmtopology.vmtype
							left join (
										{0}
								) hostinfo
								on hostinfo.rhostname = dbo.GetNodeName( asvmtopology.vmname )
							left join (
										select
											dbo.GetNodeName( asnode.nodename )	as NodeName,
											asjob.jhostname						as BackupServer,
											asnode.status						as NodeStatus,
											asnode.exectime						as BackupTime
										from asnode
										inner join (
												select
													dbo.GetNodeName( asnode.nodename ) nodename,
													max( asnode.exectime ) exectime
												from asnode
												inner join {1} pathnames
													on dbo.GetNodeName( pathnames.path ) = dbo.GetNodeName( asnode.nodename )
												inner join asjobmap
													on asjobmap.masterslaveflag = asnode.masterjobid
												inner join astpses
													on astpses.jobid = asjobmap.jobid
														and astpses.srchostid = pathnames.id
														and astpses.type in (108, 111, 110)
												where asnode.status <> 0   -- ignore running nodes
													and asnode.jobtype in (0, 1, 2, 3, 4, 5, 9, 20, 21, 23, 30, 31, 32, 34, 35, 36, 37, 38, 40)   -- backup jobs only
												group by dbo.GetNodeName( asnode.nodename )
											) node_with_maxtime
											on dbo.GetNodeName( asnode.nodename ) = node_with_maxtime.nodename
												and asnode.exectime = node_with_maxtime.exectime
										inner join asjob
											on asjob.id = asnode.masterjobid
								) node_backup_info
								on node_backup_info.NodeName = dbo.GetNodeName( asvmware.vmname )
							",
                        GetSQLForGettingHostInfo(),
                        GetPathnameTable()
                    );

                    // The Odbc provider binds parameters by position, not by name. The text above
                    // has no ? marker of its own, so these two values fill markers in the inserted
                    // fragments, in order. Both carry primaryServer.
                    command.Parameters.Add( new OdbcParameter( "@PrimaryServer", primaryServer ) );
                    command.Parameters.Add( new OdbcParameter( "@ServerName", primaryServer ) );

                    // The connection is opened only after the command text and parameters are
                    // complete; the trace that follows therefore shows the final command.
                    connection.Open();

                    TraceOdbcCommand( command );

                    List<Topo_VMInfo> topo_vmInfoList = new List<Topo_VMInfo>();

                    // The while loop is the body of the reader's using statement, so the reader is
                    // closed before the merge step begins.
                    using (OdbcDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        Topo_VMInfo item = new Topo_VMInfo();
                        item.VMName = GetString( reader, "VMName" );
                        // The integer is cast to VMType without a range check; a value outside the
                        // enum's named members is kept as is.
                        item.VMType = (VMType)GetInt32( reader, "VMType" );
                        item.PhysicalMachine = GetString( reader, "PhysicalMachine" );
                        item.VirtualCenter = GetString( reader, "VirtualCenter" );
                        item.VCBProxy = GetString( reader, "VCBProxy" );
                        item.NodeTier = GetInt32( reader, "NodeTier" );
                        // Masking with 0x1FFF keeps only bits 0 to 12 of the stored flags, so bit
                        // 30 can be set below from the OS type alone. For example, a stored
                        // 0x40000003 becomes 0x3.
                        item.AgentTypeFlags = (AgentType)(GetInt32( reader, "AgentTypeFlags" ) & 0x1FFF);
                        item.MajorVersion = GetInt32( reader, "MajorVersion" );
                        item.MinorVersion = GetInt32( reader, "MinorVersion" );
                        item.LastBackupServer = GetString( reader, "LastBackupServer" );
                        item.LastBackupStatus = GetInt32( reader, "LastBackupStatus" );
                        item.LastBackupTime = GetDateTime( reader, "LastBackupTime" );

                        // OSType is read only to classify the node and is not copied into the
                        // returned item.
                        int osType = GetInt32( reader, "OSType" );
                        if (GetOsTypeCategoryFromOsType( osType ) == OsTypeCategory.Linux)
                        {
                            // Bit 30 (0x40000000) is set when the OS type falls in the Linux
                            // category; the 0x1FFF mask above guarantees it was clear before this
                            // line.
                            item.AgentTypeFlags |= (AgentType)(1 << 30);   // indicates x-platform node
                        }

                        topo_vmInfoList.Add( item );
                    }

                    // merge
                    Dictionary<string, Topo_VMInfo> dictionary = new Dictionary<string, Topo_VMInfo>();

                    // Rows that share name, physical machine, virtual center and proxy collapse
                    // into one entry keyed as "name|host|vc|proxy". The first row seen keeps all
                    // of its other fields, including tier and last backup data. Later rows only
                    // contribute their flags. For example, flags 0x1 and 0x40000002 under one key
                    // end as 0x40000003. A null field formats as an empty string in the key.
                    foreach (var item in topo_vmInfoList)
                    {
                        string key = String.Format( "{0}|{1}|{2}|{3}",
                                                     item.VMName,
                                                     item.PhysicalMachine,
                                                     item.VirtualCenter,
                                                     item.VCBProxy );

                        if (dictionary.Keys.Contains( key ))
                        {
                            // Topo_VMInfo must be a reference type for this compound assignment to
                            // compile, so this updates the stored object in place.
                            dictionary[ key ].AgentTypeFlags |= item.AgentTypeFlags;
                        }
                        else
                        {
                            dictionary[ key ] = item;
                        }
                    }

                    // adjust agent type flags
                    foreach (var item in dictionary.Values)
                    {
                        // AdjustAgentTypes runs once per merged entry, after all OR-ing, so it
                        // sees the full combined flag set rather than a single row's flags.
                        item.AgentTypeFlags = AdjustAgentTypes( item.AgentTypeFlags );
                    }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), dictionary.Values.Count );

                    // The array follows the dictionary's enumeration order, not the SQL row order,
                    // so callers should not rely on any ordering.
                    return dictionary.Values.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Returns one Topo_DeviceInfo for every row of astpdrv, with no filtering. An empty table
        /// yields an empty array.
        /// </summary>
        public Topo_DeviceInfo[] GetAllDeviceInfo(string primaryServer, BranchParameter[] branchParameter)
        {
            ASTrace.Trace( ASEvents.V000004, MethodInfo.GetCurrentMethod() );
            ASTrace.TraceVerbose( COMPONENT_NAME,
                                  "{0}: primaryServer: '{1}'",
                                  MethodInfo.GetCurrentMethod(), primaryServer );

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    // As in GetAllVMInfo, the command is created without a connection, which is
                    // assigned on the next line.
                    OdbcCommand command = new OdbcCommand();

                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    command.CommandText = String.Format(
                        "select * from astpdrv"
                    );

                    // No parameters are added, because the query contains no ? markers.
                    connection.Open();

                    TraceOdbcCommand( command );

                    List<Topo_DeviceInfo> topo_deviceInfoList = new List<Topo_DeviceInfo>();

                    using (OdbcDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        Topo_DeviceInfo item = new Topo_DeviceInfo();
                        item.DeviceId = GetInt32( reader, "id" );
                        item.DeviceType = GetInt32( reader, "devicetype" );
                        // The vendorname column feeds the VenderName property.
                        item.VenderName = GetString( reader, "vendorname" );
                        item.ProductName = GetString( reader, "productname" );
                        // FirmwareVersion comes from the productrevision column; SCSICompliance
                        // comes from compliance.
                        item.FirmwareVersion = GetString( reader, "productrevision" );
                        item.SCSICompliance = GetInt32( reader, "compliance" );
                        item.NumOfDrives = GetInt32( reader, "totaldrives" );
                        item.NumOfSlots = GetInt32( reader, "totalslots" );
                        item.SerialNo = GetString( reader, "tdserialno" );
                        // ParentSerialNo links a device to its parent; GetChildDevices matches on
                        // this column after trimming.
                        item.ParentSerialNo = GetString( reader, "parentserialno" );
                        item.DeviceFlag = GetInt32( reader, "deviceflag" );
                        item.HostName = GetString(reader, "tdhostname");

                        topo_deviceInfoList.Add( item );
                    }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), topo_deviceInfoList.Count );

                    return topo_deviceInfoList.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Returns one Topo_DeviceConnectionInfo per astpdrv_ext row. A device that has rows for
        /// several hosts therefore appears once per host, each with its own status.
        /// </summary>
        public Topo_DeviceConnectionInfo[] GetAllDeviceConnectionInfo(string primaryServer, BranchParameter[] branchParameter)
        {
            ASTrace.Trace( ASEvents.V000004, MethodInfo.GetCurrentMethod() );
            ASTrace.TraceVerbose( COMPONENT_NAME,
                                  "{0}: primaryServer: '{1}'",
                                  MethodInfo.GetCurrentMethod(), primaryServer );

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = new OdbcCommand();

                    command.Connection = connection;
                    command.CommandTimeout = commandTimeOut;
                    command.CommandText = String.Format(
                        "select * from astpdrv_ext"
                    );

                    connection.Open();

                    TraceOdbcCommand( command );

                    List<Topo_DeviceConnectionInfo> devConnList = new List<Topo_DeviceConnectionInfo>();

                    using (OdbcDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        Topo_DeviceConnectionInfo item = new Topo_DeviceConnectionInfo();
                        // deviceid here is the key that GetDevices joins against astpdrv.id.
                        item.DeviceId = GetInt32(reader, "deviceid");
                        item.HostName = GetString(reader, "tdhostname");
                        item.ConnectionStatus = GetInt32(reader, "devicestatus");

                        devConnList.Add(item);
                    }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), devConnList.Count );

                    return devConnList.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Returns top-level devices from astpdrv that have at least one astpdrv_ext row with
        /// deviceflag bit 0 clear. The result can be limited to devices seen by a single host and
        /// to one tdhostname.
        /// </summary>
        public Topo_Device[] GetDevices(string serverName, bool includeSharedDevices, BranchParameter[] branchParameter)
        {
            ASTrace.Trace( ASEvents.V000004, MethodInfo.GetCurrentMethod() );
            ASTrace.TraceVerbose( COMPONENT_NAME,
                                  "{0}: serverName: '{1}', includeSharedDevices: {2}",
                                  MethodInfo.GetCurrentMethod(), serverName, includeSharedDevices );

            // The list is created before the try, but it is returned only from inside the using
            // block.
            List<Topo_Device> topoDeviceList = new List<Topo_Device>();

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    // CreateCommand already binds the command to this connection, so no explicit
                    // Connection assignment is needed.
                    OdbcCommand command = connection.CreateCommand();

                    command.CommandTimeout = commandTimeOut;

                    // The inner subquery counts, for each deviceid, the astpdrv_ext rows whose
                    // deviceflag bit 0 is clear. Keeping servercount = 1 drops devices reported by
                    // more than one host. For example, a device with qualifying rows for hosts A
                    // and B has servercount 2 and is excluded unless includeSharedDevices is true.
                    string excludeSharedDevicesClause = "where a.servercount = 1 ";
                    if ( includeSharedDevices )
                    {
                        excludeSharedDevicesClause = "";
                    }
                    // Only devices with an empty or NULL parentserialno are returned, so child
                    // devices are left to GetChildDevices.
                    string conditionForServerName = "where (parentserialno = ''  OR parentserialno IS NULL) ";
                    string addDeviceFlagCondition = "";

                    // A null or empty serverName adds no host filter. Otherwise a ? marker
                    // compares astpdrv's own tdhostname column, not the one in astpdrv_ext, and
                    // the name is bound as a parameter rather than written into the text.
                    if (serverName != null && serverName.Length > 0)
                    {
                        addDeviceFlagCondition = string.Format(" AND d.tdhostname = ?");
                        conditionForServerName += addDeviceFlagCondition;
                    }

                    // {0} filters the aggregated counts inside the ext subquery, and {1} is the
                    // outer WHERE on d. Because this is an inner join, a device with no qualifying
                    // astpdrv_ext row is never returned, whatever includeSharedDevices says.
                    command.CommandText = string.Format(
                            @"select * from astpdrv as d
                            join (
	                            select * from 
	                            (
		                            select Count(deviceid) as servercount, deviceid
									from astpdrv_ext 
									where ((deviceflag & 0x00000001) = 0)
									GROUP BY deviceid
	                            ) as a
                                {0}
                            ) as ext
                            on ext.deviceid = d.id
                            {1}",
                            excludeSharedDevicesClause, conditionForServerName);

                    // This repeats the test from above, so a parameter is added exactly when a ?
                    // marker was written. The marker count and the parameter count therefore
                    // always match.
                    if (serverName != null && serverName.Length > 0)
                    {
                        command.Parameters.Add(new OdbcParameter( "@ServerName", serverName ));
                    }

                    connection.Open();

                    TraceOdbcCommand(command);

                    // The reader is disposed when the loop ends, before the count is traced.
                    using (OdbcDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            Topo_Device item = new Topo_Device();

                            item.serialno = GetString(reader, "tdserialno");
                            item.blockSize = GetUInt32(reader, "tdblocksize");
                            // The id is read as uint and cast to ushort. In an unchecked context
                            // only the low 16 bits are kept, so an id of 65536 would map to 0.
                            item.device = (ushort)GetUInt32(reader, "id");
                            item.deviceType = GetUInt32(reader, "devicetype");
                            // lun and scsiid are narrowed from int to short the same way; values
                            // outside -32768..32767 keep only their low 16 bits.
                            item.lun = (short)GetInt32(reader, "lun");
                            item.scsiID = (short)GetInt32(reader, "scsiid");
                            item.vendorID = GetString(reader, "vendorname");
                            item.ProductName = GetString(reader, "productname");
                            item.firmware = GetString(reader, "productrevision");
                            // vendorID takes the vendorname column, and firmware takes
                            // productrevision, matching the fields GetAllDeviceInfo fills under
                            // other names.
                            item.compliance = GetUInt32(reader, "compliance");

                            topoDeviceList.Add(item);
                        }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), topoDeviceList.Count );

                    return topoDeviceList.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Looks up astpdrv rows whose id equals deviceID and maps them exactly as GetDevices does.
        /// When nothing matches, the result is an empty array.
        /// </summary>
        public Topo_Device[] GetDevicesByID(string deviceID, BranchParameter[] branchParameter)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            ASTrace.TraceVerbose( COMPONENT_NAME,
                                  "{0}: deviceID: '{1}'",
                                  MethodInfo.GetCurrentMethod(), deviceID );

            List<Topo_Device> topoDeviceList = new List<Topo_Device>();

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = connection.CreateCommand();

                    command.CommandTimeout = commandTimeOut;
                    command.CommandText = string.Format("select * from astpdrv where id = ?");
                    // deviceID is passed as a string, so the driver or database converts it when
                    // comparing with id; a non-numeric value surfaces as a query error from
                    // ExecuteReader.
                    command.Parameters.Add(new OdbcParameter("@DeviceId", deviceID));

                    connection.Open();

                    TraceOdbcCommand(command);

                    // The row mapping duplicates GetDevices; a change to one mapping must be
                    // repeated in the other two methods to keep Topo_Device contents consistent.
                    using (OdbcDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            Topo_Device item = new Topo_Device();

                            item.serialno = GetString(reader, "tdserialno");
                            item.blockSize = GetUInt32(reader, "tdblocksize");
                            item.device = (ushort)GetUInt32(reader, "id");
                            item.deviceType = GetUInt32(reader, "devicetype");
                            item.lun = (short)GetInt32(reader, "lun");
                            item.scsiID = (short)GetInt32(reader, "scsiid");
                            item.vendorID = GetString(reader, "vendorname");
                            item.ProductName = GetString(reader, "productname");
                            item.firmware = GetString(reader, "productrevision");
                            item.compliance = GetUInt32(reader, "compliance");

                            topoDeviceList.Add(item);
                        }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), topoDeviceList.Count );

                    return topoDeviceList.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }

        /// <summary>
        /// Returns the devices whose parentserialno matches serialno, which together with the
        /// top-level filter in GetDevices lets callers walk the device tree one level at a time.
        /// </summary>
        public Topo_Device[] GetChildDevices(string serialno, BranchParameter[] branchParameter)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod() );
            ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: serialno: '{1}'",
                                  MethodInfo.GetCurrentMethod(), serialno );

            List<Topo_Device> topoDeviceList = new List<Topo_Device>();

            try
            {
                using (WindowsImpersonationContext context = Impersonate())
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    OdbcCommand command = connection.CreateCommand();

                    command.CommandTimeout = commandTimeOut;
                    
                    // Find all of the devices that have a parent device serial number matching the given serial number
                    command.CommandText = @"SELECT * FROM astpdrv WHERE LTRIM( RTRIM( parentserialno ) ) = ?";
                    // Only the stored column is trimmed, with LTRIM and RTRIM; the argument is
                    // compared as passed, so leading or trailing spaces in serialno prevent any
                    // match.
                    command.Parameters.Add(new OdbcParameter("@SerialNo", serialno));

                    connection.Open();

                    TraceOdbcCommand(command);

                    using (OdbcDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // Each child is mapped with the same narrowing casts as GetDevices, so
                            // the same 16-bit limits apply to id, lun and scsiid.
                            Topo_Device item = new Topo_Device();

                            item.serialno = GetString(reader, "tdserialno");
                            item.blockSize = GetUInt32(reader, "tdblocksize");
                            item.device = (ushort)GetUInt32(reader, "id");
                            item.deviceType = GetUInt32(reader, "devicetype");
                            item.lun = (short)GetInt32(reader, "lun");
                            item.scsiID = (short)GetInt32(reader, "scsiid");
                            item.vendorID = GetString(reader, "vendorname");
                            item.ProductName = GetString(reader, "productname");
                            item.firmware = GetString(reader, "productrevision");
                            item.compliance = GetUInt32(reader, "compliance");

                            topoDeviceList.Add(item);
                        }

                    ASTrace.TraceVerbose( COMPONENT_NAME, "{0}: returns {1} items.",
                                          MethodInfo.GetCurrentMethod(), topoDeviceList.Count );

                    // An empty array, not null, is returned when the device has no children.
                    return topoDeviceList.ToArray();
                }
            }
            finally
            {
                ASTrace.Trace( ASEvents.V000005, MethodInfo.GetCurrentMethod() );
            }
        }
    }
}
