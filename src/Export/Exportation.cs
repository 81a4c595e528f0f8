/*
 * Builds the export archive through one ePOPArchive instance per Exportation. GenereExport fills
 * that instance's descriptive properties from Moteur values and resource strings, prepares a
 * temporary directory and calls construitArchive. AjoutExport forwards a file path to the same
 * instance's ajoutFichier. Failures are reported in message boxes; neither method returns a
 * result.
 */
using System;
using System.Text;
using GestionArchivePop;
using System.Windows.Forms;
using System.IO;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;

namespace Export
{
    public class Exportation
    {
        private ePOPArchive objetArchive;
        private string statut;
        private string url;
        private string cledf;

        public Exportation()
        {
            this.statut = string.Empty;
            this.url = string.Empty;
            this.cledf = string.Empty;
            this.objetArchive = new ePOPArchive();
        }

        public void GenereExport()
        {
            string statutArchive = string.Empty;
            // The archive path joins the export directory, the run's root name and a resource
            // suffix with no separator added. The delete below runs before the try block, so an
            // I/O error while deleting reaches the caller instead of the error box.
            string cheminArchive = RepAppli.Export + Moteur.ChaineRacineNomTraitement + ResourceStrings.StringTable.GetString(824);
            //Si le fichier existe déjà on le supprime
            if (File.Exists(cheminArchive))
                File.Delete(cheminArchive);
            try
            {
                statutArchive = ResourceStrings.StringTable.GetString(856);
                objetArchive.Finess = Moteur.ChaineNoFiness;
                objetArchive.Annee = Moteur.ChaineAnnee;
                objetArchive.Periode = Moteur.ChainePeriode;
                objetArchive.ArchiveFilePath = cheminArchive;
                objetArchive.ApplicationCible = ResourceStrings.StringTable.GetString(866);
                objetArchive.ChampPMSI = ResourceStrings.StringTable.GetString(880);
                objetArchive.Statut = statutArchive;
                objetArchive.TypeArchive = ResourceStrings.StringTable.GetString(890);
                string versionCfg;
                Routines.RecupVersionCfg(out versionCfg);
                objetArchive.ApplicationGeneratrice = ResourceStrings.StringTable.GetString(912) + Application.ProductVersion;
                objetArchive.SignatureApplicationGeneratrice = Moteur.ChaineSignatureVersion;
                objetArchive.NbPartiesArchive = ResourceStrings.StringTable.GetString(932);
                objetArchive.NumeroArchive = ResourceStrings.StringTable.GetString(938);
                objetArchive.DatafileName = ResourceStrings.StringTable.GetString(944);
                // A missing directory is created; an existing one is first passed to
                // Util.SupprimeFichiers, and is then handed to the archive as its temporary
                // directory.
                string pathWks = RepAppli.Wks + ResourceStrings.StringTable.GetString(964);
                if (!Directory.Exists(pathWks))
                {
                    Directory.CreateDirectory(pathWks);
                }
                else
                {
                    Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite.Util.SupprimeFichiers(pathWks);
                }
                objetArchive.RepertoireTemporaire = pathWks;
                objetArchive.ArchiveID = Moteur.ChaineSignatureDatim;
                // A false result only shows an error box; GenereExport returns normally either
                // way.
                if (!objetArchive.construitArchive())
                {
                    MessageBox.Show(ResourceStrings.StringTable.GetString(978), ResourceStrings.StringTable.GetString(1078), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceStrings.StringTable.GetString(1162) + Environment.NewLine + ex.Message, ResourceStrings.StringTable.GetString(1268), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a file to the same archive instance that GenereExport configures and builds. Added
        /// files and the generated archive therefore belong to one object for the lifetime of this
        /// Exportation.
        /// </summary>
        public void AjoutExport(string sFichier)
        {
            objetArchive.ajoutFichier(sFichier);
        }
    }
}
