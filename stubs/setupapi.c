/* Stand-in for the Windows SetupAPI (setupapi.dll), built as libsetupapi.so for Mono.
 * It has only the four calls the program makes. The device set is the serial devices that
 * Mono's SerialPort.GetPortNames lists (/dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM*), and each
 * device's friendly name holds its port name in parentheses: "Serial port (/dev/ttyUSB0)". */
#include <glob.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define SPDRP_FRIENDLYNAME 0x0C
#define REG_SZ 1

typedef struct { uint32_t cbSize; uint8_t ClassGuid[16]; uint32_t DevInst; void *Reserved; } SP_DEVINFO_DATA;

void *SetupDiGetClassDevsW(const void *classGuid, const uint16_t *enumerator, void *hwndParent, uint32_t flags)
{
    static const char *patterns[] = { "/dev/ttyS*", "/dev/ttyUSB*", "/dev/ttyACM*" };
    glob_t *set = calloc(1, sizeof(glob_t));
    for (int i = 0; i < 3; i++)
        glob(patterns[i], i ? GLOB_APPEND : 0, NULL, set);
    return set;
}

int SetupDiEnumDeviceInfo(void *deviceInfoSet, uint32_t memberIndex, SP_DEVINFO_DATA *data)
{
    glob_t *set = deviceInfoSet;
    if (memberIndex >= set->gl_pathc)
        return 0;
    data->DevInst = memberIndex;
    return 1;
}

int SetupDiGetDeviceRegistryPropertyW(void *deviceInfoSet, SP_DEVINFO_DATA *data, uint32_t property,
                                      uint32_t *regType, uint8_t *buffer, uint32_t bufferSize, uint32_t *requiredSize)
{
    glob_t *set = deviceInfoSet;
    if (property != SPDRP_FRIENDLYNAME || data->DevInst >= set->gl_pathc)
        return 0;
    const char *prefix = "Serial port (", *port = set->gl_pathv[data->DevInst];
    size_t length = strlen(prefix) + strlen(port) + 2;
    *regType = REG_SZ;
    *requiredSize = 2 * length;
    if (bufferSize < 2 * length)
        return 0;
    char text[length];
    strcpy(text, prefix);
    strcat(text, port);
    strcat(text, ")");
    /* UTF-16LE with its terminating zero, as the caller decodes it */
    for (size_t i = 0; i < length; i++) {
        buffer[2 * i] = (uint8_t)text[i];
        buffer[2 * i + 1] = 0;
    }
    return 1;
}

int SetupDiDestroyDeviceInfoList(void *deviceInfoSet)
{
    globfree(deviceInfoSet);
    free(deviceInfoSet);
    return 1;
}
