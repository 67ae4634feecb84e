/*
 * Stand-in for E_FUEWJ01.dll, the printer firmware update engine called by 004 EDFirmwareUpdate
 * (FirmwareUpdateEngine/FwUpdateEngineHeader.cs). It acts on the printers of the device file
 * (devfile.h): finds the target by ip (type 1), mac (type 2) or USB port "USB<usb>" (type 3),
 * compares the printer's "firmware" with the "version" of the firmware file, checks the "password",
 * answers the certificate check from "certificate" (trusted / untrusted), reports progress through
 * the caller's callback and, on success, writes the file's version into the printer's firmware line.
 * Firmware file (the decoded RCX): plain "key = value" lines, "model" and "version".
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include "devfile.h"

typedef void (*PFN_ON_CALLBACK)(int iFunc, int iSubInfo);

enum { OK = 0, E_INIT = -1, E_UNINIT = -2, E_BUFFER = -4, E_ARG = -5, E_NOTFOUND = -6, E_UNSUPPORTED = -7,
	E_COMM = -9, E_UNLOCKNOTSTART = -10, E_PASSWORD = -12, E_BUSY = -14, E_NOUPDATE = -15,
	E_DEVICENOTSUPPORT = -19, E_CERT = -20 };

static int initialized;
static int unlocked;
static uint64_t option;
static char v3user[DEV_LEN];

int FUE_Initialize(void)
{
	dev_printer p;
	if (dev_find("ip", "", &p) < 0) return E_INIT;
	initialized = 1;
	unlocked = 0;
	option = 0;
	v3user[0] = 0;
	return OK;
}

void FUE_Terminate(void)
{
	initialized = 0;
}

int FUE_SetOption(uint64_t ulOption)
{
	if (!initialized) return E_UNINIT;
	option = ulOption;
	return OK;
}

int FUE_SetSNMPv3Params(const char *user, int auth, int priv, const char *authPw, const char *privPw, const char *ctx)
{
	if (!initialized) return E_UNINIT;
	if (!user || !*user) return E_ARG;
	snprintf(v3user, sizeof v3user, "%s", user);
	return OK;
}

/* the printer named by target for the given target type */
static int find_target(int type, const char *target, dev_printer *p)
{
	int r;
	if (!initialized) return E_UNINIT;
	if (!target) return E_ARG;
	if (type == 3) {
		if (strncasecmp(target, "USB", 3) != 0) return E_NOTFOUND;
		r = dev_find("usb", target + 3, p);
	} else {
		r = dev_find(type == 2 ? "mac" : "ip", target, p);
	}
	if (r < 0) return E_COMM;
	if (r > 0) return E_NOTFOUND;
	if (!dev_flag(p, "ready")) return E_BUSY;
	return OK;
}

