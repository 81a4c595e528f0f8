// Stand-in for Quatevia.ePOP3.Basket (maker's library): a set of files delivered to a folder.
using System.Collections.Generic;
using System.IO;

namespace Quatevia.ePOP3
{
    public class Basket
    {
        private readonly List<string> fichiers = new List<string>();

        public Basket(string nom)
        {
        }

        public void AddFile(string fichier)
        {
            if (!File.Exists(fichier))
                throw new FileNotFoundException("Fichier absent : " + fichier, fichier);
            fichiers.Add(fichier);
        }

        /// <summary>
        /// Copies the files into the folder, replacing files of the same name.
        /// </summary>
        public void Export(string repertoire)
        {
            Directory.CreateDirectory(repertoire);
            foreach (string fichier in fichiers)
                File.Copy(fichier, Path.Combine(repertoire, fichier.Substring(fichier.LastIndexOfAny(new[] { '\\', '/' }) + 1)), true);
        }
    }
}
