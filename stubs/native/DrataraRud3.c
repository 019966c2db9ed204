/* Stand-in for DrataraRud3, the maker's driver of RUD-3/RUD-2 USB-HID card readers:
   the functions the SDK calls (rud.cs), built as libDrataraRud3.so. It sees no reader:
   the device count is 0, and every call on a device returns RUD3_DEVICE_NOT_FOUND. */
#include <string.h>

#define RUD3_OK 0u
#define RUD3_DEVICE_NOT_FOUND 2u

unsigned rud3LibVer(char *version, int length)
{
    strcpy(version, "0.0 stand-in");
    return RUD3_OK;
}

unsigned rud3GetDeviceCount(unsigned *count, unsigned short type)
{
    *count = 0;
    return RUD3_OK;
}

unsigned rud3GetSerialNumber(unsigned index, unsigned short type, char *serial) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3GetIndex(char *serial, unsigned count) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3GetDescriptionBySerialNumber(char *serial, char *description) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3GetDescriptionByIndex(unsigned index, char *description) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3GetPort(char *serial, char *port) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3GetDeviceType(char *serial, unsigned type) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3Open(void **handle, char *serial) { return RUD3_DEVICE_NOT_FOUND; }
unsigned rud3Close(void **handle) { return RUD3_DEVICE_NOT_FOUND; }

unsigned rud3Write(void **handle, const char *buffer, unsigned length, unsigned *written, unsigned timeout)
{
    *written = 0;
    return RUD3_DEVICE_NOT_FOUND;
}

unsigned rud3Read(void **handle, char *buffer, unsigned length, unsigned *read, unsigned timeout)
{
    *read = 0;
    return RUD3_DEVICE_NOT_FOUND;
}
