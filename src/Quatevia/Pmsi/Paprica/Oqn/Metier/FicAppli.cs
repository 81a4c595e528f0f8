/// <summary>
/// Description du fichier
/// 
/// STATUT DU DOCUMENT : Définition des fichiers propres à l'application
/// 
/// </summary>     

using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
	/// <summary>
	/// Les fichiers / variables globales
	/// </summary> 
	public class FicAppli
	{
		/// <summary>
		/// Données pour les tris
		/// </summary>
		public static string bddPaprica = RepAppli.Bd + "tmpPaprica710.mdb";

        /// <summary>
        /// fichier log dans program files
        /// </summary>
        public static string allUsers = RepAppli.Demarrage + @"log.txt";
        /// <summary>
		/// fichier log dans documents ans reglages utilsateur
		/// </summary>
        public static string user = RepAppli.AppData + @"log.txt";

		/// <summary>
		/// Les noms des fichiers log, err et fct spécifiques à l'application Etape1 
		/// </summary>
		public class App
		{
			//Fichier formattés .
			public const string nomFicLogEtape1 = "etape1.log";
			/// <summary>
			/// Constants are compiled into callers, unlike the static path fields below, which are
			/// read at run time.
			/// </summary>
			public const string nomFicErrEtape1 = "etape1.err";
		}
		/// <summary>
		/// fichier d'entree a la creation du fichier de sortie RPSS
		/// </summary>
		public class RPSS
		{
			/// <summary>
			/// fichier en sortie du RPSS
			/// </summary>
			public static string ficRPSSEpure = RepAppli.Wks + @"rpssp.ldv";

			/// <summary>
			/// format pour le fichier RPSS entree Ehpa
			/// </summary>
			public static string ficFmtRPSSEHPA = RepAppli.Fmt + @"RPSS29EHPA.asc";

			/// <summary>
			/// csv pour importation des enregistrements RPSS
			/// </summary>
			public static string ficCsvImportRPSSEHPA = RepAppli.Fmt + @"RpssImportEHPA.csv";

			/// <summary>
			/// nom du csv formaté importé par RPSS
			/// </summary>
			public static string nomFicCsvImportRPSSEHPA = @"EHPA.txt";

			/// <summary>
			/// fichier des logs d'erreur lors de l'importation du fichier RPSS avec EHPA
			/// </summary>
			public static string ficLogErrFinessEHPA = RepAppli.Log + @"RapportErrFinessRpss.txt";
		}

		/// <summary>
		/// Both files are in the working folder Wks, so they are overwritten by each run that
		/// writes there.
		/// </summary>
		public class RSF
		{
			/// <summary>
			/// Fichier contenant les rss/rum en erreur
			/// </summary>
			public static string ficLstErrFact = RepAppli.Wks + @"ficerrfact.txt";

			/// <summary>
			///  traitement des factures au format tra
			/// </summary>
			public static string ficFactTra = RepAppli.Wks + @"visa.tra";
		}

		/// <summary>
		/// Structure des fichiers lies à l'agressions anal/hospi et intermediaires
		/// </summary>
		public class AnoHosp
		{
			/// <summary>
			/// fichier intermediaire d'agressions separees anal des agressions hospi pur les fichers en entree qui n'ont pas de numero admin
			///  Ce fichier a ete pretraite par le prog PretraiteAnah de PUFMS  RESEAU)
			/// </summary>
			public static string FicSspTriAnoHospNoAdmin = RepAppli.Wks + @"eah2.nba";

			/// <summary>
			///  fichier intermediaire d'agressions qui n'ont pas de numero admin mais qui sont des doublons
			/// </summary>
			public static string FicSspTriAnoHospDoublons = RepAppli.Wks + @"eah2Doublons.nba";

			/// <summary>
			/// fichier intermediaire d'agressions resultat du pretraitement des entrees anal et hospi
			/// </summary>
			public static string FicAnoHospTrieIntermediaire = RepAppli.Wks + @"eah3.tri";

			/// <summary>
			///  fichier d'agressions anal & hospi  trie pour le RPSS et Bin2Txt
			/// </summary>
			public static string FicAnoHospTrie = RepAppli.Wks + @"eah4.nbp";

			/// <summary>
			/// fichier temporaire de verif des erreurs CRC
			/// </summary>
			public static string FicAnoHospCRCVerif = RepAppli.Wks + @"eah5.nbp";
		}

		/// <summary>
		/// The files FicHospPmsiTrie and FicHospPmsiNorm share the same documentation but are
		/// different files, one sorted and one normalized text.
		/// </summary>
		public class HospPmsi
		{
			/// <summary>
			/// fichier intermediaire d'agressions les entrees anal et hospi
			/// </summary>
			public static string FicSspTriHospPmsi = RepAppli.Wks + @"ssp3.nbh";

			/// <summary>
			/// fichier d'agressions anal & hospi  trie pour le RPSS et Bin2Txt
			/// </summary>
			public static string FicHospPmsiTrie = RepAppli.Wks + @"ssp4.nbp";

			/// <summary>
			/// fichier d'agressions anal & hospi  trie pour le RPSS et Bin2Txt
			/// </summary> 
			public static string FicHospPmsiNorm = RepAppli.Wks + @"IscSsr.txt";
		}

		/// <summary>
		/// statistique des fichier en entree
		/// </summary>
		public class Log
		{
			/// <summary>
			/// information sur le traitement de l'application
			/// </summary>
			public static string ficLog = RepAppli.Log + @"etape1.log";

			/// <summary>
			/// information sur les journées HAD absentes d'un séjour
			/// </summary>
			public static string ficLogJourneesEHPAErreur = RepAppli.Log + @"journeesAnoHAD.err";
		}

		/// <summary>
		/// Fichiers pour EHPA
		/// </summary>
		public class FinessEHPA
		{
			/// <summary>
			/// recherche des Finess Exec manquants lors de l'import des agressions en EHPA
			/// </summary>
			public static string ficNoFinessEHPA = RepAppli.Ref + @"VALIDEF.txt";
		}

		#region fichiers propres à Ehpa-pmsi
		/// <summary>
		/// nom de fichiers conventions EHPA
		/// </summary>
		public class Conventions
		{
			/// <summary>
			/// Fichier d'entree apres un premier tranformation pour l'import des conventions dans EHPA
			/// </summary>
			public static string ficLogEpure = RepAppli.Wks + @"Ehpa-Convention.log";

			/// <summary>
			/// fichier d'entree EHPA
			/// </summary>
			public static string ficImportEpure = RepAppli.Wks + @"Conventions.csv";

			/// <summary>
			/// Fichier des logs d'erreur
			/// </summary>
			public static string ficLogErr = RepAppli.Log + @"RapportEHPAErrConv.txt";

			/// <summary>
			/// Format pour le fichier de convention d'entrée pour EHPA
			/// </summary>
			public static string ficFmtConvEHPA = RepAppli.Fmt + @"fmtConvEHPA.asc";

			/// <summary>
			///  CSV pour l'importation des noms de convention avec EHPA
			/// </summary>
			public static string ficCsvImportConvEHPA = RepAppli.Fmt + @"ConvImportEHPA.csv";

			/// <summary>
			/// nom de fichier pour l'import de convention
			/// </summary>
			public static string nomFicCsvImportConvEHPA = @"Conventions.txt";

			/// <summary>
			/// fichier des conventions retournees renseignee dans EHPA
			/// </summary>
			public static string ficCsvRenseigneConvEHPA = RepAppli.Wks + @"ConvRenseigneEHPA.txt";

			/// <summary>
			/// nom du fichier csv des conventions renseignees dans EHPA
			/// </summary>
			public static string nomFicCsvRenseigneConvEHPA = @"ConvRenseigneEHPA.txt";
			
			/// <summary>
			/// emplacement du dossier à parcourir pour l'extraction des finess exec
			/// </summary>
			public static string ficFinessConvRPSS = RepAppli.Log + @"VALIDEFConv.txt";
			
			/// <summary>
			/// rapport d'erreur de num finess pour les conventions
			/// </summary>
			public static string ficFinessErreurEHPARPSS = RepAppli.Log + @"RapportErrFinessERreurConvRpss.txt";

			/// <summary>
			/// nom de fichier
			/// </summary>
			public static string ficConvEhpaGenere = RepAppli.Ehpa + @"eConventions.txt";
			
			/// <summary>
			/// Fichier conventions import
			/// </summary>
			public static string ficConvEhpaImportGenere = RepAppli.Ehpa + @"ConvImportEHPA.txt";
			
			/// <summary>
			/// Fichier convention import
			/// </summary>
			public static string nomFicConvEhpaImportGenere = @"ConvEHPAImport.txt";
			
			/// <summary>
			/// Fichier conventions
			/// </summary>
			public static string nomFicConvEhpaGenere =@"econventions.txt";



			/// <summary>
			///Envoi des conventions depuis EHPA-PMSI (affichage)
			/// </summary>
			public static string ficConventionsATransmettre = RepAppli.Ehpa + @"conventions.txt";
		}
		#endregion
		/// <summary>
		/// Most entries are wildcard search patterns for directory listings, not full paths;
		/// ficCTLFExport is a plain file name.
		/// </summary>
		public class Extensions
		{
			/// <summary>
			/// Fichier d'entree conventions pour EHPA
			///Extension : eConvention***yyyymmdd-hh#mm.txt 
			///***    code verb
			///yyyymmdd date de gen  Important pour EHPA !!!
			///hh heure
			///#mm minute
			/// </summary>
			public static string ficConvEHPASauvOut = @"eConvention***yyyyMMdd-HH#mm.txt";

			/// <summary>
			///  fichier d'entree convention  pour le PMSI extension eConvention***yyyymmdd-hh#mm.txt
			/// </summary>
			public static string ficConventionsEPmsi = @"eConvention*.txt";

			/// <summary>
			/// fichier log
			/// </summary>
			public static string ficLogEHPAJoursSuppr = @"eJoursSuppr*.log";

			/// <summary>
			/// fichier rpss brut pour entree dans le prog Conservier 
			/// </summary>
			public static string ficRPSSEntree = @"rpssp*.ldv";

			/// <summary>
			///  fichier RPSS des ESMS
			/// </summary>
			public static string ficRPSSEntreeESMS = @"RPSSESMS*.ldv";

			/// <summary>
			/// fichier rpss temporaire pour retraitement interne
			/// </summary>
			public static string ficRPSSEntreeIni = @"rpssp*.txt";

			/// <summary>
			/// fichier brut anosper pour entree dans le prog Conservier 
			/// </summary>
			public static string ficAnoHospEntree = @"eet0*.ldv";

			/// <summary>
			/// fichiers temporaires d'entree anosper/fmtao
			/// </summary>
            public static string ficAnoHospEntreeIni = @"eet0*.txt";

			/// <summary>
			///  fichier original rsf sans rien pour entree dans le prog Conservier 
			///  fichiers d'entree  rsf pour entree dans Ctlrpss.exe
			/// </summary>
			public static string ficRSFEntreeIni = @"*rsf*.txt";

			/// <summary>
			/// fichier d'entree finale rsfv pour entree dans traiteFacts.exe
			/// </summary>
			public static string ficRSFFinal = @"rsfv*.ebd";

			/// <summary>
			/// legende des champs export correspondant aux champs du tableau
			/// </summary>
			public static string ficCTLFExport = @"CtlfAffiche.bld";

			/// <summary>
			///   entrée dans le prog Conservier AME-HADIS
			/// </summary>
			public static string ficMedAtuEntree = @"eams*.ldv";

			/// <summary>
			/// fichiers temporaires d'entree ameHadis dans Ctlrpss51.exe
			/// </summary>
			public static string ficMedAtuEntreeIni = @"*eams*.txt";
			/// <summary>
			/// fichiers d'erreurs du fichier médicament ATU, suffixes de la racine du traitement
			/// </summary>
			public static string ficMedAtuErrFormat = @".medatu.errfmt.txt";
			public static string ficMedAtuErrIncoherence = @".medatu.errinc.txt";
			public static string ficMedAtuErrorRoot = @".medatu.err.txt";
		}
		/// <summary>
		/// Fichier de contrôle horodaté joint à l'export
		/// </summary>
		public class Heurodatage
		{
			public static string ficHeurodatageOQNEPOP3 = @"horodatage.txt";
		}
	}  //class
}
