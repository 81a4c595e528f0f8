/*
 * Writes the file paths for one processing run into the application's ini file under numbered
 * KDFICHIERS sections, then builds two file names and calls the external AppGenrapss routine with
 * them and the run's identifiers. The ini values must be written before that call.
 */
using System;
using System.Linq;
using Ini;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Anonymisation
{
	public class GenererRAPSS
	{
		public static bool AppelLibRapss()
		{
			string ancienRpss;
			string ficCtlf;
			// The ini path is a plain concatenation of the directory and the file name, with no
			// separator inserted.
			IniFile iniFile = new IniFile(RepAppli.Paprica+Constants.Globales.fichierIni);
			iniFile.IniWriteValue("KDFICHIERS(2)", "Fichier_RPSS", Moteur.FichierRPSS);
			// Both branches write the same Fichier_RPSS(2). Only Fichier_Conv(1) differs: it is
			// the generated conventions file when validated, or an empty value otherwise.
			if (Moteur.BoolConventionsValidees)
			{
				iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_RPSS(2)", Prive.MoteurPrive.FicRPSSFinal);
				iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_Conv(1)", FicAppli.Conventions.ficConvEhpaGenere);
			}
			else
			{
				iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_RPSS(2)", Prive.MoteurPrive.FicRPSSFinal);
				iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_Conv(1)", "");
			}
			iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_RAPSS", Moteur.FichierRAPSS);
			iniFile.IniWriteValue("KDFICHIERS(3)", "Fichier_Diff", Moteur.FichierDiff);
			iniFile.IniWriteValue("KDFICHIERS(4)", "Fichier_Log", Moteur.FichierLog);
			iniFile.IniWriteValue("KDFICHIERS(4)", "Repertoire_Tables", RepAppli.Tables);
			iniFile.IniWriteValue("KDFICHIERS(5)", "Fichier_ErrBloq", Moteur.FichierErrBloq);
			iniFile.IniWriteValue("KDFICHIERS(5)", "Fichier_ErrNonBloq", Moteur.FichierErrNonBloq);
			string resultatChaine = ""+RepAppli.Log+Moteur.ChaineRacineNomTraitement+FicAppli.Extensions.ficLogEHPAJoursSuppr;
            iniFile.IniWriteValue("KDFICHIERS(7)", "Fichier_EHPAJoursSuppr", Moteur.FichierEHPAJoursSuppr);
            iniFile.IniWriteValue("KDFICHIERS(9)", "Fichier_TableSejourPMSI", RepAppli.FichComp + "TableSejourPMSI.txt");
            iniFile.IniWriteValue("KDFICHIERS(10)", "Fichier_TableMutationFichierOrigine", RepAppli.FichComp + "TableMutationFichierOrigine.txt");
            iniFile.IniWriteValue("KDFICHIERS(11)", "Fichier_TRA", Moteur.FichierTRA);
            iniFile.IniWriteValue("KDFICHIERS(12)", "Fichier_STA", Moteur.FichierSTA);
            iniFile.IniWriteValue("KDFICHIERS(13)", "Fichier_LEGTmp", Moteur.FichierLEGTmp);
            iniFile.IniWriteValue("KDFICHIERS(14)", "Fichier_CTLF", Moteur.FichierCTLF);
			// The two names go only to the external call below, not into the ini file.
			ConstruireNomsFichiers(out ancienRpss, out ficCtlf);
			// Period and year are converted with Convert.ToInt32, so a non-numeric string throws
			// before the routine runs; for example, "3" becomes 3.
			int codeRetour = AppelDllExternes.AppGenrapss(RepAppli.Paprica, ancienRpss, ficCtlf, Moteur.ChaineNoFiness, Convert.ToInt32(Moteur.ChainePeriode), Convert.ToInt32(Moteur.ChaineAnnee));
			// Any nonzero return code is reported as false.
			if (codeRetour !=0)
			{
				return false;
			}
			return true;
		}

		private static void ConstruireNomsFichiers(out string ancienRpss, out string ficCtlf)
		{
			string[] nomsCtlf = null;
			// The name table holds the year's name for each of its 13 entries, so the period must
			// lie between 0 and 12.
			nomsCtlf = Enumerable.Repeat(Moteur.ChaineAnnee + "_CTLF.txt", 13).ToArray();
			// A year string "Y" gives "Anc_RPSS_Y".
			ancienRpss = "Anc_RPSS_" + Moteur.ChaineAnnee;
			// Every entry is identical, so the period only selects the index; period "3" with year
			// "Y" gives "Y_CTLF.txtY". A period outside 0 to 12 throws IndexOutOfRangeException.
			ficCtlf = nomsCtlf[Convert.ToInt32(Moteur.ChainePeriode)] + Moteur.ChaineAnnee;
		}
	}
}