/* UTF-16LE path (as 004 passes it) to UTF-8 */
static void path_from_utf16(const uint8_t *src, char *dst, size_t size)
{
	size_t n = 0;
	for (;;) {
		uint32_t c = src[0] | (src[1] << 8);
		src += 2;
		if (c == 0) break;
		if (c >= 0xD800 && c < 0xDC00) { c = 0x10000 + ((c - 0xD800) << 10) + ((src[0] | (src[1] << 8)) - 0xDC00); src += 2; }
		if (n + 5 >= size) break;
		if (c < 0x80) dst[n++] = (char)c;
		else if (c < 0x800) { dst[n++] = 0xC0 | (c >> 6); dst[n++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { dst[n++] = 0xE0 | (c >> 12); dst[n++] = 0x80 | ((c >> 6) & 0x3F); dst[n++] = 0x80 | (c & 0x3F); }
		else { dst[n++] = 0xF0 | (c >> 18); dst[n++] = 0x80 | ((c >> 12) & 0x3F); dst[n++] = 0x80 | ((c >> 6) & 0x3F); dst[n++] = 0x80 | (c & 0x3F); }
	}
	dst[n] = 0;
}

/* reads the firmware file and compares it with the printer */
static int compare(const dev_printer *p, const uint8_t *rcx, dev_printer *fw, char *path, int *cmp)
{
	if (!rcx) return E_ARG;
	path_from_utf16(rcx, path, 4096);
	if (dev_read_plain(path, fw) != 0) return E_ARG;
	if (*dev_get(fw, "model") && strcasecmp(dev_get(fw, "model"), dev_get(p, "model")) != 0) return E_UNSUPPORTED;
	*cmp = dev_compare_version(dev_get(p, "firmware"), dev_get(fw, "version"));
	return OK;
}

int FUE_CompareTargetVersion(int type, const char *target, const char *netAddr, const uint8_t *rcx, int *cmpResult,
	char *version, int size, int *length)
{
	dev_printer p, fw;
	char path[4096];
	int r = find_target(type, target, &p);
	if (r != OK) return r;
	r = compare(&p, rcx, &fw, path, cmpResult);
	if (r != OK) return r;
	*length = (int)strlen(dev_get(&p, "firmware"));
	if (version && size > *length) strcpy(version, dev_get(&p, "firmware"));
	return OK;
}

int FUE_GetPort(int type, const char *target, const char *netAddr, const uint8_t *rcx, char *port, int size, int *length)
{
	dev_printer p;
	char name[DEV_LEN + 4];
	int r = dev_find("serial", target ? target : "", &p);
	if (!initialized) return E_UNINIT;
	if (r != 0) return r < 0 ? E_COMM : E_NOTFOUND;
	if (!*dev_get(&p, "usb")) return E_NOTFOUND;
	snprintf(name, sizeof name, "USB%s", dev_get(&p, "usb"));
	*length = (int)strlen(name);
	if (!port || size <= *length) return E_BUFFER;
	strcpy(port, name);
	return OK;
}

int FUE_CheckPassword(int type, const char *target, const char *netAddr, uint8_t *isSet)
{
	dev_printer p;
	int r = find_target(type, target, &p);
	if (r != OK) return r;
	*isSet = *dev_get(&p, "password") ? 1 : 0;
	return OK;
}

int FUE_ComparePassword(int type, const char *target, const char *netAddr, const char *password, uint8_t *match)
{
	dev_printer p;
	int r = find_target(type, target, &p);
	if (r != OK) return r;
	*match = strcmp(dev_get(&p, "password"), password ? password : "") == 0 ? 1 : 0;
	return OK;
}

/* an empty password on a printer that has one is refused with -19 (the caller then asks for the certificate) */
int FUE_UnlockStart(int type, const char *target, const char *netAddr, const char *password)
{
	dev_printer p;
	const char *set;
	int r = find_target(type, target, &p);
	if (r != OK) return r;
	set = dev_get(&p, "password");
	if (*set && (!password || !*password)) return E_DEVICENOTSUPPORT;
	if (*set && strcmp(set, password) != 0) return E_PASSWORD;
	unlocked = 1;
	return OK;
}

int FUE_UnlockEnd(void)
{
	if (!initialized) return E_UNINIT;
	if (!unlocked) return E_UNLOCKNOTSTART;
	unlocked = 0;
	return OK;
}

int FUE_CheckCertification(int type, const char *target, const char *netAddr, uint8_t *cert)
{
	dev_printer p;
	const char *c;
	int r = find_target(type, target, &p);
	if (r != OK) return r;
	c = dev_get(&p, "certificate");
	if (!strcasecmp(c, "trusted")) *cert = 1;
	else if (!strcasecmp(c, "untrusted")) *cert = 0;
	else return E_CERT;
	return OK;
}

/* update options: 0 wait for reboot, 1 send only (version stays), 2 downgrade allowed */
static int update(int type, const char *target, const uint8_t *rcx, PFN_ON_CALLBACK cb, int updateOption, const char *adminPw)
{
	dev_printer p, fw;
	char path[4096];
	struct stat st;
	int cmp, r = find_target(type, target, &p), timeout;
	if (r != OK) return r;
	if (adminPw && *dev_get(&p, "password") && strcmp(dev_get(&p, "password"), adminPw) != 0) return E_PASSWORD;
	r = compare(&p, rcx, &fw, path, &cmp);
	if (r != OK) return r;
	if (cmp != 1 && !(updateOption == 2 && cmp == -1)) return cmp == -4 ? -18 : E_NOUPDATE;
	timeout = 60000 + (stat(path, &st) == 0 ? (int)(st.st_size / 65536) * 1000 : 0);   /* ms, as FUE_SetTimeout */
	if (cb) cb(0, timeout);
	if (cb) cb(12, timeout);
	for (int step = 1; cb && step <= 4; step++) cb(2, step * 25);
	if (cb) cb(13, 0);
	if (updateOption != 1) {
		if (cb) cb(14, timeout);
		if (dev_set_firmware(p.index, dev_get(&fw, "version")) != 0) return -17;
		if (cb) cb(15, 0);
	}
	if (cb) cb(1, 0);
	return OK;
}

int FUE_FirmwareUpdate(int type, const char *target, const char *netAddr, const uint8_t *rcx, PFN_ON_CALLBACK cb, int updateOption)
{
	return update(type, target, rcx, cb, updateOption, NULL);
}

int FUE_FirmwareUpdateHttps(int type, const char *target, const char *netAddr, const uint8_t *rcx, PFN_ON_CALLBACK cb,
	int updateOption, const char *adminPw)
{
	return update(type, target, rcx, cb, updateOption, adminPw ? adminPw : "");
}
