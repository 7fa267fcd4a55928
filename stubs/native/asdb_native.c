/* Stand-in for ASDB.Native.dll: the SQL account and security mode of the product's database. */
#include "native.h"

/* Returns 0 with the account filled in, 1 when no SQL account is set. */
int ASDB_GetUserAndPassword(CSI_ACCOUNT *acc)
{
    return sql_account(acc) ? 0 : 1;
}

/* The marshaller frees the returned string. */
char *ASDB_GetSQLSecurityMode(void)
{
    char v[64];
    return strdup(setting("SQLSecurityMode", v, sizeof v) ? v : "");
}
