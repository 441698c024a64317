/* Stand-in for coredll.dll, the Windows CE OS library, with the two calls of
   CalteZoAllOrdersMobile/src/Zalbefen/SingleInstanceApplication.cs. A named mutex is a lock
   file, <name>.mutex in $XDG_RUNTIME_DIR (or /tmp), held with flock by the process that owns it;
   the lock goes with the process. The error code is left in errno, which Mono reads back for
   Marshal.GetLastWin32Error: 183 (ERROR_ALREADY_EXISTS) when another process holds the mutex. */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/file.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183

intptr_t CreateMutex(void *attributes, int initialOwner, const char *name)
{
    const char *dir = getenv("XDG_RUNTIME_DIR");
    char path[4096];
    int fd;

    snprintf(path, sizeof path, "%s/%s.mutex", dir && *dir ? dir : "/tmp", name);
    fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0600);
    if (fd < 0)
        return 0;
    if (flock(fd, LOCK_EX | LOCK_NB) != 0)
        errno = ERROR_ALREADY_EXISTS;
    else
    {
        if (!initialOwner)
            flock(fd, LOCK_UN);
        errno = 0;
    }
    return fd + 1;
}

int ReleaseMutex(intptr_t mutex)
{
    errno = 0;
    return flock((int)mutex - 1, LOCK_UN) == 0;
}
