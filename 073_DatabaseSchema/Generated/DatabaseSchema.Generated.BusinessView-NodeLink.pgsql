-- BusinessView-NodeLink: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "BV_BusinessViewNodeLink" (
    "Id" SERIAL PRIMARY KEY,
    "BusinessViewId" INT NOT NULL REFERENCES "BV_BusinessView" ("Id"),
    "NodeId" INT NOT NULL REFERENCES "ST_Nodes" ("Id"),
    "NodeSubPath" VARCHAR(200),
    "X" INT NOT NULL,
    "Y" INT NOT NULL,
    "FillColorRGB" INT NOT NULL,
    "UseBorder" BOOLEAN NOT NULL,
    "BorderColorRGB" INT NOT NULL,
    "ToleranceRGB" INT NOT NULL,
    "DontColorNormal" BOOLEAN NOT NULL,
    "Opacity" INT NOT NULL,
    "DataKey" VARCHAR(200),
    "IsVirtual" BOOLEAN NOT NULL,
    "DisplayAs" VARCHAR(20) NOT NULL,
    "NFontName" VARCHAR(50) NOT NULL,
    "NFontSize" INT NOT NULL,
    "NFontStyle" INT NOT NULL,
    "Round" INT
);
GO
