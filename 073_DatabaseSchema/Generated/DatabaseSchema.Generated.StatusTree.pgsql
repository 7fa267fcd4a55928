-- StatusTree: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "ST_Trees" (
    "Id" SERIAL PRIMARY KEY,
    "TreeName" VARCHAR(100) NOT NULL,
    "NoGroupsMeansAll" BOOLEAN NOT NULL
);
GO
CREATE TABLE "ST_TreesGroupAccess" (
    "TreeId" INT NOT NULL REFERENCES "ST_Trees" ("Id"),
    "GroupId" INT NOT NULL REFERENCES "Sec_Groups" ("Id")
);
GO
CREATE TABLE "ST_Nodes" (
    "Id" SERIAL PRIMARY KEY,
    "TreeId" INT NOT NULL REFERENCES "ST_Trees" ("Id"),
    "ParentId" INT REFERENCES "ST_Nodes" ("Id"),
    "ServiceWindowId" INT REFERENCES "SW_ServiceWindow" ("Id"),
    "BusinessViewId" INT REFERENCES "BV_BusinessView" ("Id"),
    "PropagateBusinessView" BOOLEAN NOT NULL,
    "Propagate" BOOLEAN NOT NULL,
    "Created" TIMESTAMP NOT NULL
);
GO
CREATE TABLE "ST_Note" (
    "Id" SERIAL PRIMARY KEY,
    "NodeId" INT REFERENCES "ST_Nodes" ("Id"),
    "NoteDataKey" VARCHAR(250),
    "When" TIMESTAMP NOT NULL,
    "UserName" VARCHAR(50) NOT NULL,
    "Note" TEXT NOT NULL
);
GO
CREATE TABLE "ST_DisabledGroup" (
    "Id" SERIAL PRIMARY KEY,
    "Summary" VARCHAR(150) NOT NULL,
    "Description" VARCHAR(1000),
    "From" TIMESTAMP NOT NULL,
    "Till" TIMESTAMP
);
GO
CREATE TABLE "ST_DisabledNode" (
    "DisabledGroupId" INT NOT NULL REFERENCES "ST_DisabledGroup" ("Id"),
    "NodeId" INT NOT NULL REFERENCES "ST_Nodes" ("Id")
);
GO
CREATE TABLE "LinkedNodes" (
    "Id" SERIAL PRIMARY KEY,
    "LinkedNode" INT NOT NULL
);
GO
CREATE TABLE "MS_KnownDataKeys" (
    "Id" SERIAL PRIMARY KEY,
    "DataKeyHash" INT NOT NULL,
    "DataKey" VARCHAR(4096) NOT NULL,
    "Alive" BOOLEAN NOT NULL,
    "Added" TIMESTAMP NOT NULL
);
GO
