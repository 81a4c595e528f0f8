// Stand-in for QUATEVIA.API.PP.UTILS.CtlRPSS (maker's library): checks the RPSS lines (length 579,
// FINESS of the run, exit date within the period) and writes the accepted ones.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.UTILS
{
    public class CtlRPSS
    {
        /// <summary>
        /// Lines of another length count in nbErrFormat, lines of another FINESS (offset 12) go to
        /// ficNoFiness and count in nbRejets, lines whose exit date (offset 95, ddMMyyyy, else the
        /// entry date at 85) is not in months 1 to periode of annee count in nbHorsPeriode; the
        /// others are written to ficSortie and count in nbAcceptes. A periode outside 1-12 takes the
        /// whole year.
        /// </summary>
        public void ctlCoherRPSS(string ficEntree, string ficSortie, string ficNoFiness, string finess, string rep,
                                 int periode, int annee, string repRef, ref long nbAcceptes, ref long nbLus,
                                 ref long nbRejets, ref long nbHorsPeriode, ref long nbErrFormat)
        {
            nbAcceptes = nbLus = nbRejets = nbHorsPeriode = nbErrFormat = 0;
            int moisMax = periode >= 1 && periode <= 12 ? periode : 12;
            using (StreamReader entree = new StreamReader(ficEntree, Encoding.Default))
            using (StreamWriter sortie = new StreamWriter(ficSortie, false, Encoding.Default))
            using (StreamWriter noFiness = new StreamWriter(ficNoFiness, false, Encoding.Default))
            {
                string ligne;
                while ((ligne = entree.ReadLine()) != null)
                {
                    nbLus++;
                    DateTime date;
                    if (ligne.Length != 579)
                        nbErrFormat++;
                    else if (ligne.Substring(12, 9) != finess)
                    {
                        noFiness.WriteLine(ligne);
                        nbRejets++;
                    }
                    else if (!(LireDate(ligne.Substring(95, 8), out date) || LireDate(ligne.Substring(85, 8), out date))
                             || date.Year != annee || date.Month > moisMax)
                        nbHorsPeriode++;
                    else
                    {
                        sortie.WriteLine(ligne);
                        nbAcceptes++;
                    }
                }
            }
        }

        private static bool LireDate(string texte, out DateTime date)
        {
            return DateTime.TryParseExact(texte, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }
}
