// Stand-in for Ini.IniFile (maker's library over the Windows profile functions): reads and writes
// "key=value" lines under "[section]" headers, names compared without case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Ini
{
    /// <summary>
    /// Keeps only the path, and each call rereads the whole file; a write rewrites it, replacing
    /// the key's line, or adding the key at the end of its section, or adding the section at the
    /// end of the file.
    /// </summary>
    public class IniFile
    {
        private readonly string chemin;

        public IniFile(string chemin)
        {
            this.chemin = chemin;
        }

        public void IniWriteValue(string section, string cle, string valeur)
        {
            var lignes = new List<string>(File.Exists(chemin) ? File.ReadAllLines(chemin, Encoding.Default) : new string[0]);
            int debut = lignes.FindIndex(l => EstSection(l, section));
            if (debut < 0)
            {
                lignes.Add("[" + section + "]");
                lignes.Add(cle + "=" + valeur);
            }
            else
            {
                int i = debut + 1;
                while (i < lignes.Count && !lignes[i].TrimStart().StartsWith("[") && !EstCle(lignes[i], cle))
                    i++;
                if (i < lignes.Count && EstCle(lignes[i], cle))
                    lignes[i] = cle + "=" + valeur;
                else
                    lignes.Insert(i, cle + "=" + valeur);
            }
            File.WriteAllLines(chemin, lignes, Encoding.Default);
        }

        /// <summary>
        /// "" when the file, the section or the key is absent.
        /// </summary>
        public string IniReadValue(string section, string cle)
        {
            if (!File.Exists(chemin))
                return "";
            bool dansSection = false;
            foreach (string ligne in File.ReadAllLines(chemin, Encoding.Default))
            {
                if (ligne.TrimStart().StartsWith("["))
                    dansSection = EstSection(ligne, section);
                else if (dansSection && EstCle(ligne, cle))
                    return ligne.Substring(ligne.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        private static bool EstSection(string ligne, string section)
        {
            return string.Equals(ligne.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        private static bool EstCle(string ligne, string cle)
        {
            int egal = ligne.IndexOf('=');
            return egal > 0 && string.Equals(ligne.Substring(0, egal).Trim(), cle, StringComparison.OrdinalIgnoreCase);
        }
    }
}
