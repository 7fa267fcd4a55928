/* Stand-in for cheyprod.dll: product names and agent types by product id ("Product.<id>=<name>",
 * "AgentType.<id>=<n>"), and the help viewer, which this machine does not have. */
#include "native.h"

/* The caller's buffer holds 256 characters. Returns 0 when the product is known. */
uint16_t CPGetProductNameW(unsigned prodID, wchar16 *name)
{
    char key[32], v[256];
    snprintf(key, sizeof key, "Product.%u", prodID);
    if (!setting(key, v, sizeof v)) { name[0] = 0; return 1; }
    to16(v, name, 256);
    return 0;
}

int CPGetAgentType(unsigned prodID, int *agentType)
{
    char key[32];
    snprintf(key, sizeof key, "AgentType.%u", prodID);
    *agentType = (int)setting_int(key, -1);
    return *agentType < 0;
}

/* No help viewer: the topic cannot be shown. */
int WebHelpXW(void *hParent, const wchar16 *helpFile, unsigned cmd, const wchar16 *topic)
{
    return 1;
}
