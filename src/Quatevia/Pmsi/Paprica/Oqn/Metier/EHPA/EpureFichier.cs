/*
 * Runs the conventions import file through Any2ansi to produce a purged file and a purge log, then
 * sets the shared Moteur.BooleenOKpourImportConventions flag to say whether the conventions import
 * may go on. GenerationFicLogErr builds a fresh error log with a fixed header and passes it,
 * together with the purge log path that CreerFichier gives to any2ansi, to Util.ConcatFic. Both
 * methods report failures in a message box and return false instead of throwing.
 */
using QUATEVIA.API.PP.UTILS;
using Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA
{
    public class EpureFichier
    {
        /// <summary>
        /// Nothing is initialised here, and both methods are static.
        /// </summary>
        public EpureFichier()
        {
        }

        /// <summary>
        /// Returns true only when any2ansi does not throw and at least one line read was not
        /// counted as an error. For example, 10 lines read with 10 errors gives false, while 10
        /// read with 3 errors gives true.
        /// </summary>
        public static bool CreerFichier()
        {
            Int64 nbRdReturn = 0;
            Int64 nbTotalWrit = 0;
            Int64 nbLignesErr = 0;
            Int32 lgMinLignes = 0;
            Int32 lgMaxLignes = 0;
            Any2ansi clAny2ansi = new Any2ansi();

            // Both line-length bounds are passed as 26.
            lgMinLignes = Constants.Tailles.ConvEHPA.ligneFicEntree;
            lgMaxLignes = Constants.Tailles.ConvEHPA.ligneFicEntree;

            try
            {
                // nbRdReturn, nbTotalWrit and nbLignesErr are filled by reference here. They are
                // read only when this call does not throw, because an exception returns false
                // before the check below.
                clAny2ansi.any2ansi(Moteur.FichierImportConvEHPA, FicAppli.Conventions.ficImportEpure, FicAppli.Conventions.ficLogEpure, true, lgMinLignes, lgMaxLignes, ref nbRdReturn, ref nbTotalWrit, ref nbLignesErr);
            }
            catch (Exception ex)
            {

                string message = "Attention, Echec au niveau de la creation du fichier :" + Moteur.FichierImportConvEHPA;
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, @"EPURE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This path returns without touching Moteur.BooleenOKpourImportConventions, so the
                // flag keeps whatever value it had before.
                return false;
            }

            // Two cases block the conventions import: nothing was read, or the read count equals
            // nbLignesErr. Either one clears the flag and returns false.
            if (nbRdReturn == 0 || nbRdReturn == nbLignesErr)
            {
                Moteur.BooleenOKpourImportConventions = false;
                string message = "Attention, il n'y a aucun mouvement dans le fichier source : " + Moteur.FichierImportConvEHPA;
                message = message + Environment.NewLine + Environment.NewLine;
                message = message + "La validation impossible ";
                MessageBox.Show(message, @"EPURE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                Moteur.BooleenOKpourImportConventions = true;
                return true;
            }


        }

        /// <summary>
        /// Recreates the error log and returns true, or returns false after showing the exception
        /// message.
        /// </summary>
        public static bool GenerationFicLogErr()
        {
            StreamWriter liste = null;
            try
            {

                //--------------------------------------
                // ----- suppression des fichiers
                //--------------------------------------
                if (File.Exists(FicAppli.Conventions.ficLogErr))
                {
                    // The writer below opens in append mode, so deleting first stops the new
                    // header from being added after an earlier run's content.
                    File.Delete(FicAppli.Conventions.ficLogErr);
                }

                liste = new StreamWriter(FicAppli.Conventions.ficLogErr, true, Encoding.Default);
                liste.WriteLine(@"Log du resultat du traitement : EPURE non effectue");
                liste.WriteLine(@"le fichier n'a pas ete importe pour l'EPURE");
                liste.WriteLine(@"le traitement s'arrete ");
                liste.WriteLine();
                liste.WriteLine(@"----------------------------------------------------------");
                liste.WriteLine(@"--                                                      --");
                liste.WriteLine(@"----------------------------------------------------------");

                // The writer must still be open here. Util.ConcatFic receives it together with the
                // purge log path, after the header lines.
                Util.ConcatFic(FicAppli.Conventions.ficLogEpure, liste);

                return true;

            }
            catch (Exception ex)
            {
                string message = "Attention, creation du fichier en echec";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, @"EPURE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                // This runs on both return paths, so buffered lines are flushed and the file
                // released even when ConcatFic throws.
                if (liste != null) liste.Close();

            }
        }
    }
}
