/*
 * Filters and processes the med_atu complementary file. CleanFichCompMedAtu copies from the raw
 * med_atu file into the split file only the fixed-length lines carrying 99 at positions 9 and 10,
 * and counts them in MoteurPrive.NbMedAtu. TraiterFichCompMedAtu then builds correspondence tables
 * and imports UCD codes through CFichComp, transcodes the split file, and copies the resulting WS
 * and LOG files into the workspace and log folders under the treatment's name prefix. Both methods
 * report errors in a message box and return false instead of throwing, so callers must check the
 * result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;

using Quatevia.Pmsi.Paprica.Oqn.Libttficpat;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.FichComp
{
    public class GestionFichComp
    {
        public static Boolean CleanFichCompMedAtu()
        {
            StreamReader objStreamReader = null;
            StreamWriter objStreamWriter = null;
            try
            {
                if (!(System.IO.Directory.Exists(RepAppli.FichCompOut)))
                {
                    System.IO.Directory.CreateDirectory(RepAppli.FichCompOut);
                }

                //fichier de sortie med_atu lu en entrée               
                if (MoteurPrive.FichierMedAtuSplit != null && MoteurPrive.FichierMedAtuSplit.Length != 0)
                {
                    // The second argument is the append flag; false truncates an existing split
                    // file.
                    objStreamWriter = new StreamWriter(MoteurPrive.FichierMedAtuSplit, /*overwrite*/ false, System.Text.Encoding.Default);
                }


                string line = string.Empty;
                // Reset before reading, so a missing med_atu file leaves the count at zero.
                MoteurPrive.NbMedAtu = 0;

                if (System.IO.File.Exists(MoteurPrive.FichierMedAtu))
                {
                    MoteurPrive.FichierMedAtuIni = MoteurPrive.FichierMedAtu;

                    objStreamReader = new StreamReader(@MoteurPrive.FichierMedAtu, System.Text.Encoding.Default);

                    while ((line = objStreamReader.ReadLine()) != null)
                    {
                        // The length test runs first and && short-circuits, so a short line never
                        // reaches Substring; Substring(9, 2) takes the characters at zero-based
                        // positions 9 and 10.
                        if (line.Length == Constants.Tailles.Fichcomp.LongueurLigneFichcomp && line.Substring(9, 2) == "99")
                        {
                            MoteurPrive.NbMedAtu += 1;
                            objStreamWriter.WriteLine(line);
                        }
                    }
                }

                return true; ;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Echec d'exécution GestionFichComp.CleanFichCompMedAtu." + System.Environment.NewLine +  ex.Message, "Quatevia.Pmsi.Paprica.Oqn.Libttficpat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                //fermeture du flux du fichier med_atu
                if (objStreamReader != null)
                    objStreamReader.Close();

                //fermeture des flux de med_atu splité
                if (objStreamWriter != null)
                    objStreamWriter.Close();
            }
        }

        /// <summary>
        /// Returns true with boolFicMedAtu still false when no split file name is set, treating the
        /// step as not needed, but returns false when a name is set and that file does not exist.
        /// </summary>
        public static Boolean TraiterFichCompMedAtu()
        {
            try
            {
                // Cleared first so that it is true only once tt_MEDATU has succeeded.
                MoteurPrive.boolFicMedAtu = false;


                if (MoteurPrive.FichierMedAtuSplit == null || MoteurPrive.FichierMedAtuSplit.Length == 0)
                {
                    return true;
                }

                if (!(System.IO.File.Exists(MoteurPrive.FichierMedAtuSplit)))
                {
                    MessageBox.Show("Votre établissement n'est pas concerné par le module de facturation des médicaments sur ATU et FFM.", "gestion.pmsi.had", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Uses the Paprica database provider string; the calls below build the medication
                // and RAPSS admin correspondence tables and import UCD codes from the Ucd.tsv
                // reference before transcoding.
                CFichComp objCFichComp = new CFichComp(Moteur.ChaineProviderBddPaprica);

                string fmtMedic = RepAppli.FichComp + "\\HAD_MEDIC13.fmt";
                string FichierMedic = RepAppli.Fmt + "//pharmacie.cor";

                if (!(System.IO.Directory.Exists(RepAppli.FichCompOut)))
                {
                    System.IO.Directory.CreateDirectory(RepAppli.FichCompOut);
                }

                objCFichComp.CreerTabCor(fmtMedic, FichierMedic, RepAppli.FichCompOut);


                string fmtRapss = RepAppli.FichComp + "\\HAD_RAPSS13.fmt";
                string FichierRapssAdmin = RepAppli.Fmt + "\\HAD_Admin.cor";

                objCFichComp.Creer_RAPSS_Admin(fmtRapss, FichierRapssAdmin, RepAppli.FichCompOut);


                string correspondance_ucd = RepAppli.Fmt + "//Corresp_ucd_ucdinventaire.cor";

                objCFichComp.ImporterCodesUCD(RepAppli.Ref + "\\Ucd.tsv", RepAppli.Wks, RepAppli.FichCompOut);


                int intRetour = objCFichComp.tt_MEDATU(Moteur.ChaineNoFinessEpmsi, Moteur.ChaineAnnee, Moteur.ChainePeriode, MoteurPrive.FichierMedAtuSplit, correspondance_ucd, RepAppli.FichCompOut);

                // -1 is the only return value treated as failure; it skips every copy below.
                if (intRetour == -1)
                {
                    return false;
                }
                //sauvegarde du fichier med_atu transcodé
                MoteurPrive.boolFicMedAtu = true;

                //copie du fichier FIC_COMP
                Routines.CopieFic(RepAppli.FichCompOut + "\\FIC_COMP.WS", RepAppli.Wks + Moteur.ChaineRacineNomTraitement + "_FIC_COMP.WS");

                //copie du fichier LOG
                Routines.CopieFic(RepAppli.FichCompOut + "\\LOG\\FIC_COMP.LOG", RepAppli.Log + Moteur.ChaineRacineNomTraitement + "_FIC_COMP.LOG");


                //copie du fichier FIC_COMP
                Routines.CopieFic(RepAppli.FichCompOut + "\\FIC_COMP_ADMIN.WS", RepAppli.Wks + Moteur.ChaineRacineNomTraitement + "_FIC_COMP_ADMIN.WS");

                //copie du fichier LOG
                Routines.CopieFic(RepAppli.FichCompOut + "\\LOG\\FIC_COMP_ADMIN.LOG", RepAppli.Log + Moteur.ChaineRacineNomTraitement + "_FIC_COMP_ADMIN.LOG");

                //copie du fichier WS
                if (File.Exists(RepAppli.FichCompOut + "\\tables\\CONSO_ATU1.WS"))
                {
                    // Only this output is checked for existence; when it is missing the method
                    // returns false after the four earlier copies are already made and with
                    // boolFicMedAtu already true.
                    Routines.CopieFic(RepAppli.FichCompOut + "\\tables\\CONSO_ATU1.WS", RepAppli.Wks + Moteur.ChaineRacineNomTraitement + "_CONSO_ATU1.WS");
                }
                else
                {
                    MessageBox.Show("Erreur lors du transcodage des spécialités pharmaceutiques par fichier complémentaire CONSO_ATU1_01 non trouvé.", "Gestion.Pmsi.Had.Fichcomp", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including directory creation or copying,
                // ends here with a warning and false.
                MessageBox.Show("Echec d'exécution GestionFichComp.TraiterFichCompMedAtu." + System.Environment.NewLine + ex.Message, "Gestion.Pmsi.Had.Fichcomp", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
    }
}
