-- General: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "General" (
    "Id" SERIAL PRIMARY KEY,
    "MeasurementRunTime" TIMESTAMP,
    "Enabled" BOOLEAN NOT NULL
);
GO
CREATE TABLE "GaugeTypes" (
    "Id" SERIAL PRIMARY KEY,
    "GaugeProperties" TEXT NOT NULL,
    "Name" VARCHAR(150) NOT NULL
);
GO
