/* Stand-in for DrataraRud, the maker's library of the RUD-2 desktop card reader: the
   functions Rud2Proxy calls, built as libDrataraRud.so. It sees no reader: reading leaves
   the caller's "no card" value in place, and every call returns 1 (no device). */
#include <string.h>

short rudLibVer(char *version)
{
    strcpy(version, "0.0 stand-in");
    return 0;
}

short rudReadRUD2Proxy(char *serial, int timeout, char *card) { return 1; }
short rudSetRUD2LED(char *serial, int on) { return 1; }
