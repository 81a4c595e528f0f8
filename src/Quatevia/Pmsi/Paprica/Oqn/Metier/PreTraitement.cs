/*
 * Runs the preparation stage before RPS processing. LancerPreTraitement chains three steps: it
 * prepares the working folders, filters the selected detailed RPS file, then handles FINESS
 * conventions, and it stops at the first step that returns false. CreerFicRPSSFiltre copies the
 * input file, gathers statistics, keeps only coherent lines in a buffer file, converts that buffer
 * to ANSI and normalises it into Moteur.FichierRPSSFiltre. FiltrerFichierRPSS turns the counts it
 * returns into a stop or a yes/no prompt. Shared state passes through static Moteur and RepAppli
 * members.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
	using QUATEVIA.API.PP.HAD.PAPRICA;
	using QUATEVIA.API.PP.LGC;
	using QUATEVIA.API.PP.UTILS;
	using Quatevia.Pmsi.Paprica.Oqn.Metier.Metier.EHPA;
	using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	public class PreTraitement
	{
		/// <summary>
		/// The order matters because filtering writes into the Wks folders that the first step
		/// creates and empties. An exception from CreerFicRPSSFiltre is not caught on this path, so
		/// it reaches the caller instead of producing false.
		/// </summary>
		public static bool LancerPreTraitement()
		{
			if (!InitialiserRepertoires())
			{
				return false;
			}
			if (!FiltrerFichierRPSS())
			{
				return false;
			}
			if (!TraiterEHPA.TraitementFinessConventions())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates each working folder that is missing and then deletes the files in it, so every
		/// run starts from empty folders. There are two exceptions. Sauvegarde is created but never
		/// emptied. Ehpa is emptied only while Moteur.BoolConventionsValidees is false, so
		/// conventions that were already validated are kept. Any exception is reported in a message
		/// box and gives false.
		/// </summary>
		private static bool InitialiserRepertoires()
		{
		    try
			{
				if (!Directory.Exists(RepAppli.Ehpa))
				{
					Directory.CreateDirectory(RepAppli.Ehpa);
				}
				if (!Directory.Exists(RepAppli.Export))
				{
					Directory.CreateDirectory(RepAppli.Export);
				}
				if (!Directory.Exists(RepAppli.FichComp))
				{
					Directory.CreateDirectory(RepAppli.FichComp);
				}
				if (!Directory.Exists(RepAppli.Log))
				{
					Directory.CreateDirectory(RepAppli.Log);
				}
				if (!Directory.Exists(RepAppli.Rapss))
				{
					Directory.CreateDirectory(RepAppli.Rapss);
				}
				if (!Directory.Exists(RepAppli.Sauvegarde))
				{
					Directory.CreateDirectory(RepAppli.Sauvegarde);
				}
				if (!Directory.Exists(RepAppli.Wks))
				{
					Directory.CreateDirectory(RepAppli.Wks);
				}
				if (!Directory.Exists(RepAppli.WksRpss))
				{
					Directory.CreateDirectory(RepAppli.WksRpss);
				}
				if (!Moteur.BoolConventionsValidees)
				{
					Util.SupprimeFichiers(RepAppli.Ehpa);
				}
				Util.SupprimeFichiers(RepAppli.Export);
				Util.SupprimeFichiers(RepAppli.FichComp);
				Util.SupprimeFichiers(RepAppli.Log);
				Util.SupprimeFichiers(RepAppli.Rapss);
				Util.SupprimeFichiers(RepAppli.Wks);
				Util.SupprimeFichiers(RepAppli.WksRpss);
				// WksRsf is created just before it is cleared, so it is always empty after this
				// method returns true.
				if (!Directory.Exists(RepAppli.WksRsf))
				{
					Directory.CreateDirectory(RepAppli.WksRsf);
				}
				Util.SupprimeFichiers(RepAppli.WksRsf);
				return true;
			}
			catch (Exception ex)
			{
				string message = "";
				message += "Une erreur est survenue lors de l'initialisation de l'application :";
				string debutMessage = message + Environment.NewLine + Environment.NewLine;
				message = debutMessage + ex.Message;
				MessageBox.Show(message, "Erreur d'initialisation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Returns true when every line was accepted. It also returns true when some lines were
		/// rejected and the user chooses to continue.
		/// </summary>
		public static bool FiltrerFichierRPSS()
		{
			long nbLignesRejetees = 0L;
			Suivi.Renseigne("Vérification du fichier RPS Détailé...", Cursors.WaitCursor);
			nbLignesRejetees = CreerFicRPSSFiltre();
			// On -1 the message is shown and false is returned, so the run stops.
			if (nbLignesRejetees == -1L)
			{
				// This also stops the conventions entry screen from being shown after the failure.
				Moteur.AfficherSaisieConventions = false;
				Suivi.Renseigne("Interruption...", Cursors.Default);
				MessageBox.Show("Il est impossible de traiter les informations relatives au fichier RPS Détailé sélectionné", "Présence de lignes RPS mal formatées", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (nbLignesRejetees > 0L)
			{
				// Both the raw copy and the filtered file are passed to Util.Affiche before the
				// user is asked to continue, so the two can be compared.
				Util.Affiche(RepAppli.Wks + Global.NomFicRpss);
				Util.Affiche(RepAppli.Wks + Global.NomFicRpssFiltre);
				string message = "Le fichier RPS Détailé sélectionné contient " + nbLignesRejetees + " ligne(s) qui ne respecte(nt) pas les contraintes suivantes : \r\n";
				message += "\r\nLongueur équivalente à 579 caractères et conformité du N° FINESS";
				message = message + Environment.NewLine + Environment.NewLine + "Souhaitez-vous poursuivre le traitement ?";
				if (MessageBox.Show(message, "Présence de lignes RPS mal formatées", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					Suivi.Renseigne("Interruption...", Cursors.Default);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns -1 when no line is accepted, which includes an empty input file. Otherwise it
		/// returns the number of rejected lines. The steps must run in this order: copy, analyse,
		/// coherence check, ANSI conversion, normalisation. Each step reads the file written by the
		/// step before it. Any exception is rethrown unchanged.
		/// </summary>
		public static long CreerFicRPSSFiltre()
		{
			long nbAcceptes;
			long nbLus;
			long nbRejets;
			// nbAcceptes counts lines accepted by ctlCoherRPSS. nbRejets counts rejected lines that are
			// added to the total returned.
			nbRejets = (nbLus = (nbAcceptes = 0));
			int nbFiness = 0;
			long nbHorsPeriode = default(long);
			long nbErrFormat = default(long);
			int nbConformes;
			int nbLignes;
			int nbErrLongueur = (nbConformes = (nbLignes = nbFiness));
			Any2ansi any2ansi = new Any2ansi();
			CtlRPSS ctlRPSS = new CtlRPSS();
			string ficTampon = RepAppli.Wks + Global.NomFicTampon;
			string ficAnsi = RepAppli.Wks + "tmp.txt";
			try
			{
				string rep;
				string ficTamMci = RepAppli.Wks + Global.NomFicTamMci;
				// Works on a copy so that the selected file is never modified. The copy overwrites
				// the one left by an earlier run.
				File.Copy(Moteur.FichierRPSS, ficTamMci, true);
				string ficRegC = RepAppli.Wks + Global.NomFicRegC;
				rep = "002/";
				RpssStatistics.Analyser(ficTamMci, ficRegC, out nbLignes, out nbConformes, out nbErrLongueur, out nbFiness);
				// Convert.ToInt32 throws if the period or year string is not numeric. That
				// exception is rethrown to the caller.
				ctlRPSS.ctlCoherRPSS(ficTamMci, ficTampon, RepAppli.Wks + Global.NomFicNoFiness, Moteur.ChaineNoFiness, rep, Convert.ToInt32(Moteur.ChainePeriode), Convert.ToInt32(Moteur.ChaineAnnee), RepAppli.Ref, ref nbAcceptes, ref nbLus, ref nbRejets, ref nbHorsPeriode, ref nbErrFormat);
				// These counters are stored on Moteur for later steps and are not part of the
				// value returned.
				Moteur.EntierNbRPSSErrHorsPeriode = nbHorsPeriode;
				Moteur.EntierNbRPSSErrFormat = nbErrFormat;
				any2ansi.any2ansi(ficTampon, ficAnsi);
				Util.MiseEnNormalisation(ficAnsi, Moteur.FichierRPSSFiltre, "Erreur : Le fichier du RPS Détaillé a été corrompu lors de sa mise en norme.");
			}
			catch
			{
				throw;
			}
			if (nbAcceptes == 0)
			{
				return -1L;
			}
			// nbErrLongueur is a count from RpssStatistics.Analyser that is added to the rejected lines to
			// report the total that failed the checks.
			return nbRejets + nbErrLongueur;
		}
	}
}

namespace QUATEVIA.API.PP.LGC
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Decodes a binary CCAM table into a text file with one line per code. All multi-byte integers
	/// in the file are read big-endian, one byte at a time.
	/// </summary>
	public class CcamBin2Txt
	{
		private char[] TableFin;
		private char[] OctetActeComplet;
		private char[] OctetTermInclus;
		private char[] OctetActiviteDebut;
		private char[] OctetActiviteFin;
		private char[] OctetPhaseDebut;
		private char[] OctetPhaseFin;
		private int NbEntrees;
		private double PositionAlphaCode;
		private double PositionAlphaCode2;

		/// <summary>
		/// Reads a fixed-size header and returns its one-byte record count. The eight chars read
		/// here are kept in OctetTermInclus.
		/// </summary>
		private int ChargerEnteteTableCcam(BinaryReader lecteur)
		{
			int nbEnregistrements = 0;
			lecteur.ReadChars(18);
			OctetTermInclus = lecteur.ReadChars(8);
			lecteur.ReadByte();
			nbEnregistrements = Convert.ToInt16(lecteur.ReadByte());
			lecteur.ReadBytes(4);
			return nbEnregistrements;
		}

		/// <summary>
		/// Reads NbEntrees records in sequence. Each record overwrites the fields, so only the last
		/// record's values remain afterwards. DecodTableCCAM relies on this for NbEntrees and
		/// PositionAlphaCode.
		/// </summary>
		private void ChangerEnregistrementsFichierCcam(BinaryReader lecteur, int NbEntrees)
		{
			for (int i = 1; i <= NbEntrees; i++)
			{
				TableFin = lecteur.ReadChars(8);
				OctetActeComplet = lecteur.ReadChars(2);
				OctetActiviteDebut = lecteur.ReadChars(2);
				OctetActiviteFin = lecteur.ReadChars(2);
				OctetPhaseDebut = lecteur.ReadChars(2);
				OctetPhaseFin = lecteur.ReadChars(2);
				// Combines two bytes as a big-endian count. For example, bytes 1 and 4 give
				// 1*256+4 = 260.
				this.NbEntrees = lecteur.ReadByte() * 256 + lecteur.ReadByte();
				lecteur.ReadBytes(2);
				PositionAlphaCode2 = lecteur.ReadByte() * Math.Pow(256.0, 3.0) + lecteur.ReadByte() * Math.Pow(256.0, 2.0) + lecteur.ReadByte() * 256 + lecteur.ReadByte();
				PositionAlphaCode = lecteur.ReadByte() * Math.Pow(256.0, 3.0) + lecteur.ReadByte() * Math.Pow(256.0, 2.0) + lecteur.ReadByte() * 256 + lecteur.ReadByte();
				lecteur.ReadBytes(3);
			}
		}

		/// <summary>
		/// First it follows the last record's index to find the start of the code data. Then it
		/// reads a 26x26x26 table of cumulative counters, one for each three-letter prefix from AAA
		/// to ZZZ. Finally it writes each code as "code,value,value". The writer, the reader and
		/// the stream are closed in finally even if reading fails.
		/// </summary>
		public void DecodTableCCAM(string TabName, string OutName)
		{
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
			StreamWriter streamWriter = null;
			try
			{
				fileStream = new FileStream(TabName, FileMode.Open);
				binaryReader = new BinaryReader(fileStream, Encoding.Default);
				int nbEnregistrements = ChargerEnteteTableCcam(binaryReader);
				ChangerEnregistrementsFichierCcam(binaryReader, nbEnregistrements);
				int nbEntreesIndex = NbEntrees;
				fileStream.Seek((long)PositionAlphaCode, SeekOrigin.Begin);
				// This skips nbEntreesIndex - 1 ten-byte entries to reach the last index entry. Its offset
				// field begins six bytes in.
				for (int i = 0; i < nbEntreesIndex - 1; i++)
				{
					binaryReader.ReadBytes(10);
				}
				binaryReader.ReadBytes(6);
				// Seeks to the four-byte big-endian offset stored in that last index entry.
				fileStream.Seek((long)(binaryReader.ReadByte() * Math.Pow(256.0, 3.0) + binaryReader.ReadByte() * Math.Pow(256.0, 2.0) + binaryReader.ReadByte() * 256 + binaryReader.ReadByte()), SeekOrigin.Begin);
				ArrayList prefixes = new ArrayList();
				ArrayList nbCodesParPrefixe = new ArrayList();
				int nbCodes;
				int compteur;
				int compteurPrecedent = compteur = (nbCodes = 0);
				// Reads the header and records at the new position, which leaves the stream at the
				// start of the 17576 two-byte counters.
				ChangerEnregistrementsFichierCcam(binaryReader, ChargerEnteteTableCcam(binaryReader));
				streamWriter = new StreamWriter(OutName, false, Encoding.Default);
				for (int j = 0; j < 26; j++)
				{
					for (int k = 0; k < 26; k++)
					{
						for (int l = 0; l < 26; l++)
						{
							compteur = Convert.ToInt32(binaryReader.ReadByte() * 256 + binaryReader.ReadByte());
							// The counters are cumulative, so the count for a prefix is the
							// difference from the previous counter. For example, successive
							// counters 0, 3, 3 give the second prefix 3 codes and the third prefix
							// none.
							nbCodes = compteur - compteurPrecedent;
							// A prefix whose counter did not grow has no codes and is skipped, so
							// prefixes and nbCodesParPrefixe stay index-aligned.
							if (nbCodes > 0)
							{
								prefixes.Add(Convert.ToChar(j + 65).ToString() + Convert.ToChar(k + 65).ToString() + Convert.ToChar(l + 65).ToString());
								nbCodesParPrefixe.Add(nbCodes);
							}
							compteurPrecedent = compteur;
						}
					}
				}
				string code = "";
				IEnumerator enumerator = prefixes.GetEnumerator();
				int indexPrefixe = 0;
				long position = fileStream.Position;
				long premiereValeur = 0L;
				long secondeValeur = 0L;
				while (enumerator.MoveNext())
				{
					for (int m = 0; m < Convert.ToInt32(nbCodesParPrefixe[indexPrefixe]); m++)
					{
						// Builds the code from the prefix, one letter byte offset by 65 and a
						// two-byte number padded to four digits. For example, prefix ABC, byte 3
						// and number 12 give ABCD0012.
						code = enumerator.Current + Convert.ToString(Convert.ToChar(binaryReader.ReadByte() + 65)) + Convert.ToString(binaryReader.ReadByte() * 256 + binaryReader.ReadByte()).PadLeft(4, '0');
						position = fileStream.Position;
						premiereValeur = Convert.ToInt32(binaryReader.ReadByte() * 256 + binaryReader.ReadByte());
						secondeValeur = Convert.ToInt32(binaryReader.ReadByte() * 256 + binaryReader.ReadByte());
						// Each code entry takes 11 bytes: three bytes for the code and eight bytes
						// from this position onward. Setting the position directly skips the four
						// bytes that follow the two values that were read.
						fileStream.Position = position + 8;
						streamWriter.WriteLine(code + "," + premiereValeur + "," + secondeValeur);
					}
					indexPrefixe++;
				}
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
				if (binaryReader != null)
				{
					binaryReader.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
		}
	}
}

namespace CcamImport
{
	using QUATEVIA.API.PP.LGC;
	using QUATEVIA.API.PP.UTILS.BD;
	using Quatevia.Pmsi.Paprica.Oqn.Metier;
	using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
	using System;
	using System.Data.Common;
	using System.Data.OleDb;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Loads the decoded CCAM table into the database and checks reference dates against validity
	/// ranges.
	/// </summary>
	internal class CcamImporter
	{
		/// <summary>
		/// The import runs once. After it succeeds, MoteurPrive.BoolImportCCAM is true and later
		/// calls return true at once. The text file goes into Ccam_Temp. The INSERT ... SELECT from
		/// Ccam_Temp into Ccam is only written to a file here and is not executed by this method.
		/// </summary>
		public static bool ImportCcam()
		{
			if (!MoteurPrive.BoolImportCCAM)
			{
				CcamBin2Txt ccamBin2Txt = new CcamBin2Txt();
				string ficTableCcam = RepAppli.Wks + Global.NomFicTableCcam;
				ccamBin2Txt.DecodTableCCAM(RepAppli.TablesApres1erMars + Global.FicNameCcam, ficTableCcam);
				AccesBD accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
				using (StreamWriter streamWriter = new StreamWriter(RepAppli.Wks + Global.NomFicImportTableCCAM, false, Encoding.Default))
				{
					streamWriter.WriteLine("INSERT INTO Ccam");
					streamWriter.WriteLine("(CcamCode, CcamLibelle,");
					streamWriter.WriteLine("CcamActiviteDebut, CcamActiviteFin,");
					streamWriter.WriteLine("CcamPhaseDebut, CcamPhaseFin)");
					streamWriter.WriteLine("select CcamCode, CcamLibelle,");
					streamWriter.WriteLine("CcamActiviteDebut, CcamActiviteFin,");
					streamWriter.WriteLine("CcamPhaseDebut, CcamPhaseFin");
					streamWriter.WriteLine("FROM Ccam_Temp");
				}
				if (accesBD.ImporterFichier(ficTableCcam, "Ccam_Temp", 1))
				{
					MoteurPrive.BoolImportCCAM = true;
					return true;
				}
				MoteurPrive.BoolImportCCAM = false;
				string message = "Il est impossible de constituer la table des codes CCAM car l'import échoue.";
				MessageBox.Show(message, "Impossible de constituer la table CCAM", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true only when the date's day number lies within the inclusive range stored for
		/// the code, in the first matching row. It returns false when no row matches, and it also
		/// returns false on any exception, including a malformed date or a database error.
		/// </summary>
		public static bool IsWithinValidity(string code, string date)
		{
			OleDbConnection oleDbConnection = null;
			OleDbCommand oleDbCommand = null;
			OleDbDataReader oleDbDataReader = null;
			try
			{
				int jourJulien = CalculerJourJulien(date);
				oleDbConnection = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
				oleDbConnection.Open();
				// OleDb binds parameters by position at "?", so only the order of AddWithValue
				// calls matters here, not the parameter name.
				string requete = "select * from DatesDeReference where DatesDeReferenceRef = ?";
				oleDbCommand = new OleDbCommand(requete, oleDbConnection);
				oleDbCommand.Parameters.AddWithValue("@DatesDeReferenceRef", code);
				oleDbDataReader = oleDbCommand.ExecuteReader();
				if (!oleDbDataReader.Read())
				{
					return false;
				}
				if (Convert.ToInt32(oleDbDataReader["DatesDeReferenceJulDebut"].ToString()) <= jourJulien && Convert.ToInt32(oleDbDataReader["DatesDeReferenceJulFin"].ToString()) >= jourJulien)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (oleDbDataReader != null)
				{
					oleDbDataReader.Close();
				}
				if (oleDbConnection != null)
				{
					oleDbConnection.Close();
				}
			}
		}

		/// <summary>
		/// Expects "DDMMYYYY" and returns days counted from 1 January 1980, which gives 1. For
		/// example, "15032021" gives 41 years with 11 leap years (14976 days), plus 59 days before
		/// March in a common year, plus 15, which is 15050. Years before 1980 add no whole years.
		/// </summary>
		private static int CalculerJourJulien(string date)
		{
			// Cumulative days before each month. Row 0 is for common years and row 1 is for leap
			// years, which have one more day from March onward.
			short[,] joursAvantMois = new short[2, 12]
			{
				{
					0,
					31,
					59,
					90,
					120,
					151,
					181,
					212,
					243,
					273,
					304,
					334
				},
				{
					0,
					31,
					60,
					91,
					121,
					152,
					182,
					213,
					244,
					274,
					305,
					335
				}
			};
			short jour = Convert.ToInt16(date.Substring(0, 2));
			short mois = Convert.ToInt16(date.Substring(2, 2));
			short annee = Convert.ToInt16(date.Substring(4, 4));
			int nbJours = 0;
			short bissextile;
			for (int i = 1980; i < annee; i++)
			{
				// Adds 366 for leap years under the Gregorian rule (divisible by 4 and not by 100,
				// or divisible by 400) and 365 for other years.
				nbJours = ((i % 4 != 0 || i % 100 == 0) && i % 400 != 0) ? (nbJours + 365) : (nbJours + 366);
			}
			bissextile = (short)(((annee % 4 == 0 && annee % 100 != 0) || annee % 400 == 0) ? 1 : 0);
			// Row 1 of the table holds leap-year offsets. mois must be 1 to 12 or the index is out
			// of range.
			nbJours += joursAvantMois[bissextile, mois - 1];
			return nbJours + jour;
		}
	}
}
