/* Shared by the native stand-ins: a path from a folder and a file name as the program gives them. */
#include <stdio.h>
#include <string.h>

/* Windows paths as the program gives them: backslashes become slashes. */
static void chemin(char *dst, size_t n, const char *rep, const char *nom)
{
    size_t i;
    if (rep && *rep) {
        size_t l = strlen(rep);
        snprintf(dst, n, "%s%s%s", rep, (rep[l - 1] == '\\' || rep[l - 1] == '/') ? "" : "/", nom);
    } else
        snprintf(dst, n, "%s", nom);
    for (i = 0; dst[i]; i++)
        if (dst[i] == '\\') dst[i] = '/';
}
