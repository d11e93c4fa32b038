/* Stands in for kernel32's SetDllDirectory, which Linux does not have: it changes nothing and reports success. */
#include <stdint.h>

int SetDllDirectory(const uint16_t *lpPathName)
{
    (void)lpPathName;
    return 1;
}
