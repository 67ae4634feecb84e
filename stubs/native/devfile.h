/*
 * Stand-in for the printers themselves: reads the simulated printers of the device file named by
 * MIVOLIX_DEVICE_FILE (INI-like: '#' comments, one [printer] section per printer, "key = value").
 * Shared by the firmware engine stand-ins (E_FUEWJ01, tmcccapi). The file is read again on every call.
 */
#ifndef DEVFILE_H
#define DEVFILE_H

#define DEV_MAXKEYS 128
#define DEV_LEN 256

typedef struct {
	int index;                       /* ordinal of the [printer] section, 0-based */
	int count;
	char key[DEV_MAXKEYS][64];
	char value[DEV_MAXKEYS][DEV_LEN];
} dev_printer;

/* value of key, "" when absent */
const char *dev_get(const dev_printer *p, const char *key);
/* 1 when the key is absent or its value is not false/no/0 */
int dev_flag(const dev_printer *p, const char *key);
/* finds the first printer whose key equals value (case-insensitive); 0 found, 1 not found, -1 no file */
int dev_find(const char *key, const char *value, dev_printer *out);
/* reads the top-level "key = value" lines of a plain file (a firmware file) into out; 0 ok, -1 error */
int dev_read_plain(const char *path, dev_printer *out);
/* rewrites the firmware line of printer number index; 0 ok, -1 error */
int dev_set_firmware(int index, const char *version);
/* compares dotted versions: 1 newer, 0 same, -1 older, -4 not comparable */
int dev_compare_version(const char *from, const char *to);

#endif
