using Quatevia.Pmsi.Paprica.Oqn.Metier.Cst.Globales;
using Export;
using System;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Epop3
{
    /// <summary>
    /// Cette classe regroupe les fonctions relatives a l'exportation de donnees 
    /// au format ZIP. 
    /// </summary>
    public class GenererZip
    {
        // ====================================================================
        // l'interface d'appel a l'exportation ZIP.
        // ====================================================================
        public static bool CreaZipEpop3()
        {
            string[] strLstPath;
            Exportation expExport = new Exportation();
            string ficLigneCtrl;
            string strRepertoireZipTmpTraitement;
            bool boolExport;

            try
            {
                // 1/ Les fichiers principaux
                foreach (string strExtensionZip in Constants.Globales.extensionsZipOQN)
                {
                    // Only the first file matching each pattern is added; other matches are left
                    // out and a pattern with no match is skipped.
                    strLstPath = Directory.GetFiles(RepAppli.WksSauvOut, strExtensionZip);

                    if (strLstPath.Length != 0)
                    {
                        expExport.AjoutExport(strLstPath[0]);
                    }
                }

                // correction bug 5366 : ajout fichier conventions
                if (Moteur.EnvoyerFicConventionsePmsi)
                {
                    // The first file matching the agreements pattern is added; when none matches, the
                    // failure falls to the catch below.
                    expExport.AjoutExport(Directory.GetFiles(RepAppli.WksSauvOut, Moteur.ChaineRacineNomTraitement + FicAppli.Extensions.ficConventionsEPmsi)[0]);
                }

                strRepertoireZipTmpTraitement = RepAppli.WksSauvOut + Moteur.ChaineRacineNomTraitement
                                                + @"Zip\";
                // The run's temporary Zip folder is added as well as the files.
                expExport.AjoutExport(strRepertoireZipTmpTraitement);

                // 3/ Le fichier de controles
                ficLigneCtrl = RepAppli.Wks + FicAppli.Heurodatage.ficHeurodatageOQNEPOP3;
                expExport.AjoutExport(ficLigneCtrl);

                // The archive is built only after every file has been queued.
                expExport.GenereExport();
                boolExport = true;
            }
            catch (Exception e)
            {
                // Any failure while adding or generating is shown to the user and reported as
                // false instead of being thrown.
                System.Windows.Forms.MessageBox.Show("Erreur dans l'exportation vers la GHT : " + e.Message,
                     Messages.IED_MESSAGE_TITRE_ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                boolExport = false;
            }
            return boolExport;
        }
    }
}
