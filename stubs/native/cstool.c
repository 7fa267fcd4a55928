/* Stand-in for cstool.dll: the product's settings (registry base, server type, SQL account). */
#include "native.h"

typedef struct { wchar16 domain[64], user[64], pw[64]; } CSI_ACCOUNTW;

int CstGetRegBaseStringW(wchar16 *buf, int cch)
{
    char v[1024];
    if (!buf || !setting("RegBase", v, sizeof v) || (int)strlen(v) >= cch) return 0;
    to16(v, buf, cch);
    return 1;
}

/* The section and subsection, when given, prefix the key: "Section\Sub\Key". */
unsigned CstGetSettingIntW(const wchar16 *server, const wchar16 *section, const wchar16 *sub,
                           const wchar16 *key, unsigned def)
{
    char k[512] = "", part[160];
    const wchar16 *parts[] = { section, sub, key };
    for (int i = 0; i < 3; i++) {
        if (!parts[i]) continue;
        from16(parts[i], part, sizeof part);
        if (k[0]) strcat(k, "\\");
        strcat(k, part);
    }
    return (unsigned)setting_int(k, def);
}

/* Returns 1 with the account filled in, 0 when no SQL account is set. */
int CstGetUserAccount(const char *server, CSI_ACCOUNT *acc)
{
    return sql_account(acc);
}

/* Returns 0 with the account filled in, 1 when no SQL account is set. */
int CstGetSQLAccountW(const char *server, CSI_ACCOUNTW *acc)
{
    CSI_ACCOUNT a;
    memset(acc, 0, sizeof *acc);
    if (!sql_account(&a)) return 1;
    to16(a.domain, acc->domain, 64);
    to16(a.user, acc->user, 64);
    to16(a.pw, acc->pw, 64);
    return 0;
}

unsigned Cst_getHAPlatform(void)
{
    return (unsigned)setting_int("HAPlatform", 0);
}
