/* Stand-in for the native letclehad.dll (export leclchad): checks the intermediate RSF file that
   RsfExporter writes (entry 9, invoice 9, "RSF", type letter, none for A) and writes the error list
   <wks>ficerrfact.txt that ErrorExporter reads: entry 9, invoice 9, type 1, code 3.
   Codes: 001 line without the RSF tag, 002 invoice without its A record, 003 A record repeated.
   Returns 0 when done, 1 input unreadable, 2 output unwritable. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#include "chemin.h"

/* Next non-empty line without its end of line or a leading UTF-8 byte order mark. */
static char *lire(FILE *f, char **buf, size_t *taille)
{
    while (getline(buf, taille, f) != -1) {
        char *l = *buf;
        size_t n = strlen(l);
        while (n > 0 && (l[n - 1] == '\n' || l[n - 1] == '\r')) l[--n] = 0;
        if (strncmp(l, "\xEF\xBB\xBF", 3) == 0) l += 3;
        if (*l) return l;
    }
    return NULL;
}

static char type(const char *l)
{
    return (strlen(l) > 21 && strchr("BCHIMPL", l[21])) ? l[21] : 'A';
}

int leclchad(const char *wks, const char *fichier)
{
    char chem[4096], *buf = NULL, *l, (*cles)[18] = NULL;
    int *nbA = NULL, nb = 0, cap = 0, i;
    size_t taille = 0;
    FILE *fe, *fs;

    chemin(chem, sizeof chem, NULL, fichier);
    if (!(fe = fopen(chem, "r"))) return 1;
    /* First pass: the invoices (entry + invoice) that have A records, with their count. */
    while ((l = lire(fe, &buf, &taille)) != NULL) {
        if (strlen(l) < 21 || strncmp(l + 18, "RSF", 3) != 0 || type(l) != 'A') continue;
        for (i = 0; i < nb && memcmp(cles[i], l, 18) != 0; i++) ;
        if (i == nb) {
            if (nb == cap) {
                cap = cap ? cap * 2 : 256;
                cles = realloc(cles, cap * sizeof *cles);
                nbA = realloc(nbA, cap * sizeof *nbA);
            }
            memcpy(cles[nb], l, 18);
            nbA[nb++] = 0;
        }
        nbA[i]++;
    }
    chemin(chem, sizeof chem, wks, "ficerrfact.txt");
    if (!(fs = fopen(chem, "w"))) { fclose(fe); free(buf); free(cles); free(nbA); return 2; }
    rewind(fe);
    while ((l = lire(fe, &buf, &taille)) != NULL) {
        const char *code = NULL;
        if (strlen(l) < 21 || strncmp(l + 18, "RSF", 3) != 0)
            code = "001";
        else {
            for (i = 0; i < nb && memcmp(cles[i], l, 18) != 0; i++) ;
            if (i == nb)
                code = "002";
            else if (type(l) == 'A' && nbA[i] > 1)
                code = "003";
        }
        if (code)
            fprintf(fs, "%-18.18s%c%s\r\n", l, strlen(l) < 21 ? 'A' : type(l), code);
    }
    fclose(fe);
    free(buf); free(cles); free(nbA);
    return fclose(fs) == 0 ? 0 : 2;
}
