/*
 * Runs an RSF file through a fixed sequence of steps. It normalizes the raw file and counts
 * malformed lines into a control report, then calls an export step and a native validation step.
 * It then condenses the normalized file into one record per stay and bulk-loads those records into
 * the rsfetint table. RunImport drives the steps in that order and stops at the first one that
 * returns false. The steps share paths held in Prive.MoteurPrive, Moteur and RepAppli, plus the
 * working files TraitementOrigine.rsf and RSFORIGC.TXT, so ReformatRsfData must run after
 * normalization and LoadRsfIntoDatabase after ReformatRsfData.
 */
namespace RsfImport
{
    using Quatevia.Pmsi.Paprica;
    using Quatevia.Pmsi.Paprica.Oqn.Metier;
    using Prive = Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
    using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
    using QUATEVIA.API.PP.UTILS;
    using QUATEVIA.API.PP.UTILS.BD;
    using NativeValidation;
    using RsfExport;
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    internal class RsfImporter
    {
        private string libelle = string.Empty;
        /// <summary>
        /// Database accessor shared by all calls; LoadRsfIntoDatabase replaces it with a fresh
        /// AccesBD each time it runs.
        /// </summary>
        private static AccesBD accesBD;

        /// <summary>
        /// Native converter in the any2csv library, called with ANSI strings and the cdecl
        /// convention: the input data file, a field separator, an output folder and a format file.
        /// A return of 0 is treated as success.
        /// </summary>
        [DllImport("any2csv", EntryPoint = "any2csvcpt", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int Any2CsvCpt(string Entree, string Separe, string Repertoire, string FichierForm);

        /// <summary>
        /// Each bool step ends the chain with false as soon as it fails. ReformatRsfData returns
        /// nothing, so its failures, such as an empty line or a short A line, surface only as
        /// exceptions caught below.
        /// </summary>
        public static bool RunImport()
        {
            string message;
            try
            {
                if (!RsfImporter.WriteControlReport())
                {
                    return false;
                }
                if (!RsfExporter.WriteRsfFile())
                {
                    return false;
                }
                if (!NativeValidator.RunNativeValidation())
                {
                    return false;
                }
                RsfImporter.ReformatRsfData();
                if (!RsfImporter.LoadRsfIntoDatabase())
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                // An exception from any step lands here; the message is a fixed heading plus the
                // exception text, and the run reports false.
                message = ("Erreur inattendue" + Environment.NewLine + Environment.NewLine);
                message += exception.Message;
                MessageBox.Show(message, "Traitement RSF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Performs the same normalization as the first half of WriteControlReport, without parsing
        /// or writing a report: any2ansi writes TraitementOrigine.rsf, then MiseEnNormalisationRSF
        /// writes FichierRSFFiltre from it. Its empty-file message box shows no icon.
        /// </summary>
        public static bool NormalizeRsfFile()
        {
            long pulPartitionLGRIO = 0L;
            long pulPartitionLGRSF = 0L;
            long pulNbLignesErr = 0L;
            int ulLgMinLignes = 0;
            int ulLgMaxLignes = 0;
            Any2ansi Any2ansi = new Any2ansi();
            // Minimum and maximum line lengths passed to any2ansi: 80 (0x50) and 300 characters.
            ulLgMinLignes = 0x50;
            ulLgMaxLignes = 300;
            string fichierOrigine;
            try
            {
                fichierOrigine = (RepAppli.Wks + "\\TraitementOrigine.rsf");
                // any2ansi reads FicRSFIni, writes TraitementOrigine.rsf and the
                // FichierRSFFiltreLog log, and fills the three counters by reference.
                Any2ansi.any2ansi(Prive.MoteurPrive.FicRSFIni, fichierOrigine, Prive.MoteurPrive.FichierRSFFiltreLog, true, ulLgMinLignes, ulLgMaxLignes, ref pulPartitionLGRIO, ref pulPartitionLGRSF, ref pulNbLignesErr);
                Util.MiseEnNormalisationRSF(fichierOrigine, Prive.MoteurPrive.FichierRSFFiltre);
            }
            catch (Exception exception)
            {
                string message = ("Erreur durant la normalisation e:\\paprica\\wks\\TraitementOrigine.rsf" + Environment.NewLine + Environment.NewLine);
                message += exception.Message;
                MessageBox.Show(message, "Normalisation RSF", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Rejects the run when the first counter stays 0 or equals the second: 0 and 0 fails,
            // 500 and 500 fails, 500 and 480 passes.
            if ((pulPartitionLGRIO == 0L) || (pulPartitionLGRIO == pulPartitionLGRSF))
            {
                string message = "Pas de traitement RSF" + Environment.NewLine + " Fichier Rsf vide ou mal form\x00e9";
                MessageBox.Show(message, "Normalisation RSF", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Normalizes like NormalizeRsfFile, then parses every filtered line into TypeRSF records
        /// kept in Prive.MoteurPrive.ColListRSF and writes the preliminary control report to
        /// FicCtrlPrelRSF. It returns false with a message box when normalization throws, the
        /// counters show an empty or malformed file, no record parses, or parsing throws.
        /// </summary>
        public static bool WriteControlReport()
        {
            StreamWriter writer = null;
            // A fresh state per call, so the error and line counters start at zero for each
            // report.
            LineParseState state = new LineParseState();
            long pulPartitionLGRIO = 0L;
            long pulPartitionLGRSF = 0L;
            long pulNbLignesErr = 0L;
            int ulLgMinLignes = 0;
            int ulLgMaxLignes = 0;
            Any2ansi Any2ansi = new Any2ansi();
            ulLgMinLignes = 0x50;
            ulLgMaxLignes = 300;
            string fichierOrigine;
            try
            {
                fichierOrigine = (RepAppli.Wks + @"\TraitementOrigine.rsf");
                // TraitementOrigine.rsf written here is the file ReformatRsfData later reads
                // directly.
                Any2ansi.any2ansi(Prive.MoteurPrive.FicRSFIni, fichierOrigine, Prive.MoteurPrive.FichierRSFFiltreLog, true, ulLgMinLignes, ulLgMaxLignes, ref pulPartitionLGRIO, ref pulPartitionLGRSF, ref pulNbLignesErr);
                Util.MiseEnNormalisationRSF(fichierOrigine, Prive.MoteurPrive.FichierRSFFiltre);
            }
            catch (Exception exception)
            {
                string message = ("Erreur durant la normalisation e:\\paprica\\wks\\TraitementOrigine.rsf" + Environment.NewLine + Environment.NewLine);
                message += exception.Message;
                MessageBox.Show(message, "Normalisation RSF", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Same rejection rule as in NormalizeRsfFile: the first counter is 0 or equals the
            // second.
            if ((pulPartitionLGRIO == 0L) || (pulPartitionLGRIO == pulPartitionLGRSF))
            {
                string message = "Pas de traitement RSF" + Environment.NewLine + " Fichier Rsf vide ou mal form\x00e9";
                MessageBox.Show(message, "Normalisation RSF", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            try
            {
                // The whole filtered file is loaded into memory and read with the system default
                // encoding.
                string[] lines = File.ReadAllLines(Prive.MoteurPrive.FichierRSFFiltre, Encoding.Default);
                // Select calls ParseLine lazily, so ToArray is what actually runs the parser and
                // fills the counters before they are read below. OfType drops any null the parser
                // returns, so only parsed records reach ColListRSF.
                TypeRSF[] parsed = lines.Select<string, TypeRSF>(state.ParseLine).OfType<TypeRSF>().ToArray<TypeRSF>();
                Prive.MoteurPrive.ColListRSF = parsed.ToList<TypeRSF>();
                // When nothing parses, the method stops here, before any report file is created.
                if (Prive.MoteurPrive.ColListRSF.Count == 0)
                {
                    string message = "Transformation impossible.";
                    message += "Le fichier contrôlé et/ou le fichier format est mal formé";
                    MessageBox.Show(message, "Contrôle format RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Abnormal lines are the sum of the three counters; for example, 2 bad lengths + 1
                // bad record type + 0 bad FINESS gives 3.
                double nbLignesAnormales = (state.nbErrLg + state.nbErrTypeEnreg) + state.nbErrFINESS;
                // The report overwrites FicCtrlPrelRSF (append is false) in the default encoding.
                // The finally block closes it on both success and exception.
                writer = new StreamWriter(Prive.MoteurPrive.FicCtrlPrelRSF, false, Encoding.Default);
                writer.WriteLine("");
                writer.WriteLine(@"****************************************************");
                writer.WriteLine(@"*--     Contrôle préliminaire format RSF        --*");
                writer.WriteLine(@"****************************************************");
                writer.WriteLine(@" - Nb lignes lues : " + state.LinesReadCount.ToString());
                writer.WriteLine(@" - Nb lignes anormales : " + nbLignesAnormales.ToString());
                writer.WriteLine("");
                writer.WriteLine(@"**** Détails erreurs ***************************");
                writer.WriteLine("");
                writer.WriteLine(@" - Nb lignes de longueur anormale (les lignes incorrectes sont exclues du traitement) : " + state.nbErrLg.ToString());
                writer.WriteLine(@" - Nb lignes au type enregistrement incorrect (les lignes incorrectes sont exclues du traitement) : " + state.nbErrTypeEnreg.ToString());
                writer.WriteLine(@" - Nb RSS dont le numéro Finess est anormal : " + state.nbErrFINESS.ToString());
                writer.WriteLine("");
                return true;
            }
            catch (Exception exception)
            {
                string message = "Erreur durant l'appel du parser RSF";
                message += @"Le fichier contrôlé et/ou le fichier format est mal formé";
                message = message + Environment.NewLine + Environment.NewLine + exception.Message;
                MessageBox.Show(message, "Parser RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The writer is still null when the failure happened before the report was opened.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Collapses TraitementOrigine.rsf into RSFORIGC.TXT as one record per stay, keyed by the A
        /// line that starts the stay. It has no try/catch of its own, so read errors and short
        /// lines propagate to the caller.
        /// </summary>
        public static void ReformatRsfData()
        {
            string ligne = string.Empty;
            string typeLigne = string.Empty;
            bool avecDetail = false;
            double numLigneSejour = 0.0;
            double numLigne = 0.0;
            string noEntree = string.Empty;
            string noFacture = string.Empty;
            string dateEntree = string.Empty;
            string dateSortie = string.Empty;
            // The output path is stored in shared state first, so LoadRsfIntoDatabase converts
            // this same file.
            Prive.MoteurPrive.FicDonneesRSF = (RepAppli.WksRsf + @"\RSFORIGC.TXT");
            using (StreamReader reader = new StreamReader(RepAppli.Wks + @"\TraitementOrigine.rsf", Encoding.Default))
            {
                using (StreamWriter writer = new StreamWriter(Prive.MoteurPrive.FicDonneesRSF, false, Encoding.Default))
                {
                    while ((ligne = reader.ReadLine()) != null)
                    {
                        // numLigne counts every physical line, so the stored stay number is the
                        // 1-based line position of its A line in TraitementOrigine.rsf.
                        numLigne += 1.0;
                        // An empty line makes Substring(0, 1) throw ArgumentOutOfRangeException.
                        // The type letter is upper-cased, so lowercase a, c and d lines are
                        // treated like uppercase ones.
                        typeLigne = ligne.Substring(0, 1).ToUpper();
                        // A stay starts at its A record (invoice start): the offsets below are
                        // those of TypeRSFA (entry 20, invoice 48, entry date 75, exit date 83).
                        if (typeLigne == "A")
                        {
                            // The first line of the file has no previous stay to emit, so nothing
                            // is written for it; a file whose first line is not "A" still emits a
                            // record at its first A with empty fields and numLigneSejour 0.
                            if (numLigne != 1.0)
                            {
                                string indicDetail;
                                if (avecDetail)
                                {
                                    indicDetail = "O";
                                }
                                else
                                {
                                    indicDetail = "N";
                                }
                                // Each "A" line closes the previous stay: its 10-char
                                // right-aligned start line number, the fields taken from that
                                // earlier A line, an O/N flag for whether any C or D line followed
                                // it, and the new A line appended. The current line's fields are
                                // captured only after this write.
                                writer.WriteLine(Convert.ToString(numLigneSejour).PadLeft(10, ' ') + noEntree + noFacture + dateEntree + dateSortie + indicDetail + ligne);
                            }
                            numLigneSejour = numLigne;
                            // Fixed-column extracts from the A line: 9 chars at offset 20 and 48,
                            // trimmed and zero-padded back to 9 (e.g. "  12345  " becomes
                            // "000012345"), then 8 chars each at offsets 75 and 83 taken as is. An
                            // A line shorter than 91 chars throws ArgumentOutOfRangeException.
                            noEntree = ligne.Substring(Constants.Positions.RSFTypeA.numEntree, Constants.Tailles.RSFTypeA.numEntree).Trim().PadLeft(9, '0');
                            noFacture = ligne.Substring(Constants.Positions.RSFTypeA.noFacture, Constants.Tailles.RSFTypeA.noFacture).Trim().PadLeft(9, '0');
                            dateEntree = ligne.Substring(Constants.Positions.RSFTypeA.dateEnt, Constants.Tailles.RSFTypeA.dateEnt);
                            dateSortie = ligne.Substring(Constants.Positions.RSFTypeA.dateSor, Constants.Tailles.RSFTypeA.dateSor);
                            // Reset so that C or D lines seen under the previous A do not carry
                            // over to this stay.
                            avecDetail = false;
                        }
                        else if ((typeLigne == "C") || (typeLigne == "D"))
                        {
                            // Any C or D line between two A lines marks the current stay as having
                            // detail lines; other record types are ignored here.
                            avecDetail = true;
                        }
                    }
                    string indicDetailDernier = null;
                    if (avecDetail)
                    {
                        indicDetailDernier = "O";
                    }
                    else
                    {
                        indicDetailDernier = "N";
                    }
                    // The last stay is flushed after the loop; unlike those in the loop it carries no
                    // trailing copy of the A line. On an empty input file this still writes one
                    // record with numLigneSejour 0, empty fields and "N".
                    writer.WriteLine(Convert.ToString(numLigneSejour).PadLeft(10, ' ') + noEntree + noFacture + dateEntree + dateSortie + indicDetailDernier);
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Converts RSFORIGC.TXT to CSV with the native any2csvcpt, using the rsfetint.fmt layout.
        /// It imports the CSV into rsfetint, then cleans the stay-number column. It returns true
        /// only after the import succeeded and the cleanup statements ran; any exception, including
        /// one from SQL, gives a message box and false.
        /// </summary>
        public static bool LoadRsfIntoDatabase()
        {
            try
            {
                // The connection is built from Moteur's provider string on every call.
                accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
                // The format path is stored in Moteur.FichierFmtRSF before use, not only in a
                // local variable.
                Moteur.FichierFmtRSF = RepAppli.Fmt + @"\rsfetint.fmt";
                // The CSV is expected in the working folder, the same folder passed to any2csvcpt
                // as its output directory.
                string fichierCsv = RepAppli.Wks + @"\impcsvrsf.csv";
                // any2csvcpt returns 0 on success. If the format file is missing or conversion
                // fails the method returns false without touching the table.
                if (File.Exists(Moteur.FichierFmtRSF) && (Any2CsvCpt(Prive.MoteurPrive.FicDonneesRSF, "ยง", RepAppli.Wks, Moteur.FichierFmtRSF) == 0))
                {
                    // Loads the CSV into the rsfetint table; a false result leads to the
                    // table-creation failure message below.
                    if (accesBD.ImporterFichier(fichierCsv, "rsfetint", 1))
                    {
                        // After import, stay numbers that are eight zeros with one space or one
                        // hyphen inserted at any position are set to '0'.
                        string requete = "Update rsfetint ";
                        requete += "set SEJ_NO_SEQ_SEJ_PMSI = '0'  ";
                        requete += " where ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00000000 ' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0000000 0' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '000000 00' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00000 000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0000 0000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '000 00000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00 000000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0 0000000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = ' 00000000') or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '-00000000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0-0000000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00-000000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '000-00000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0000-0000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00000-000' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '000000-00' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '0000000-0' ) or  ";
                        requete += " ( SEJ_NO_SEQ_SEJ_PMSI = '00000000-')  ";
                        accesBD.doREQ_ACT(requete);
                        // These cleanup statements run on the imported rows: rows whose stay
                        // number holds a non-digit are deleted, then missing values are zeroed and
                        // the others stripped of spaces.
                        accesBD.doREQ_ACT("Delete from rsfetint where SEJ_NO_SEQ_SEJ_PMSI like '%[^0-9]%'");
                        // NULL values never match LIKE, so they survive the delete and are set to
                        // 0 here.
                        accesBD.doREQ_ACT("Update rsfetint set SEJ_NO_SEQ_SEJ_PMSI = 0 where SEJ_NO_SEQ_SEJ_PMSI is null");
                        accesBD.doREQ_ACT("Update rsfetint set SEJ_NO_SEQ_SEJ_PMSI = REPLACE(SEJ_NO_SEQ_SEJ_PMSI,' ','')");
                        return true;
                    }
                    // Reached when ImporterFichier reports failure; none of the cleanup statements
                    // run in that case.
                    string message = "Echec de la Creation de la table labo RSF" + Environment.NewLine;
                    message += "Arrêt du traitement RSF";
                    MessageBox.Show(message, "Fonction Import RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return false;
            }
            catch (Exception exception)
            {
                // Catches failures from the native call, the import and every cleanup statement
                // alike.
                string message = "Erreur Import table labo R.S.F.";
                message += "La table labo rsfetint est vide, vous devriez vous redéclarer auprès de QUATEVIA.";
                message = message + Environment.NewLine + Environment.NewLine + exception.Message;
                MessageBox.Show(message, "Fonction Import RSF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Holds the counters that TypeRSF.ParseLigneRSF updates by reference. Because ParseLine is
        /// used as the Select selector, one instance accumulates totals over a whole file.
        /// </summary>
        private sealed class LineParseState
        {
            public int nbErrLg;
            public int nbErrTypeEnreg;
            public int nbErrFINESS;
            /// <summary>
            /// Printed in the report as the number of lines read.
            /// </summary>
            public int LinesReadCount;

            public TypeRSF ParseLine(string line)
            {
                // Arguments go in the order length, FINESS, record type, lines read, which differs
                // from the field declaration order; swapping two of them would put the wrong count
                // under a report label.
                return TypeRSF.ParseLigneRSF(line, ref nbErrLg, ref nbErrFINESS, ref nbErrTypeEnreg, ref LinesReadCount);
            }
        }
    }
}
