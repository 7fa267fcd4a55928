/* Stand-in for srmserver.dll: how long files must stay unchanged to be reported, from
 * "UnchangedFilesSeconds" and "UnchangedFilesDate=YYYY-MM-DD". */
#include "native.h"

unsigned GetUnchangeFilesTimeCfg(int64_t *secondsCount, int *year, int *month, int *day)
{
    char v[64];
    *secondsCount = setting_int("UnchangedFilesSeconds", 0);
    if (!setting("UnchangedFilesDate", v, sizeof v) || sscanf(v, "%d-%d-%d", year, month, day) != 3) return 1;
    return 0;
}
