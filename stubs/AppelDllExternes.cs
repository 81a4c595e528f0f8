// Stand-in for AppelDllExternes, the calls to the maker's external DLLs: goTrific (the sort engine,
// driven by a script file) and AppGenrapss (the RAPSS generator, a plain stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Ini;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public static class AppelDllExternes
    {
        /// <summary>
        /// Runs the sort script: "PAS = ADRIN ASupprimer = &lt;O|N&gt;&lt;file&gt; AInclure", the same with
        /// ADROUT, and keys "Cle n De = a A = b [Droite = O|N]" (0-based characters a to b, taken in
        /// the order of n; Droite = O compares them right-aligned). The sort is stable. Returns 0 when
        /// done, 1 for a script without input, output or key, 2 for a missing input file.
        /// nbLus and nbEcrits give the lines read and written.
        /// </summary>
        public static int goTrific(string script, out ulong nbLus, out ulong nbEcrits)
        {
            nbLus = nbEcrits = 0;
            string entree = null, sortie = null;
            bool supprimerEntree = false;
            var cles = new SortedList<int, Tuple<int, int, bool>>();
            foreach (string ligne in File.ReadAllLines(script, Encoding.Default))
            {
                Match m = Regex.Match(ligne, @"^\s*PAS\s*=\s*(ADRIN|ADROUT)\s+ASupprimer\s*=\s*([ON])(.*?)\s+AInclure");
                if (m.Success && m.Groups[1].Value == "ADRIN")
                {
                    entree = m.Groups[3].Value;
                    supprimerEntree = m.Groups[2].Value == "O";
                }
                else if (m.Success)
                    sortie = m.Groups[3].Value;
                m = Regex.Match(ligne, @"^\s*Cle\s+(\d+)\s+De\s*=\s*(\d+)\s+A\s*=\s*(\d+)(?:\s+Droite\s*=\s*([ON]))?");
                if (m.Success)
                    cles[int.Parse(m.Groups[1].Value)] = Tuple.Create(int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), m.Groups[4].Value == "O");
            }
            if (entree == null || sortie == null || cles.Count == 0)
                return 1;
            if (!File.Exists(entree))
                return 2;

            string[] lignes = File.ReadAllLines(entree, Encoding.Default);
            nbLus = (ulong)lignes.Length;
            IOrderedEnumerable<string> tri = lignes.OrderBy(l => 0);
            foreach (var cle in cles.Values)
                tri = tri.ThenBy(l => Cle(l, cle.Item1, cle.Item2, cle.Item3), StringComparer.Ordinal);
            File.WriteAllLines(sortie, tri, Encoding.Default);
            nbEcrits = nbLus;
            if (supprimerEntree)
                File.Delete(entree);
            return 0;
        }

        private static string Cle(string ligne, int de, int a, bool droite)
        {
            string cle = de >= ligne.Length ? "" : ligne.Substring(de, Math.Min(a, ligne.Length) - de);
            return droite ? cle.Trim().PadLeft(a - de) : cle.PadRight(a - de);
        }

        /// <summary>
        /// Plain stand-in for the RAPSS generator. It reads the run's files from the settings file
        /// that GenererRAPSS writes in repPaprica, writes the RAPSS (the RPSS lines), the TRA (one line a
        /// RPSS line: entry 9, invoice 9, stay rank 5, rank within the stay 5) and creates the other
        /// output files empty. Returns 0 when done, 1 when the RPSS file is missing.
        /// </summary>
        public static int AppGenrapss(string repPaprica, string ancienRpss, string ficCtlf, string finess, int periode, int annee)
        {
            var ini = new IniFile(repPaprica + Constants.Globales.fichierIni);
            string rpss = ini.IniReadValue("KDFICHIERS(3)", "Fichier_RPSS(2)");
            if (!File.Exists(rpss))
                return 1;
            string[] lignes = File.ReadAllLines(rpss, Encoding.Default);
            File.WriteAllLines(ini.IniReadValue("KDFICHIERS(3)", "Fichier_RAPSS"), lignes, Encoding.Default);

            var tra = new List<string>();
            string entreePrec = null;
            int rangSejour = 0, rangSequence = 0;
            foreach (string ligne in lignes.Where(l => l.Length >= 59))
            {
                string entree = ligne.Substring(41, 9);
                if (entree != entreePrec)
                {
                    rangSejour++;
                    rangSequence = 0;
                    entreePrec = entree;
                }
                rangSequence++;
                tra.Add(entree + ligne.Substring(50, 9) + rangSejour.ToString("00000") + rangSequence.ToString("00000"));
            }
            File.WriteAllLines(ini.IniReadValue("KDFICHIERS(11)", "Fichier_TRA"), tra, Encoding.Default);

            foreach (string[] cle in new[] {
                new[] { "KDFICHIERS(3)", "Fichier_Diff" }, new[] { "KDFICHIERS(4)", "Fichier_Log" },
                new[] { "KDFICHIERS(5)", "Fichier_ErrBloq" }, new[] { "KDFICHIERS(5)", "Fichier_ErrNonBloq" },
                new[] { "KDFICHIERS(12)", "Fichier_STA" }, new[] { "KDFICHIERS(13)", "Fichier_LEGTmp" },
                new[] { "KDFICHIERS(14)", "Fichier_CTLF" } })
            {
                string fichier = ini.IniReadValue(cle[0], cle[1]);
                if (fichier != "" && !File.Exists(fichier))
                    File.WriteAllText(fichier, "", Encoding.Default);
            }
            return 0;
        }
    }
}
