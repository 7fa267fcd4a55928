/* Stand-in for asvctl.dll: the product's version ("x.y.z"), build number and language. */
#include "native.h"

/* The callers hand a buffer of at least 16 characters. */
static unsigned copy(const char *key, char *buf)
{
    char v[64];
    if (!setting(key, v, sizeof v)) { buf[0] = 0; return 1; }
    snprintf(buf, 16, "%s", v);
    return 0;
}

unsigned AsvGetVersion(char *buf) { return copy("Version", buf); }
unsigned AsvGetBuildNumber(char *buf) { return copy("BuildNumber", buf); }
unsigned AsvGetLanguage(void) { return (unsigned)setting_int("Language", 0); }
