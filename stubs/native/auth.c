/* Stand-in for auth.dll: the id of the product user logged in to the primary server. The server
 * name is not looked at (callers pass it as UTF-16 or as 8-bit text). */
#include "native.h"

unsigned AuthGetLoginUserIDByServerW(const void *primaryServer)
{
    return (unsigned)setting_int("LoginUserID", 0);
}
