/// <summary>
/// Description du fichier
/// 
/// STATUT DU DOCUMENT : Définition des répertoires propres à l'application
/// 
/// </summary>     

using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
	/// <summary>
	/// Holds every folder path as a mutable static string; each path ends with a backslash, so
	/// callers append file names directly without a separator.
	/// </summary>
	public class RepAppli
	{
		#region variables statiques
		/// <summary>
		/// Répertoire de travail
		/// </summary>        
		public static string RepTravail = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\";
		/// <summary>
		/// Derived from RepTravail at type initialization only; changing RepTravail later does not
		/// update it unless a RecalculeRepertoire overload runs.
		/// </summary>
		public static string Paprica = RepTravail + @"Paprica\";

		// Le repertoire de demarrage de l'application
		public static string Demarrage = System.Windows.Forms.Application.StartupPath + @"\";
		// Le repertoire SYSTEME contenant les programmes exe et les bat et le parametres nécessaire au lancement d'Etape1
		public static string Sys = Demarrage + @"Sys\";                       
		// Le repertoire de la base de donnée ebd
		public static string Bd = Demarrage + @"bd\";                        

		// Le repertoire de travail Wks contenant les fichiers de travail if6/rpssp/Rsfv
		public static string Wks = Paprica + @"Wks\";               
		// contient les résultat rpssp.ldv
		public static string WksRpss = Paprica + @"Wks\RPSS\";                    
		// contient les résulat rsfv.ebd pour l'export en rsfv
		public static string WksRsf = Paprica + @"Wks\RSF\";              
		// Le repertoire /Formats/ contenant les fichiers correspondants aux formats pmsi et rpss
		public static string Fmt = Demarrage + @"Fmt\";
		// Le repertoire des fichiers de contrôle incohérence
		public static string CtlFact = Demarrage + @"Ref\CtlFact\";            
		// Repertoire contenant l'ensemble des fichiers de référence pour EHPA
		public static string Ref = Demarrage + @"Ref\";               
		// Le repertoire des fichiers logs de l'execution d'etape1
		public static string Log = Paprica + @"Log\";                  
		// Le repertoire des fichers generés par le RPSS pour l'import EHPA
		public static string Rapss = Paprica + @"Rapss\";          

		/// <summary>
		/// Tables and TablesApres1erMars are separate reference folders under Ref; both hang off
		/// Demarrage, so they follow the install folder, not the working folder.
		/// </summary>
		public static string Tables = Demarrage + @"Ref\tables\";     
		public static string TablesApres1erMars = Demarrage + @"Ref\TablesApres1erMars\";                
		public static string Ehpa = Paprica + @"Ehpa\";                 
		public static string FichComp = Paprica + @"Wks\FichComp\";
		public static string FichCompOut = Paprica + @"Wks\FichComp\Out\";
		/// <summary>
		/// Sauvegarde is the only Paprica-based folder that the two-argument overload can move to a
		/// separate backup root.
		/// </summary>
		public static string Sauvegarde = Paprica + @"Sauvegarde\";   
		// The repertoire pour exporter les ebd avec des infos demographiques complementaires
		public static string Export = Paprica + @"Export\";                
		/// <summary>
		/// Both backup folders stay under Wks, so they move with the working folder and never with
		/// the backup folder.
		/// </summary>
		public static string WksSauvIn = Paprica + @"Wks\SauvDataIn\";    // The in backup repertoire
		public static string WksSauvOut = Paprica + @"Wks\SauvDataOut\";  // The out backup repertoire
		public static string CtlPath = Paprica + @"Ctl\";                 // directory for rsf rpcl txt enable by the differents controles
		#endregion

		#region methode de recalcul des chemins
		/// <summary>
		/// Recalcul les chemins en fonction d'un nouveau répertoire de travail
		/// </summary>
		public static void RecalculeRepertoire()
		{
            // This overload resets the working folder to AppData, not to a chosen location, so it
            // undoes any earlier custom working folder.
            RepTravail = AppData;

			// Paprica must be set before the lines below, which all read it; reordering would
			// build paths on the previous root.
			Paprica = RepTravail + @"Paprica\";
			Sauvegarde = Paprica + @"Sauvegarde\";
			// Demarrage-based paths are recomputed, but Demarrage itself is never reassigned, so
			// these lines yield the same values as before.
			Sys = Demarrage + @"Sys\";
			Bd = Demarrage + @"bd\";            
			Fmt = Demarrage + @"Fmt\";
			CtlFact = Demarrage + @"Ref\CtlFact\";
			Ref = Demarrage + @"Ref\";
			Tables = Demarrage + @"Ref\tables\";
			TablesApres1erMars = Demarrage + @"Ref\TablesApres1erMars\";
			Wks = Paprica + @"Wks\";
			WksRpss = Paprica + @"Wks\RPSS\";
			WksRsf = Paprica + @"Wks\RSF\";
			Log = Paprica + @"Log\";
			Rapss = Paprica + @"Rapss\";
			Ehpa = Paprica + @"Ehpa\";
			FichComp = Paprica + @"Wks\FichComp\";
			FichCompOut = Paprica + @"Wks\FichComp\Out\";
			Export = Paprica + @"Export\";
			WksSauvIn = Paprica + @"Wks\SauvDataIn\";
			WksSauvOut = Paprica + @"Wks\SauvDataOut\";
			CtlPath = Paprica + @"Ctl\";
		}

		/// <summary>
		/// Recalcul les chemins en fonction d'un nouveau répertoire de travail
		/// </summary>
		public static void RecalculeRepertoire(string monRepTravail)
		{
			// The argument must end with a backslash: for example "D:\Data" would give
			// "D:\DataPaprica\" instead of "D:\Data\Paprica\".
			RepTravail = monRepTravail;
			Paprica = RepTravail + @"Paprica\";
            // Here the backup folder follows the new working folder, so any backup root set by the
            // two-argument overload is lost.
            Sauvegarde = Paprica + @"Sauvegarde\";
			Sys = Demarrage + @"Sys\";
			Bd = Demarrage + @"bd\";
			Fmt = Demarrage + @"Fmt\";
			CtlFact = Demarrage + @"Ref\CtlFact\";
			Ref = Demarrage + @"Ref\";
			Tables = Demarrage + @"Ref\tables\";
			TablesApres1erMars = Demarrage + @"Ref\TablesApres1erMars\";
			Wks = Paprica + @"Wks\";
			WksRpss = Paprica + @"Wks\RPSS\";
			WksRsf = Paprica + @"Wks\RSF\";
			Log = Paprica + @"Log\";
			Rapss = Paprica + @"Rapss\";
			Ehpa = Paprica + @"Ehpa\";
			FichComp = Paprica + @"Wks\FichComp\";
			FichCompOut = Paprica + @"Wks\FichComp\Out\";
			Export = Paprica + @"Export\";
			WksSauvIn = Paprica + @"Wks\SauvDataIn\";
			WksSauvOut = Paprica + @"Wks\SauvDataOut\";
			CtlPath = Paprica + @"Ctl\";
		}

		/// <summary>
		/// Recalcul les chemins en fonction d'un nouveau répertoire de travail et de sauvegarde
		/// </summary>
		public static void RecalculeRepertoire(string monRepTravail,string monRepSauvegarde)
		{
			// Working and backup roots are set independently; each argument needs its trailing
			// backslash for the same reason as in the one-argument overload.
			RepTravail = monRepTravail;
			Paprica = RepTravail + @"Paprica\";
			// The "Sauvegarde\" subfolder is appended to the backup root, for example "E:\Bak\"
			// gives "E:\Bak\Sauvegarde\".
			Sauvegarde = monRepSauvegarde + @"Sauvegarde\";
			Sys = Demarrage + @"Sys\";
			Bd = Demarrage + @"bd\";
			Fmt = Demarrage + @"Fmt\";
			CtlFact = Demarrage + @"Ref\CtlFact\";
			Ref = Demarrage + @"Ref\";
			Tables = Demarrage + @"Ref\tables\";
			TablesApres1erMars = Demarrage + @"Ref\TablesApres1erMars\";
			Wks = Paprica + @"Wks\";
			WksRpss = Paprica + @"Wks\RPSS\";
			WksRsf = Paprica + @"Wks\RSF\";
			Log = Paprica + @"Log\";
			Rapss = Paprica + @"Rapss\";
			Ehpa = Paprica + @"Ehpa\";
			FichComp = Paprica + @"Wks\FichComp\";
			FichCompOut = Paprica + @"Wks\FichComp\Out\";
			Export = Paprica + @"Export\";
			WksSauvIn = Paprica + @"Wks\SauvDataIn\";
			WksSauvOut = Paprica + @"Wks\SauvDataOut\";
			CtlPath = Paprica + @"Ctl\";
		}
		#endregion

        #region variables dynamiques
        /// <summary>
        /// Static fields initialize in textual order, and AppData is declared after RepTravail,
        /// which therefore computes the same folder itself rather than reading AppData.
        /// </summary>
        public static string AppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\";
        #endregion
    }
}
