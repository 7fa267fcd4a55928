/* Stand-in for ASDB.Native.dll: the SQL account and security mode of the product's database. */
#include "native.h"

typedef struct { char domain[64], user[64], pw[64]; } CSI_ACCOUNT;

/* Returns 0 with the account filled in, 1 when no SQL account is set. */
int ASDB_GetUserAndPassword(CSI_ACCOUNT *acc)
{
    memset(acc, 0, sizeof *acc);
    setting("SQLDomain", acc->domain, 64);
    setting("SQLPassword", acc->pw, 64);
    return setting("SQLUser", acc->user, 64) && acc->user[0] ? 0 : 1;
}

/* The marshaller frees the returned string. */
char *ASDB_GetSQLSecurityMode(void)
{
    char v[64];
    return strdup(setting("SQLSecurityMode", v, sizeof v) ? v : "");
}
