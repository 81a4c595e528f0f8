// Stand-in for Quatevia.Pmsi.Paprica.Oqn.Libttficpat.CFichComp (maker's complementary-file
// transcoder), a plain one: it writes under the output folder the files GestionFichComp copies
// (FIC_COMP.WS, FIC_COMP_ADMIN.WS, tables\CONSO_ATU1.WS and their logs under LOG\) from the drug
// file and the administrative correspondence file, without transcoding the codes.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Paprica.Oqn.Libttficpat
{
    public class CFichComp
    {
        private readonly List<string> log = new List<string>();

        public CFichComp(string connexion)
        {
        }

        public void CreerTabCor(string ficFormat, string ficCorrespondance, string repSortie)
        {
            Directory.CreateDirectory(Path.Combine(repSortie, "LOG"));
            Directory.CreateDirectory(Path.Combine(repSortie, "tables"));
            log.Add("Table de correspondance : " + ficCorrespondance + (File.Exists(ficCorrespondance) ? "" : " (absente)"));
        }

        public void Creer_RAPSS_Admin(string ficFormat, string ficCorrespondance, string repSortie)
        {
            string[] lignes = File.Exists(ficCorrespondance) ? File.ReadAllLines(ficCorrespondance, Encoding.Default) : new string[0];
            File.WriteAllLines(Path.Combine(repSortie, "FIC_COMP_ADMIN.WS"), lignes, Encoding.Default);
            File.WriteAllLines(Path.Combine(repSortie, "LOG", "FIC_COMP_ADMIN.LOG"), new[] { "Lignes administratives : " + lignes.Length }, Encoding.Default);
        }

        public void ImporterCodesUCD(string ficUcd, string repTravail, string repSortie)
        {
            log.Add("Codes UCD : " + ficUcd + (File.Exists(ficUcd) ? "" : " (absent)"));
        }

        /// <summary>
        /// Prefixes each line of the drug file with FINESS, year and 2-digit period. Returns the
        /// number of lines, -1 when the drug file is missing.
        /// </summary>
        public int tt_MEDATU(string finess, string annee, string periode, string ficMedAtu, string ficCorrespondanceUcd, string repSortie)
        {
            if (!File.Exists(ficMedAtu))
                return -1;
            var lignes = new List<string>();
            foreach (string ligne in File.ReadAllLines(ficMedAtu, Encoding.Default))
                lignes.Add(finess + annee + periode.PadLeft(2, '0') + ligne);
            File.WriteAllLines(Path.Combine(repSortie, "FIC_COMP.WS"), lignes, Encoding.Default);
            File.WriteAllLines(Path.Combine(repSortie, "tables", "CONSO_ATU1.WS"), lignes, Encoding.Default);
            log.Add("Lignes médicaments : " + lignes.Count);
            File.WriteAllLines(Path.Combine(repSortie, "LOG", "FIC_COMP.LOG"), log, Encoding.Default);
            return lignes.Count;
        }
    }
}
