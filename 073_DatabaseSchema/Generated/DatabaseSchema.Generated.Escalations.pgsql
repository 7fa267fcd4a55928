-- Escalations: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "Esc_Rule" (
    "Id" SERIAL PRIMARY KEY,
    "Enabled" BOOLEAN NOT NULL,
    "UserId" INT REFERENCES "Sec_Users" ("Id"),
    "ServiceWindowId" INT REFERENCES "SW_ServiceWindow" ("Id"),
    "Description" VARCHAR(150) NOT NULL,
    "AlarmDelay" INT NOT NULL,
    "ResetDelay" INT NOT NULL,
    "Culture" VARCHAR(10),
    "Status" VARCHAR(30) NOT NULL,
    "Category" VARCHAR(150),
    "RegEx" VARCHAR(250),
    "UseRegEx" BOOLEAN NOT NULL,
    "ActionAsXml" TEXT NOT NULL
);
GO
