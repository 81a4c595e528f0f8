// Stand-in for QUATEVIA.API.PP.Commun.Utils.QuateviaZipNetLib (maker's library): zips a folder.
using System.IO;
using System.IO.Compression;

namespace QUATEVIA.API.PP.Commun.Utils
{
    public class QuateviaZipNetLib
    {
        public string FolderToZip { get; set; }

        public string ZipFileName { get; set; }

        /// <summary>
        /// Writes the files of FolderToZip, subfolders included, to ZipFileName, replacing it.
        /// </summary>
        public void ZipFolder()
        {
            if (File.Exists(ZipFileName))
                File.Delete(ZipFileName);
            ZipFile.CreateFromDirectory(FolderToZip, ZipFileName);
        }
    }
}
