using System;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Format = Quatevia.Pmsi.Paprica.Constants.FormatRPSS;

namespace Quatevia.Pmsi.Paprica.Oqn.Tri
{
    /// <summary>
    /// Tris des fichiers RPSS du traitement. Les lignes sont classées par FINESS, numéro de séjour
    /// puis date d'entrée (JJMMAAAA remise en AAAAMMJJ) ; les lignes de même clé gardent leur ordre
    /// d'origine.
    /// </summary>
    public class Trier
    {
        /// <summary>
        /// Trie le RPSS filtré (Moteur.FichierRPSSFiltre) dans Moteur.FichierRPSSFiltreTrie.
        /// Retourne 0 quand le tri est fait, 1 si le fichier filtré est absent ou illisible.
        /// </summary>
        public static int CreaFicRpssFitlreTrie()
        {
            return TrierFichier(Moteur.FichierRPSSFiltre, Moteur.FichierRPSSFiltreTrie);
        }

        /// <summary>
        /// Trie le RPSS tampon (MoteurPrive.FicRPSSTampon) dans le RPSS final du traitement,
        /// rpssp.ldv du répertoire WksRpss, et le publie dans MoteurPrive.FicRPSSFinal.
        /// </summary>
        public static int CreaFicRpssFinalTrie()
        {
            string ficFinal = RepAppli.WksRpss + "rpssp.ldv";
            int retour = TrierFichier(MoteurPrive.FicRPSSTampon, ficFinal);
            if (retour == 0)
            {
                MoteurPrive.FicRPSSFinal = ficFinal;
            }
            return retour;
        }

        private static int TrierFichier(string ficEntree, string ficSortie)
        {
            if (string.IsNullOrEmpty(ficEntree) || !File.Exists(ficEntree))
            {
                return 1;
            }
            try
            {
                string[] lignes = File.ReadAllLines(ficEntree, Encoding.Default);
                // OrderBy est un tri stable : les lignes d'une même clé restent dans l'ordre lu.
                File.WriteAllLines(ficSortie, lignes.OrderBy(Cle, StringComparer.Ordinal), Encoding.Default);
                return 0;
            }
            catch (IOException)
            {
                return 1;
            }
        }

        private static string Cle(string ligne)
        {
            string l = ligne.PadRight(Format.dateEntreePos + Format.dateEntreeLng);
            string dateEntree = l.Substring(Format.dateEntreePos, Format.dateEntreeLng);
            return l.Substring(Format.numeroFinessPos, Format.numeroFinessLng)
                 + l.Substring(Format.numeroSejourPos, Format.numeroSejourLng)
                 + dateEntree.Substring(4, 4) + dateEntree.Substring(2, 2) + dateEntree.Substring(0, 2);
        }
    }
}
