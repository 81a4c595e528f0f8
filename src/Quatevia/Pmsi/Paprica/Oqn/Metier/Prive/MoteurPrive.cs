/*
 * Holds the working file paths, flags and record lists for a processing run in static fields
 * shared by every caller, and drives that run through two methods. Initialiser derives several
 * paths from the RepAppli folders, runs the CCAM import and starts fresh RSF and error lists.
 * Lancer runs the preparation, sequence check, RSF filtering, error export and ATU composition
 * steps in a fixed order, showing a progress message before most of them. Both return false at the
 * first step that fails and true otherwise. Because the state is static, values set during one run
 * stay visible to the next until they are overwritten.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Controle;
using Quatevia.Pmsi.Paprica.Oqn.Metier.FichComp;
using Quatevia.Pmsi.Paprica.Oqn.Tri;
using RsfProcessing;
using RsfExport2;
using CcamImport;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive
{
	/// <summary>
	/// Has no instance members, and every property is a plain static get/set over its field with no
	/// checks, so null or empty paths are stored exactly as given.
	/// </summary>
	public class MoteurPrive
	{
		private static string ficRSFIni;
		private static string fichierRSFErr;
		private static string fichierRSFFiltre;
		private static string fichierRSFCtrl;
		private static string ficRSFCtrlTrie;
		private static string fichierRSFFiltreLog;
		private static string fichierRSFFiltreErr;
		private static string ficDonneesRSF;
		private static string ficRPSSTampon;
		private static string ficRPSSFinal;
		private static string ficRSFFinal;
		private static string ficRSFFinalEnrA;
		private static string ficRSFFinalEnrATrie;
		private static string fichierDonneesRPSS;
		private static string ficConsignes;
		private static bool boolImportCCAM;
		/// <summary>
		/// Initialiser replaces this list and colListErrRSF with new empty lists on each successful
		/// call, dropping any earlier entries.
		/// </summary>
		private static List<TypeRSF> colListRSF;
		private static List<ErrRSF> colListErrRSF;
		private static List<RSFANumEntNumSeqSej> colListNumEntNumSeqSej;
		private static string ficRSFIntermediaire;
		private static string ficCtrlPrelRSF;
		private static string ficCTLFExport;
		private static string ficCTLFUtil;
		private static string fichierMedAtu;
		private static string fichierMedAtuSplit;
		private static string fichierMedAtuIni;
		private static bool ficMedAtuPresent;
		private static int nbMedAtu;

		public static string FicRSFIni
		{
			get
			{
				return ficRSFIni;
			}
			set
			{
				ficRSFIni = value;
			}
		}

		public static string FichierRSFErr
		{
			get
			{
				return fichierRSFErr;
			}
			set
			{
				fichierRSFErr = value;
			}
		}

		public static string FichierRSFFiltre
		{
			get
			{
				return fichierRSFFiltre;
			}
			set
			{
				fichierRSFFiltre = value;
			}
		}

		public static string FichierRSFCtrl
		{
			get
			{
				return fichierRSFCtrl;
			}
			set
			{
				fichierRSFCtrl = value;
			}
		}

		public static string FicRSFCtrlTrie
		{
			get
			{
				return ficRSFCtrlTrie;
			}
			set
			{
				ficRSFCtrlTrie = value;
			}
		}

		public static string FichierRSFFiltreLog
		{
			get
			{
				return fichierRSFFiltreLog;
			}
			set
			{
				fichierRSFFiltreLog = value;
			}
		}

		public static string FichierRSFFiltreErr
		{
			get
			{
				return fichierRSFFiltreErr;
			}
			set
			{
				fichierRSFFiltreErr = value;
			}
		}

		public static string FicDonneesRSF
		{
			get
			{
				return ficDonneesRSF;
			}
			set
			{
				ficDonneesRSF = value;
			}
		}

		public static string FicRPSSTampon
		{
			get
			{
				return ficRPSSTampon;
			}
			set
			{
				ficRPSSTampon = value;
			}
		}

		public static string FicRPSSFinal
		{
			get
			{
				return ficRPSSFinal;
			}
			set
			{
				ficRPSSFinal = value;
			}
		}

		public static string FicRSFFinal
		{
			get
			{
				return ficRSFFinal;
			}
			set
			{
				ficRSFFinal = value;
			}
		}

		public static string FicRSFFinalEnrA
		{
			get
			{
				return ficRSFFinalEnrA;
			}
			set
			{
				ficRSFFinalEnrA = value;
			}
		}

		public static string FicRSFFinalEnrATrie
		{
			get
			{
				return ficRSFFinalEnrATrie;
			}
			set
			{
				ficRSFFinalEnrATrie = value;
			}
		}

		public static string FichierDonneesRPSS
		{
			get
			{
				return fichierDonneesRPSS;
			}
			set
			{
				fichierDonneesRPSS = value;
			}
		}

		public static string FicConsignes
		{
			get
			{
				return ficConsignes;
			}
			set
			{
				ficConsignes = value;
			}
		}

		public static bool BoolImportCCAM
		{
			get
			{
				return boolImportCCAM;
			}
			set
			{
				boolImportCCAM = value;
			}
		}

		public static List<TypeRSF> ColListRSF
		{
			get
			{
				return colListRSF;
			}
			set
			{
				colListRSF = value;
			}
		}

		public static List<ErrRSF> ColListErrRSF
		{
			get
			{
				return colListErrRSF;
			}
			set
			{
				colListErrRSF = value;
			}
		}

		public static List<RSFANumEntNumSeqSej> ColListNumEntNumSeqSej
		{
			get
			{
				return colListNumEntNumSeqSej;
			}
			set
			{
				colListNumEntNumSeqSej = value;
			}
		}

		public static string FicRSFIntermediaire
		{
			get
			{
				return ficRSFIntermediaire;
			}
			set
			{
				ficRSFIntermediaire = value;
			}
		}

		public static string FicCtrlPrelRSF
		{
			get
			{
				return ficCtrlPrelRSF;
			}
			set
			{
				ficCtrlPrelRSF = value;
			}
		}

		public static string FicCTLFExport
		{
			get
			{
				return ficCTLFExport;
			}
			set
			{
				ficCTLFExport = value;
			}
		}

		public static string FicCTLFUtil
		{
			get
			{
				return ficCTLFUtil;
			}
			set
			{
				ficCTLFUtil = value;
			}
		}

		public static string FichierMedAtu
		{
			get
			{
				return fichierMedAtu;
			}
			set
			{
				fichierMedAtu = value;
			}
		}

		public static string FichierMedAtuSplit
		{
			get
			{
				return fichierMedAtuSplit;
			}
			set
			{
				fichierMedAtuSplit = value;
			}
		}

		public static string FichierMedAtuIni
		{
			get
			{
				return fichierMedAtuIni;
			}
			set
			{
				fichierMedAtuIni = value;
			}
		}

		/// <summary>
		/// Exposes ficMedAtuPresent; the property name does not follow the field name.
		/// </summary>
		public static bool boolFicMedAtu
		{
			get
			{
				return ficMedAtuPresent;
			}
			set
			{
				ficMedAtuPresent = value;
			}
		}

		/// <summary>
		/// Lancer runs the ATU composition step only when this value is greater than zero, so zero
		/// or a negative value skips it.
		/// </summary>
		public static int NbMedAtu
		{
			get
			{
				return nbMedAtu;
			}
			set
			{
				nbMedAtu = value;
			}
		}

		/// <summary>
		/// Each step runs only if the one before it succeeded, and the method returns false at the
		/// first failure. Steps that have already run are not undone, so the files they wrote stay
		/// in place. The method returns true when every step succeeds, including the optional ATU
		/// step.
		/// </summary>
		public static bool Lancer()
		{
			Suivi.Renseigne("Phase de préparation des fichiers", Cursors.WaitCursor);
			if (!CreationFicANO.CreerANO())
			{
				return false;
			}
			Suivi.Renseigne("Vérification des séquences", Cursors.WaitCursor);
			CoherSeq.Controler();
			// Copies Chrono.mdb to FichierLogLEG and overwrites any existing copy. The source path
			// is a plain concatenation, so FichierLEG must already end where the file name can be
			// appended.
			System.IO.File.Copy(Moteur.FichierLEG + "Chrono.mdb", Moteur.FichierLogLEG, true);
			Suivi.Renseigne("Filtrage des dossiers RSF", Cursors.WaitCursor);
			if (!RsfFileProcessor.ProcessRsfFile())
			{
				return false;
			}
			Suivi.Renseigne("Extraction des dossiers RSF", Cursors.WaitCursor);
			if (!ErrorExporter.ExportAll())
			{
				return false;
			}
			// The ATU cleanup runs on every call, whatever the value of NbMedAtu. On failure it
			// calls Suivi.Renseigne with null and Cursors.Default before returning false.
			if (!GestionFichComp.CleanFichCompMedAtu())
			{
				Suivi.Renseigne(null, Cursors.Default);
				return false;
			}
			if (NbMedAtu > 0)
			{
				// The progress message depends only on FichierMedAtu being set. The processing
				// below runs whenever NbMedAtu is positive, even if FichierMedAtu is null or
				// empty.
				if (!string.IsNullOrEmpty(FichierMedAtu))
				{
					Suivi.Renseigne("Génération du fichier composition médicale des secteurs ATU");
				}
				if (!GestionFichComp.TraiterFichCompMedAtu())
				{
					Suivi.Renseigne(null, Cursors.Default);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Paths are built by string concatenation, so each RepAppli folder value must end with a
		/// directory separator. A Wks value ending in a separator yields that folder plus
		/// RSFFiltre.rsf, while one without a separator merges the folder and file names.
		/// </summary>
		public static bool Initialiser()
		{
			FichierRSFFiltre = RepAppli.Wks + "RSFFiltre.rsf";
			FichierRSFFiltreLog = RepAppli.Wks + "RSFFiltreLog.rsf";
			FicCtrlPrelRSF = RepAppli.Log + "CtrPrel.rsf";
			FichierRSFCtrl = RepAppli.WksRsf + "RSFCtrl.rsf";
			// FicConsignes, and FicCTLFExport below, are prefixed with
			// Moteur.ChaineRacineNomTraitement, so their names change with that value; the other
			// paths are fixed within their folder.
			FicConsignes = RepAppli.Wks + Moteur.ChaineRacineNomTraitement + "conseil.csv";
			FicRSFCtrlTrie = RepAppli.WksRsf + "RSFCtrlTrie.rsf";
			FicRSFIntermediaire = RepAppli.WksRsf + "RsfIntermediaire.rsf";
			FicCTLFExport = RepAppli.WksRsf + Moteur.ChaineRacineNomTraitement + FicAppli.Extensions.ficCTLFExport;
			FicCTLFUtil = RepAppli.Log + "RsfCTLFUtil.csv";
			// If the CCAM import fails, the method returns false before the lists are created.
			// ColListRSF and ColListErrRSF then keep whatever they held before.
			if (!CcamImporter.ImportCcam())
			{
				Suivi.Renseigne(null, Cursors.Default);
				return false;
			}
			ColListRSF = new List<TypeRSF>();
			ColListErrRSF = new List<ErrRSF>();
			return true;
		}
	}
}
