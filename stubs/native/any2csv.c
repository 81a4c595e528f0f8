/* Stand-in for the native any2csv.dll (exports any2csv and any2csvcpt): turns a fixed-width file
   into a ';' file with a header line, by a format file under Fmt\.
   Format file, one directive a line, '#' starts a comment:
     SORTIE=name         output file name (else the second argument is the name)
     COLUMN;offset;len   a column: 0-based offset and length in characters of the line
   any2csvcpt, the entry point of the other callers, does the same.
   Returns 0 when done, 1 input unreadable, 2 format unreadable or without columns, 3 output unwritable. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXCOL 256

typedef struct { char nom[64]; int pos; int lng; } Colonne;

#include "chemin.h"

static void sansFinDeLigne(char *s)
{
    size_t l = strlen(s);
    while (l > 0 && (s[l - 1] == '\n' || s[l - 1] == '\r')) s[--l] = 0;
}

/* Byte index of character number car: UTF-8 continuation bytes belong to the character before. */
static int octet(const char *s, int car)
{
    int i = 0;
    while (s[i] && car > 0) {
        i++;
        while (((unsigned char)s[i] & 0xC0) == 0x80) i++;
        car--;
    }
    return i;
}

static int lireFormat(const char *fic, Colonne *col, char *sortie, size_t n)
{
    char ligne[1024], chem[4096];
    int nb = 0;
    FILE *f;
    chemin(chem, sizeof chem, NULL, fic);
    if (!(f = fopen(chem, "r"))) return -1;
    while (fgets(ligne, sizeof ligne, f) && nb < MAXCOL) {
        char *p1, *p2;
        sansFinDeLigne(ligne);
        if (ligne[0] == '#' || ligne[0] == 0) continue;
        if (strncmp(ligne, "SORTIE=", 7) == 0) { snprintf(sortie, n, "%s", ligne + 7); continue; }
        if (!(p1 = strchr(ligne, ';')) || !(p2 = strchr(p1 + 1, ';'))) continue;
        *p1 = 0;
        snprintf(col[nb].nom, sizeof col[nb].nom, "%s", ligne);
        col[nb].pos = atoi(p1 + 1);
        col[nb].lng = atoi(p2 + 1);
        nb++;
    }
    fclose(f);
    return nb;
}

static int convertir(const char *entree, const char *nomSortie, const char *rep, const char *fmt)
{
    Colonne col[MAXCOL];
    char sortie[1024] = "", chem[4096], *ligne = NULL;
    size_t taille = 0;
    int nb, i, premiere = 1;
    FILE *fe, *fs;

    if ((nb = lireFormat(fmt, col, sortie, sizeof sortie)) <= 0) return 2;
    chemin(chem, sizeof chem, NULL, entree);
    if (!(fe = fopen(chem, "r"))) return 1;
    chemin(chem, sizeof chem, rep, sortie[0] ? sortie : nomSortie);
    if (!(fs = fopen(chem, "w"))) { fclose(fe); return 3; }

    for (i = 0; i < nb; i++) fprintf(fs, "%s%s", i ? ";" : "", col[i].nom);
    fputs("\r\n", fs);
    while (getline(&ligne, &taille, fe) != -1) {
        char *l = ligne;
        sansFinDeLigne(ligne);
        /* A file written by the program may start with a UTF-8 byte order mark. */
        if (premiere && strncmp(l, "\xEF\xBB\xBF", 3) == 0) l += 3;
        premiere = 0;
        if (l[0] == 0) continue;
        for (i = 0; i < nb; i++) {
            /* Values are cut by character position and written without surrounding spaces. */
            int deb = octet(l, col[i].pos);
            int fin = deb + octet(l + deb, col[i].lng);
            while (deb < fin && l[deb] == ' ') deb++;
            while (fin > deb && l[fin - 1] == ' ') fin--;
            fprintf(fs, "%s%.*s", i ? ";" : "", fin - deb, l + deb);
        }
        fputs("\r\n", fs);
    }
    free(ligne);
    fclose(fe);
    return fclose(fs) == 0 ? 0 : 3;
}

int any2csv(const char *entree, const char *sortie, const char *rep, const char *fmt)
{
    return convertir(entree, sortie, rep, fmt);
}

int any2csvcpt(const char *entree, const char *sortie, const char *rep, const char *fmt)
{
    return convertir(entree, sortie, rep, fmt);
}
