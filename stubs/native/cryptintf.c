/* Stand-in for cryptintf.dll: CI_EncryptString / CI_DecryptString round-trip text. The cipher text
 * is "CI1", the algorithm and the length, then the bytes XORed with a keyed xorshift stream, all
 * Base64-encoded. It keeps the calling code working; it is not the product's cipher. */
#include "native.h"

enum { SUCCESS = 0, FAIL = -1, INV_ARGUMENT = -2, NOT_SUPPORTED = -3, INVALID_BUFFERSIZE = -6,
       INVALID_SIGNATURE = -7, NOT_INITIALIZED = -12 };
enum { BASE64 = 4 };
typedef struct { char Error[129]; } ErrorInformation;

static int initialized;
static const char b64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

static int fail(ErrorInformation *err, int code, const char *msg)
{
    if (err) snprintf(err->Error, sizeof err->Error, "%s", msg);
    return code;
}

static void crypt_bytes(uint8_t *p, uint32_t n)
{
    uint32_t x = 0x4F624C78u; /* fixed key */
    for (uint32_t i = 0; i < n; i++) {
        x ^= x << 13; x ^= x >> 17; x ^= x << 5;
        p[i] ^= (uint8_t)(x >> 11);
    }
}

int CI_InitLibrary(ErrorInformation *err)
{
    initialized = 1;
    return SUCCESS;
}

int CI_EncryptString(int algo, int encodeBase, const uint8_t *input, uint32_t inputLen, uint8_t *output,
                     uint32_t *outputLen, ErrorInformation *err)
{
    if (!initialized) return fail(err, NOT_INITIALIZED, "library not initialized");
    if (encodeBase != BASE64) return fail(err, NOT_SUPPORTED, "only Base64 encoding is supported");
    uint32_t rawLen = 8 + inputLen, need = (rawLen + 2) / 3 * 4;
    if (!output || *outputLen < need) { *outputLen = need; return fail(err, INVALID_BUFFERSIZE, "output buffer too small"); }
    uint8_t *raw = malloc(rawLen);
    memcpy(raw, "CI1", 3);
    raw[3] = (uint8_t)algo;
    for (int i = 0; i < 4; i++) raw[4 + i] = (uint8_t)(inputLen >> (8 * i));
    memcpy(raw + 8, input, inputLen);
    crypt_bytes(raw + 8, inputLen);
    uint32_t o = 0;
    for (uint32_t i = 0; i < rawLen; i += 3) {
        uint32_t v = raw[i] << 16 | (i + 1 < rawLen ? raw[i + 1] << 8 : 0) | (i + 2 < rawLen ? raw[i + 2] : 0);
        output[o++] = b64[v >> 18];
        output[o++] = b64[(v >> 12) & 63];
        output[o++] = i + 1 < rawLen ? b64[(v >> 6) & 63] : '=';
        output[o++] = i + 2 < rawLen ? b64[v & 63] : '=';
    }
    free(raw);
    *outputLen = o;
    return SUCCESS;
}

int CI_DecryptString(const uint8_t *input, uint32_t inputLen, uint8_t *output, uint32_t *outputLen,
                     ErrorInformation *err)
{
    if (!initialized) return fail(err, NOT_INITIALIZED, "library not initialized");
    if (!input || inputLen % 4) return fail(err, INV_ARGUMENT, "cipher text is not Base64");
    uint8_t *raw = malloc(inputLen / 4 * 3 + 1);
    uint32_t n = 0, bits = 0, acc = 0;
    for (uint32_t i = 0; i < inputLen && input[i] != '='; i++) {
        const char *c = input[i] ? strchr(b64, input[i]) : NULL;
        if (!c) { free(raw); return fail(err, INV_ARGUMENT, "cipher text is not Base64"); }
        acc = acc << 6 | (uint32_t)(c - b64);
        if ((bits += 6) >= 8) { bits -= 8; raw[n++] = (uint8_t)(acc >> bits); }
    }
    uint32_t len = n >= 8 ? raw[4] | raw[5] << 8 | raw[6] << 16 | (uint32_t)raw[7] << 24 : 0;
    if (n < 8 || memcmp(raw, "CI1", 3) || len != n - 8) { free(raw); return fail(err, INVALID_SIGNATURE, "not a cipher text of this library"); }
    if (*outputLen < len) { free(raw); *outputLen = len; return fail(err, INVALID_BUFFERSIZE, "output buffer too small"); }
    crypt_bytes(raw + 8, len);
    memcpy(output, raw + 8, len);
    *outputLen = len;
    free(raw);
    return SUCCESS;
}
