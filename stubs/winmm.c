/* Stand-in for Windows' winmm.dll (MCI) and for optical drives, so that CDROMTools runs on Linux.
   mciSendStringA writes each command that it is sent, as one line, to standard error.
   Loaded with LD_PRELOAD while CDROM_DRIVES names folders separated by ':', it adds to
   /proc/self/mountinfo an iso9660 line per folder, so DriveInfo takes each for an optical drive. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>

void mciSendStringA(const char *command, char *returnString, unsigned int returnLength, void *hwndCallback)
{
    fprintf(stderr, "%s\n", command);
}

int open64(const char *path, int flags, ...)
{
    int (*real_open64)(const char *, int, ...) = dlsym(RTLD_NEXT, "open64");
    va_list args;
    va_start(args, flags);
    mode_t mode = va_arg(args, mode_t);
    va_end(args);
    const char *drives = getenv("CDROM_DRIVES");
    if (drives == NULL || strcmp(path, "/proc/self/mountinfo") != 0)
        return real_open64(path, flags, mode);

    int real = real_open64(path, flags), fd = memfd_create("mountinfo", flags & O_CLOEXEC ? MFD_CLOEXEC : 0);
    char buffer[4096], *list = strdup(drives);
    ssize_t count;
    while ((count = read(real, buffer, sizeof buffer)) > 0)
        write(fd, buffer, count);
    close(real);
    int id = 100000;
    for (char *folder = strtok(list, ":"); folder != NULL; folder = strtok(NULL, ":"))
        dprintf(fd, "%d 1 0:0 / %s ro - iso9660 cdrom ro\n", id++, folder);
    free(list);
    lseek(fd, 0, SEEK_SET);
    return fd;
}
