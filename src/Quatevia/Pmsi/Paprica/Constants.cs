/*
 * Groups the program's fixed values into nested classes: resource-backed settings, status and
 * alert texts, file names and extensions, export codes, fixed-width record layouts, table names
 * and parameter keys. Each layout is split in two: Positions and FormatRPSS give a field's start
 * offset, and Tailles gives its length. A field is read as Substring(Positions.X.f, Tailles.X.f),
 * as the anonymous-number counter does with Ano.noAnonyme. Every class except Globales holds const
 * members, which the compiler copies into each referencing assembly, so changing one means
 * rebuilding its users.
 */
namespace Quatevia.Pmsi.Paprica
{
    public class Constants
    {
        /// <summary>
        /// Each static initializer calls ResourceStrings.StringTable.GetString once, in declaration
        /// order, before Globales is first used. An exception there surfaces as a
        /// TypeInitializationException. The fields are not readonly, so any code can reassign them
        /// for the rest of the process.
        /// </summary>
        public class Globales
        {
            public static string fichierIni = ResourceStrings.StringTable.GetString(294);
            public static string extensionManifeste = ResourceStrings.StringTable.GetString(320);
            /// <summary>
            /// Both arrays hold six entries, each read from its own resource index.
            /// </summary>
            public static string[] extensionsZipOQN = { ResourceStrings.StringTable.GetString(330), ResourceStrings.StringTable.GetString(348), ResourceStrings.StringTable.GetString(364), ResourceStrings.StringTable.GetString(378), ResourceStrings.StringTable.GetString(394), ResourceStrings.StringTable.GetString(408) };
            public static string[] formatsAcceptes = { ResourceStrings.StringTable.GetString(422), ResourceStrings.StringTable.GetString(432), ResourceStrings.StringTable.GetString(442), ResourceStrings.StringTable.GetString(452), ResourceStrings.StringTable.GetString(462), ResourceStrings.StringTable.GetString(472) };
            /// <summary>
            /// Twelve month labels at indexes 0 to 11, in the order of the resource indexes listed.
            /// </summary>
            public static string[] mois = { ResourceStrings.StringTable.GetString(482), ResourceStrings.StringTable.GetString(500), ResourceStrings.StringTable.GetString(518), ResourceStrings.StringTable.GetString(530), ResourceStrings.StringTable.GetString(544), ResourceStrings.StringTable.GetString(554), ResourceStrings.StringTable.GetString(566), ResourceStrings.StringTable.GetString(584), ResourceStrings.StringTable.GetString(596), ResourceStrings.StringTable.GetString(618), ResourceStrings.StringTable.GetString(636), ResourceStrings.StringTable.GetString(656) };
            public static string nomBaseDonnees = ResourceStrings.StringTable.GetString(676);
            public static string repertoireEpopParDefaut = ResourceStrings.StringTable.GetString(702);
            public static string fichierEpopExecutable = ResourceStrings.StringTable.GetString(750);
            public static string periodeTest = ResourceStrings.StringTable.GetString(774);
            public static int baseAccess = 1;
            public static string typeFicEHPA = ResourceStrings.StringTable.GetString(782);
            public static string anneeEnCours = ResourceStrings.StringTable.GetString(792);
            public static string versionEtape1 = ResourceStrings.StringTable.GetString(804);
            public static string versionEtape2 = ResourceStrings.StringTable.GetString(814);
            /// <summary>
            /// Table of the FINESS EHPA found in the RPSS, with their agreement state.
            /// </summary>
            public static string baseFinessEpmsiRPSS = "FINESS_EPMSI_RPSS";
            public static int periodeTestIndex = 12;
        }

