/*
 * Stand-in for tmcccapi.dll, the firmware file reader / flash writer of the scanner and TM path
 * (004 TMFlashWriterEngine/TMFLashWriterWrapper.cs, 002 Common/EDTMFLashWriterWrapper.cs).
 * Port "TMSPRT0nn" is the printer of the device file (devfile.h) whose "usb" index is nn.
 * Firmware file: plain "key = value" lines, "model" and "version".
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "devfile.h"

#define DATA_SIZE 80

typedef struct {
	uint32_t iType;
	const char *pPortName;
	uint32_t iBaudRate, iParity, iByteSize, iStopBit;
} PORT_INFO;

typedef struct {
	char PrinterName[DATA_SIZE];
	char MainVersion[DATA_SIZE];
} FILE_INFO;

typedef struct {
	char PrinterName[DATA_SIZE];
	char MainVersion[DATA_SIZE];
	char SerialNumber[DATA_SIZE];
	char Language[DATA_SIZE];
	uint64_t PrinterID;
	uint64_t PrinterID36;
} PRINTER_INFO;

static void put(char *dst, const char *src)
{
	memset(dst, 0, DATA_SIZE);
	strncpy(dst, src, DATA_SIZE - 1);
}

/* the printer on the port; 0 found */
static int port_printer(const PORT_INFO *port, dev_printer *p)
{
	char index[16];
	if (!port || !port->pPortName || strncasecmp(port->pPortName, "TMSPRT", 6) != 0) return -1;
	snprintf(index, sizeof index, "%d", atoi(port->pPortName + 6));
	return dev_find("usb", index, p) == 0 && dev_flag(p, "ready") ? 0 : -1;
}

/* 1 = OK */
int GetFileInfo(const char *fileName, FILE_INFO *info)
{
	dev_printer fw;
	if (!fileName || !info || dev_read_plain(fileName, &fw) != 0 || !*dev_get(&fw, "version")) return 0;
	put(info->PrinterName, dev_get(&fw, "model"));
	put(info->MainVersion, dev_get(&fw, "version"));
	return 1;
}

/* 0 = OK */
int GetPrinterInfo(const PORT_INFO *port, PRINTER_INFO *info)
{
	dev_printer p;
	if (!info || port_printer(port, &p) != 0) return 1;
	memset(info, 0, sizeof *info);
	put(info->PrinterName, dev_get(&p, "model"));
	put(info->MainVersion, dev_get(&p, "firmware"));
	put(info->SerialNumber, dev_get(&p, "serial"));
	return 0;
}

/* 0 = OK, 402 no printer on the port, 201 firmware for another model, 100 file not readable */
int FirmwareUpdate(const char *fileName, const PORT_INFO *port)
{
	dev_printer p, fw;
	if (!fileName || dev_read_plain(fileName, &fw) != 0 || !*dev_get(&fw, "version")) return 100;
	if (port_printer(port, &p) != 0) return 402;
	if (*dev_get(&fw, "model") && strcasecmp(dev_get(&fw, "model"), dev_get(&p, "model")) != 0) return 201;
	return dev_set_firmware(p.index, dev_get(&fw, "version")) == 0 ? 0 : 101;
}
