/*
 * Checks RPSS files against RSF files and produces the RPSS working file used for that comparison.
 * Lancer runs four phases in order: loading the RPSS and RSF data, importing and filtering,
 * running the RSF pipeline, and then GenererRPSS. It stops at the first phase that fails and shows
 * a message box for most failures. GenererRPSS works through an OLE DB connection and a chain of
 * text files. It keeps only the RPSS lines whose positions are listed in CompRPSSFiltre, and
 * appends an RPSS-shaped line built from the RSF F record of each patient it finds. It then writes
 * MissingEsms.txt without the lines of matched NumGeoEtabCham values, and finally calls the
 * sorting step.
 */
using System;
using QUATEVIA.API.PP.UTILS.BD;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Collections;
using System.Text;
using Quatevia.Pmsi.Paprica.Oqn.Tri;
using RsfExtraction;
using RsfImport;
using PeriodLoading;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive
{
	public class VerificationRPSSRSF
	{
		private static AccesBD accesBD;

		/// <summary>
		/// Any exception thrown by a phase is caught below and shown with its message, and the
		/// caller receives false. When RsfFilePipeline.RunPipeline fails, this method shows no
		/// message box of its own.
		/// </summary>
		public static bool Lancer()
		{
			try
			{
				Suivi.Renseigne("Phase de traitement des fichiers", Cursors.WaitCursor);
				if (!ChargerDonnees())
				{
					string message = "Le traitement de vos fichiers n'a pas été réalisé." + Environment.NewLine + Environment.NewLine + "Certains fichiers traités par Objet Santé sont partiellement conformes au regard de l'ensemble des fonctionnalités publiées. En conséquence, la fonction d'analyse de la cohérence des RPSS et des RSF peut rencontrer certaines difficultés." + Environment.NewLine + Environment.NewLine + "La campagne 2008 aborde maintenant l'analyse de la cohérence des RSS et des RAAC.";
					MessageBox.Show(message, "PaPRICA Plus - Analyse de cohérence des RPSS et RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Suivi.Renseigne(null, Cursors.Default);
					return false;
				}
				Suivi.Renseigne("Phase de filtrage des fichiers", Cursors.WaitCursor);
				if (!DataLoader.RunImport())
				{
					string message = "Votre fichier comporte une ou plusieurs lignes exception que le logiciel ne sait pas traiter." + Environment.NewLine + Environment.NewLine + "Vous trouverez sur le site internet du programme" + Environment.NewLine + "un fichier détaillant les lignes exceptions" + Environment.NewLine + "prises en compte par le logiciel.";
					MessageBox.Show(message, "PaPRICA Plus - Analyse de cohérence des RPSS et RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Suivi.Renseigne(null, Cursors.Default);
					return false;
				}
				Suivi.Renseigne("Phase d'extraction des fichiers", Cursors.WaitCursor);
				if (!RsfFilePipeline.RunPipeline())
				{
					return false;
				}
				Suivi.Renseigne("Phase de génération du comparatif RPSS/RSF", Cursors.WaitCursor);
				if (!GenererRPSS())
				{
					string message = "Le traitement de vos fichiers n'a pas été réalisé." + Environment.NewLine + Environment.NewLine + "Certains fichiers traités par Objet Santé sont partiellement conformes au regard de l'ensemble des fonctionnalités publiées. En conséquence, la fonction d'analyse de la cohérence des RPSS et des RSF peut rencontrer certaines difficultés." + Environment.NewLine + Environment.NewLine + "La campagne 2008 aborde maintenant l'analyse de la cohérence des RSS et des RAAC.";
					MessageBox.Show(message, "PaPRICA Plus - Analyse de cohérence des RPSS et RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Suivi.Renseigne(null, Cursors.Default);
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				string message = "Une erreur inatendue est survenue dans le module d'Analyse de la cohérence des RPSS et des RSF.";
				message += Environment.NewLine;
				message = message + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(message, "PaPRICA Plus - Analyse de cohérence des RPSS et RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Suivi.Renseigne(null, Cursors.Default);
				return false;
			}
		}

		/// <summary>
		/// Loads the RPSS file first; if that load fails, the RSF import is not attempted.
		/// </summary>
		public static bool ChargerDonnees()
		{
			if (!TraiterRPSS.ChargerFicRPSS())
			{
				return false;
			}
			if (!RsfImporter.RunImport())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true after the sort step. If anything throws, it shows a message and returns
		/// false; this includes a short or empty line in either text file, because Substring then
		/// raises ArgumentOutOfRangeException. The method rewrites Moteur.FichierRPSSFiltreTrie in
		/// place and clears and refills CompRsfRpssFiltre, so a failure part-way can leave both
		/// partly updated.
		/// </summary>
		public static bool GenererRPSS()
		{
			OleDbConnection connection = null;
			OleDbCommand command = null;
			OleDbDataReader patientReader = null;
			OleDbDataReader numTriReader = null;
			OleDbDataReader etabReader = null;
			OleDbDataReader countReader = null;
			StreamReader rsfReader = null;
			StreamWriter writer = null;
			string line = null;
			string rpssLine = null;
			string recordType = null;
			int lineNumber = 0;
			try
			{
				try
				{
					connection = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
					connection.Open();
					string cmdText = "DELETE * FROM CompRPSSFiltreTrie";
					command = new OleDbCommand(cmdText, connection);
					command.ExecuteNonQuery();
					// numTriReader and countReader stay open together on the same connection. The
					// count sets how many lines the copy loop still has to find.
					cmdText = "SELECT NumTri FROM CompRPSSFiltre ORDER BY NumTri";
					command = new OleDbCommand(cmdText, connection);
					numTriReader = command.ExecuteReader();
					cmdText = "SELECT COUNT(1) FROM CompRPSSFiltre";
					command = new OleDbCommand(cmdText, connection);
					countReader = command.ExecuteReader();
					countReader.Read();
					int filteredCount = Convert.ToInt32(countReader[0]);
					string filterFile = RepAppli.Wks + "filtre.txt";
					// Moves to the first NumTri before the loop. If CompRPSSFiltre is empty,
					// filteredCount is 0, so the loop stops after one ReadLine and the reader's
					// field is never accessed.
					numTriReader.Read();
					using (StreamReader sortedReader = new StreamReader(Moteur.FichierRPSSFiltreTrie, Encoding.Default))
					{
						using (writer = new StreamWriter(filterFile, true, Encoding.Default))
						{
							// Line numbers are 1-based and NumTri values must be ascending and
							// unique; e.g. NumTri 2,5 writes lines 2 and 5, and the loop stops
							// once every NumTri has been written.
							while ((line = sortedReader.ReadLine()) != null && filteredCount > 0)
							{
								lineNumber++;
								// If some NumTri values lie beyond the last line, the loop ends at
								// end of file with filteredCount still positive, and those
								// positions produce nothing.
								if (Convert.ToInt32(numTriReader["NumTri"]) == lineNumber)
								{
									writer.WriteLine(line);
									filteredCount--;
									numTriReader.Read();
								}
							}
						}
					}
					// The unfiltered RPSS file is replaced by the filtered copy. The delete comes
					// first because File.Copy without an overwrite flag throws when the
					// destination exists.
					File.Delete(Moteur.FichierRPSSFiltreTrie);
					File.Copy(filterFile, Moteur.FichierRPSSFiltreTrie);
					cmdText = "DELETE * FROM CompRsfRpssFiltre";
					command = new OleDbCommand(cmdText, connection);
					command.ExecuteNonQuery();
					// Patients come sorted by NumAssu, DatNaisAssu and NumGeoEtabCham. Rows that
					// differ only in NumGeoEtabCham count as separate patients here.
					cmdText = "SELECT DISTINCT NumAssu, DatNaisAssu, NumGeoEtabCham FROM CompRsySejelesFiltreRsf ORDER BY NumAssu, DatNaisAssu, NumGeoEtabCham";
					command = new OleDbCommand(cmdText, connection);
					patientReader = command.ExecuteReader();
					// One RSF reader is shared across all patients and is never rewound. A patient
					// is found only if its F record lies after the previous match, and once the
					// file ends, the remaining patients get no line and no table row.
					using (rsfReader = new StreamReader(MoteurPrive.FicRSFFinal, Encoding.Default))
					{
						using (writer = new StreamWriter(Moteur.FichierRPSSFiltreTrie, true, Encoding.Default))
						{
							while (patientReader.Read())
							{
								while ((line = rsfReader.ReadLine()) != null)
								{
									// Only lines starting with F or f are compared. For those,
									// NumAssu must equal the 9 characters at offset 20 and
									// DatNaisAssu the 9 characters at offset 48; NumGeoEtabCham is
									// not checked against the line.
									recordType = line.Substring(0, 1).ToUpper();
									if (recordType == "F" && patientReader["NumAssu"].ToString() == line.Substring(20, 9) && patientReader["DatNaisAssu"].ToString() == line.Substring(48, 9))
									{
										// Builds a fixed-width line of 185 characters: 6 fixed
										// characters, 18 from offset 1, 20 spaces, the two
										// 9-character fields, " 1", 8 from offset 66, 1 from
										// offset 19, 15 spaces, 8 from offset 75, 2 spaces, 8 from
										// offset 83 and 79 spaces. The F line must therefore be at
										// least 91 characters long.
										rpssLine = " 2  1 " + line.Substring(1, 18) + "".PadRight(20, ' ');
										rpssLine = rpssLine + line.Substring(20, 9) + line.Substring(48, 9);
										rpssLine += " 1";
										rpssLine = rpssLine + line.Substring(66, 8) + line.Substring(19, 1) + "".PadRight(15, ' ');
										rpssLine += line.Substring(75, 8);
										rpssLine += "".PadRight(2, ' ');
										rpssLine += line.Substring(83, 8);
										rpssLine += "".PadRight(79, ' ');
										writer.WriteLine(rpssLine);
										// Records the matched patient with its NumGeoEtabCham so
										// that its lines can be excluded from MissingEsms.txt
										// below. The break then moves on to the next patient
										// without reading further.
										cmdText = "INSERT INTO CompRsfRpssFiltre (NumAssu, DatNaisAssu, NumGeoEtabCham) VALUES (?, ?, ?)";
										command = new OleDbCommand(cmdText, connection);
										command.Parameters.AddWithValue("@NumAssu", patientReader["NumAssu"]);
										command.Parameters.AddWithValue("@DatNaisAssu", patientReader["DatNaisAssu"]);
										command.Parameters.AddWithValue("@NumGeoEtabCham", patientReader["NumGeoEtabCham"]);
										command.ExecuteNonQuery();
										break;
									}
								}
							}
						}
					}
					// Closed before the count query; the finally block also calls Close on it.
					if (patientReader != null)
					{
						patientReader.Close();
					}
					cmdText = "SELECT Count(1) FROM CompRsfRpssFiltre";
					command = new OleDbCommand(cmdText, connection);
					// ExecuteScalar returns the single count value; zero means no F record matched
					// any patient.
					int compCount = Convert.ToInt32(command.ExecuteScalar());
					MoteurPrive.FicRPSSTampon = RepAppli.WksRpss + "MissingEsms.txt";
					// With no matches, the whole filtered file is copied unchanged to
					// MissingEsms.txt.
					if (compCount == 0)
					{
						File.Copy(Moteur.FichierRPSSFiltreTrie, MoteurPrive.FicRPSSTampon);
					}
					else
					{
						cmdText = "SELECT DISTINCT NumGeoEtabCham FROM CompRsfRpssFiltre";
						command = new OleDbCommand(cmdText, connection);
						etabReader = command.ExecuteReader();
						ArrayList excludedEtabs = new ArrayList();
						while (etabReader.Read())
						{
							excludedEtabs.Add(etabReader["NumGeoEtabCham"]);
						}
						using (StreamReader tamponReader = new StreamReader(Moteur.FichierRPSSFiltreTrie, Encoding.Default))
						{
							using (StreamWriter tamponWriter = new StreamWriter(MoteurPrive.FicRPSSTampon, false, Encoding.Default))
							{
								while ((line = tamponReader.ReadLine()) != null)
								{
									// Drops each line whose 18 characters at offset 41 equal a
									// matched NumGeoEtabCham. ArrayList.Contains compares with
									// Equals against the objects read from the reader, and any
									// line shorter than 59 characters throws.
									if (!excludedEtabs.Contains(line.Substring(41, 18)))
									{
										tamponWriter.WriteLine(line);
									}
								}
							}
						}
						if (etabReader != null)
						{
							etabReader.Close();
						}
					}
					// Runs only after MissingEsms.txt has been written, whichever branch produced
					// it.
					Trier.CreaFicRpssFinalTrie();
					return true;
				}
				catch (Exception ex)
				{
					string message = "Une erreur inatendue est survenue dans l'analyse de la cohérence des RPSS et des RSF.";
					message += Environment.NewLine;
					message = message + Environment.NewLine + Environment.NewLine + ex.Message;
					MessageBox.Show(message, "PaPRICA Plus - Analyse de cohérence des RPSS et RSF", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			finally
			{
				// Readers and the connection are closed here even on error.
				if (numTriReader != null)
				{
					numTriReader.Close();
				}
				if (patientReader != null)
				{
					patientReader.Close();
				}
				if (countReader != null)
				{
					countReader.Close();
				}
				if (etabReader != null)
				{
					etabReader.Close();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}
		}
	}
}
