/* Stand-in for DrataraHardwareKeys, the maker's library of hardware licence keys held in
   RUD readers: the functions Rud2Proxy calls, built as libDrataraHardwareKeys.so. It finds
   no key (RHK_KEY_NOT_FOUND) and checks every key as invalid. */
#define RHK_OK 0u
#define RHK_KEY_NOT_FOUND 1u

unsigned rhkGetKeys(void *keys, unsigned *count, unsigned *bytes, unsigned *bytesPerKey, unsigned max)
{
    *count = 0;
    *bytes = 0;
    *bytesPerKey = 0;
    return RHK_KEY_NOT_FOUND;
}

unsigned rhkGetKey(char *serial, void *key, unsigned *bytes, unsigned max)
{
    *bytes = 0;
    return RHK_KEY_NOT_FOUND;
}

unsigned rhkCheckKey(void *key, unsigned length, int *valid)
{
    *valid = 0;
    return RHK_OK;
}
