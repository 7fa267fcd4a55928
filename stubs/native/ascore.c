/* Stand-in for ASCORE.dll. Licence functions always answer unlicensed: no seat, no licensed
 * component, no installed licensed option. Domain and primary server come from the settings. */
#include "native.h"

enum { ASE_SUCCESS = 0, ASE_ERROR = 4 };
enum { ASLIC_NO_PRODSUBTYPE = 2 };
enum { LIC_NO_LICENSE = 7302 };

int ASCPca_is_installed(const char *computerName, unsigned prodId, int *isInstalled)
{
    *isInstalled = 0;
    return ASE_SUCCESS;
}

int ASCPca_license_check_for_server(const char *primaryServer, const char *machineName, unsigned productId,
                                    int *machineIndex, int *isRegistered)
{
    *machineIndex = 0;
    *isRegistered = 0;
    return ASE_SUCCESS;
}

int ASCPca_license_check2(const char *computer, unsigned productId, int wgCount, int processError, int *pcaLicError)
{
    *pcaLicError = LIC_NO_LICENSE;
    return ASLIC_NO_PRODSUBTYPE;
}

int ASCPca_license_check3(const char *computer, unsigned productId, char *machineName, int *wgCount)
{
    *wgCount = 0;
    return ASLIC_NO_PRODSUBTYPE;
}

int ASCPca_license_check4(const char *computer, unsigned productId, char *machineName)
{
    return ASLIC_NO_PRODSUBTYPE;
}

int ASCPca_license_remove3(const char *computer, unsigned productId, const char *machineName, int *machineCount)
{
    *machineCount = 0;
    return ASLIC_NO_PRODSUBTYPE;
}

int ASCPca_GetInstalledComponent(const char *computer, int *compCount, void *compList)
{
    *compCount = 0;
    return ASE_SUCCESS;
}

int ASCPca_GetMachineForComponentIDExW(const wchar16 *computer, unsigned productId, void *machineList, int *machineCount)
{
    *machineCount = 0;
    return ASE_SUCCESS;
}

int ASGetDomainConfig(const char *remoteServer, char *domain, unsigned domainLength, char *primaryServer, unsigned bufLength)
{
    char v[256];
    if (domain && domainLength) snprintf(domain, domainLength, "%s", setting("Domain", v, sizeof v) ? v : "");
    if (!setting("PrimaryServer", v, sizeof v) || !v[0]) return ASE_ERROR;
    if (primaryServer && bufLength) snprintf(primaryServer, bufLength, "%s", v);
    return ASE_SUCCESS;
}

/* Result is 1 when the settings' server type is primary (1). */
int ASIsDomainPrimary(const char *remoteServer, const char *machine, unsigned *result)
{
    *result = setting_int("ServerType", 0) == 1;
    return ASE_SUCCESS;
}
