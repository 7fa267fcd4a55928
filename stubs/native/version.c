/* Stand-in for version.dll's GetFileVersionInfoSize/GetFileVersionInfo/VerQueryValue, which Mono
 * lacks. A file of the product has the product's version (Version "x.y.z" and BuildNumber of
 * ObmeLixNative.ini) in its fixed file info; like winloader, a Windows path whose file is not
 * there stands for the replacement lib<name>.so beside this library. Other files have none. */
#include "native.h"
#include <unistd.h>

typedef struct {
    uint32_t signature, strucVersion, fileVersionMS, fileVersionLS, productVersionMS, productVersionLS;
    uint32_t fileFlagsMask, fileFlags, fileOS, fileType, fileSubtype, fileDateMS, fileDateLS;
} VS_FIXEDFILEINFO;

static int exists(const wchar16 *file)
{
    char name[4096], p[4096], alt[4096];
    from16(file, name, sizeof name);
    unix_path(name, p, sizeof p);
    return access(p, F_OK) == 0 || (replacement(p, alt, sizeof alt) && access(alt, F_OK) == 0);
}

unsigned GetFileVersionInfoSize(const wchar16 *file, unsigned *handle)
{
    if (handle) *handle = 0;
    return exists(file) ? sizeof(VS_FIXEDFILEINFO) : 0;
}

int GetFileVersionInfo(const wchar16 *file, unsigned handle, unsigned len, void *data)
{
    char v[64];
    unsigned major = 0, minor = 0, sp = 0;
    if (len < sizeof(VS_FIXEDFILEINFO) || !exists(file)) return 0;
    if (setting("Version", v, sizeof v)) sscanf(v, "%u.%u.%u", &major, &minor, &sp);
    unsigned build = (unsigned)setting_int("BuildNumber", 0);
    VS_FIXEDFILEINFO *fi = data;
    memset(fi, 0, sizeof *fi);
    fi->signature = 0xFEEF04BD;
    fi->strucVersion = 0x00010000;
    fi->fileVersionMS = fi->productVersionMS = (major << 16) | (minor & 0xFFFF);
    fi->fileVersionLS = fi->productVersionLS = (sp << 16) | (build & 0xFFFF);
    fi->fileOS = 0x40004; /* VOS_NT_WINDOWS32 */
    fi->fileType = 2;     /* VFT_DLL */
    return 1;
}

/* Only the root block ("\") is kept: it is the fixed file info itself. */
int VerQueryValue(void *block, const wchar16 *subBlock, void **buffer, unsigned *len)
{
    char s[16];
    from16(subBlock, s, sizeof s);
    if (!block || strspn(s, "\\") != strlen(s) || !((VS_FIXEDFILEINFO *)block)->signature) return 0;
    *buffer = block;
    *len = sizeof(VS_FIXEDFILEINFO);
    return 1;
}
