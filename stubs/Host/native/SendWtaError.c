/*
 * Stand-in for the native host's SendWtaError export (the host program is not part of this project).
 * 006 reaches it through [DllImport("TTax.exe")]; Mono finds this library as libTTax.exe.so in the
 * program folder. It reports the code and message it receives: on standard error, and appended as
 * "code<TAB>message" lines to the file that the environment variable TTAX_ERROR_LOG names, if set.
 */
#include <stdio.h>
#include <stdlib.h>

void SendWtaError(int code, const char *message)
{
    const char *logPath = getenv("TTAX_ERROR_LOG");
    const char *text = message ? message : "";
    fprintf(stderr, "SendWtaError(%d): %s\n", code, text);
    if (logPath != NULL)
    {
        FILE *log = fopen(logPath, "a");
        if (log != NULL)
        {
            fprintf(log, "%d\t%s\n", code, text);
            fclose(log);
        }
    }
}