        /// <summary>
        /// Status texts shown by Suivi during a run, and the OLE DB prefix of the connection
        /// string, to which the database file is appended.
        /// </summary>
        public class Chaines
        {
            /// <summary>
            /// Appending a path gives the complete string, e.g. strConnOdbcPaprica + "db.mdb"
            /// yields "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=db.mdb". The Jet 4.0 OLE DB
            /// provider loads only in 32-bit processes.
            /// </summary>
            public const string strConnOdbcPaprica = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            /// <summary>
            /// Texts ending in an ellipsis announce a step in progress. strFin and strFinExport
            /// announce the end of the run, and the two strError texts report failures.
            /// </summary>
            public const string strRpss = "Création et tri du fichier RPSS filtré...";
            public const string strFin = "Fin du traitement";
            public const string strFinessCad = "Vérification des FINESS du RPSS et du RSF...";
            public const string strConvEhpa = "Validation des conventions EHPA...";
            public const string strRecalcul = "Recalcul et sauvegarde des fichiers de traitement...";
            public const string strErrorSauvegardeFicTravail = "Erreur durant la sauvegarde des fichiers de travail";
            public const string strErrorCreationZIPEpop3 = "Erreur durant la création de l'archive d'export";
            public const string strFinExport = "Fin du traitement : fichier d'export prêt";
        }

        /// <summary>
        /// Absolute input paths written with escaped backslashes. Unlike Globales, they are
        /// compile-time constants and do not depend on the resource table.
        /// </summary>
        public class Test
        {
            public const string cheminFicRPSSPublic = "C:\\1. Tests\\HAD\\M3 2010\\rpss.txt";
            public const string cheminFicAnoPublic = "C:\\1. Tests\\HAD\\M3 2010\\anohosp.txt";
            public const string cheminFicMedPublic = "";
            public const string cheminFicHosp = "";
            public const string cheminFicRPSSPrive = "";
            public const string cheminFicAnoPrive = "";
        }

        /// <summary>
        /// Names and suffixes built to be appended. Entries starting with a dot follow a base name:
        /// "lot" plus extFicLogMed gives "lot.med.log.txt". The .fmt entries and the other plain
        /// names are complete file names.
        /// </summary>
        public class Fichiers
        {
            public const string ctlVersionSignature = "sgndatim.ver";
            /// <summary>
            /// Starts with a backslash, so it suits a directory path without a trailing separator:
            /// "D:\app" + fichierConfig gives "D:\app\sys\paprica.cfg". etape1Err has the same
            /// form; etape1Log has no leading backslash.
            /// </summary>
            public const string fichierConfig = "\\sys\\paprica.cfg";
            public const string etape1Log = "etape1.log";
            public const string etape1Err = "\\etape1.err";
            /// <summary>
            /// Contains two dots, so Path.GetExtension on a name ending this way returns only
            /// ".zip".
            /// </summary>
            public const string extFicExport = ".ano_rapss.zip";
            public const string extFicMed = ".med";
            public const string extFicMedAtu = ".medatu";
            public const string extFicLogMed = ".med.log.txt";
            public const string extFicLogMedAtu = ".medatu.log.txt";
            public const string extFicLogPblgMed = ".med.pblg.txt";
            public const string extFicLogPblgMedAtu = ".medatu.pblg.txt";
            public const string nomFichierAnsiLibttFicPatMed = "med_ansi.log.txt";
            public const string nomFichierAnsiLibttFicPatMedAtu = "medatu_ansi.log.txt";
            public const string extFicCtl = ".ctl";
            public const string nomFicMedTrsp = "ficMedTrsp.txt";
            public const string nomFicNoSejNoSeq = "noSejourNoSeq.txt";
            public const string nomFicDetailSSeq = "detailSSeq.txt";
            public const string fmtNoSejNoSeq = "nosej_noseq.fmt";
            public const string fmtDetailSSeq = "rapss_nosej_sseq.fmt";
            public const string fmtMed = "med_pat.fmt";
            public const string fmtMedAtu = "medatu_pat.fmt";
            public const string fmtTra = "info_tra.fmt";
            public const string fmtRpssPriv = "info_priv.fmt";
            public const string fmtRsf = "info_rsf.fmt";
            public const string rapport = ".consignes.log.txt";
            public const string MedAtuSplit = "medatu_split.txt";
            public const string nomFicAllUsers = "allusers.par";
            public const string nomFicUser = "user.par";
        }

