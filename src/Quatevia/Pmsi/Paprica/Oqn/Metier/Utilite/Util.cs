/*
 * Writes the sections of a processing log text file, manages files on disk, and rewrites
 * fixed-width record lines, mostly through static helpers of one class. Each log helper opens the
 * log path, writes one block and closes it again, so no writer is shared. The header method
 * truncates the file and must run first. After it, section titles, counts and lists are appended
 * in whatever order the caller invokes them. The normalisation methods stream an input file line
 * by line into an output file, looking up column specs by record type and re-justifying each fixed
 * field in place. Other helpers copy, rename, delete and test files, check dd/MM/yyyy dates and
 * copy period choices from combo boxes into static state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite
{
    /// <summary>
    /// Classe implementant un ensemble d'utilitaire.
    /// </summary>
	public class Util
	{
        /// <summary>
        /// Constructeur
        /// </summary>
        public Util () : base()
        {
        }

		#region Passerelle Etape 1

        /// <summary>
        /// Entête du fichier de traitement, version des logiciels et de magiclib
        /// </summary>
        public static void EnTeteAno(string fichierLog)
		{
			// Opening with append set to false creates or empties the log, so this header has to
			// be written before any other section; every other writer here appends to the same
			// path.
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, false, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("Traitement du fichier PAPRICA");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("Main entry point Version : " + Constants.Globales.versionEtape1);
			streamWriteTraitement.WriteLine ("Main entry point Base de données Version : " + Constants.Globales.versionEtape2);
			// DateTime.Now is formatted with the current culture, so the layout of this timestamp
			// depends on the machine's regional settings.
			streamWriteTraitement.WriteLine ("Date et heure du traitement : " + System.DateTime.Now);
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("----------------------------------------------------------------------------------------");
			streamWriteTraitement.WriteLine ("");
            streamWriteTraitement.Close();

        }
        #endregion

		#region CRCAnoHosp
        /// <summary>
        /// CRCAnoHosp
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
		public static void CRCAnoHosp(string fichierLog)
		{
			// Appends with the system default code page, like every log writer here; each method
			// opens and closes its own writer, so the log must not be held open elsewhere while it
			// runs.
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("ANOMALIES ------  Résultat du contrôle de la complétude des RCS : ");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}

        /// <summary>
        /// CRCAnoHospResLog
        /// Ecrit le nombre de ligne du fichier d'erreur dans le fichier de traitement
        /// </summary>
        public static void CRCAnoHospResLog(string fichierLog, ArrayList alErr)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			// Only the size of the list is used; n0 prints it with no decimals and the current
			// culture's group separator, so 12345 appears as 12,345 or 12 345 depending on the
			// machine.
			streamWriteTraitement.WriteLine ("Nombre de RCS considérés non complets : {0}", alErr.Count.ToString ("n0"));
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("----------------------------------------------------------------------------------------");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}

        /// <summary>
        /// CRCAnoHospResErr
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
        public static void CRCAnoHospResErr(string fichierLog, ArrayList alErr)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("Liste des RCS non exhaustifs :");
			// The ArrayList is cast element by element to string, so a non-string element stops
			// the loop with an exception after the earlier entries were written; an empty list
			// writes the title alone.
			foreach (string sEl in alErr)
			{
				// Trim drops the leading and trailing blanks of each fixed-width entry before it
				// is written.
				streamWriteTraitement.WriteLine (sEl.Trim ());
			}
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}

        #endregion

		#region DoublonsAnoHosp
        /// <summary>
        /// DoublonsAnoHosp
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
		public static void DoublonsAnoHosp(string fichierLog)
		{
			// Opens the duplicates block; the count and list writers below follow the same layout
			// as the completeness block above.
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("DOUBLONS ------  Résultat du contrôle des doublons des RCS : ");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}

        /// <summary>
        /// DoublonsAnoHospResLog
        /// Ecrit le nombre de ligne du fichier d'erreur dans le fichier de traitement
        /// </summary>
        public static void DoublonsAnoHospResLog(string fichierLog, ArrayList alErr)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("Nombre de RCS considérés en doublons : {0}", alErr.Count.ToString ("n0"));
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("----------------------------------------------------------------------------------------");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}

        /// <summary>
        /// DoublonsAnoHospResErr
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
        public static void DoublonsAnoHospResErr(string fichierLog, ArrayList alErr)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("Liste des RCS doublons :");
			foreach (string sEl in alErr)
			{
				streamWriteTraitement.WriteLine (sEl.Trim ());
			}
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region FusionAnohHospp
        /// <summary>
        /// FusionAnohHospp
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
		public static void FusionAnohHospp(string fichierLog)
		{
			// Writes four blank lines before the title, two more than the other section titles, so
			// this block stands further apart from the previous one.
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("FUSIONS ------  Résultat du contrôle des séjours à fusionner : ");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region TriAnoPmsi
        /// <summary>
        /// TriAnoPmsi
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
		public static void TriAnoPmsi(string fichierLog)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("ANOMALIES ------  Résultat du contrôle de la cohérence des fichiers PMSI : ");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region FusionAnopRam
        /// <summary>
        /// FusionAnopRam
        /// Ecrit la totalité du fichier d'erreur dans le fichier de traitement
        /// </summary>
		public static void FusionAnopRam(string fichierLog)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("FUSIONS ------  Résultat du contrôle des RAM à fusionner : ");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region EcriDoubParf
        /// <summary>
        /// EcriDoubParf
        /// Ecrit le probleme d'erreur dans le fichier de traitement
        /// </summary>
		public static void EcriDoubParf(string fichierLog)
		{
			// Writes the title line alone, with no blank lines around it, so it runs straight on
			// from whatever was last appended.
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("PROBLEME SUR LES DOUBLONS PARFAITS DES FICHIERS PMSI : ");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region EcriDoubCleRss
        /// <summary>
        /// EcriDoubCleRss
        /// Ecrit le probleme d'erreur dans le fichier de traitement
        /// </summary>
		public static void EcriDoubCleRss(string fichierLog)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.WriteLine ("PROBLEME SUR LES DOUBLONS DE CLE SUPRA RSS :");
			streamWriteTraitement.WriteLine ("");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region ResPafichierErreur
        /// <summary>
        /// ResPafichierErreur
        /// Ecrit le probleme d'erreur dans le fichier de traitement
        /// </summary>
		public static void ResPafichierErreur(string fichierLog)
		{
			StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

			streamWriteTraitement.WriteLine ("ERREUR -------  Résultat du contrôle de la cohérence des fichiers PMSI : ");
			streamWriteTraitement.Close ();
		}
        #endregion

		#region NbEnrTtAnoPmsi
        /// <summary>
        /// NbEnrTtAnoPmsi
        /// Ecrit le nombre de ligne du fichier d'erreur dans le fichier de traitement
        /// </summary>
        public static void NbEnrTtAnoPmsi(string fichierLog, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
		{
			StreamWriter streamWriteTraitement = new StreamWriter (fichierLog, true,System.Text.Encoding.Default);

			// Only dFil2 decides which form is written, and only dPro1 and dFil2 are printed. When
			// dFil2 is zero the count line holds dPro1 alone.
			if (dFil2 != 0)
			{
                // Example: dPro1 of 1200 and dFil2 of 35 print a count of 1,200 followed by the
                // note that 35 stays are blocking anomalies; this form also ends with one more
                // blank line than the other.
                streamWriteTraitement.WriteLine ("Nombre de séjours du PAPRICA initial : " + dPro1.ToString ("n0") + " (dont " + dFil2.ToString ("n0") + " séjours identifiés en anomalies bloquantes dans le cadre de ce rendu) ");
				streamWriteTraitement.WriteLine ("");
				streamWriteTraitement.WriteLine ("");
			}

			else
			{
				streamWriteTraitement.WriteLine ("Nombre de séjours du PAPRICA initial : " + dPro1.ToString ("n0"));
				streamWriteTraitement.WriteLine ("");
			}
			streamWriteTraitement.WriteLine ("----------------------------------------------------------------------------------------");
			streamWriteTraitement.WriteLine ("");

			streamWriteTraitement.Close ();
		}

        /// <summary>
        /// DoublonsNumSejAnoPmsi
        /// Ecrit la liste des RCS avec des doublons sur les numéros de séjour dans le fichier de traitement
        /// </summary>
        public static void DoublonsNumSejAnoPmsi(string fichierLog, ArrayList alErr)
        {
            // Writes the list under its title and then two trailing blank lines; unlike the other
            // list writers, no count line comes with it.
            StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

            streamWriteTraitement.WriteLine("");
            streamWriteTraitement.WriteLine("");
            streamWriteTraitement.WriteLine("Liste des RCS avec des doublons sur les numéros de séjour :");
            foreach (string sEl in alErr)
            {
                streamWriteTraitement.WriteLine(sEl.Trim());
            }
            streamWriteTraitement.WriteLine("");
            streamWriteTraitement.WriteLine("");
            streamWriteTraitement.Close();
        }

        /// <summary>
        /// LigVid
        /// Ecrit une ligne vide dans le fichier de traitement
        /// </summary>
        public static void LigVid(string fichierLog)
        {
            // Opening and closing a writer to append a single empty line keeps this usable between
            // any two of the section writers.
            StreamWriter streamWriteTraitement = new StreamWriter(fichierLog, true, System.Text.Encoding.Default);

            streamWriteTraitement.WriteLine("");
            streamWriteTraitement.Close();
        }

        #endregion

		#region GestionFichier, concatenation, verifFichier
        /// <summary>
		///gestionFichier : vérifie l'existance d'un fichier
		///</summary>
        public static bool ExisteFichier(string sPathFic)
        {
            try
            {
                // FileInfo throws for a malformed path; the catch turns that into false, so
                // callers cannot tell a bad path from a missing file.
                FileInfo fiEl = new FileInfo(sPathFic);
                if (fiEl.Exists)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gestion Fichiers : permet de copier un fichier
        /// </summary>
        /// <param name="sPath1"></param>
        /// <param name="sPath2"></param>
        /// <returns></returns>
        public static bool CopieFichier(string sPath1, string sPath2)
        {
            try
            {
                // A missing source returns false without touching the destination.
                if (ExisteFichier(sPath1))
                {
                    if (ExisteFichier(sPath2))
                    {
                        // The destination is deleted before the copy, and the copy is also told to
                        // overwrite; if the delete throws, for instance on a read-only file, the
                        // catch reports false.
                        File.Delete(sPath2);
                    }
                    File.Copy(sPath1, sPath2, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

		#region CalculChaineDateHeureTraitement
        /// <summary>
		///Fonction qui calcule une chaine de texte
		///</summary>
        public static string CalculChaineDateHeureTraitement ()
		{
            char[] separateurs = { '/', ':' };
			DateTime d_time = DateTime.Now;
            // The invariant culture keeps '/' as the separator in the formatted date, so the split
            // always yields day, month and year in that order.
            string[] partiesDate = d_time.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture).Split(separateurs);
			// Parts are reordered to year, month and day, then followed by hour, minute and
			// second, each zero-padded, giving a 14-digit yyyyMMddHHmmss stamp; both halves come
			// from the single DateTime.Now read above, so they cannot straddle midnight.
			return partiesDate [2].PadLeft (4, '0') +
                        partiesDate [1].PadLeft (2, '0') +
                        partiesDate [0].PadLeft (2, '0') +
                        d_time.Hour.ToString().PadLeft(2, '0') +
                        d_time.Minute.ToString().PadLeft(2, '0') +
                        d_time.Second.ToString().PadLeft(2, '0' );
                       
		}
        #endregion

		#region Aff controle
        /// <summary>
		///Ouverture du fichier contenant le résultat du contrôle
		///</summary>
        public static void Affiche(string fic)
        {
            try
            {
                // A missing file shows a warning instead of starting anything.
                if (ExisteFichier(fic))
                {
                    // Process.Start is given the file path itself; any exception it raises is
                    // shown as the access-error message below.
                    Process.Start(fic);
                }
                else
                {
                    MessageBox.Show("Le fichier de controle n'a pas été généré", "Résultat du contrôle", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                MessageBox.Show("Erreur d'accès au fichier : "+fic, "Anomalies", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

		#region Gestion Fichiers : renommage
        /// <summary>
        /// Gestion Fichiers : fonction permettant le renommage d'un fichier
        ///</summary>
        public static bool Rename(string ficSource, string ficDest)
        {
            try
            {
                if (File.Exists(ficSource))
                {
                    File.Delete(ficDest); // Si le fichier n'existe pas il n'y aura pas d'erreur
                    // Copy then delete rather than a move: if deleting the source throws, false is
                    // returned while the destination already holds the copy.
                    File.Copy(ficSource, ficDest, true); 
                    File.Delete(ficSource);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

		#region SuppressionFichiersTemporaires
        ///<summary>
        ///Suppression des fichiers temporaires du traitement
        ///</summary>
        public static void SuppressionFichiersTemporaires(string sPath)
        {
            // sPath is joined by plain concatenation, so it has to end with a directory separator.
            // File.Delete ignores names that do not exist, but a missing directory makes it throw,
            // and the remaining names are then left undeleted.
            File.Delete(sPath + "FusionResHosp.txt");
            File.Delete(sPath + "FusionResHospATraiter.txt");
            File.Delete(sPath + "controleBlocAbo.txt");
            File.Delete(sPath + "AVIRERcontroleJ.txt");
            File.Delete(sPath + "CorrectionRSS2Tri.txt");

            File.Delete(sPath + "FusionResHospPmsi.txt");
            File.Delete(sPath + "FusionResHospPmsiIdentique.txt");
            File.Delete(sPath + "FusionResHospPmsiNonIdentique.txt");

            File.Delete(sPath + "ResConsolideNonFusion.txt");
            File.Delete(sPath + "ResConsolideConsoTemp");
            File.Delete(sPath + "resultat.txt");
            File.Delete(sPath + "ResConsolide.txt");
            File.Delete(sPath + "resultatConsolide.txt");
            File.Delete(sPath + "ResConsolideErreur.txt");
        }
        #endregion

		#region SupprimeFichiers
        /// <summary>
        /// Suppression de tous les fichiers d'un répertoire
        /// </summary>
        public static void SupprimeFichiers(string dir) 
		{
			DirectoryInfo d = new DirectoryInfo(dir);
			// GetFiles sits outside the try, so a missing directory throws to the caller; it lists
			// only the top level, leaving subdirectories and their files in place.
			FileInfo[] files = d.GetFiles();

			try
			{
				foreach (FileInfo fiEl in files)
				{
					// The first file that cannot be deleted ends the loop; the files after it
					// remain, and one message names the directory.
					fiEl.Delete();
				}
			}
			catch (Exception)
			{
				MessageBox.Show ("Impossible de supprimer les fichiers du répertoire " + d.Name);
			}
		}
        #endregion

		#region ConcatFic
        /// <summary>
        /// ConcatFic : Concatène un fichier texte donné à la suite du StreamWriter donné
        /// </summary>
        public static void ConcatFic(string ficAConcatener, StreamWriter sw)
		{
			String st;

			// A missing file adds nothing and raises nothing.
			if (File.Exists(ficAConcatener))
			{
                // Lines are read with the default code page and rewritten through sw, whose
                // encoding may differ; sw is left open, since the caller owns it.
                using (StreamReader srAnomalies = new StreamReader(ficAConcatener, System.Text.Encoding.Default))
                {
                    while ((st = srAnomalies.ReadLine()) != null)
                    {
                        sw.WriteLine(st);
                    }
                }
			}
		}
        #endregion

		#region TestFichierVide
        /// <summary>
        /// Vérifie si un fichier est vide
        ///</summary>
        public static bool TestFichierVide(string cheminFichier)
        {
            StreamReader tf = null;
            bool videOuPas = true;

            try
            {
                // The StreamReader skips a byte order mark, so a file holding only a BOM counts as
                // empty.
                tf = new StreamReader(cheminFichier);

                if (tf.Peek() != -1)
                    videOuPas = false;
            }
            catch
            {
                // A missing or locked file rethrows to the caller rather than returning a value;
                // the finally block still closes the reader.
                throw;
            }
            finally
            {
                if (tf != null)
                    tf.Close();
            }
            return videOuPas;
        }
        #endregion

		#region IsDate, ControlePeriode
        ///<summary>
        ///Vérifie qu'une chaine est une date au format jj/mm/aaaa, ou au format donné
        ///</summary>
        public static bool IsDate(string laDate, string format = "dd/MM/yyyy")
        {
            try
            {
                CultureInfo ci = new CultureInfo("fr-FR", true);
                // Only the exact form is accepted. A null, empty or differently shaped
                // string returns false.
                DateTime.ParseExact(laDate, format, ci, DateTimeStyles.None);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Controle que date début période <= date de fin période
        /// </summary>
        public static bool ControlePeriode(string dateDebut, string dateFin)
        {
            try
            {
                CultureInfo ci = new CultureInfo("fr-FR", true);
                DateTime dd, df;

                // Both bounds must parse as dd/MM/yyyy; a parse failure on either one returns
                // false, the same result as an inverted period.
                dd = DateTime.ParseExact(dateDebut, "dd/MM/yyyy", ci, DateTimeStyles.None);
                df = DateTime.ParseExact(dateFin, "dd/MM/yyyy", ci, DateTimeStyles.None);

                // Compare is positive only when the start is later, so equal start and end dates
                // form a valid one-day period.
                if (DateTime.Compare(dd, df) > 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

		#region MiseEnNormalisation, MiseEnNormalisationHPP, MiseEnNormalisationANOHOSP
        /// <summary>
        /// Mise En Normalisation pour le PAPRICA
        /// </summary>
        public static void MiseEnNormalisation(string ficEnt, string ficSor, string message)
		{
			StreamReader streamReadENT = null;
			StreamWriter streamWriteSOR = null;
			string lig;

			try
			{
				StringBuilder sb = new StringBuilder();
				// The output is created fresh with append set to false, and both files use the
				// system default code page.
				streamReadENT = new StreamReader(ficEnt, System.Text.Encoding.Default);
				streamWriteSOR = new StreamWriter(ficSor, false, System.Text.Encoding.Default);
				while ((lig = streamReadENT.ReadLine ()) != null)
				{
                    // The record type is taken from the first three characters of the line as
                    // read, before upper-casing, so a lower-case prefix matches no spec and the
                    // line is only upper-cased. A line shorter than three characters throws, which
                    // the catch rewraps.
                    streamWriteSOR.WriteLine(MiseEnNormalisationPAPRICA(lig.ToUpper(), lig.Substring(0, 3), sb));
                }
			}
			catch (Exception e1)
			{
				// Any failure, whether opening either file or processing a line, is rewrapped with
				// the original as inner exception; lines already written stay in the output
				// because the finally block closes the writer.
				throw new Exception("erreur lecture d'un fichier d'entree",e1);
			}
			finally
			{
				if (streamReadENT != null) streamReadENT.Close();
				if (streamWriteSOR != null) streamWriteSOR.Close();
			}
		}
        /// <summary>
        /// Mise En Normalisation pour le HPP
        /// </summary>
        public static void MiseEnNormalisationHPP(string ficEnt, string ficSor, string message)
        {
            StreamReader streamReadENT = null;
            StreamWriter streamWriteSOR = null;
            string lig;

            try
            {
                StringBuilder sb = new StringBuilder();
                streamReadENT = new StreamReader(ficEnt, System.Text.Encoding.Default);
                streamWriteSOR = new StreamWriter(ficSor, false, System.Text.Encoding.Default);
                while ((lig = streamReadENT.ReadLine()) != null)
                {
                    // Every line is treated as HPP whatever it contains, so only the two
                    // 20-character fields at the start are re-justified.
                    streamWriteSOR.WriteLine(MiseEnNormalisationPAPRICA(lig.ToUpper(), "HPP", sb));
                }
            }
            catch (Exception e1)
            {
                throw new Exception("erreur lecture d'un fichier d'entree",e1);
            }
            finally
            {
                if (streamReadENT != null) streamReadENT.Close();
                if (streamWriteSOR != null) streamWriteSOR.Close();
            }
        }

        /// <summary>
        /// Mise En Normalisation pour le ANOHOSP
        /// </summary>
        public static void MiseEnNormalisationANOHOSP(string ficEnt, string ficSor, string message)
		{
			StreamReader streamReadENT = null;
			StreamWriter streamWriteSOR = null;
			string lig;

			try
			{
				StringBuilder sb = new StringBuilder();
				streamReadENT = new StreamReader(ficEnt, System.Text.Encoding.Default);
				streamWriteSOR = new StreamWriter(ficSor, false, System.Text.Encoding.Default);
				while ((lig = streamReadENT.ReadLine()) != null)
				{
                    // Every line uses the MCO specs, the same set that SSR, PSY and HAD get.
                    streamWriteSOR.WriteLine(MiseEnNormalisationPAPRICA(lig.ToUpper(), "MCO", sb)); 
                }
			}
			catch (Exception e1)
			{
				throw new Exception("erreur lecture d'un fichier d'entree",e1);
			}
			finally
			{
				if (streamReadENT != null) streamReadENT.Close();
				if (streamWriteSOR != null) streamWriteSOR.Close();
			}
		}

        /// <summary>
        /// Rebuilds one line by applying each column spec of its record type in list order: the
        /// text before Start, then the field trimmed and padded back to Length on the spec's side,
        /// then the rest. Because each field keeps its width, the line length never changes and
        /// later specs still find their columns. Example: a right-justified 4-character field
        /// holding "12  " becomes "  12". The shared builder is emptied before each spec so no
        /// earlier text leaks in.
        /// </summary>
        private static string MiseEnNormalisationPAPRICA(string ligne, string typeRCS, StringBuilder output)
        {
            List<ColumnSpec> references = new List<ColumnSpec>();
            try
            {
                //REFERENCES, Recuperation des champs à normaliser
                references = GetReference(typeRCS, references);

                //NORMALISATION, Mise en forme des champs décrits par la classe ColumnSpec
                output.Remove(0, output.Length);
                foreach (ColumnSpec reference in references)
                {
                    if (reference == null) return ligne;
                    output.Remove(0, output.Length);
                    output.Append(ligne.Substring(0, reference.Start));
                    if (reference.Alignment == ColumnSpec.Justify.Gauche) // Format Gauche
                    {
                        output.Append(ligne.Substring(reference.Start, reference.Length).Trim().PadRight(reference.Length, reference.PadChar));
                    }
                    if (reference.Alignment == ColumnSpec.Justify.Droite) // Format Droite
                    {
                        output.Append(ligne.Substring(reference.Start, reference.Length).Trim().PadLeft(reference.Length, reference.PadChar));
                    }
                    output.Append(ligne.Substring(reference.Start + reference.Length));
                    ligne = output.ToString();
                }
                // ligne holds the line rebuilt by the last spec; a type with no spec leaves it as
                // read.
                return ligne;
            }
            catch
            {
                // A line too short for a spec throws inside Substring; the catch returns ligne as
                // rebuilt by the specs already applied, so earlier fields stay normalised and
                // later ones are left as they were.
                return ligne;
            }
            finally
            {
                references = null;
            }
        }

        /// <summary>
        /// Clears and fills the given list with the specs for typeRCS and returns that same list;
        /// an unknown type leaves it as passed in, which is empty as MiseEnNormalisationPAPRICA
        /// creates it.
        /// </summary>
        private static List<ColumnSpec> GetReference(string typeRCS, List<ColumnSpec> references)
        {
            try
            {
                ColumnSpec champDefaut;
                ColumnSpec champ105;
                ColumnSpec champ158;
                ColumnSpec champ41;
                ColumnSpec champ0;
                ColumnSpec champ20;
                ColumnSpec champ40;

                switch (typeRCS)
                {

                    #region MCO, SSR, PSY, HAD
                    case "MCO":
                    case "SSR":
                    case "PSY":
                    case "HAD":
                        references.Clear();
                        // The default spec covers columns 21 to 40, left-justified with spaces, as
                        // set by the ColumnSpec constructor.
                        champDefaut = new ColumnSpec();
                        champ105 = new ColumnSpec();
                        // Columns 105 to 108 and 158 to 161 are right-justified with spaces, so a
                        // value like "7   " becomes "   7".
                        champ105.Start = 105;
                        champ105.Length = 4;
                        champ105.Alignment = ColumnSpec.Justify.Droite;
                        champ105.PadChar = ' ';
                        champ158 = new ColumnSpec();
                        champ158.Start = 158;
                        champ158.Length = 4;
                        champ158.Alignment = ColumnSpec.Justify.Droite;
                        champ158.PadChar = ' ';
                        references.Add(champDefaut);
                        references.Add(champ105);
                        references.Add(champ158);
                        champ41 = new ColumnSpec();
                        // Columns 41 to 60 are left-justified; they follow the default field at 21
                        // to 40, so together the two left-justified specs cover columns 21 to 60.
                        champ41.Start = 41;
                        champ41.Length = 20;
                        champ41.Alignment = ColumnSpec.Justify.Gauche;
                        champ41.PadChar = ' ';
                        references.Add(champ41);
                        break;
                    #endregion

                    #region HPP
                    case "HPP":
                        references.Clear();
                        // HPP lines re-justify the first two 20-character fields, columns 0 to 19
                        // and 20 to 39, to the left.
                        champ0 = new ColumnSpec();
                        champ0.Start = 0;
                        champ0.Length = 20;
                        champ0.Alignment = ColumnSpec.Justify.Gauche;
                        champ0.PadChar = ' ';
                        references.Add(champ0);
                        champ20 = new ColumnSpec();
                        champ20.Start = 20;
                        champ20.Length = 20;
                        champ20.Alignment = ColumnSpec.Justify.Gauche;
                        champ20.PadChar = ' ';
                        references.Add(champ20);
                        break;
                    #endregion

                    #region MONO
                    case "MONO":
                        references.Clear();
                        // MONO re-justifies only columns 40 to 59, to the left.
                        champ40 = new ColumnSpec();
                        champ40.Start = 40;
                        champ40.Length = 20;
                        champ40.Alignment = ColumnSpec.Justify.Gauche;
                        champ40.PadChar = ' ';
                        references.Add(champ40);
                        break;
                    #endregion
                }
                return references;
            }
            catch
            {
                return references;
            }
        }
       
        /// <summary>
        /// Mise En Normalisation pour le RSFi et RSFe
        /// </summary>
        public static void MiseEnNormalisationRSF(string ficEnt, string ficSor)
		{
			StreamReader streamReadENT = null;
			StreamWriter streamWriteSOR = null;
			string lig;
			string ligMN, facult, ipp, typLgn;

			try
			{
				streamReadENT = new StreamReader(ficEnt, System.Text.Encoding.Default);
				streamWriteSOR = new StreamWriter(ficSor, false, System.Text.Encoding.Default);
				while ((lig = streamReadENT.ReadLine ()) != null)
				{
					// The first character selects the layout: S lines hold the two zero-padded
					// fields one column later than other lines. An empty line throws here and
					// stops the whole file through the catch.
					typLgn = lig.Substring (0, 1).ToUpper();

					if (typLgn == "S")
					{
						//Récupération du n° IPP
						ipp = lig.Substring (20, 9).Trim().PadLeft(9, '0');
						facult = lig.Substring (48, 9).Trim().Trim().PadLeft(9, '0');
						// Pieces are rejoined with the same widths they were cut with (20, 9, 19
						// and 9, then the rest), so the line length and all later column positions
						// stay unchanged.
						ligMN = lig.Substring (0, 20) + ipp + lig.Substring (29, 19) + facult + lig.Substring (57);
					}
					else
					{
						ipp = lig.Substring (19, 9).Trim().PadLeft(9, '0');
						facult = lig.Substring (46, 9).Trim().Trim().PadLeft(9, '0');

						if (typLgn == "X")
						{
							// X lines also zero-pad the 4-character field at columns 137 to 140,
							// so " 12 " becomes "0012"; an X line shorter than 141 characters
							// throws.
							ligMN = lig.Substring(0, 19) + ipp + lig.Substring(28, 18) + facult + lig.Substring(55, 82) + lig.Substring(137, 4).Trim().PadLeft(4, '0') + lig.Substring (141);
						}
						else
						{
							// Other lines keep everything from column 55 onward unchanged.
							ligMN = lig.Substring (0, 19) + ipp + lig.Substring (28, 18) + facult + lig.Substring (55) ;
						}
					}
					streamWriteSOR.WriteLine (ligMN);
				}
			}
			catch (Exception e1)
			{
                throw new Exception("erreur lecture d'un fichier d'entree",e1);
			}
			finally
			{
				if (streamReadENT != null) streamReadENT.Close();
				if (streamWriteSOR != null) streamWriteSOR.Close();
			}
		}
		#endregion

		#region Gestion Periodes
		/// <summary>
		/// Récupère les années et période dans le formulaire.
		/// </summary>
		///<param name ="cbAnnee">combo année</param>
		///<param name ="cbPeriode">combo du libelle des periodes</param>
		///<returns> bool</returns>
		public static bool RecuperePeriode (ComboBox cbAnnee, ComboBox cbPeriode)
		{
			string chaineAnnee;
			int indexPeriode;
			string sMsg;

			try
			{
				// An empty year text or no selected period returns false without changing Moteur.
				chaineAnnee = cbAnnee.Text.Trim();
				indexPeriode = cbPeriode.SelectedIndex;
				if (chaineAnnee == string.Empty || indexPeriode < 0)
				{
					return false;
				}

				Moteur.ChaineAnnee = chaineAnnee;
				// The period is the one-based index wrapped by 13: index 0 gives "1", index 11
				// gives "12", and index 12 gives "0".
				Moteur.ChainePeriode = Convert.ToString ((indexPeriode + 1) % 13);
                // The root name joins the number already held in Moteur.ChaineNoFiness with the
                // year and the period, separated by underscores, so index 2 makes it end with _3.
                Moteur.ChaineRacineNomTraitement = Moteur.ChaineNoFiness + "_" + Moteur.ChaineAnnee + "_" + Moteur.ChainePeriode;
                return true;
			}
			catch (Exception e1)
			{
				// Any exception while reading the combos or writing Moteur shows a warning with
				// its message and returns false.
				sMsg = "Une erreur s'est produite lors de la lecture des périodes.";
				sMsg += "\r\nVérifiez que le chemin de travail envoyé par HAL est valide sur cette machine SCORE-ERI.";
				sMsg += Environment.NewLine + Environment.NewLine;
                sMsg += e1.Message;
				MessageBox.Show(sMsg, "Problème(s) de lecture", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		#region VerifFicExport
        ///<summary>
        ///VerifFicExport : vérifie l'existence du fichier d'avertissement exporté
        ///</summary>
        public static bool VerifFicExport(string repertoireExport, string nomfic)
		{
			// The path is built as directory, a backslash, the base name and the
			// _AVERTISSEMENT.txt suffix; any path error counts as not found through ExisteFichier.
			return ExisteFichier(repertoireExport + "\\" + nomfic + "_AVERTISSEMENT.txt");
        }
        #endregion


		#endregion

		#region Controles sur les dates
		/// <summary>
		/// Calcul le nombre de jours entre 2 dates
		/// </summary>
		///<param name="date1">date1 en jj/mm/aaaa</param>
		///<param name="date2">date2 en jj/mm/aaaa</param>
		///<returns>String : nombre de jours entre date1 et date2</returns>
		public static string NbJoursEntre2Dates (string date1, string date2)
		{
            DateTime departDate, terminalDate;

			// Both strings must parse exactly as dd/MM/yyyy with the invariant culture; if either
			// fails, five spaces are returned.
			if (DateTime.TryParseExact (date1, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out departDate) && DateTime.TryParseExact (date2, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out terminalDate))
			{
				// Days is date2 minus date1, so it is negative when date2 is earlier; the result
				// is right-aligned in five characters, so 10 days gives "   10", and wider values
				// are not cut.
				return (terminalDate - departDate).Days.ToString ().PadLeft (5);
			}
			else
			{
				return "".PadLeft (5);
			}
		}
		#endregion

        #region estAdmin
        /// <summary>
        /// Determine whether the current user has administrative rights
        /// </summary>
        public static bool IsAnAdministrator()
        {
            try
            {
                //get the currently logged in user
                WindowsIdentity identity = WindowsIdentity.GetCurrent();              
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                // IsInRole checks the current process user's token against the built-in
                // Administrators group.
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
                        
            }
            catch (Exception ex)
            {
                // A failure is reported in a message box and treated as not administrator.
                string sMsg = "Impossible de vérifier si l'utilisateur courant a les droits administrateurs";
                sMsg += Environment.NewLine + Environment.NewLine;
                sMsg += ex.Message;
                MessageBox.Show(sMsg, "Problème de droits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Description d'un champ à normaliser dans une ligne
        /// </summary>
        private class ColumnSpec
        {
            /// <summary>
            /// Side on which a trimmed field is padded back to its width: Gauche pads on the right,
            /// Droite pads on the left.
            /// </summary>
            public enum Justify
            {
                Gauche = 0,
                Droite = 1
            }

            /// <summary>
            /// Zero-based column of the field's first character; Start plus Length must not exceed
            /// the line length, or the rebuild throws.
            /// </summary>
            public int Start;
            public int Length;
            public Justify Alignment;
            public char PadChar;

            public ColumnSpec()
            {
                // These defaults describe a left-justified, space-padded field at columns 21 to
                // 40, which the MCO-family default spec uses unchanged.
                Start = 21;
                Length = 20;
                Alignment = Justify.Gauche;
                PadChar = ' ';
            }
        }
    }
}
