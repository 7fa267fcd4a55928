-- ServiceWindows: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "SW_ServiceWindow" (
    "Id" SERIAL PRIMARY KEY,
    "Name" VARCHAR(150) NOT NULL,
    "Description" VARCHAR(1000)
);
GO
CREATE TABLE "SW_WeeklyShift" (
    "Id" SERIAL PRIMARY KEY,
    "ServiceWindowId" INT NOT NULL REFERENCES "SW_ServiceWindow" ("Id"),
    "Day" INT NOT NULL,
    "START" INT NOT NULL,
    "End" INT NOT NULL
);
GO
