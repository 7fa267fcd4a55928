/* Stand-in support for the product's native DLLs (cstool, Asdbapi, ASDB.Native, Auth.Native, auth,
 * ASCORE, acore, srmserver, cryptintf, asvctl, cheyprod, ASM_TOOL), which are not in the code base.
 * Each replacement answers from ObmeLixNative.ini, a plain "Key=Value" file that sits beside the
 * libraries (the program's folder); it is read again at every call. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define SETTINGS_FILE "ObmeLixNative.ini"

typedef uint16_t wchar16; /* CharSet.Unicode strings arrive as UTF-16 */

/* Copies the value of key into out (at most n bytes with the NUL); returns 1 when the key is set. */
static inline int setting(const char *key, char *out, size_t n)
{
    Dl_info info;
    char path[4096], line[1024];
    int found = 0;
    if (!dladdr((void *)setting, &info) || !info.dli_fname) return 0;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (slash ? (size_t)(slash + 1 - path) : 0), "%s", SETTINGS_FILE);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (line[0] == '#' || !eq) continue;
        char *k = line, *v = eq + 1, *e = eq;
        while (*k == ' ' || *k == '\t') k++;
        while (e > k && (e[-1] == ' ' || e[-1] == '\t')) e--;
        *e = 0;
        if (strcasecmp(k, key)) continue;
        while (*v == ' ' || *v == '\t') v++;
        v[strcspn(v, "\r\n")] = 0;
        snprintf(out, n, "%s", v);
        found = 1;
    }
    fclose(f);
    return found;
}

static inline long setting_int(const char *key, long def)
{
    char v[64];
    return setting(key, v, sizeof v) && v[0] ? strtol(v, NULL, 0) : def;
}

/* UTF-16 <-> 8-bit text; the names and values handled here are plain ASCII. */
static inline void from16(const wchar16 *s, char *out, size_t n)
{
    size_t i = 0;
    for (; s && s[i] && i + 1 < n; i++) out[i] = s[i] < 0x80 ? (char)s[i] : '?';
    out[i] = 0;
}

static inline void to16(const char *s, wchar16 *out, size_t n)
{
    size_t i = 0;
    for (; s[i] && i + 1 < n; i++) out[i] = (unsigned char)s[i];
    out[i] = 0;
}
