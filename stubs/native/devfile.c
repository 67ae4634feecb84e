/*
 * Stand-in for the printers themselves: the device file reader shared by the E_FUEWJ01 and
 * tmcccapi stand-ins (see devfile.h).
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "devfile.h"

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
	return s;
}

const char *dev_get(const dev_printer *p, const char *key)
{
	for (int i = 0; i < p->count; i++)
		if (!strcasecmp(p->key[i], key)) return p->value[i];
	return "";
}

/* splits "key = value" into p; ignores other lines */
static void add_line(dev_printer *p, char *line)
{
	char *eq = strchr(line, '=');
	if (!eq || p->count >= DEV_MAXKEYS) return;
	*eq = 0;
	line = trim(line);
	if (*dev_get(p, line)) return;   /* the first value of a key counts */
	snprintf(p->key[p->count], sizeof p->key[0], "%s", line);
	snprintf(p->value[p->count], sizeof p->value[0], "%s", trim(eq + 1));
	p->count++;
}

int dev_flag(const dev_printer *p, const char *key)
{
	const char *v = dev_get(p, key);
	return !(!strcasecmp(v, "false") || !strcasecmp(v, "no") || !strcmp(v, "0"));
}

static const char *dev_path(void)
{
	const char *path = getenv("MIVOLIX_DEVICE_FILE");
	return (path && *path) ? path : NULL;
}

int dev_find(const char *key, const char *value, dev_printer *out)
{
	char *buf = NULL;
	size_t cap = 0;
	const char *path = dev_path();
	FILE *f = path ? fopen(path, "r") : NULL;
	int in_printer = 0, found = 1;
	if (!f) return -1;
	memset(out, 0, sizeof *out);
	out->index = -1;
	while (getline(&buf, &cap, f) >= 0) {
		char *line = trim(buf);
		if (*line == '#' || *line == 0) continue;
		if (*line == '[') {
			if (in_printer && !strcasecmp(dev_get(out, key), value)) { found = 0; break; }
			in_printer = !strcasecmp(line, "[printer]");
			if (in_printer) { int idx = out->index + 1; memset(out, 0, sizeof *out); out->index = idx; }
			continue;
		}
		if (in_printer) add_line(out, line);
	}
	if (found && in_printer && !strcasecmp(dev_get(out, key), value)) found = 0;
	free(buf);
	fclose(f);
	return found;
}

int dev_read_plain(const char *path, dev_printer *out)
{
	char *buf = NULL;
	size_t cap = 0;
	FILE *f = fopen(path, "r");
	if (!f) return -1;
	memset(out, 0, sizeof *out);
	while (getline(&buf, &cap, f) >= 0) {
		char *line = trim(buf);
		if (*line == '#' || *line == 0) continue;
		if (*line == '[') break;
		add_line(out, line);
	}
	free(buf);
	fclose(f);
	return 0;
}

int dev_set_firmware(int index, const char *version)
{
	char *buf = NULL, *copy = NULL, tmp[4096];
	size_t cap = 0;
	const char *path = dev_path();
	FILE *in, *out;
	int section = -1, in_printer = 0, done = 0;
	if (!path || !(in = fopen(path, "r"))) return -1;
	snprintf(tmp, sizeof tmp, "%s.tmp", path);
	if (!(out = fopen(tmp, "w"))) { fclose(in); return -1; }
	while (getline(&buf, &cap, in) >= 0) {
		char *line, *eq;
		free(copy);
		line = trim(copy = strdup(buf));
		if (*line == '[') {
			if (in_printer && section == index && !done) { fprintf(out, "firmware = %s\n", version); done = 1; }
			in_printer = !strcasecmp(line, "[printer]");
			if (in_printer) section++;
		} else if (in_printer && section == index && *line != '#' && (eq = strchr(line, '=')) != NULL) {
			*eq = 0;
			if (!strcasecmp(trim(line), "firmware")) {
				if (!done) fprintf(out, "firmware = %s\n", version);
				done = 1;
				continue;
			}
		}
		fputs(buf, out);
		if (buf[strlen(buf) - 1] != '\n') fputc('\n', out);
	}
	if (in_printer && section == index && !done) { fprintf(out, "firmware = %s\n", version); done = 1; }
	free(buf);
	free(copy);
	fclose(in);
	if (fclose(out) != 0 || !done || rename(tmp, path) != 0) { remove(tmp); return -1; }
	return 0;
}

int dev_compare_version(const char *from, const char *to)
{
	const char *a = from, *b = to;
	if (!*a || !*b) return -4;
	while (*a || *b) {
		char *ea, *eb;
		long x = strtol(a, &ea, 10), y = strtol(b, &eb, 10);
		if ((*a && ea == a) || (*b && eb == b) || (*ea && *ea != '.') || (*eb && *eb != '.')) return -4;
		if (x != y) return y > x ? 1 : -1;
		a = *ea ? ea + 1 : ea;
		b = *eb ? eb + 1 : eb;
	}
	return 0;
}
