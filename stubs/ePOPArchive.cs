// Stand-in for GestionArchivePop.ePOPArchive (maker's library): the transmission archive, a zip of
// the added files with a manifest of its properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GestionArchivePop
{
    public class ePOPArchive
    {
        private readonly List<string> chemins = new List<string>();

        public string Finess { get; set; }
        public string Annee { get; set; }
        public string Periode { get; set; }
        public string ArchiveFilePath { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string Statut { get; set; }
        public string TypeArchive { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string DatafileName { get; set; }
        public string RepertoireTemporaire { get; set; }
        public string ArchiveID { get; set; }

        /// <summary>
        /// A file, or a folder whose files are all taken. A path that does not exist is left out
        /// when the archive is built.
        /// </summary>
        public void ajoutFichier(string chemin)
        {
            chemins.Add(chemin);
        }

        /// <summary>
        /// Writes ArchiveFilePath: the added files at its root and "manifeste.txt" holding the
        /// properties as "Name=value" lines. False when ArchiveFilePath is not set.
        /// </summary>
        public bool construitArchive()
        {
            if (string.IsNullOrEmpty(ArchiveFilePath))
                return false;
            var manifeste = new StringBuilder();
            foreach (var propriete in GetType().GetProperties())
                manifeste.AppendLine(propriete.Name + "=" + propriete.GetValue(this, null));
            string ficManifeste = Path.Combine(RepertoireTemporaire ?? Path.GetTempPath(), "manifeste.txt");
            File.WriteAllText(ficManifeste, manifeste.ToString(), Encoding.Default);

            if (File.Exists(ArchiveFilePath))
                File.Delete(ArchiveFilePath);
            using (ZipArchive zip = ZipFile.Open(ArchiveFilePath, ZipArchiveMode.Create))
            {
                foreach (string chemin in chemins)
                {
                    if (File.Exists(chemin))
                        Ajouter(zip, chemin);
                    else if (Directory.Exists(chemin))
                        foreach (string fichier in Directory.GetFiles(chemin))
                            Ajouter(zip, fichier);
                }
                zip.CreateEntryFromFile(ficManifeste, "manifeste.txt");
            }
            return true;
        }

        private static void Ajouter(ZipArchive zip, string fichier)
        {
            zip.CreateEntryFromFile(fichier, fichier.Substring(fichier.LastIndexOfAny(new[] { '\\', '/' }) + 1));
        }
    }
}