        /// <summary>
        /// Short titles naming an operation: export, medication ATU processing, end-of-run save and
        /// the signature check.
        /// </summary>
        public class NomMessage
        {
            public const string export = "Export";
            public const string fichCompMedAtu = "Traitement FichComp MedAtu";
            public const string finTraitement = "PAPRICA - Sauvegarde de fin de traitement";
            public const string verificationSignatureApplication = "Vérification de la signature de Paprica";
        }

        /// <summary>
        /// User texts grouped by context: Etapes asks for the input files, Alertes holds errors and
        /// warnings, and EHPA holds a confirmation question.
        /// </summary>
        public class Msg
        {
            public class Etapes
            {
                public const string renseignerFichiers = "Renseignement des fichiers en entrée de traitement";
                public const string renseignerFichierRPSS = "Veuillez renseigner votre fichier RPSS";
                public const string renseignerFichierAnoHosp = "Veuillez renseigner votre fichier ANO-HOSP";
            }

            /// <summary>
            /// Six of these texts end with ": " so that appended error text follows the colon.
            /// Those six are pbSuppressionLoadAppli, controleSignature, erreurTraitementFichComp,
            /// erreurTraitementFichCompMedAtu, creationSauvegarde and fichierExportNonGenere. For
            /// example, erreurTraitementFichComp + "X" reads "... pour la raison suivante : X". The
            /// other texts stand alone.
            /// </summary>
            public class Alertes
            {
                public const string fichierBaseNonPresent = "La base de données nécessaire à l'application n'a pas été trouvée. L'installation est incomplète : l'application va fermer.";
                public const string pbSuppressionLoadAppli = "Une erreur s'est produite lors de la suppression des répertoires temporaires wks et fichComp : veuillez ne pas tenir compte de cette erreur. L'erreur est la suivante : ";
                public const string signatureApplicationIncorrecte = "Signature de l'application incorrecte, veuillez réeffectuer la mise à jour. L'application va fermer.";
                public const string controleSignature = "Une erreur est survenue lors du contrôle de la signature de l'application, veuillez réeffectuer la mise à jour. Le message d'erreur est le suivant : ";
                public const string notInInstallDirectory = "Chemin incorrect, vous ne pouvez enregistrer des fichiers dans le répertoire d'installation";
                public const string manqueFichierPourSignature = "Il manque un fichier pour le calcul de la signature de l'application, veuillez ré-installer le logiciel.";
                public const string ficMedAbsent = "Le fichier médicament indiqué n'a pas pu être trouvé : veuillez renseigner le chemin complet du fichier";
                public const string ficMedAtuAbsent = "Le fichier médicament ATU indiqué n'a pas pu être trouvé : veuillez renseigner le chemin complet du fichier";
                public const string erreurTraitementFichComp = "Le traitement du fichier médicament n'a pas abouti pour la raison suivante : ";
                public const string erreurTraitementFichCompMedAtu = "Le traitement du fichier médicament ATU n'a pas abouti pour la raison suivante : ";
                public const string creationSauvegarde = "La sauvegarde n'a pas pu être effectuée : le traitement ne peut pas se poursuivre. Veuillez relancer le traitement. L'erreur est la suivante : ";
                public const string finTraitement = "Erreur de fin de traitement : la création de la sauvegarde ou le calcul de la signature Datim n'ont pas pu être effectués. Veuillez essayer de relancer le traitement";
                public const string fichierMedicamentNonGenere = "Le fichier d'export des médicaments n'a pas pu être généré : veuillez vérifier votre fichier des médicaments";
                public const string fichierMedicamentAtuNonGenere = "Le fichier d'export des médicaments ATU n'a pas pu être généré : veuillez vérifier votre fichier des médicaments";
                public const string fichierExportNonGenere = "Le fichier d'export n'a pas pu être généré, une erreur s'est produite : ";
                public const string FichierExportNonExistant = "Vous ne pouvez pas faire d'export, le fichier d'export n'existe pas. Veuillez relancer le traitement.";
            }

