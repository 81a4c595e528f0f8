// Stand-in for UtilPOP.ControlIntegrite (maker's library): a key computed over the content of a
// list of files, in the order given.
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UtilPOP
{
    public static class ControlIntegrite
    {
        /// <summary>
        /// SHA-1 of the files' bytes, one after the other, as 40 hexadecimal digits. A missing
        /// file throws.
        /// </summary>
        public static string CalculVersion(string[] fichiers)
        {
            using (SHA1 sha = SHA1.Create())
            {
                foreach (string fichier in fichiers)
                {
                    byte[] octets = File.ReadAllBytes(fichier);
                    sha.TransformBlock(octets, 0, octets.Length, null, 0);
                }
                sha.TransformFinalBlock(new byte[0], 0, 0);
                var cle = new StringBuilder();
                foreach (byte b in sha.Hash)
                    cle.Append(b.ToString("X2"));
                return cle.ToString();
            }
        }
    }
}
