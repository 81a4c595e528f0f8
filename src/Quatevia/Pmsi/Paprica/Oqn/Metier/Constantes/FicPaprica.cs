namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes
{
    /// <summary>
    /// Noms des fichiers de traitement : les suffixes sont ajoutés à la racine du traitement
    /// (Moteur.ChaineRacineNomTraitement), les préfixes précèdent un suffixe.
    /// </summary>
    public class FicPaprica
    {
        public class Extension
        {
            public const string strLog = ".log.txt";
            public const string strDiff = ".diff.txt";
            public const string strRapss = ".rapss.txt";
            public const string strRapssAnno = ".rapss.ano.txt";
            public const string strErrBloq = ".err.bloq.txt";
            public const string strErrNonBloq = ".err.nonbloq.txt";
            public const string strTraTmp = ".tra.tmp";
            public const string strSta = ".sta.txt";
            public const string strLegTmp = ".leg.tmp";
            public const string strCtlf = ".ctlf.txt";
            public const string strAno = ".ano.txt";
            public const string strLogAno = ".ano.log.txt";
            public const string strErrAno = ".ano.err.txt";
            public const string strRsfa = ".rsfa.txt";
            public const string strLeg = ".leg.txt";
            public const string strLogLeg = ".leg.log.txt";
            public const string strTraRpss = ".rpss.txt";
            // L'archive d'export, du nom que lui donne Exportation.GenereExport
            public static readonly string strEpop3 = ResourceStrings.StringTable.GetString(824);
        }

        public class Prefixe
        {
            public const string strStrRpssFiltre = "RPSSFiltre";
        }
    }
}
