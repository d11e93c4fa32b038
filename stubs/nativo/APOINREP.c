/* Stands in for the native punch integration routine APOINREP: it only writes the three strings it receives to standard error. */
#include <stdio.h>

void APOINREP(const char *path, const char *log, const char *logPath)
{
    fprintf(stderr, "APOINREP: path=%s log=%s logPath=%s\n",
            path ? path : "(null)", log ? log : "(null)", logPath ? logPath : "(null)");
    fflush(stderr);
}
