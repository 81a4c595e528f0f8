/*
 * Imports the convention file for EHPAD into the Access calculation base, checks it, and keeps
 * only the rows that pass. ImporterFichierConvEHPA converts the raw file to CSV and reloads table
 * CONV_EHPA from it. GenererTableCONV_EHPA then copies CONV_EHPA into the work table CONV_EHPA_ALL
 * with dates as yyyymmdd text, and runs checks on FINESS, forfait soins and dates. Each check
 * appends a section to one shared anomaly log and may change or delete work rows. The surviving
 * rows are then written back to CONV_EHPA. Each step reports its own failure in a message box and
 * returns false, so callers stop at the first false. VerifierForfaitSoins must run before
 * VerifierDatesImport, because it sets the clasafor flag that the later step uses to delete rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUATEVIA.API.PP.UTILS.BD;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA
{
    /// <summary>
    /// Holds no state of its own apart from the database access object. Its methods pass data to
    /// each other only through the tables CONV_EHPA, CONV_EHPA_ALL, CONV_EHPA_TMP and
    /// etape1_anomalie, and through the shared log file.
    /// </summary>
    public class ImportConvention
    {
        // Déclaration de l'objet accès base de données
        private AccesBD _accesBD;


        /// <summary>
        /// Every instance method sends its queries through this one object, built on the provider
        /// string of Moteur.ChaineProviderBddPaprica.
        /// </summary>
        public ImportConvention()
        {
            // Instanciation de l'objet d'accès BD
            _accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);
        }

  
        /// <summary>
        /// Importer le fichier de convention d'EHPAD
        /// </summary>
        public bool ImporterFichierConvEHPA()
        {
            // Creation du fichier csv des conventions d'EHPAD
            if (!CreerFicCsvConvEHPA())
                return false;

            // Création de table d'import des conventions EHPAD
            if (!CreerTableImportConvEHPA())
                return false;

            return true;
        }

        /// <summary>
        /// Générer le fichier csv des conventions d'EHPAD
        /// </summary>
        public static bool CreerFicCsvConvEHPA()
        {
            // Static, so it needs no database object. lance_any2csv reads the pruned import file
            // and writes the CSV named by nomFicCsvImportConvEHPA, using the format file
            // ficFmtConvEHPA found in RepAppli.Fmt.
            any2csv.AnyToCsv objAny2csv = new any2csv.AnyToCsv();
            string message;
            try
            {
                objAny2csv.lance_any2csv(FicAppli.Conventions.ficImportEpure, FicAppli.Conventions.nomFicCsvImportConvEHPA, 
                                         RepAppli.Fmt, FicAppli.Conventions.ficFmtConvEHPA);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception from the converter is turned into a message box and a false
                // result, so ImporterFichierConvEHPA stops before touching the database.
                message = "Conventions EHPAD : Erreur lors de la génération du fichier d'import des conventions d'EHPAD" + 
                          System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Créer la table d'import des conventions EHPAD
        /// </summary>
        public bool CreerTableImportConvEHPA()
        {
            // Suppression de la table d'import des conventions EHPAD
            _accesBD.doREQ_ACT("DROP TABLE CONV_EHPA;");

            // The DROP above sits outside this try, so an exception it throws reaches the caller
            // instead of this message box.
            string message;
            try
            {  
                // Importer le fichier des conventions d'EHPAD dans la base de calcul
                if (_accesBD.ImporterFichier(FicAppli.Conventions.ficCsvImportConvEHPA, "CONV_EHPA", Constants.Globales.baseAccess))
                    return true;

                // ImporterFichier returned false without throwing, so no exception text is
                // available to add to the message.
                message = "Conventions EHPAD : Erreur lors de l'import du fichier des conventions d'EHPAD";
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (System.Exception ex)
            {
                message = "Conventions EHPAD : Erreur lors de l'import du fichier des conventions d'EHPAD" + System.Environment.NewLine + System.Environment.NewLine 
                          + ex.Message;
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }


        /// <summary>
        /// Générer la table des conventions EHPA
        /// Table CONV_EHPA_SAISIE
        /// </summary>
        public bool GenererTableCONV_EHPA()
        {
            // Déclaration db utilitaire
            UtilBDD utilBDD = new UtilBDD();

            // Renseigner la table temporaire des conventions EHPAD
            if (!RenseignerTableConvEhpaWks())
                return false;

            // Vérifier la table CONV_EHPA_ALL
            // Vérifier les Finess de la convention
            if (!VerifierFiness())
                return false;
            // If CONV_EHPA_ALL has no rows at this point, generation stops with a request for an
            // updated conventions file, and CONV_EHPA is left unchanged.
            if (!utilBDD.VerifierTableNonVide("CONV_EHPA_ALL"))
            {
                string message = "Conventions EHPAD : \r\n\r\n";
                message += "Les Finess présents dans le fichier des conventions sont inconnus dans ANO Paprica.\r\n";
                message += "Votre fichier des conventions EHPAD doit être mis à jour.\r\n";
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            
            // Vérifier le forfait soins
            if (!VerifierForfaitSoins())
                return false;

            // Vérifier les dates d import
            if (!VerifierDatesImport())
                return false;

            // Renseigner la table des conventions EHPAD
            if (utilBDD.VerifierTableNonVide("CONV_EHPA_ALL"))
            {
                // VerifierDatesImport can delete every row. If rows remain, they replace CONV_EHPA
                // and the work table is emptied. If none remain, CONV_EHPA keeps its old contents,
                // BooleenSaisirConventions is set, and the method still returns true.
                if (RenseignerTableCONV_EHPA())
                    _accesBD.doREQ_ACT("DELETE FROM CONV_EHPA_ALL;");
                else
                    return false;
            }
            else
                Moteur.BooleenSaisirConventions = true;

            return true;

        }

        /// <summary>
        /// Renseigner la table des conventions ehpad
        /// </summary>
        public bool RenseignerTableConvEhpaWks()
        {
            string message;
            try
            {
                // Emptying the work table first means that running this again does not duplicate
                // rows.
                _accesBD.doREQ_ACT("DELETE FROM CONV_EHPA_ALL;");
                // In the Access FORMAT function, mm means month (nn is minutes), so 1 March 2020
                // becomes the text 20200301. This text form is what the later date checks and the
                // integer overlap test read.
                _accesBD.doREQ_ACT("INSERT INTO CONV_EHPA_ALL (FINESS, NUM_CONV, DATE_D_EFF, DATE_F_EFF, KSOINS) SELECT FINESS,NUMERO_CONVENTION," + 
                                   "FORMAT(DATE_D_EFFET,'yyyymmdd'),FORMAT(DATE_F_EFFET,'yyyymmdd'),KSOINS FROM CONV_EHPA;");
                // finess_ej is not in the insert list. It is filled only for rows whose FINESS
                // matches a row of table ano, and unmatched rows keep the column's default.
                _accesBD.doREQ_ACT("UPDATE CONV_EHPA_ALL a,ano b SET a.finess_ej = b.finess_ej where a.finess =  b.finess;");
                return true;
            }
            catch (System.Exception e)
            {
                message = "Conventions EHPAD : Erreur lors du renseignement de la table CONV_EHPA_ALL" + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }


        /// <summary>
        /// Renseigner la table des conventions ehpad
        /// </summary>
        public bool RenseignerTableCONV_EHPA()
        {
            string message;
            try
            {
                // Emptying CONV_EHPA first leaves it holding exactly the checked rows of
                // CONV_EHPA_ALL once the insert below has run.
                string requete = "DELETE FROM CONV_EHPA;";
                _accesBD.doREQ_ACT(requete);
                // Converts the yyyymmdd text back to a slashed date for CONV_EHPA, character by
                // character (a date pattern would read the 8 digits as a number). This must stay
                // the reverse of the format used in RenseignerTableConvEhpaWks.
                _accesBD.doREQ_ACT("INSERT INTO CONV_EHPA (FINESS,NUMERO_CONVENTION,DATE_D_EFFET,DATE_F_EFFET,KSOINS) SELECT FINESS,NUM_CONV," +
                                   "FORMAT(DATE_D_EFF, '@@@@/@@/@@'),FORMAT(DATE_F_EFF, '@@@@/@@/@@'),KSOINS FROM CONV_EHPA_ALL;");
              return true;
            }
            catch (System.Exception e)
            {
               message = "Conventions EHPAD : Erreur lors du renseignement de la table CONV_EHPA" + System.Environment.NewLine + System.Environment.NewLine + e.Message;
               System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return false;
            }
        }

        /// <summary>
        /// Créer la table des conventions ehpad
        /// </summary>
        public bool CreerTableConvEHPA()
        {
            string message;
            try
            {
                // Replaces the work table wholesale from ficCsvRenseigneConvEHPA, whereas
                // RenseignerTableConvEhpaWks fills it from CONV_EHPA. Here the DROP is inside the
                // try, so an exception it throws is shown in the message box.
                _accesBD.doREQ_ACT("DROP TABLE CONV_EHPA_ALL;");
                // Importer le fichier des conventions d'EHPAD dans la base de calcul

                if (_accesBD.ImporterFichier(FicAppli.Conventions.ficCsvRenseigneConvEHPA, "CONV_EHPA_ALL", Constants.Globales.baseAccess))
                    return true;

                message = "Conventions EHPAD : Erreur lors de l'import du fichier des conventions d'EHPAD";
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (System.Exception ex)
            {
               message = "Conventions EHPAD : Erreur lors de l'import du fichier des conventions d'EHPAD" + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
               System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return false;
            }
        }

        /// <summary>
        /// Vérifier les finess de la table des conventions ehpad
        /// </summary>
        public bool VerifierFiness()
        {
            StreamWriter sw = null;
            DataTable dtFiness = null;
            DataTable dt = null;

            try
            {
                // Gestion des log d'anomalies
                sw = new StreamWriter(FicAppli.Conventions.ficLogErr, true, System.Text.Encoding.Default);
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur les finess du fichier des conventions d'EHPAD non valide(s) :"); 
                sw.WriteLine("sur les finess EJ et ET du fichier des conventions des EHPAD");
                sw.WriteLine("----------------------------------------------------------------------------");

                // Requête qui extrait les finess des conventions
                dt = _accesBD.doREQ_SEL_DT((@"SELECT distinct finess from conv_ehpa"), "CONV_EHPA_ALL");
                for (int i = 0; i < dt.Rows.Count; i++)
				{
					DataRow datarow = dt.Rows[i];
					string finess = datarow[0].ToString();
                    // Only values that Finess.VerifierFiness rejects are processed further, and
                    // accepted values are left as they are.
                    if (!Finess.VerifierFiness(finess))
                    {
                        // Vérifier le finess EJ ou ET
                        string requete = "update CONV_EHPA_ALL a, conv_ehpa b set a.finess = b.finess_et where a.finess = b.finess and b.finess_ej = '" + finess.Replace("'", "''") + "';";
                        _accesBD.doREQ_ACT(requete);
                        requete  = @"SELECT finess, num_conv, date_d_eff, date_f_eff FROM CONV_EHPA_ALL ";
                        // Logs the rows that still carry this FINESS and whose third character is
                        // neither 5 nor 9. For example, 010005678 (third character 0) is logged,
                        // and 015005678 is not.
                        requete += "WHERE MID(FINESS,3,1) <> '5' AND MID(FINESS,3,1) <> '9' AND finess = '" + finess.Replace("'", "''") + "';";
                        dtFiness = _accesBD.doREQ_SEL_DT(requete, "Anomalie sur les finess des conventions EHPA");
                        for (int u = 0; u < dtFiness.Rows.Count; u++)
                        {
                            DataRow dtRow = dtFiness.Rows[u];
                            sw.WriteLine ("N°Finess :{0}, N°Convention :{1}, Date Début Convention :{2}, Date fin convention :{3}", 
                                         dtRow[0].ToString(), dtRow[1].ToString(), dtRow[2].ToString(), dtRow[3].ToString());
                        }
                    }
                }
                // Logged anomalies do not fail the step. Only an exception makes this method
                // return false.
                return true;
            }
            catch (System.Exception ex)
            {
                string message = "Conventions EHPAD : Erreur lors de la vérification des finess du fichier des conventions d'EHPAD";
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                // Runs on both the success and error paths, so the log file is closed and both
                // tables are disposed even after an exception.
                if (sw != null)
                    sw.Close();
                if (dtFiness != null)
                    dtFiness.Dispose();
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Vérifier le forfait de soins de la table des conventions 
        /// </summary>
        public bool VerifierForfaitSoins()
        {
            StreamWriter sw = null;
            DataTable dt = null;

            try
            {
                sw = new StreamWriter(FicAppli.Conventions.ficLogErr, true, System.Text.Encoding.Default);
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur le Forfait Soins du fichier des conventions d'EHPAD"); 
                sw.WriteLine("Conventions dont le forfait soins n'est pas renseigné");
                sw.WriteLine("----------------------------------------------------------------------------");
  
                // Marquer les conventions dont le forfait soins est renseigné
                string requete = "update conv_ehpa_all set clasafor = 'Y' where ksoins > 0;";
                // Rows whose forfait is positive are flagged Y here. VerifierDatesImport later
                // logs and deletes every row without this flag.
                _accesBD.doREQ_ACT(requete);


                // Requête qui extrait les conventions sans forfait soins
                dt = _accesBD.doREQ_SEL_DT((@"SELECT finess,num_conv,date_d_eff,date_f_eff FROM CONV_EHPA_ALL WHERE ksoins IS NULL OR ksoins <= 0"),
                                            "CONV_EHPA_ALL");
                // Rows with a null, zero or negative forfait are only logged here. They stay in
                // the table until VerifierDatesImport removes them.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dtRow = dt.Rows[i];
                    sw.WriteLine(@"N°Finess :{0}, N°Convention :{1}, Date Début Convention :{2}, Date fin convention :{3}",
                                 dtRow[0].ToString(), dtRow[1].ToString(), dtRow[2].ToString(), dtRow[3].ToString());
               }
               return true;
            }
            catch (System.Exception ex)
            {
                string message = "Conventions EHPAD : Erreur lors de la vérification du forfait de soins du fichier des conventions d'EHPAD";
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Vérifier les dates d'import de la table des conventions 
        /// </summary>
        public bool VerifierDatesImport()
        {
            StreamWriter sw = null;
            DataTable dt = null;
            DataTable dtFiness = null;
            OleDbConnection connexion = null;

            try
            {
                // Gestion des log d'anomalies
                sw = new StreamWriter(FicAppli.Conventions.ficLogErr, true, System.Text.Encoding.Default);
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalies(s) sur les dates d'importation du fichier des conventions d'EHPAD"); 
                sw.WriteLine("Enregistrement(s) ayant le même finess, la même date de début et la même date de fin");
                sw.WriteLine("----------------------------------------------------------------------------");
  
                // Compte le nombre enregistrements ayant le meme finess,date debut et date fin
                string requete = "DELETE FROM CONV_EHPA_TMP;";
                // Clears the staging table used below to rebuild CONV_EHPA_ALL without exact
                // duplicates.
                _accesBD.doREQ_ACT(requete);

                // The grouping includes num_conv, so a group here is two or more rows sharing
                // FINESS, number and both dates. Each such group is logged once, however many
                // copies it has.
                dt = _accesBD.doREQ_SEL_DT(@"SELECT finess,num_conv,date_d_eff,date_f_eff FROM CONV_EHPA_ALL " +
                                           "GROUP BY finess,num_conv,date_d_eff,date_f_eff HAVING COUNT(*) > 1",
                                           "CONV_EHPA_ALL");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow datarow = dt.Rows[i];
                    sw.WriteLine("{0} {1} {2} {3}", datarow[0].ToString(), datarow[1].ToString(), datarow[2].ToString(), datarow[3].ToString());
                }

                // Supprimer les doublons
                requete = "INSERT INTO CONV_EHPA_TMP SELECT DISTINCT * FROM CONV_EHPA_ALL;";
                // DISTINCT * compares every column, including KSOINS and finess_ej. Two rows that
                // differ only in their forfait therefore both survive this rebuild.
                _accesBD.doREQ_ACT(requete);
                requete = "DELETE FROM CONV_EHPA_ALL;";
                _accesBD.doREQ_ACT(requete);
                requete = "INSERT INTO CONV_EHPA_ALL SELECT * FROM CONV_EHPA_TMP;";
                // SELECT * in both directions needs CONV_EHPA_TMP to have the same columns, in the
                // same order, as CONV_EHPA_ALL.
                _accesBD.doREQ_ACT(requete);

                sw.WriteLine();
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur les dates d'effet du fichier des conventions d'EHPAD");
                sw.WriteLine("Date de début ou date de fin d'effet non valide");
                sw.WriteLine("----------------------------------------------------------------------------");

                // Read again after the rebuild, so each invalid-date row is reported once even if
                // it had duplicates.
                dt = _accesBD.doREQ_SEL_DT((@"SELECT finess,num_conv,date_d_eff,date_f_eff FROM CONV_EHPA_ALL "),
                                            "CONV_EHPA_ALL"); 
                foreach (DataRow dtRow in dt.Rows)
                {
                    bool blnErreurDate = false;

                    // Vérifier que les dates sont cohérentes
                    if (!Util.IsDate(dtRow["DATE_D_EFF"].ToString(), "yyyyMMdd"))
                        blnErreurDate = true;

                    if (!Util.IsDate(dtRow["DATE_F_EFF"].ToString(), "yyyyMMdd"))
                        blnErreurDate = true;

                    // A bad start or end date records the row in etape1_anomalie and in the log.
                    // The row itself stays in CONV_EHPA_ALL.
                    if (blnErreurDate)
                    {
                        // The two leading NULLs and the two fixed texts fill the first four
                        // columns of etape1_anomalie. The row's four values follow in order, with
                        // apostrophes doubled.
                        requete =  "insert into etape1_anomalie values (NULL,NULL,'CONVENTION-EHPAD','CONTROLEE','";
                        requete += dtRow[0].ToString().Replace("'", "''") + "','";
                        requete += dtRow[1].ToString().Replace("'", "''") + "','";
                        requete += dtRow[2].ToString().Replace("'", "''") + "','";
                        requete += dtRow[3].ToString().Replace("'", "''") + "');";
                        _accesBD.doREQ_ACT(requete);
                        sw.WriteLine("{0} {1} {2} {3}", dtRow[0].ToString(), dtRow[1].ToString(), dtRow[2].ToString(), dtRow[3].ToString());
                    }
                }

                sw.WriteLine();
                sw.WriteLine("----------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur le forfait de soins du fichier des conventions des EHPAD");
                sw.WriteLine("Forfait soins non renseigné");
                sw.WriteLine("----------------------------------------------------------------------------");
                requete = "insert into etape1_anomalie select NULL,NULL,'CONVENTION-EHPAD','CONTROLEE',finess,num_conv,date_d_eff,date_f_eff FROM CONV_EHPA_ALL";
                // The IS NULL branch is needed because a comparison with NULL is never true, so
                // rows with no flag would escape a plain <> test.
                string condition = " where clasafor <> 'Y'";
                condition += " or clasafor is null";
                requete += condition;
                // The same condition string drives the anomaly insert, the log query and the
                // delete. All three therefore see the same rows, as long as they run in this
                // order.
                _accesBD.doREQ_ACT(requete);
                requete = @"SELECT finess,num_conv,date_d_eff,date_f_eff FROM CONV_EHPA_ALL";
                requete += condition;
                dt = _accesBD.doREQ_SEL_DT(requete, "CONV_EHPA_ALL");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow datarow = dt.Rows[i];
                    sw.WriteLine("{0} {1} {2} {3}", datarow[0].ToString(), datarow[1].ToString(), datarow[2].ToString(), datarow[3].ToString());
                }

                requete = @"DELETE FROM CONV_EHPA_ALL";
                requete += condition;
                _accesBD.doREQ_ACT(requete);

                sw.WriteLine();
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.WriteLine("Anomalie(s) sur les dates d'importation du fichier des conventions des EHPAD");
                sw.WriteLine("Conventions dont les périodes d'effet se chevauchent pour un même finess");
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.WriteLine("NUM_CONV;FINESS;DATE_D_EFF;DATE_F_EFF");

                // Read after the unflagged rows have been deleted. A separate OleDbConnection is
                // opened so that the overlap deletes can use parameters, and it is closed in
                // finally.
                dtFiness = _accesBD.doREQ_SEL_DT(@"SELECT DISTINCT finess FROM CONV_EHPA_ALL", "CONV_EHPA_ALL");
                connexion = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
                connexion.Open();

                for (int i = 0; i < dtFiness.Rows.Count; i++)
                {
                    DataRow datarow = dtFiness.Rows[i];
                    string finess = datarow[0].ToString();
                    int intDateDEff;
                    int intDateFEff;
                    int intDateDEffi;
                    int intDateFEffi;
                    string requetei = @"SELECT FINESS,NUM_CONV,DATE_D_EFF,DATE_F_EFF,KSOINS FROM CONV_EHPA_ALL where FINESS='" + finess.Replace("'", "''") + "'";
                    // Rows are read once per FINESS. Deletions made inside the loops below do not
                    // change this DataTable, so the deleted rows are kept in a list and skipped.
                    dt = _accesBD.doREQ_SEL_DT(requetei, "CONV_EHPA_ALL");
                    // Only a FINESS with two or more rows can have overlapping periods.
                    if (dt.Rows.Count > 1)
                    {
                        List<DataRow> supprimees = new List<DataRow>();
                        // A row already deleted, or whose dates are not numbers (flagged above
                        // as invalid dates, and left in the table), is not compared.
                        bool Comparable(DataRow ligne, out int debut, out int fin)
                        {
                            fin = 0;
                            debut = 0;
                            return !supprimees.Contains(ligne)
                                && int.TryParse(ligne["DATE_D_EFF"].ToString(), out debut)
                                && int.TryParse(ligne["DATE_F_EFF"].ToString(), out fin);
                        }
                        // Each row j is compared with every later row k. Only row k is ever
                        // deleted, so row j keeps being compared with the remaining rows.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DataRow datarowi = dt.Rows[j];
                            if (!Comparable(datarowi, out intDateDEff, out intDateFEff))
                                continue;
                            // Comparer les enregistrements conv_ehpa_all pour le même finess
                            for (int k = j + 1; k < dt.Rows.Count; k++)
                            {
                                // datarowi now holds row k, while intDateDEff and intDateFEff
                                // still hold the dates of row j.
                                datarowi = dt.Rows[k];
                                if (!Comparable(datarowi, out intDateDEffi, out intDateFEffi))
                                    continue;

                                // The inclusive test for overlapping intervals works on yyyymmdd
                                // integers, which sort like dates. 20200101–20201231 and
                                // 20201231–20211231 overlap because one ends on the day the other
                                // starts, while 20200101–20200630 and 20200701–20201231 do not.
                                if ((intDateFEff >= intDateDEffi) && (intDateFEffi >= intDateDEff))
                                {
                                    // The delete targets the later row of the pair by FINESS,
                                    // NUM_CONV, forfait and both dates, so a row of the same FINESS
                                    // with the same dates but another number or forfait is kept.
                                    requete = "DELETE FROM CONV_EHPA_ALL";
                                    // IIF maps a null NUM_CONV to an empty string, which matches
                                    // the empty string that ToString gives for DBNull.
                                    requete = requete + " WHERE FINESS = ? AND IIF(NUM_CONV IS NULL, '', NUM_CONV) = ? AND KSOINS = ?";
                                    requete = requete + " AND DATE_D_EFF = ?";
                                    requete = requete + " AND DATE_F_EFF = ?;";
                                    OleDbCommand commande = new OleDbCommand(requete, connexion);
                                    // OleDb parameters are positional and their names are ignored,
                                    // so these calls must follow the order of the question marks
                                    // in the query.
                                    commande.Parameters.AddWithValue("@FINESS", finess);
                                    commande.Parameters.AddWithValue("@NUM_CONV", datarowi["NUM_CONV"].ToString());
                                    commande.Parameters.AddWithValue("@KSOINS", datarowi["KSOINS"]);
                                    commande.Parameters.AddWithValue("@DATE_D_EFF", datarowi["DATE_D_EFF"].ToString());
                                    commande.Parameters.AddWithValue("@DATE_F_EFF", datarowi["DATE_F_EFF"].ToString());
                                    commande.ExecuteNonQuery();
                                    // Recorded so that Comparable skips this row as both j and k
                                    // in later passes.
                                    supprimees.Add(datarowi);
                                    sw.WriteLine("{0};{1};{2};{3}", datarowi["FINESS"].ToString(), datarowi["NUM_CONV"].ToString(),
                                                 datarowi["DATE_D_EFF"].ToString(),datarowi["DATE_F_EFF"].ToString() );
                                }
                            }
                        }
                    }
                }
               // Reached after all the checks. Logged, deleted or recorded anomalies do not make
               // the step fail.
               return true;
            }
            catch (System.Exception ex)
            {
               string message = "Conventions EHPAD : Erreur lors de la vérification des dates du fichier des conventions d'EHPAD";
               message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
               System.Windows.Forms.MessageBox.Show(message, "Conventions EHPAD", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (dt != null)
                    dt.Dispose();
                if (dtFiness != null)
                    dtFiness.Dispose();
                // Closing here releases the extra connection on the error path too.
                if (connexion != null)
                    connexion.Close();
            }
        }
    }
}
