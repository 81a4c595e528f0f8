using Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    /// <summary>
    /// Noms des fichiers de travail, sous RepAppli.Wks, et du fichier de la table CCAM.
    /// </summary>
    public class Global
    {
        // copie du RPSS donné par l'utilisateur, en entrée des contrôles
        public const string NomFicTamMci = "RPSS.tam";
        public const string NomFicRpss = NomFicTamMci;
        // lignes RPSS retenues par les contrôles
        public const string NomFicTampon = "RPSS.tmp";
        public const string NomFicRpssFiltre = FicPaprica.Prefixe.strStrRpssFiltre + FicPaprica.Extension.strTraRpss;
        public const string NomFicRegC = "RPSS.regc";
        public const string NomFicNoFiness = "NoFiness.txt";
        public const string NomFicTableCcam = "TableCcam.txt";
        public const string FicNameCcam = Constants.Tables.ccamHAD;
        public const string NomFicImportTableCCAM = "ImportTableCcam.txt";
    }
}
