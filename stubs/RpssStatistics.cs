// Stand-in for RpssStatistics of QUATEVIA.API.PP.HAD.PAPRICA (maker's library): counts the lines of
// an RPSS file and writes the counts to a report file.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.HAD.PAPRICA
{
    public static class RpssStatistics
    {
        /// <summary>
        /// nbLignes: lines read; nbConformes: lines of 579 characters; nbErrLongueur: the others;
        /// nbFiness: distinct FINESS (offset 12) among the conforming lines.
        /// </summary>
        public static void Analyser(string ficRpss, string ficRapport, out int nbLignes, out int nbConformes,
                                    out int nbErrLongueur, out int nbFiness)
        {
            nbLignes = nbConformes = nbErrLongueur = 0;
            var finess = new HashSet<string>();
            foreach (string ligne in File.ReadLines(ficRpss, Encoding.Default))
            {
                nbLignes++;
                if (ligne.Length == 579)
                {
                    nbConformes++;
                    finess.Add(ligne.Substring(12, 9));
                }
                else
                    nbErrLongueur++;
            }
            nbFiness = finess.Count;
            File.WriteAllLines(ficRapport, new[] {
                "Lignes lues;" + nbLignes, "Lignes de 579 caractères;" + nbConformes,
                "Lignes de longueur erronée;" + nbErrLongueur, "FINESS distincts;" + nbFiness }, Encoding.Default);
        }
    }
}
