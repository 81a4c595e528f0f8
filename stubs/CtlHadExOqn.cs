// Stand-in for IHadCtl / CtlHadExOqn of QUATEVIA.API.PP.HAD (maker's library), a plain one: the
// sequence check reads the TRA (entry 9, invoice 9, stay rank 5, rank within the stay 5) and writes to
// ResultFile the lines of LegFile then one line a break in the ranks, and to ResultFile + "Chrono.mdb"
// its log.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUATEVIA.API.PP.HAD
{
    public interface IHadCtl
    {
        string RapssFile { get; set; }
        string TraFile { get; set; }
        string AnoFile { get; set; }
        string LegFile { get; set; }
        string ResultFile { get; set; }
        string Finess { get; set; }
        int Period { get; set; }
        int Year { get; set; }
        void Process();
    }

    public class CtlHadExOqn : IHadCtl
    {
        public string RapssFile { get; set; }
        public string TraFile { get; set; }
        public string AnoFile { get; set; }
        public string LegFile { get; set; }
        public string ResultFile { get; set; }
        public string Finess { get; set; }
        public int Period { get; set; }
        public int Year { get; set; }

        /// <summary>
        /// A break is a rank within the stay that does not follow the one before (1 after a new stay).
        /// A missing RAPSS or TRA file throws.
        /// </summary>
        public void Process()
        {
            if (!File.Exists(RapssFile))
                throw new FileNotFoundException("Fichier RAPSS absent : " + RapssFile, RapssFile);
            var resultat = new List<string>();
            if (File.Exists(LegFile))
                resultat.AddRange(File.ReadAllLines(LegFile, Encoding.Default));
            string sejourPrec = null;
            int rangPrec = 0, nbLignes = 0, nbRuptures = 0;
            foreach (string ligne in File.ReadAllLines(TraFile, Encoding.Default))
            {
                if (ligne.Length < 28)
                    continue;
                nbLignes++;
                string sejour = ligne.Substring(18, 5);
                int rang;
                int.TryParse(ligne.Substring(23, 5), out rang);
                if (rang != (sejour == sejourPrec ? rangPrec + 1 : 1))
                {
                    resultat.Add(ligne.Substring(0, 28) + " RUPTURE DE SEQUENCE");
                    nbRuptures++;
                }
                sejourPrec = sejour;
                rangPrec = rang;
            }
            File.WriteAllLines(ResultFile, resultat, Encoding.Default);
            File.WriteAllLines(ResultFile + "Chrono.mdb", new[] {
                "FINESS=" + Finess, "Periode=" + Period, "Annee=" + Year,
                "Lignes TRA=" + nbLignes, "Ruptures de sequence=" + nbRuptures }, Encoding.Default);
        }
    }
}
