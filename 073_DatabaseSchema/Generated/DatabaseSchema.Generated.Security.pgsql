-- Security: the tables of the DatabaseSchema records named below, as their DBColumn attributes
-- describe them (integer primary keys are generated; foreign keys refer to the Id of the named table).
CREATE TABLE "Sec_Users" (
    "Id" SERIAL PRIMARY KEY,
    "Enabled" BOOLEAN NOT NULL,
    "UserName" VARCHAR(100) NOT NULL,
    "PasswordHash" VARCHAR(100),
    "Comment" VARCHAR(200)
);
GO
CREATE TABLE "Sec_Groups" (
    "Id" SERIAL PRIMARY KEY,
    "GroupName" VARCHAR(100) NOT NULL
);
GO
CREATE TABLE "Sec_UsersInGroup" (
    "UserId" INT NOT NULL REFERENCES "Sec_Users" ("Id"),
    "GroupId" INT NOT NULL REFERENCES "Sec_Groups" ("Id")
);
GO
CREATE TABLE "Sec_RolesInGroup" (
    "GroupId" INT NOT NULL REFERENCES "Sec_Groups" ("Id"),
    "RoleName" VARCHAR(100) NOT NULL
);
GO
