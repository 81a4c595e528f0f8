/*
 * Builds the final RSF output in stages run by RunPipeline. BuildRsfFile matches database rows
 * against the lines of Moteur.FichierRPSSFiltreTrie and appends rebuilt records to a working file.
 * RunSteps then runs PrepareInputFiles, FilterControlFile and RemoveDuplicateRecords in that
 * order, stopping at the first false. Paths come from RepAppli, Moteur and MoteurPrive statics
 * plus StringTable entries. MoteurPrive.FicRSFFinal, assigned in BuildRsfFile, is the file
 * RemoveDuplicateRecords writes, so the build step must run first.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using ResourceStrings;


namespace RsfExtraction
{
    class RsfFilePipeline
    {
        #region "Methodes publiques"

        /// <summary>
        /// Returns true only when BuildRsfFile and RunSteps both succeed. Steps with their own
        /// handlers show a message before returning false, so this catch matters for the ones
        /// without, such as PrepareInputFiles and RemoveDuplicateRecords.
        /// </summary>
        static public Boolean RunPipeline()
        {
            // Any exception, including one from a step that has no handler of its own, ends the
            // pipeline with false after showing its message.
            try
            {
                if (!BuildRsfFile())
                    return false;

                if (!RunSteps())
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur inattendue" + Environment.NewLine + Environment.NewLine + ex.Message, "Extraction RSF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sets MoteurPrive.FicRSFFinal, then for each row of the query from string 80520 searches
        /// for a following file line with equal admission and stay numbers. Each match becomes one
        /// rebuilt fixed-width record in FicRSFAvecVnumAnom, and that file is finally handed to
        /// Util.ConcatFic with a writer on RepAppli.Wks plus string 80856. Any error shows a
        /// message box and returns false.
        /// </summary>
        static public Boolean BuildRsfFile()
        {
            OleDbConnection cnnBase = null;
            OleDbCommand oleCmd = null;
            OleDbDataReader oleDr = null;

            string ligneRSS;

            StreamReader streamRSS = null;
            StreamWriter fichierResshOut = null;

            string VSql = String.Empty;
            string VChaineFic = String.Empty;
            string VNumAdmis = String.Empty;
            string VNumSejour = String.Empty;

            Boolean Ecrire = false;

            try
            {
                //Chemin fichier RSF Final
                MoteurPrive.FicRSFFinal = RepAppli.WksRsf + StringTable.Get(80440);

                //Chemin fichier RSF dont VNUM est anom 
                string FicRSFAvecVnumAnom = RepAppli.WksRsf + StringTable.Get(80482);

                //Ouverture connexion de base
                cnnBase = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
                // On every path the data reader and the connection are closed in finally.
                cnnBase.Open();

                VSql = StringTable.Get(80520);

                oleCmd = new OleDbCommand(VSql, cnnBase);
                oleDr = oleCmd.ExecuteReader();

                // The file lines are read once and each row scans from the line after the last
                // match, so the database rows and the file lines must be in the same order.
                using (streamRSS = new StreamReader(Moteur.FichierRPSSFiltreTrie, Encoding.Default))
                {
                    ArrayList lignesRSS = new ArrayList();
                    while ((ligneRSS = streamRSS.ReadLine()) != null)
                        lignesRSS.Add(ligneRSS);
                    int suivante = 0;

                    using (fichierResshOut = new StreamWriter(FicRSFAvecVnumAnom, false, Encoding.Default))
                    {
                        while (oleDr.Read())
                        {
                            // Set by any row read, matched or not, so one returned row is enough
                            // to trigger the final append even if no record was written. With no
                            // rows the target file is not opened.
                            Ecrire = true;

                            // Lines passed over before a match are lost to every later row. A row
                            // with no match passes over none.
                            for (int i = suivante; i < lignesRSS.Count; i++)
                            {
                                ligneRSS = (string)lignesRSS[i];
                                //Recuperation des numéros de séjour et d'admission dans le fichier RSF
                                VNumAdmis = ligneRSS.Substring(41, 9).Trim().PadLeft(9, '0');
                                VNumSejour = ligneRSS.Substring(50, 9).Trim().PadLeft(9, '0');

                                //Comparaison des numéros de séjour et d'admission
                                if (oleDr[StringTable.Get(80768)].ToString() == VNumAdmis &&
                                    oleDr[StringTable.Get(80784)].ToString() == VNumSejour)
                                {
                                    // The record is cut from fixed positions of the matched line,
                                    // which must reach at least 103 characters for Substring(95,
                                    // 8). In order: string 80802, two 9-character zones, the
                                    // character at 69, padded admission number, string 80808,
                                    // padded stay number, 18 spaces, two 8-character fields, 64
                                    // zeros, string 80850 and 10 spaces.
                                    VChaineFic = StringTable.Get(80802) + ligneRSS.Substring(3, 9) + ligneRSS.Substring(12, 9);  // RSH-ZONE-1-NET
                                    VChaineFic += ligneRSS.Substring(69, 1);
                                    VChaineFic += ligneRSS.Substring(41, 9).Trim().PadLeft(9, '0');
                                    VChaineFic += StringTable.Get(80808);
                                    VChaineFic += ligneRSS.Substring(50, 9).Trim().PadLeft(9, '0');
                                    VChaineFic += "".PadRight(18, ' ');

                                    VChaineFic += ligneRSS.Substring(85, 8);
                                    VChaineFic += ligneRSS.Substring(95, 8);

                                    VChaineFic += "".PadRight(64, '0');
                                    VChaineFic += StringTable.Get(80850);
                                    VChaineFic += "".PadLeft(10, ' ');

                                    fichierResshOut.WriteLine(VChaineFic);
                                    // The next row starts after this line, so one file line is
                                    // never matched to two rows.
                                    suivante = i + 1;

                                    break;
                                }
                            }
                        }
                    }
                }

                if (Ecrire)
                {
                    // Append is true, so existing content of the target file is kept and the new
                    // records go after it.
                    using (StreamWriter swRsf = new StreamWriter(RepAppli.Wks + StringTable.Get(80856), true, Encoding.Default))
                        Util.ConcatFic(FicRSFAvecVnumAnom, swRsf);
                }

                return true;

            }
            catch (Exception ex)
            {
                VChaineFic = StringTable.Get(80876);
                VChaineFic += StringTable.Get(81056);
                VChaineFic = VChaineFic + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(VChaineFic, StringTable.Get(81188), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (oleDr != null)
                    oleDr.Close();
                if (cnnBase != null)
                    cnnBase.Close();
            }
        }


        /// <summary>
        /// Stops at the first step returning false. RemoveDuplicateRecords only ever returns true,
        /// so the result is true once the first two succeed, unless a step throws; exceptions pass
        /// up to RunPipeline.
        /// </summary>
        static public Boolean RunSteps()
        {
            if (!PrepareInputFiles())
                return false;

            if (!FilterControlFile())
                return false;

            RemoveDuplicateRecords();

            return true;
        }


        /// <summary>
        /// Copies each line of RepAppli.Wks plus string 81382 to FichierIndicateurs with an
        /// 18-character key in front: a 9-digit stay field followed by a 9-digit entry field. It
        /// then writes a four-line script naming FichierIndicateurs and Fichierdollar and passes
        /// its path to AppelDllExternes.goTrific. There is no catch, so a short line or an I/O
        /// failure throws to the caller.
        /// </summary>
        static public Boolean PrepareInputFiles()
        {
            string ligneRSS;

            string Sjr;
            string EntNet;

            string FichierIndicateurs = RepAppli.WksRsf + StringTable.Get(81266);
            string FichierTmp = RepAppli.WksRsf + StringTable.Get(81350);
            string Fichierdollar = RepAppli.WksRsf + StringTable.Get(81310);

            using (StreamReader streamRSS = new StreamReader(RepAppli.Wks + StringTable.Get(81382), Encoding.Default))
            {
                using (StreamWriter outputDolar = new StreamWriter(FichierIndicateurs, false, Encoding.Default))
                {
                    //Resh et Rshl
                    while ((ligneRSS = streamRSS.ReadLine()) != null)
                    {
                        // Lines whose first character, uppercased, equals string 81402 hold their
                        // two numbers further right. Such a line gives Sjr from characters 20–28
                        // and EntNet from 48–56; other lines use 19–27 and 46–54.
                        if (ligneRSS.Substring(0, 1).ToUpper() == StringTable.Get(81402))
                        {
                            Sjr = ligneRSS.Substring(20, 9).Trim().PadLeft(9, '0');
                            EntNet = ligneRSS.Substring(48, 9).Trim().PadLeft(9, '0');
                        }
                        else
                        {
                            Sjr = ligneRSS.Substring(19, 9).Trim().PadLeft(9, '0');
                            EntNet = ligneRSS.Substring(46, 9).Trim().PadLeft(9, '0');
                        }

                        // Because each part is padded to nine, the key is always 18 characters,
                        // the width the filter and duplicate steps cut with Substring(0, 18).
                        outputDolar.WriteLine(Sjr + EntNet + ligneRSS);
                    }
                }
            }

            if (File.Exists(Fichierdollar))
                File.Delete(Fichierdollar);

            using (StreamWriter swFiltre = new StreamWriter(FichierTmp, false, Encoding.Default))
            {
                // The script text is assembled from string-table pieces around the two paths. The
                // third line places literal double-quote characters between its pieces.
                swFiltre.WriteLine(StringTable.Get(81408) + FichierIndicateurs + StringTable.Get(81432));
                swFiltre.WriteLine(StringTable.Get(81438) + Fichierdollar + StringTable.Get(81464));
                swFiltre.WriteLine(string.Concat(StringTable.Get(81470), '"', StringTable.Get(81512), '"', StringTable.Get(81524), '"', StringTable.Get(81532), '"', StringTable.Get(81554)));
                swFiltre.WriteLine(StringTable.Get(81560));
            }

            ulong Compteur, nb;
            // Any nonzero return from goTrific counts as failure. No message is shown here, so
            // RunPipeline returns false without one.
            if (AppelDllExternes.goTrific(FichierTmp, out Compteur, out nb) != 0)
                return false;

            return true;
        }


        /// <summary>
        /// Runs three action statements through AccesBD and counts excluded keys with a scalar
        /// query. It then either copies MoteurPrive.FicRSFCtrlTrie unchanged or rewrites it without
        /// the lines whose first 18 characters match a key from the exclusion query.
        /// </summary>
        static public Boolean FilterControlFile()
        {
            OleDbConnection cnnBase = null;
            OleDbCommand oleCmd = null;
            OleDbDataReader oleDr = null;

            string ligne = String.Empty;
            string VSql = String.Empty;

            AccesBD accesBd = new AccesBD(Moteur.ChaineProviderBddPaprica);

            try
            {
                cnnBase = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
                cnnBase.Open();

                accesBd.doREQ_ACT(StringTable.Get(81608));
                accesBd.doREQ_ACT(StringTable.Get(81736));
                accesBd.doREQ_ACT(StringTable.Get(81860));

                VSql = StringTable.Get(82022);
                oleCmd = new OleDbCommand(VSql, cnnBase);
                // A zero count takes the copy shortcut and skips reading keys and lines.
                int nbExclus = Convert.ToInt32(oleCmd.ExecuteScalar());

                string FicRsfFiltre = RepAppli.WksRsf + StringTable.Get(82086);

                if (nbExclus == 0)
                {
                    File.Copy(MoteurPrive.FicRSFCtrlTrie, FicRsfFiltre);
                }
                else
                {
                    VSql = StringTable.Get(82122);
                    oleCmd = new OleDbCommand(VSql, cnnBase);
                    oleDr = oleCmd.ExecuteReader();

                    ArrayList clesExclues = new ArrayList();
                    while (oleDr.Read())
                        clesExclues.Add(oleDr[StringTable.Get(82302)]);

                    using (StreamReader sr = new StreamReader(MoteurPrive.FicRSFCtrlTrie, Encoding.Default))
                    {
                        using (StreamWriter sw = new StreamWriter(FicRsfFiltre, false, Encoding.Default))
                        {
                            while ((ligne = sr.ReadLine()) != null)
                            {
                                // A line shorter than 18 characters makes Substring throw; the
                                // catch reports it and returns false.
                                if (!clesExclues.Contains(ligne.Substring(0, 18)))
                                    sw.WriteLine(ligne);
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string VChaineFic = StringTable.Get(82312);
                VChaineFic = VChaineFic + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(VChaineFic, StringTable.Get(82512), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                if (oleDr != null)
                    oleDr.Close();
                if (cnnBase != null)
                    cnnBase.Close();
            }
        }


        /// <summary>
        /// Reads the filtered file grouped by its 18-character key, writes each kept line without
        /// that key to MoteurPrive.FicRSFFinal, then deletes the filtered file. A group is opened
        /// only by a line whose type character at position 18 equals string 82674. Within the
        /// current group every line is kept except those of type string 82680.
        /// </summary>
        static public Boolean RemoveDuplicateRecords()
        {
            string ligne = null;
            string FicRsfFiltre = RepAppli.WksRsf + StringTable.Get(82594);
            string debutCle = StringTable.Get(82630);
            string finCle = StringTable.Get(82652);
            string typeLigne = null;
            string cle = String.Empty;
            // The starting key is built from strings 82630 and 82652; a first line with a
            // different key is handled as the start of a new group.
            string clePrecedente = debutCle + finCle;

            using (StreamReader sr = new StreamReader(FicRsfFiltre, Encoding.Default))
            {
                using (StreamWriter sw = new StreamWriter(MoteurPrive.FicRSFFinal, false, Encoding.Default))
                {
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        cle = ligne.Substring(0, 18);
                        typeLigne = ligne.Substring(18, 1).ToUpper();

                        // Example, with A for string 82674 and B for 82680: K1 A is written and
                        // the key becomes K1; K1 C is written; K1 B is dropped; K2 C is dropped
                        // and the key stays K1. A later K1 C line would still be kept.
                        if (cle != clePrecedente)
                        {
                            if (typeLigne == StringTable.Get(82674))
                            {
                                sw.WriteLine(ligne.Substring(18));
                                clePrecedente = ligne.Substring(0, 18);
                            }
                        }
                        else if (typeLigne != StringTable.Get(82680))
                        {
                            sw.WriteLine(ligne.Substring(18));
                        }
                    }
                }
            }

            // Reached only when reading and writing finished without exception. On a throw the
            // filtered file stays and the exception goes up through RunSteps.
            File.Delete(FicRsfFiltre);

            // Always true; failures surface only as exceptions.
            return true;
        }

        #endregion

    }

}