            public class EHPA
            {
                /// <summary>
                /// Ends as a yes/no question: whether to start processing despite erroneous EHPA
                /// FINESS numbers.
                /// </summary>
                public const string finessConvEHPAErrones = "Il a été détecté des RPSS avec des N° FINESS EHPA erronés. Il est recommandé de rectifier votre fichier RPSS et d'importer ou de saisir et surtout de valider les conventions EHPA correspondantes. Voulez-vous tout de même lancer le traitement ?";
            }
        }

        /// <summary>
        /// Lowercase archive codes: two status values, a target application, a PMSI field and an
        /// archive type.
        /// </summary>
        public class ExportEpop
        {
            public const string statutDGF = "dgf";
            public const string statutOQN = "oqn";
            public const string applicationCible = "mat2a";
            public const string champPMSI = "had";
            public const string typArchive = "ano-rapss";
        }

        /// <summary>
        /// Offsets and lengths of RPSS record fields, paired by their Pos and Lng suffixes.
        /// Adjacent fields chain. The 9-character FINESS at 3 ends just before numeroFinessGeoPos
        /// 12, since 3 + 9 = 12. numeroSejourPos 41 with length 20 covers 41 to 60.
        /// </summary>
        public class FormatRPSS
        {
            public const int numeroFinessPos = 3;
            public const int numeroFinessLng = 9;
            public const int numeroFinessGeoPos = 12;
            public const int numeroFinessGeoLng = 9;
            public const int numeroSejourPos = 41;
            public const int numeroSejourLng = 20;
            /// <summary>
            /// Only the entry date has a length constant. At 8 characters it spans 85 to 92, and
            /// dateSortiePos starts at 95.
            /// </summary>
            public const int dateEntreePos = 85;
            public const int dateSortiePos = 95;
            public const int dateEntreeLng = 8;
            public const int numSeqSejComplet = 105;
            public const int numSsSeq = 158;
            /// <summary>
            /// numEntree repeats numeroSejourPos (41). numFacture 50 is 41 plus the 9-character
            /// entry number of Tailles.RPSSPriv, matching Positions.RPSSPriv.
            /// </summary>
            public const int numEntree = 41;
            public const int numFacture = 50;
        }

        /// <summary>
        /// Start offsets of fixed-width fields, one nested class per record format. The lengths are
        /// mostly in the Tailles class of the same name. The Ano offset is passed to
        /// String.Substring, so it is zero-based: noAnonyme 40 with length 17 reads characters 40
        /// to 56.
        /// </summary>
        public class Positions
        {
            /// <summary>
            /// The lengths are in Tailles.RPSS. The 1-character typeLieuDomicile at 75 is directly
            /// followed by the 9-character finessEHPA at 76, which ends at 84.
            /// </summary>
            public const int typeLieuDomicile = 75;
            public const int finessEHPA = 76;

            /// <summary>
            /// Same pair of fields as the top-level ones, 30 positions earlier: 45 and 46 instead
            /// of 75 and 76.
            /// </summary>
            public class RAPSSH26
            {
                public const int typeDomicile = 45;
                public const int noFINESSEHPA = 46;
            }

            public class EHPA
            {
                public const int codeFofaitSoins = 27;
                public const int noFINESSEHPA = 18;
            }

            /// <summary>
            /// A 20-character field (Tailles.AnoHosp) starting at 40. That is the same offset as
            /// Ano.noAnonyme, but 3 characters longer.
            /// </summary>
            public class AnoHosp
            {
                public const int numIdentAdmSejour = 40;
            }

