// Stand-in for QUATEVIA.API.PP.UTILS.Any2ansi (maker's library): copies a text file into the
// program's ANSI code page (Encoding.Default), keeping the lines within the given lengths.
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.UTILS
{
    public class Any2ansi
    {
        public void any2ansi(string ficEntree, string ficSortie)
        {
            File.WriteAllLines(ficSortie, LireLignes(ficEntree), Encoding.Default);
        }

        /// <summary>
        /// Keeps the lines of lgMin to lgMax characters. nbLus counts the lines read, nbRejets those
        /// out of bounds and nbLog those written to the log (when bLog). A file whose lines are all
        /// rejected thus gives nbLus == nbRejets.
        /// </summary>
        public void any2ansi(string ficEntree, string ficSortie, string ficLog, bool bLog, int lgMin, int lgMax,
                             ref long nbLus, ref long nbLog, ref long nbRejets)
        {
            nbLus = nbLog = nbRejets = 0;
            using (StreamWriter sortie = new StreamWriter(ficSortie, false, Encoding.Default))
            using (StreamWriter log = bLog ? new StreamWriter(ficLog, false, Encoding.Default) : null)
            {
                foreach (string ligne in LireLignes(ficEntree))
                {
                    nbLus++;
                    if (ligne.Length >= lgMin && ligne.Length <= lgMax)
                    {
                        sortie.WriteLine(ligne);
                        continue;
                    }
                    nbRejets++;
                    if (log != null)
                    {
                        log.WriteLine("Ligne " + nbLus + " (" + ligne.Length + " caractères, attendu " + lgMin + " à " + lgMax + ") : " + ligne);
                        nbLog++;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the file as UTF-8 when it is valid UTF-8, else as Windows-1252.
        /// </summary>
        private static string[] LireLignes(string fichier)
        {
            byte[] octets = File.ReadAllBytes(fichier);
            string texte;
            try
            {
                texte = new UTF8Encoding(false, true).GetString(octets).TrimStart('\uFEFF');
            }
            catch (DecoderFallbackException)
            {
                texte = Encoding.GetEncoding(1252).GetString(octets);
            }
            using (StringReader lecteur = new StringReader(texte))
            {
                var lignes = new System.Collections.Generic.List<string>();
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                    lignes.Add(ligne);
                return lignes.ToArray();
            }
        }
    }
}
