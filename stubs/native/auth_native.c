/* Stand-in for Auth.Native.dll: checks product users against the "User.<name>=<password>" lines of
 * the settings, and maps host users to product users by "Equiv.<host>\<user>=<product user>". */
#include "native.h"

unsigned Validate(const wchar16 *serverName, const wchar16 *userName, const wchar16 *pwd)
{
    char user[256], pw[256], key[300], expected[256];
    from16(userName, user, sizeof user);
    from16(pwd, pw, sizeof pw);
    snprintf(key, sizeof key, "User.%s", user);
    return user[0] && setting(key, expected, sizeof expected) && !strcmp(expected, pw);
}

/* Returns the product user (allocated for the marshaller to free), or NULL when none is mapped. */
wchar16 *CheckEquiv(const wchar16 *arcHost, const wchar16 *hostName, const wchar16 *hostAddr,
                    const wchar16 *userName)
{
    char host[256], user[256], key[600], v[256];
    from16(hostName, host, sizeof host);
    from16(userName, user, sizeof user);
    snprintf(key, sizeof key, "Equiv.%s\\%s", host, user);
    if (!setting(key, v, sizeof v)) return NULL;
    wchar16 *r = malloc((strlen(v) + 1) * sizeof *r);
    to16(v, r, strlen(v) + 1);
    return r;
}
