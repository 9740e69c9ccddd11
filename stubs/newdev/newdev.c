/*
 * Stand-in for Windows' device installer (newdev.dll), which does not exist off Windows.
 * It exports UpdateDriverForPlugAndPlayDevices as PnpUpdater declares it, so PnpUpdater can run
 * under Mono: it installs nothing, prints what it was asked to install, and returns TRUE when
 * the INF file exists, FALSE otherwise. Under Mono the strings arrive as UTF-8.
 * Build: gcc -shared -fPIC -o libnewdev.so newdev.c (place libnewdev.so beside PnpUpdater.exe).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int UpdateDriverForPlugAndPlayDevices(void *hwndParent, const char *hardwareId,
                                      const char *fullInfPath, unsigned int installFlags,
                                      int *rebootRequired)
{
    char *path = strdup(fullInfPath ? fullInfPath : "");
    char *p;
    int found;

    (void)hwndParent;
    /* A Windows path: each backslash is a path separator. */
    for (p = path; *p; p++) {
        if (*p == '\\') {
            *p = '/';
        }
    }

    found = access(path, R_OK) == 0;
    printf("newdev stand-in: hardware ID %s\n", hardwareId ? hardwareId : "(null)");
    printf("newdev stand-in: INF %s (%s)\n", path, found ? "found" : "missing");
    printf("newdev stand-in: flags 0x%08X\n", installFlags);
    printf("newdev stand-in: %s\n", found ? "driver install reported" : "nothing installed");
    fflush(stdout);

    if (rebootRequired) {
        *rebootRequired = 0;
    }
    free(path);
    return found;
}
