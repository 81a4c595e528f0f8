// Stand-in for UtilPOP.ControlIntegrite (maker's library): a key computed over the content of a
// list of files, in the order given.
using System;
using System.IO;
using System.Security.Cryptography;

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
                return BitConverter.ToString(sha.Hash).Replace("-", string.Empty);
            }
        }
    }
}
