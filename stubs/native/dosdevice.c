/* Stand-in for kernel32's DefineDosDevice and QueryDosDevice: keeps the device name -> folder map
   of this process. A name defined without DDD_RAW_TARGET_PATH answers "\??\" + folder, as on Windows. */
#include <stdlib.h>
#include <string.h>

#define DDD_RAW_TARGET_PATH 1
#define DDD_REMOVE_DEFINITION 2
#define MAXDEV 64

static char *noms[MAXDEV], *cibles[MAXDEV];

static int trouver(const char *nom)
{
    int i;
    for (i = 0; i < MAXDEV; i++)
        if (noms[i] && strcmp(noms[i], nom) == 0) return i;
    return -1;
}

int DefineDosDevice(unsigned int flags, const char *nom, const char *cible)
{
    int i = trouver(nom);
    if (flags & DDD_REMOVE_DEFINITION) {
        if (i < 0) return 0;
        free(noms[i]); free(cibles[i]);
        noms[i] = cibles[i] = NULL;
        return 1;
    }
    if (!cible) return 0;
    if (i < 0)
        for (i = 0; i < MAXDEV && noms[i]; i++) ;
    else {
        free(noms[i]); free(cibles[i]);
    }
    if (i == MAXDEV) return 0;
    noms[i] = strdup(nom);
    cibles[i] = malloc(strlen(cible) + 5);
    strcpy(cibles[i], (flags & DDD_RAW_TARGET_PATH) ? "" : "\\??\\");
    strcat(cibles[i], cible);
    return 1;
}

/* Writes the target followed by two NULs; returns the characters stored, 0 when unknown. */
unsigned int QueryDosDevice(const char *nom, char *cible, unsigned int max)
{
    int i = nom ? trouver(nom) : -1;
    size_t l;
    if (i < 0 || (l = strlen(cibles[i])) + 2 > max) return 0;
    memcpy(cible, cibles[i], l);
    cible[l] = cible[l + 1] = 0;
    return (unsigned int)(l + 2);
}
