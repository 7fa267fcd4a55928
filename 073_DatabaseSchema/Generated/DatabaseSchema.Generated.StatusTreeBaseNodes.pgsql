-- StatusTreeBaseNodes: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "ST_AutoFolderNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "PropagateBest" BOOLEAN NOT NULL,
    "AutoAdd" BOOLEAN NOT NULL,
    "ProbeType" VARCHAR(50) NOT NULL,
    "Device" VARCHAR(50)
);
GO
CREATE TABLE "ST_BackupNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Job" VARCHAR(250) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_BackupVeeamNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "BackupServer" VARCHAR(150) NOT NULL,
    "Job" VARCHAR(150) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonEmailNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "DataKey" VARCHAR(250) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonEmailToEPONodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Units" VARCHAR(50),
    "EmailProperties" VARCHAR(200),
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonEventServiceNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "DataKey" VARCHAR(200) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonExternalNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Units" VARCHAR(100),
    "DataKey" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "ShowGraph" BOOLEAN NOT NULL,
    "ShowText" BOOLEAN NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonHypervNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Server" VARCHAR(200),
    "VirtualMachine" VARCHAR(200),
    "Warning" REAL,
    "Critical" REAL,
    "Value2Display" VARCHAR(50) NOT NULL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonICMPPingNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "From" VARCHAR(150) NOT NULL,
    "To" VARCHAR(150) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT,
    "Display" VARCHAR(50) NOT NULL
);
GO
CREATE TABLE "ST_CommonProcessNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Process" VARCHAR(150) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "MemoryWarning" REAL,
    "MemoryCritical" REAL,
    "CPUWarning" REAL,
    "CPUCritical" REAL,
    "PropagateMemory" BOOLEAN NOT NULL,
    "PropagateCPU" BOOLEAN NOT NULL,
    "PropagateInstances" BOOLEAN NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonVirtMachineNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Counter" VARCHAR(200) NOT NULL,
    "ESXServer" VARCHAR(200) NOT NULL,
    "Units" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_CommonXenServerNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Server" VARCHAR(200) NOT NULL,
    "DataSourceName" VARCHAR(200) NOT NULL,
    "AggregateFunction" VARCHAR(200) NOT NULL,
    "Units" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_FolderNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "PropagateBest" BOOLEAN NOT NULL,
    "MergeGraph" BOOLEAN NOT NULL
);
GO
CREATE TABLE "ST_HardwareNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Display" VARCHAR(50) NOT NULL,
    "Server" VARCHAR(150) NOT NULL,
    "HardwareHost" VARCHAR(150) NOT NULL,
    "Counter" VARCHAR(200) NOT NULL,
    "Units" VARCHAR(50),
    "MessageType" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_LabelNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Name" VARCHAR(150) NOT NULL,
    "Text" TEXT NOT NULL
);
GO
CREATE TABLE "ST_LicenseOverviewNode" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Warning" REAL,
    "Critical" REAL
);
GO
CREATE TABLE "ST_MergeFolderNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "PropagateBest" BOOLEAN NOT NULL
);
GO
CREATE TABLE "ST_MetaDataNode" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "MDType" VARCHAR(150) NOT NULL
);
GO
CREATE TABLE "ST_NetworkSNMPBandWNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Interface" VARCHAR(150) NOT NULL,
    "In_warning" REAL,
    "In_critical" REAL,
    "Out_warning" REAL,
    "Out_critical" REAL,
    "ShowMax" BOOLEAN NOT NULL,
    "GraphMode" VARCHAR(50) NOT NULL,
    "Show" VARCHAR(50) NOT NULL,
    "Garantie" REAL,
    "Schaling" REAL NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Unit" VARCHAR(50),
    "QueriedFrom" VARCHAR(50) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_NetworkSNMPGenMesNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "DataLabel" VARCHAR(50) NOT NULL,
    "QueriedFrom" VARCHAR(50) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_NetworkSNMPGenNumNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Units" VARCHAR(50),
    "DataLabel" VARCHAR(50) NOT NULL,
    "QueriedFrom" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_NetworkSNMPSysINodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Units" VARCHAR(50),
    "QueriedFrom" VARCHAR(50) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_NetworkWebNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "DataKey" VARCHAR(250) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_NetworkWebServiceNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "DataKey" VARCHAR(250) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_SecurityWebCamNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "DataKey" VARCHAR(150) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsCPUNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "CPUNumber" INT,
    "Warning" REAL,
    "Critical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsDiskNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Disk" VARCHAR(50) NOT NULL,
    "GraphMode" VARCHAR(50) NOT NULL,
    "Scale" VARCHAR(50),
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsMemoryNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "TotalWarning" REAL,
    "TotalCritical" REAL,
    "PhysicalWarning" REAL,
    "PhysicalCritical" REAL,
    "PropagatePhysical" BOOLEAN NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsNTLogCountNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "DataKey" VARCHAR(150) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsNTLogNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "DataKey" VARCHAR(150),
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsPerfCNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Counter" VARCHAR(200) NOT NULL,
    "Units" VARCHAR(50),
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsSchedTaskNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "TaskName" VARCHAR(150) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsServiceNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "Service" VARCHAR(150) NOT NULL,
    "StatusUpdateDelay" INT
);
GO
CREATE TABLE "ST_WindowsSessionNodes" (
    "Id" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "Caption" VARCHAR(150) NOT NULL,
    "Device" VARCHAR(50) NOT NULL,
    "What" VARCHAR(50) NOT NULL,
    "SessionType" VARCHAR(50) NOT NULL,
    "Warning" REAL,
    "Critical" REAL,
    "LowerWarning" REAL,
    "LowerCritical" REAL,
    "StatusUpdateDelay" INT
);
GO
