/*
 * Counts the distinct anonymous numbers in the file at Moteur.FichierAno and stores the count in
 * Moteur.EntierNbNumAnoDistincts. The file is read line by line in the system default encoding.
 * The method returns true on success, or false after showing an error box.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica;
using Quatevia.Pmsi.Paprica.Oqn.Metier;

namespace AnonymousCounting
{
    internal class AnonymousIdCounter
    {
        public static bool CountDistinctAnonymousIds()
        {
            Hashtable numerosAno = null;
            string Fichligne;
            int cptLigne;
            string ChaineANOClair;
            string sMessage;
            try
            {
                numerosAno = new Hashtable();
                using (StreamReader sr = new StreamReader(Moteur.FichierAno, Encoding.Default))
                {
                    cptLigne = 0;
                    while ((Fichligne = sr.ReadLine()) != null)
                    {
                        cptLigne++;
                        // Takes the 17 characters at zero-based offset 40, which are characters 40
                        // to 56. A line shorter than 57 characters makes Substring throw; the
                        // catch then returns false and leaves the stored count unchanged.
                        ChaineANOClair = Fichligne.Substring(Constants.Positions.Ano.noAnonyme, Constants.Tailles.Ano.noAnonyme);
                        // A repeated key is skipped, so each key keeps the number of the line
                        // where it first appeared; only the key count is used afterwards.
                        if (!numerosAno.ContainsKey(ChaineANOClair))
                            numerosAno.Add(ChaineANOClair, cptLigne);
                    }
                }
                Moteur.EntierNbNumAnoDistincts = numerosAno.Keys.Count;
                return true;
            }
            catch (Exception ex)
            {
                sMessage = ResourceStrings.StringTable.GetString(0);
                sMessage = sMessage + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(sMessage, ResourceStrings.StringTable.GetString(204), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
