/* Stand-in for ASM_TOOL.dll: help for a log message; this machine has no help viewer. */
#include "native.h"

uint16_t asShowLogHelp(const wchar16 *msgText)
{
    return 1;
}
