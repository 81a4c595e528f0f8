/*
 * Builds the ANO output file from the C records of the final RSF file. CreerANO mounts the virtual
 * disk and loads the TRA file, then GenererRSFFinalEnrATrie extracts the C lines into one work
 * file and sorts them into another through Trific. For each new value in columns 20 to 28, a
 * fixed-width input is built and CalculerLanoH passes it to Magic, which stores its output in the
 * shared LastAnonymizedRecord. That output is then combined with database lookups and CalcIdSej to
 * write one ANO line. Errors are shown in message boxes and reported as a false result.
 */
using QUATEVIA.API.PP.UTILS.BD;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive
{
	public class CreationFicANO
	{
		/// <summary>
		/// Holds Magic's AnoHosp from the latest CalculerLanoH call, or empty after a failure;
		/// CreerANO reads it right after each call.
		/// </summary>
		public static string LastAnonymizedRecord = string.Empty;

		/// <summary>
		/// Returns true only when the loading, extraction, sort and writing steps all succeed; any
		/// exception ends in a message box and false.
		/// </summary>
		public static bool CreerANO()
		{
			string stringContainingRSF;
			string lMessageErreur = string.Empty;
			try
			{
				bool result;
				
				Quatevia.Pmsi.Commun.VirtualFoin.MonteDisquetteFOIN();
				if (!TraiterRPSS.ChargerFicTra())
				{
					result = false;
				}
				else if (GenererRSFFinalEnrATrie())
				{
					AccesBD accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
					// Holds columns 20 to 28 of the previous line so consecutive sorted lines with
					// the same value produce one ANO line; the initial value only has to differ
					// from the first line's field.
					string _noVidF2 = "XXXXXXXXX";
					string lIpp = string.Empty;
					string moisAbsence = string.Empty;
					string typeVieux = string.Empty;
					// Reads the sorted file whose path TrierFichierRSFFinalEnrATrie set; the sort
					// must have run before this point.
					StreamReader streamReader = new StreamReader(MoteurPrive.FicRSFFinalEnrATrie, Encoding.Default);
					try
					{
						StreamWriter streamWriter = new StreamWriter(Moteur.FichierAno, false, Encoding.Default);
						try
						{
							while ((stringContainingRSF = streamReader.ReadLine()) != null)
							{
								if (stringContainingRSF.Substring(0, 1).ToUpper() == "C" && _noVidF2 != stringContainingRSF.Substring(20, 9))
								{
									int sECUOTE = 19;
									int iPPOTE = 20;
									int bDateOTE = 21;
									int bSexeOTE = 22;
									int bAnoHospOTE = 23;
									#region Préparation de la ligne à écrire pour le Trific
									// The Magic input is 13+2+2+2+8+1+20+1+124 = 173 characters,
									// taken from fixed RSF offsets plus zero and space padding.
									string _bVid = stringContainingRSF.Substring(30, 13);
									_bVid += stringContainingRSF.Substring(43, 2);
									_bVid += stringContainingRSF.Substring(64, 2);
									_bVid += "".PadLeft(2, '0');
									_bVid += stringContainingRSF.Substring(66, 8);
									_bVid += stringContainingRSF.Substring(19, 1);
									_bVid += "".PadLeft(20, '0');
									_bVid += "1";
									_bVid += "".PadLeft(124, ' ');

									CalculerLanoH(_bVid);

									#endregion
									// An empty result leaves this line unwritten; a Magic
									// exception is rethrown instead and reaches the outer catch.
									if (!string.IsNullOrEmpty(LastAnonymizedRecord))
									{
										#region Contrôler si le calcul s'est bien passé
										// A record whose columns 19 to 21 read "250" while its
										// 17-character AnoHosp field is not all X's is treated as
										// a failed calculation and aborts the whole file.
										if (LastAnonymizedRecord.Substring(19, 3) == "250" && LastAnonymizedRecord.Substring(23, 17) != "XXXXXXXXXXXXXXXXX")
										{
											lMessageErreur = ResourceStrings.StringTable.GetString(60474);
											throw new Exception(lMessageErreur);
										}
										#endregion
										// The ANO line is built field by field at fixed widths:
										// 9+9+1, 6 taken from the looked-up value, four
										// one-character flags from Magic, 19 X's, then further
										// flags, AnoHosp and day counts.
										string lAnoHFinal = stringContainingRSF.Substring(1, 9);
										lAnoHFinal += stringContainingRSF.Substring(10, 9);
										lAnoHFinal += "H";
										// The SELECT result is turned into a string, and its
										// characters 0 to 7 are later read as a DDMMYYYY date by
										// CalcIdSej.
										lIpp = accesBD.doREQ_SEL(string.Format("SELECT ANO_TYPENF, ANO_SECNATASSPAT, ANO_SECNIR, ANO_IPP FROM UNF_CHAINAGE_ANOFICETABVIRH WHERE ANO_IPP = '{0}'", stringContainingRSF.Substring(20, 9).Replace("'", "''"))).ToString();
										lAnoHFinal += lIpp.Substring(2, 6);
										lAnoHFinal += LastAnonymizedRecord.Substring(sECUOTE, 1);
										lAnoHFinal += LastAnonymizedRecord.Substring(iPPOTE, 1);
										lAnoHFinal += LastAnonymizedRecord.Substring(bDateOTE, 1);
										lAnoHFinal += LastAnonymizedRecord.Substring(bSexeOTE, 1);
										lAnoHFinal += "XXXXXXXXXXXXXXXXXXX";
										// CalcIdSej returns ten characters on success, for example
										// "1234500000", giving "0" at index 5 and "12345" for the
										// first five; on failure it returns eleven X's.
										string lIdSej = CalcIdSej(LastAnonymizedRecord.Substring(bAnoHospOTE, 17), lIpp.Substring(0, 8));
										lAnoHFinal += lIdSej.Substring(5, 1);
										// These two lookups use columns 48 to 56 of the record as
										// the key, not 20 to 28 as the others do.
										moisAbsence = accesBD.doREQ_SEL(string.Format("SELECT ANO_MOIS_ABSENCE FROM UNF_CHAINAGE_ANOFICETABVIRH WHERE ANO_IPP = '{0}'", stringContainingRSF.Substring(48, 9).Replace("'", "''"))).ToString();
										lAnoHFinal += moisAbsence == stringContainingRSF.Substring(66, 8) ? "1" : "0";
										typeVieux = accesBD.doREQ_SEL(string.Format("SELECT ANO_TYPE_VIEUX FROM UNF_CHAINAGE_ANOFICETABVIRH WHERE ANO_IPP = '{0}'", stringContainingRSF.Substring(48, 9).Replace("'", "''"))).ToString();
										lAnoHFinal += typeVieux == stringContainingRSF.Substring(19, 1) ? "H" : "F";
										lAnoHFinal += LastAnonymizedRecord.Substring(bAnoHospOTE, 17);
										lAnoHFinal += lIdSej.Substring(0, 5);
										lAnoHFinal += accesBD.doREQ_SEL("SELECT ANO_DECISION_CNIL FROM UNF_CHAINAGE_ANOFICETABVIRH WHERE ANO_IPP = '" + stringContainingRSF.Substring(20, 9).Replace("'", "''") + "'").ToString();
										lAnoHFinal += lIpp;
										// The line is padded with 164 trailing spaces after the
										// variable-length database values.
										lAnoHFinal += "".PadLeft(164, ' ');
										streamWriter.WriteLine(lAnoHFinal);
									}
								}
								// Updated for every line read, whether or not it was written.
								_noVidF2 = stringContainingRSF.Substring(20, 9);
							}
							result = true;
						}
						finally
						{
							if (streamWriter != null)
							{
								streamWriter.Dispose();
							}
						}
					}
					finally
					{
						if (streamReader != null)
						{
							streamReader.Dispose();
						}
					}
				}
				else
				{
					// Reached when extraction or sorting fails; the sort itself may already have
					// shown its own message.
					string lMessage = ResourceStrings.StringTable.GetString(59946);
					lMessage += ResourceStrings.StringTable.GetString(60142);
					MessageBox.Show(lMessage, ResourceStrings.StringTable.GetString(60218), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					Suivi.Renseigne(ResourceStrings.StringTable.GetString(60296), Cursors.Default);
					result = false;
				}
				return result;
			}
			catch (Exception ex)
			{
				// lMessageErreur is filled only by the check on the Magic result, so for other
				// exceptions only ex.Message adds detail.
				string lMessage = ResourceStrings.StringTable.GetString(61524) + lMessageErreur;
				lMessage += ResourceStrings.StringTable.GetString(61616);
				lMessage = lMessage + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(lMessage, ResourceStrings.StringTable.GetString(61748), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Extraction must come first because it sets the input path that the sort reads.
		/// </summary>
		public static bool GenererRSFFinalEnrATrie()
		{
			bool result;
			if (!ExtraireEnregistrementsRSFFinal())
			{
				result = false;
			}
			else
			{
				if (TrierFichierRSFFinalEnrATrie())
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		private static bool ExtraireEnregistrementsRSFFinal()
		{
			string stringContainingRSF = string.Empty;
			string typeEnregistrement = string.Empty;
			// Stored in MoteurPrive so TrierFichierRSFFinalEnrATrie can name it as the sort input.
			MoteurPrive.FicRSFFinalEnrA = RepAppli.Wks + "/MCO.rsf.new";
			using (StreamReader streamReader = new StreamReader(MoteurPrive.FicRSFFinal, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(MoteurPrive.FicRSFFinalEnrA, false, Encoding.Default))
				{
					while ((stringContainingRSF = streamReader.ReadLine()) != null)
					{
						typeEnregistrement = stringContainingRSF.Substring(0, 1).ToUpper();
						// The comparison is on the upper-cased first character, so both "c" and
						// "C" lines are kept.
						if (typeEnregistrement == "C")
						{
							streamWriter.WriteLine(stringContainingRSF);
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes a Trific control file to TRI.temp and runs it, producing MCO.rsf.old from
		/// MCO.rsf.new.
		/// </summary>
		public static bool TrierFichierRSFFinalEnrATrie()
		{
			FileStream fileStream = null;
			StreamWriter streamWriter = null;
			try
			{
				#region Declaration initVariablesTri
				MoteurPrive.FicRSFFinalEnrATrie = RepAppli.Wks + "/MCO.rsf.old";
				string lTemporaire = RepAppli.Wks + "/TRI.temp";
				fileStream = new FileStream(lTemporaire, FileMode.Create, FileAccess.ReadWrite);
				streamWriter = new StreamWriter(fileStream, Encoding.Default);
				#endregion
				if (File.Exists(MoteurPrive.FicRSFFinalEnrATrie))
				{
					// Any previous output file is removed before the sort writes a new one.
					File.Delete(MoteurPrive.FicRSFFinalEnrATrie);
				}
				streamWriter.WriteLine("PAS = ADRIN ASupprimer = " + "N" + MoteurPrive.FicRSFFinalEnrA + " AInclure = ADRIN");
				streamWriter.WriteLine("PAS = ADROUT ASupprimer = " + "N" + MoteurPrive.FicRSFFinalEnrATrie + " AInclure = ADROUT");
				streamWriter.WriteLine("PAS = SUB Ri=1 Rz=4 Ro=0 Zi=1 Zz=4 Zo=0 Trc=A SUB = TRI " + " Debut = " + '"' + '"' + " Tro=N ChkDeja=1 VerifSequence=0 VersOut=N BIF=" + '"' + '"' + " CleSeq=1 CleDbt1=" + '"' + '"' + " CleFin1=" + '"' + '"' + " CleDbt3=" + '"' + '"');
				// Key 1 covers positions 0 to 20 and key 3 covers 0 to 48, so the sort output
				// groups equal values of the field CreerANO compares.
				streamWriter.WriteLine("Cle 1 De = 0 A = " + 20.ToString() + " Droite = N");
				streamWriter.WriteLine("Cle 3 De = 0 A = " + 48.ToString() + " Droite = N");
				streamWriter.Close();
				ulong lPremierExitCode;
				ulong lDernierExitCode;
				// Only a zero return from goTrific counts as success; the two exit codes are not
				// read.
				if (AppelDllExternes.goTrific(lTemporaire, out lPremierExitCode, out lDernierExitCode) != 0)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				string message = "Erreur lors du tri du fichier RSF.";
				message += "Vérifiez que l'établissement appelant n'appartient pas à EJ.";
				message = message + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(message, "Erreur Constitution fichier ANO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
		}

		/// <summary>
		/// Stores Magic's AnoHosp in LastAnonymizedRecord; on failure it shows a warning, clears
		/// that field, and rethrows to CreerANO.
		/// </summary>
		private static void CalculerLanoH(string lAppelDLLExternTrific)
		{
			QUATEVIA.API.PP.COMMUN.MAGIC2014.Magic magic = new QUATEVIA.API.PP.COMMUN.MAGIC2014.Magic();
			try
			{
				magic.VidHosp = lAppelDLLExternTrific;
				magic.Init();
				magic.Process();
				LastAnonymizedRecord = magic.AnoHosp;
			}
			catch
			{
				string message = "Attention le calcul du VirId a échoué. L'alignement des fichiers devrait échouer.";
				MessageBox.Show(message, "MCO 4.9", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				LastAnonymizedRecord = string.Empty;
				throw;
			}
		}

		/// <summary>
		/// The first argument is the 17-character AnoHosp segment, and DateRef is DDMMYYYY.
		/// </summary>
		public static string CalcIdSej(string IPP, string DateRef)
		{
			try
			{
				string ChaineDateVal = DateRef.Substring(0, 2) + "/" + DateRef.Substring(2, 2) + "/" + DateRef.Substring(4, 4);
				DateTime date = DateTime.Parse(ChaineDateVal);
				// Dates before 1940 get the eleven-X failure value, the same value the catch
				// returns.
				if (date.Year < 1940)
				{
					return "XXXXXXXXXXX";
				}
				// Adds up the UTF-16 code values of the first 17 characters; a shorter string
				// throws and goes to the catch.
				int sommeCaracteres = 0;
				for (int i = 0; i < 17; i++)
				{
					sommeCaracteres += IPP[i];
				}
				// For a sum of 1000, 1000 % 27 = 1 gives day 2, 1000 % 11 = 10 gives month 11 and
				// year 1950, so the origin is 02/11/1950.
				int jour = sommeCaracteres % 27 + 1;
				int mois = sommeCaracteres % 11 + 1;
				int annee = 1940 + sommeCaracteres % 11;
				DateTime dateOrigine = DateTime.Parse(jour.ToString().PadLeft(2, '0') + "/" + mois.ToString().PadLeft(2, '0') + "/" + annee.ToString().PadLeft(4, '0'));
				TimeSpan ecart = date.Subtract(dateOrigine);
				// Duration makes the day count absolute, so dates before the origin give a
				// positive count; it is left-padded to five characters and followed by five zeros.
				return ecart.Duration().TotalDays.ToString().PadLeft(5, '0') + "00000";
			}
			catch
			{
				return "XXXXXXXXXXX";
			}
		}
	}
}
