-- BusinessView: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "BV_BusinessView" (
    "Id" SERIAL PRIMARY KEY,
    "Caption" VARCHAR(150) NOT NULL,
    "Image" BYTEA NOT NULL
);
GO
