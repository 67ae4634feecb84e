/*
 * Stand-in for EDAComBase.dll, the maker's native helper used by 001, 003, 004 and 006:
 * - EncryptData / DecryptData / FreeCyptoBuffer: one reversible cipher keyed by the caller's key
 *   (RC4 keystream over the UTF-8 text, written as upper-case hex), UTF-16 strings in and out.
 * - GetJsonData / PostJsonData / PutJsonData / DeleteJsonData / FreeRcvBuffer: HTTP(S) JSON requests
 *   with libcurl for 006 Util/EDAJsonHandler.cs; POST/PUT/DELETE always carry a JSON body ("{}"
 *   when the caller has none), any server certificate is accepted, RecvTimeout is in milliseconds.
 * Return codes as EDAJsonHandler.EDAComBaseReturnCode: 0 ok, -1 error, -2 timeout, -3 not found (404),
 * -4 not connected.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <curl/curl.h>

enum { ST_SUCCESS = 0, ST_ERROR = -1, ST_TIMEOUT = -2, ST_NOT_FOUND = -3, ST_NOT_CONNECTED = -4 };

/* ---- UTF-16 <-> UTF-8 ---- */

static char *utf16_to_utf8(const uint16_t *s)
{
	size_t n = 0, len = 0;
	char *out;
	while (s[len]) len++;
	if (!(out = malloc(len * 3 + 1))) return NULL;
	for (size_t i = 0; i < len; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < len) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) out[n++] = (char)c;
		else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
		else { out[n++] = 0xF0 | (c >> 18); out[n++] = 0x80 | ((c >> 12) & 0x3F); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
	}
	out[n] = 0;
	return out;
}

static uint16_t *utf8_to_utf16(const unsigned char *s, size_t len)
{
	size_t n = 0, i = 0;
	uint16_t *out = malloc((len + 1) * sizeof(uint16_t));
	if (!out) return NULL;
	while (i < len) {
		uint32_t c = s[i];
		int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (extra) c &= 0x3F >> extra;
		if (extra && i + extra >= len) { free(out); return NULL; }
		for (int k = 1; k <= extra; k++) {
			if ((s[i + k] & 0xC0) != 0x80) { free(out); return NULL; }
			c = (c << 6) | (s[i + k] & 0x3F);
		}
		i += extra + 1;
		if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
		else out[n++] = (uint16_t)c;
	}
	out[n] = 0;
	return out;
}

/* ---- cipher ---- */

static void rc4(const unsigned char *key, int keyLen, unsigned char *data, size_t len)
{
	unsigned char S[256], t;
	int i, j = 0;
	for (i = 0; i < 256; i++) S[i] = (unsigned char)i;
	for (i = 0; i < 256; i++) { j = (j + S[i] + key[i % keyLen]) & 255; t = S[i]; S[i] = S[j]; S[j] = t; }
	i = j = 0;
	for (size_t k = 0; k < len; k++) {
		i = (i + 1) & 255; j = (j + S[i]) & 255;
		t = S[i]; S[i] = S[j]; S[j] = t;
		data[k] ^= S[(S[i] + S[j]) & 255];
	}
}

int EncryptData(const unsigned char *key, int keyLen, const uint16_t *src, uint16_t **dst)
{
	static const char hex[] = "0123456789ABCDEF";
	char *text;
	size_t len;
	*dst = NULL;
	if (!key || keyLen <= 0 || !src || !(text = utf16_to_utf8(src))) return ST_ERROR;
	len = strlen(text);
	rc4(key, keyLen, (unsigned char *)text, len);
	if (!(*dst = malloc((len * 2 + 1) * sizeof(uint16_t)))) { free(text); return ST_ERROR; }
	for (size_t i = 0; i < len; i++) {
		(*dst)[i * 2] = hex[(unsigned char)text[i] >> 4];
		(*dst)[i * 2 + 1] = hex[(unsigned char)text[i] & 15];
	}
	(*dst)[len * 2] = 0;
	free(text);
	return ST_SUCCESS;
}

static int hexval(uint16_t c)
{
	if (c >= '0' && c <= '9') return c - '0';
	if (c >= 'A' && c <= 'F') return c - 'A' + 10;
	if (c >= 'a' && c <= 'f') return c - 'a' + 10;
	return -1;
}

int DecryptData(const unsigned char *key, int keyLen, const uint16_t *src, uint16_t **dst)
{
	size_t len = 0;
	unsigned char *data;
	*dst = NULL;
	if (!key || keyLen <= 0 || !src) return ST_ERROR;
	while (src[len]) len++;
	if (len % 2 || !(data = malloc(len / 2 + 1))) return ST_ERROR;
	for (size_t i = 0; i < len / 2; i++) {
		int hi = hexval(src[i * 2]), lo = hexval(src[i * 2 + 1]);
		if (hi < 0 || lo < 0) { free(data); return ST_ERROR; }
		data[i] = (unsigned char)(hi << 4 | lo);
	}
	rc4(key, keyLen, data, len / 2);
	*dst = utf8_to_utf16(data, len / 2);
	free(data);
	return *dst ? ST_SUCCESS : ST_ERROR;
}