            public class Ano
            {
                public const int noAnonyme = 40;
            }

            /// <summary>
            /// With the lengths in Tailles.RSFTypeA, numEntree spans 20 to 28 and noFacture spans
            /// 48 to 56. The two 8-character dates sit back to back: dateEnt from 75 to 82 and
            /// dateSor from 83 to 90.
            /// </summary>
            public class RSFTypeA
            {
                public const int numEntree = 20;
                public const int noFacture = 48;
                public const int dateEnt = 75;
                public const int dateSor = 83;
            }

            /// <summary>
            /// Same two fields as type A, one and two positions earlier.
            /// </summary>
            public class RSFTypeB
            {
                public const int numEntree = 19;
                public const int noFacture = 46;
            }

            /// <summary>
            /// Four contiguous fields, with lengths in Tailles.RPSSPriv. numEntree spans 41 to 49
            /// and noFacture 50 to 58, followed by the 1-character sejFac at 59 and motifNonFac at
            /// 60.
            /// </summary>
            public class RPSSPriv
            {
                public const int numEntree = 41;
                public const int noFacture = 50;
                public const int sejFac = 59;
                public const int motifNonFac = 60;
            }
        }

        /// <summary>
        /// Field and line lengths in characters. A field ends at its position plus its length minus
        /// one; for example, RSFTypeA.noFacture ends at 48 + 9 - 1 = 56.
        /// </summary>
        public class Tailles
        {
            public class ConvEHPA
            {
                public const int ligneFicEntree = 26;
            }

            public class RPSS
            {
                public const int typeLieuDomicile = 1;
                public const int finessEHPA = 9;
            }

            public class AnoHosp
            {
                public const int numIdentAdmSejour = 20;
            }

            public class Ano
            {
                public const int noAnonyme = 17;
            }

            public class RSFTypeA
            {
                public const int numEntree = 9;
                public const int noFacture = 9;
                public const int dateEnt = 8;
                public const int dateSor = 8;
            }

            public class RPSSPriv
            {
                public const int numEntree = 9;
                public const int noFacture = 9;
                public const int sejFac = 1;
                public const int motifNonFac = 1;
            }

            /// <summary>
            /// Line length in characters for each of seven line types, from 86 for typeI to 156 for
            /// typeA.
            /// </summary>
            public class ligneFacture
            {
                public const int typeA = 156;
                public const int typeB = 152;
                public const int typeC = 132;
                public const int typeI = 86;
                public const int typeH = 106;
                public const int typeM = 122;
                public const int typeP = 113;
            }

            public class Fichcomp
            {
                public const int LongueurLigneFichcomp = 103;
            }
        }

        /// <summary>
        /// Names of database tables, except ccamHAD, which is a file name with a .tab extension.
        /// </summary>
        public class Tables
        {
            public const string conv_ehpa_wks = "CONV_EHPA_WKS";
            public const string conv_ehpa_import = "CONV_EHPA_IMPORT";
            public const string finess_ehpa_temp = "FINESS_EHPA_TEMP";
            public const string finess_ehpa = "FINESS_EHPA";
            public const string conv_ehpa = "CONV_EHPA";
            public const string ccamHAD = "ccamchad.tab";
        }

        /// <summary>
        /// One section name and the element keys grouped under it: period label, period, year,
        /// FINESS, and the work and backup directories.
        /// </summary>
        public class Param
        {
            public class Section
            {
                public const string Param = "Param";
            }

            public class Element
            {
                public const string IntitulePeriode = "IntitulePeriode";
                public const string Periode = "Periode";
                public const string Annee = "Annee";
                public const string Finess = "Finess";
                public const string RepTravail = "RepTravail";
                public const string RepSauvegarde = "RepSauvegarde";
            }
        }
    }
}
