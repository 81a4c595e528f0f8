/*
 * Saves the input and output files of a processing run. InitRepoertoiresSauvegarde first creates
 * or empties the WksSauvIn and WksSauvOut work folders. The input, output and convention copy
 * steps then fill those folders. CreerZipSauvegardeInOut zips each folder into the Sauvegarde
 * directory, and CreerFichierSignatureDatim computes a signature over the copied files and writes
 * it, with run counters, to TousFichiers.txt in Wks. All paths, names and counters are static
 * members of Moteur, MoteurPrive, RepAppli and Conventions. The zip step must run before the
 * signature step, because it sets ChaineNomFichierSauvegarde, which the signature file records.
 * Failures are shown in a MessageBox and reported by returning false.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;
using System.Text;
using static Quatevia.Pmsi.Paprica.Oqn.Metier.Routines;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using QUATEVIA.API.PP.Commun.Utils;

using Quatevia.Pmsi.Paprica.Oqn.Metier;
using static Quatevia.Pmsi.Paprica.Oqn.Metier.FicAppli;
using UtilPOP;
using static Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli;

/// <summary>
/// Used only through its static methods; an instance holds no state.
/// </summary>
public class Sauvegarde
{
    public Sauvegarde()
    {

    }

    /// <summary>
    ///  Procedure de sauvegarde des fichiers en entrée et en sortie du traitement,
    /// on crée un répertoire dont le nom est composé du libelle entrée + ent + date + heure
    ///           on y stocke les fichiers
    ///           on génère un fichier signature
    /// </summary>
    /// <returns>Vrai si la sauvegarde s'est bien déroulée</returns>
    public static Boolean SauvegardeFichiersTraitement()
    {
        // Any exception from the four copy steps lands in the catch below. Examples are a missing
        // source file or an existing destination for File.Copy. The user then sees a generic
        // message with no detail.
        try
        {
            // Must come first: File.Copy in CopierFichiersEnEntree does not overwrite, so files
            // left from an earlier run would make it throw. Leftover files would also end up in
            // the zips and in the signature.
            InitRepoertoiresSauvegarde();
            CopierFichiersEnEntree();
            CopierFichiersDeSortie();
            CopierFichiersConventions();

            // The zip step runs before the signature step because it computes
            // ChaineNomFichierSauvegarde, which the signature file writes out.
            if (!CreerZipSauvegardeInOut())
            {
                return false;
            }

            // The file lists are read only now, after every copy step, so the signature covers
            // everything saved in both folders.
            if (!CreerFichierSignatureDatim(Directory.GetFiles(Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli.WksSauvIn), 
                Directory.GetFiles(Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli.WksSauvOut)))
            {
                return false;
            }

            return true;
        }
        catch (Exception)
        {
            //En cas d'erreur de création de la sauvegarde, simple message d'erreur à l'utilisateur
            MessageBox.Show("Erreur lors de la création d'une sauvegarde du traitement", "Erreur",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    /// <summary>
    /// Copier les fichiers en sortie
    /// </summary>
    private static void CopierFichiersDeSortie()
    {
        // Collects full source paths. Null or empty entries are skipped by the copy loop below, so
        // an unset path is simply not saved.
        List<string> listeFichiers = new List<string>();
        StreamWriter writer = null;

        // Ajout fichier TRA
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierTRA);

        //Suppression RAPSS normal puis copie du RAPSS Def dans RAPSS normal
        File.Delete(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRAPSS);
        // File.Delete does not fail when the file is absent. After the rename, the file saved
        // under the regular RAPSS name holds the Def content.
        Util.Rename(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRAPSSDef, Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRAPSS);

        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRAPSS);

        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierSTA);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierLEG);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierLogLEG);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierAno);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierErrAno);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierDiff);
            
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierLog);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierLogAno);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierErrBloq);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierErrNonBloq);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRSFA);

        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicCTLFExport);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicCtrlPrelRSF);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicConsignes);
        listeFichiers.Add(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicCTLFUtil);

        // The MedAtu outputs are saved only when the flag is set and at least one MedAtu record
        // was counted. For example, with root name R, the saved names are R plus each MedAtu
        // extension, all under Wks.
        if (Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.boolFicMedAtu && Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.NbMedAtu > 0)
        {
            //Sauvegarde du fichier médicament si saisi est traité dans la partie privée
            string sNomFicSauvegardeMedAtu = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement;
            string sNomFicSauvegardeMedAtuIni = sNomFicSauvegardeMedAtu + Quatevia.Pmsi.Paprica.Oqn.Metier.FicAppli.Extensions.ficMedAtuEntreeIni;
            string sNomFicSauvegardeMedAtuErrFormat = sNomFicSauvegardeMedAtu + Quatevia.Pmsi.Paprica.Oqn.Metier.FicAppli.Extensions.ficMedAtuErrFormat;
            string sNomFicSauvegardeMedAtuErrIncoherence = sNomFicSauvegardeMedAtu + Quatevia.Pmsi.Paprica.Oqn.Metier.FicAppli.Extensions.ficMedAtuErrIncoherence;

            listeFichiers.Add(RepAppli.Wks + sNomFicSauvegardeMedAtuIni);
            listeFichiers.Add(RepAppli.Wks + sNomFicSauvegardeMedAtuErrFormat);
            listeFichiers.Add(RepAppli.Wks + sNomFicSauvegardeMedAtuErrIncoherence);
        }
        else
        {
            // Un fichier médicament atu doit être envoyé par la partie privée
            string sNomFicSauvegardeMedAtu = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement;
            // With no MedAtu data, an error-root file is still produced so the output set always
            // contains a MedAtu file.
            string sNomFicSauvegardeMedAtuErrorRoot= sNomFicSauvegardeMedAtu + Quatevia.Pmsi.Paprica.Oqn.Metier.FicAppli.Extensions.ficMedAtuErrorRoot;

            // On vide le fichier
            writer = new StreamWriter(RepAppli.Wks + sNomFicSauvegardeMedAtuErrorRoot, false, Encoding.Default);

            if (writer != null)
            {
                writer.Close();
            }

            listeFichiers.Add(RepAppli.Wks + sNomFicSauvegardeMedAtuErrorRoot);
        }

        // Each file keeps only its own name. For example, a source at Wks plus abc.tra is copied
        // to WksSauvOut plus abc.tra. WksSauvOut must end with a directory separator, since the
        // name is appended directly.
        foreach (string chFic in listeFichiers)
        {
            if (!string.IsNullOrEmpty(chFic))
            {
                string nomFicSauvegardeOut = Path.GetFileName(chFic);
                string cheminFicDestOut = WksSauvOut + nomFicSauvegardeOut;
                Util.CopieFichier(chFic, cheminFicDestOut);
            }
        }
    }


    /// <summary>
    /// Copier les fichiers en entree
    /// </summary>
    private static void CopierFichiersEnEntree()
    {
        // Every input is stored as run root name plus a per-file extension. A missing source or an
        // existing target makes File.Copy throw, which aborts the whole save.
        string sNomFicSauvegarde = WksSauvIn + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement;

        File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierRPSS, sNomFicSauvegarde + Extensions.ficRPSSEntreeIni);
        File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicRPSSFinal, sNomFicSauvegarde + Extensions.ficRPSSEntree);

        File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicRSFIni, sNomFicSauvegarde + Extensions.ficRSFEntreeIni);
        File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FicRSFFinal, sNomFicSauvegarde + Extensions.ficRSFFinal);

        // Unlike the outputs, the MedAtu inputs depend only on the flag, not on NbMedAtu.
        if (Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.boolFicMedAtu)
        {
            File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FichierMedAtuIni, sNomFicSauvegarde + Extensions.ficMedAtuEntreeIni);
            File.Copy(Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.MoteurPrive.FichierMedAtu, sNomFicSauvegarde + Extensions.ficMedAtuEntree);
        }
    }

    /// <summary>
    /// Creation des deux fichier Zip des dossiers d'entree et de sortie
    /// </summary>
    /// <returns>Retourne si la creation des deux zip c'est bien derouler</returns>
    public static Boolean CreerZipSauvegardeInOut()
    {
        try
        {
            // Base name is the run root, then _Sauv_, then the processing date-time string. It is
            // stored in Moteur so the signature file can show it.
            Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineNomFichierSauvegarde = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement + "_Sauv_" + Util.CalculChaineDateHeureTraitement();

            // The two archives share the base name and differ by .ent for inputs and .sor for
            // outputs; the signature step skips files with these extensions.
            var nomFichierZipIn = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineNomFichierSauvegarde + ".ent";
            var nomFichierZipOut = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineNomFichierSauvegarde + ".sor";

            QuateviaZipNetLib zipIn = new QuateviaZipNetLib();
            zipIn.FolderToZip = Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli.WksSauvIn;
            // The archive path is the Sauvegarde directory, a separator, then the file name, for
            // example Sauvegarde, separator, R_Sauv_ followed by the date-time, then .ent.
            zipIn.ZipFileName = Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli.Sauvegarde + Path.DirectorySeparatorChar + nomFichierZipIn;
            zipIn.ZipFolder();

            QuateviaZipNetLib zipOut = new QuateviaZipNetLib();
            zipOut.FolderToZip = WksSauvOut;
            zipOut.ZipFileName = Quatevia.Pmsi.Paprica.Oqn.Metier.RepAppli.Sauvegarde + Path.DirectorySeparatorChar + nomFichierZipOut;
            zipOut.ZipFolder();

            return true;
        }
        catch (Exception ex)
        {
            // The exception text is appended directly after the message with no separator.
            MessageBox.Show("Erreur lors de la sauvegarde des fichiers en entrees ou sorties" + ex.Message, 
                "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    /// <summary>
    /// Creation du fichier signature
    /// </summary>
    /// <param name="fichiersSauvIn">Entree</param>
    /// <param name="fichiersSauvOut">Sortie</param>
    /// <returns>Retourne si le fichier signature c'est bien dérouler</returns>
    public static Boolean CreerFichierSignatureDatim(string[] fichiersSauvIn, string[] fichiersSauvOut)
    {
        // Cleared first, so a run that fails before the new value is computed does not leave the
        // previous run's signature in place.
        Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineSignatureDatim = string.Empty;
        ArrayList tousFichiers = new ArrayList();

        // A scratch folder under Wks, used to gather both file lists into one flat set.
        string dossierTemporaire = RepAppli.Wks + "dossierTemporaire" + Path.DirectorySeparatorChar;

        string sNomFic = RepAppli.Wks + "TousFichiers.txt";
        // The writer is opened inside the try below, whose finally block closes it.
        StreamWriter sw = null;

        tousFichiers.AddRange(fichiersSauvIn);

        // Le signature est composé de l'ensemble des fichiers en entrée, et des fichiers de sortie hormis les logs et cie
        //    ( sauf LEG qui est vu comme un fichier d'entrée )
        tousFichiers.AddRange(fichiersSauvOut);

        if (!Directory.Exists(dossierTemporaire))
        {
            Directory.CreateDirectory(dossierTemporaire);
        }
        
        // The file name is the last segment after splitting the path on the separator. Inputs are
        // copied first and outputs after, so if a name appears in both folders, the output copy
        // replaces the input one. Any existing file is deleted first because File.Copy does not
        // overwrite.
        for (int j = 0; j < tousFichiers.Count; j++)
        {
            string[] partiesChemin = tousFichiers[j].ToString().Split(Path.DirectorySeparatorChar);
            string NFichierCourant = partiesChemin[partiesChemin.Length - 1];

            if (!NFichierCourant.EndsWith(".ent") && !NFichierCourant.EndsWith(".sor") && !NFichierCourant.EndsWith(".arg"))
            {
                if (File.Exists(dossierTemporaire + Path.DirectorySeparatorChar + NFichierCourant))
                {
                    // On effece le fichier avant de le copier
                    File.Delete(dossierTemporaire + Path.DirectorySeparatorChar + NFichierCourant);
                }

                // On copie le fichier
                File.Copy(tousFichiers[j].ToString(), dossierTemporaire + Path.DirectorySeparatorChar + NFichierCourant);
            }
        }

        // The signature is taken over the files in the scratch folder, not over the original
        // paths.
        string[] lesFichiers = Directory.GetFiles(dossierTemporaire);

        // Sorting fixes the order given to CalculVersion, because Directory.GetFiles does not
        // guarantee an order.
        Array.Sort(lesFichiers);

        try
        {
            sw = new StreamWriter(sNomFic, false, Encoding.Default);
            // The writer is opened before the signature is computed. If the computation throws,
            // the catch reports it, and the finally block still closes the file and removes the
            // scratch folder.
            Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineSignatureDatim = UtilPOP.ControlIntegrite.CalculVersion(lesFichiers);
            var ctlCNAMEcho = CalcCtlCNAM();

            // Line order in the file: signature, the CalcCtlCNAM value, the count of distinct
            // anomaly numbers, then labelled lines for the save name and the RPSS counters.
            sw.WriteLine(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineSignatureDatim);
            sw.WriteLine(ctlCNAMEcho);
            sw.WriteLine(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EntierNbNumAnoDistincts);
            sw.WriteLine("Fichier de sauvegarde = " + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineNomFichierSauvegarde);
            sw.WriteLine("Enregistrements RPSS en erreur structurelle = " + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EntierNbRPSSErrFormat.ToString());
            sw.WriteLine("Enregistrements RPSS en dehors de la période paramétrée = " + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EntierNbRPSSErrHorsPeriode.ToString());
            sw.WriteLine("RPSS sans RSF ou sans SejFact = " + Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EntierNbRPSSSansRSFSejFact.ToString());

            // On success the scratch folder is emptied here; the finally block empties it again
            // and removes it on every path.
            Util.SupprimeFichiers(dossierTemporaire);

            return true;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Erreur lors de la creation du fichier signature" + Environment.NewLine + ex.Message,
                "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        finally
        {
            // The finally block also runs after return true, so the written lines are flushed when
            // the writer is closed.
            if (sw != null)
                sw.Close();

            // Files are deleted one by one because Directory.Delete without the recursive flag
            // requires an empty folder.
            DirectoryInfo dirListe = new DirectoryInfo(dossierTemporaire);
            FileInfo[] listeFichier = dirListe.GetFiles("*.*");

            foreach (FileInfo fichier in listeFichier)
            {
                fichier.Delete();
            }

            Directory.Delete(dossierTemporaire);
        } 
    }

    /// <summary>
    /// Copier les fichiers de conventions
    /// </summary>
    private static void CopierFichiersConventions()
    {
        //Envoyer les fichiers générés
        if (Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.EnvoyerFicConventionsePmsi)
        {
            //Copie du fichier 
            string ficConvEhpaGenereSauv = WksSauvIn + Conventions.nomFicConvEhpaGenere;
            // The generated EHPA convention file goes to the input folder under its own name. The
            // transmissible version goes to the output folder under run root plus
            // ficConventionsEPmsi.
            Util.CopieFichier(Conventions.ficConvEhpaGenere, ficConvEhpaGenereSauv);

            //Copie du fichier final transmissible
            string nomFicConvATransmettre = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement + Extensions.ficConventionsEPmsi;
            ficConvEhpaGenereSauv = WksSauvOut + nomFicConvATransmettre;
            Util.CopieFichier(Conventions.ficConventionsATransmettre, ficConvEhpaGenereSauv);
        }

        // Envoyer les conventions d'ehpa import si coche dans les parametres
        if (Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.BooleenSauvegarderFicConventionsImport)
        {
            // The imported conventions are saved only when the matching parameter is enabled.
            string ficConvEhpaImportGenereSauv = WksSauvIn + Conventions.nomFicConvEhpaImportGenere;
            Util.CopieFichier(Conventions.ficConvEhpaImportGenere, ficConvEhpaImportGenereSauv);
        }

        //Envoyer le fichier des JH supprimés si existant 
        if (Util.ExisteFichier(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierEHPAJoursSuppr))
        {
            // The log of deleted days is saved, under the run root name, only if the file exists.
            string ficLogEHPAJoursSuppr = Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.ChaineRacineNomTraitement + Extensions.ficLogEHPAJoursSuppr;
            string ficLogEHPAJoursSupprTransmettre = WksSauvOut + ficLogEHPAJoursSuppr;
            Util.CopieFichier(Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur.FichierEHPAJoursSuppr, ficLogEHPAJoursSupprTransmettre);
        }
    }

    /// <summary>
    /// Initialiser les repertoire de sauvegarde (IN et OUT)
    /// </summary>
    private static void InitRepoertoiresSauvegarde()
    {
        // Each folder is created if missing or else emptied, so stale files neither block
        // File.Copy nor enter the zips or the signature.
        if (!Directory.Exists(WksSauvIn))
        {
            Directory.CreateDirectory(WksSauvIn);
        }
        else
        {
            Util.SupprimeFichiers(WksSauvIn);
        }

        if (!Directory.Exists(WksSauvOut))
        {
            Directory.CreateDirectory(WksSauvOut);
        }
        else
        {
            Util.SupprimeFichiers(WksSauvOut);
        }

    }

}