int FreeCyptoBuffer(void *buffer)
{
	free(buffer);
	return ST_SUCCESS;
}

/* ---- HTTP ---- */

typedef struct {
	int IsSecure;
	const char *ServerName;
	uint32_t PortNum;
	uint32_t RecvTimeout;
} ConnectInfo;

typedef struct {
	void *buff;
	uint32_t nSize;
} JsonBuffer;

static pthread_once_t curl_once = PTHREAD_ONCE_INIT;

static void curl_start(void)
{
	curl_global_init(CURL_GLOBAL_ALL);
}

static size_t receive(char *data, size_t size, size_t count, void *user)
{
	JsonBuffer *resp = user;
	size_t n = size * count;
	char *grown = realloc(resp->buff, resp->nSize + n + 1);
	if (!grown) return 0;
	memcpy(grown + resp->nSize, data, n);
	resp->nSize += (uint32_t)n;
	grown[resp->nSize] = 0;
	resp->buff = grown;
	return n;
}

static int request(const char *method, ConnectInfo info, const uint16_t *url, const JsonBuffer *req, JsonBuffer *resp)
{
	CURL *curl;
	CURLcode rc;
	struct curl_slist *headers = NULL;
	char *curl_url;
	long status = 0;
	int ret;
	resp->buff = NULL;
	resp->nSize = 0;
	if (!url || !(curl_url = utf16_to_utf8(url))) return ST_ERROR;
	pthread_once(&curl_once, curl_start);
	if (!(curl = curl_easy_init())) { free(curl_url); return ST_ERROR; }
	headers = curl_slist_append(headers, "Content-Type: application/json");
	headers = curl_slist_append(headers, "Accept: application/json");
	headers = curl_slist_append(headers, "Expect:");
	curl_easy_setopt(curl, CURLOPT_URL, curl_url);
	curl_easy_setopt(curl, CURLOPT_HTTPHEADER, headers);
	curl_easy_setopt(curl, CURLOPT_NOSIGNAL, 1L);
	curl_easy_setopt(curl, CURLOPT_TIMEOUT_MS, (long)info.RecvTimeout);
	curl_easy_setopt(curl, CURLOPT_SSL_VERIFYPEER, 0L);
	curl_easy_setopt(curl, CURLOPT_SSL_VERIFYHOST, 0L);
	curl_easy_setopt(curl, CURLOPT_WRITEFUNCTION, receive);
	curl_easy_setopt(curl, CURLOPT_WRITEDATA, resp);
	if (req) {
		int empty = !req->buff || req->nSize == 0;
		curl_easy_setopt(curl, CURLOPT_CUSTOMREQUEST, method);
		curl_easy_setopt(curl, CURLOPT_POSTFIELDSIZE, empty ? 2L : (long)req->nSize);
		curl_easy_setopt(curl, CURLOPT_POSTFIELDS, empty ? "{}" : (const char *)req->buff);
	}
	rc = curl_easy_perform(curl);
	curl_easy_getinfo(curl, CURLINFO_RESPONSE_CODE, &status);
	if (rc == CURLE_OPERATION_TIMEDOUT) ret = ST_TIMEOUT;
	else if (rc == CURLE_COULDNT_CONNECT || rc == CURLE_COULDNT_RESOLVE_HOST) ret = ST_NOT_CONNECTED;
	else if (rc != CURLE_OK) ret = ST_ERROR;
	else if (status == 404) ret = ST_NOT_FOUND;
	else if (status < 200 || status >= 300) ret = ST_ERROR;
	else ret = ST_SUCCESS;
	if (ret != ST_SUCCESS) { free(resp->buff); resp->buff = NULL; resp->nSize = 0; }
	curl_slist_free_all(headers);
	curl_easy_cleanup(curl);
	free(curl_url);
	return ret;
}

int GetJsonData(ConnectInfo info, const uint16_t *url, JsonBuffer *resp)
{
	return request("GET", info, url, NULL, resp);
}

int PostJsonData(ConnectInfo info, const uint16_t *url, JsonBuffer req, JsonBuffer *resp)
{
	return request("POST", info, url, &req, resp);
}

int PutJsonData(ConnectInfo info, const uint16_t *url, JsonBuffer req, JsonBuffer *resp)
{
	return request("PUT", info, url, &req, resp);
}

int DeleteJsonData(ConnectInfo info, const uint16_t *url, JsonBuffer req, JsonBuffer *resp)
{
	return request("DELETE", info, url, &req, resp);
}

void FreeRcvBuffer(JsonBuffer resp)
{
	free(resp.buff);
}
