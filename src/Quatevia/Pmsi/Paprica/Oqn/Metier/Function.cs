/*
 * Checks codes against reference lists read from text files, and checks dates of eight digits in
 * day-month-year order. Each list is kept in a static string with a static loaded flag, so all
 * instances share one copy. The first lookup reads the file named by its table_ref argument, and
 * later lookups search the cached text whatever path they pass. The constructor and FreeRes clear
 * only the flags, so the next lookup of each kind reads its file again. Each loader trims, pads or
 * filters the file's lines, and lookups are plain text searches over the resulting newline-joined
 * list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class Function
    {
        /// <summary>
        /// Loaded flags, one per list. While a flag is true, the matching loader is skipped and the
        /// cached text is used as it is.
        /// </summary>
        static bool ListDiagLoad = false;
        static bool ListCActeLoad = false;
        static bool ListCCCAMLoad = false;
        static bool ListCNABMLoad = false;

        /// <summary>
        /// Cached list text, one entry per line, each entry followed by Environment.NewLine through
        /// AppendLine.
        /// </summary>
        static string ListDiag = string.Empty;
        static string ListCActe = string.Empty;
        static string ListCCCAM = string.Empty;
        static string ListCNABM = string.Empty;

        /// <summary>
        /// Resets the shared flags, so constructing any instance makes every instance reload its
        /// lists on the next lookup.
        /// </summary>
        public Function()
        {
            ListDiagLoad = false;
            ListCActeLoad = false;
            ListCCCAMLoad = false;
            ListCNABMLoad = false;
        }
        public bool CtlDatePsy(string DateToControl)
        {
            //Verification si date passee est du type ddmmssaaaa
            try
            {
                // A string shorter than 8 characters, or a day or month that does not exist, makes
                // the parse throw and the date is refused. The day comes first whatever the culture.
                DateTime.ParseExact(DateToControl.Substring(0, 2) + "/" + DateToControl.Substring(2, 2) + "/" + DateToControl.Substring(4, 4), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // Only the first 8 characters are parsed, so longer input is refused here:
                // "31012020" passes, while "310120201" parses but fails this length test.
                return (DateToControl.Length == 8);
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Clears the flags but keeps the old text in memory until the next load replaces it.
        /// </summary>
        public void FreeRes()
        {
            ListDiagLoad = false;
            ListCActeLoad = false;
            ListCCCAMLoad = false;
            ListCNABMLoad = false;
        }
        public bool ExistDiag(string sCode, string table_ref)
        {
            try
            {
                // table_ref is read only here, on the first call after a reset; later calls ignore
                // it.
                if (!ListDiagLoad) { LoadListCim(table_ref); }
                // The code must match a whole line of the file.
                return (Environment.NewLine + ListDiag).Contains(Environment.NewLine + sCode + Environment.NewLine);
            }
            catch 
            {
                throw;
            }
        }
        public bool ExistCodeActe(string sCode, string table_ref)
        {
            try
            {
                // This is a substring test over the whole text. An entry "AB1" is stored as "AB1
                // ", so both "AB1  " and "AB1" are found.
                if (!ListCActeLoad) { LoadListCARHM(table_ref); }
                return ListCActe.Contains(sCode);
            }
            catch
            {
                throw;
            }
        }
        private void LoadListCARHM(string ListCARHMFile)
        {
            StreamReader objReader = null;

            StringBuilder lecture = new StringBuilder();
            try
            {
                string sLine = string.Empty;
                objReader = new StreamReader (ListCARHMFile, Encoding.Default);
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Lines longer than 5 characters are dropped, and shorter ones get trailing
                    // spaces, e.g. "AB1" is stored as "AB1  ".
                    if ( (sLine.Length <= 5))
                       lecture.AppendLine(sLine.PadRight(5));
                }
                ListCActe = lecture.ToString();
                ListCActeLoad = true;
                return;
            }
            catch
            {
                throw; //retourner exception et sortir l'appli
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                }
            }

        }

        public bool ExistCodeActeNABM(string sCode, string table_ref)
        {
            try
            {
                if (!ListCNABMLoad) { LoadListNABM(table_ref); }
                // sCode is trimmed and zero-padded the same way the file lines are, so " 123 "
                // becomes "00000123" and matches a file line "123". Codes over 8 characters are
                // not shortened.
                return ListCNABM.Contains(sCode.Trim().PadLeft(8,'0'));
            }
            catch
            {
                throw;
            }
        }
        private void LoadListNABM(string ListNABMFile)
        {
            StreamReader objReader = null;
            StringBuilder lecture = new StringBuilder();
            try
            {
                string sLine = string.Empty;
                objReader = new StreamReader(ListNABMFile, Encoding.Default);
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Lines over 8 characters are skipped, and shorter ones are left-padded with
                    // zeros up to 8 characters.
                    if ((sLine.Length <= 8))
                        lecture.AppendLine(sLine.PadLeft(8,'0'));
                }
                ListCNABM = lecture.ToString();
                ListCNABMLoad = true;
                return;
            }
            catch
            {
                throw; //retourner exception et sortir l'appli
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                }
            }

        }

        private void LoadListCim(string ListCimFile)
        {
            StreamReader objReader = null;
            
            StringBuilder lecture = new StringBuilder();
            try
            {
                string sLine = string.Empty;
                objReader = new StreamReader (ListCimFile, Encoding.Default);
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Lines are kept exactly as read, so ExistDiag matches them including case and
                    // spaces.
                    lecture.AppendLine(sLine);
                }
                ListDiag = lecture.ToString();
                ListDiagLoad = true;
                return;
            }
            catch(Exception ex)
            {
                // Shows the error to the user before passing it up to the caller.
                MessageBox.Show("Erreur lors du chargement de la CIM : " + ex.Message);
                throw ex; //retourner exception et sortir l'appli
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                }
            }

        }

        private void LoadListCCAM(string ListCCAMFile)
        {
            StreamReader objReader = null;

            StringBuilder lecture = new StringBuilder();
            try
            {
                string sLine = string.Empty;
                objReader = new StreamReader(ListCCAMFile, Encoding.Default);
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Lines under 7 characters are dropped, and longer ones are cut to their first
                    // 7, e.g. "ABCD123 text" is stored as "ABCD123".
                    if ((sLine.Length >= 7))
                    { lecture.AppendLine(sLine.Substring(0, 7)); }
                }
                ListCCCAM = lecture.ToString();
                ListCCCAMLoad = true;
                return;
            }
            catch
            {
                throw; //retourner exception et sortir l'appli
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                    objReader.Dispose();
                }
            }

        }
        public bool ExistCodeCCAM(string sCode, string table_ref)
        {
            try
            {
                if (!ListCCCAMLoad) { LoadListCCAM(table_ref); }
                // A partial match inside a stored code also counts as found.
                return ListCCCAM.Contains(sCode);
            }
            catch
            {
                throw;
            }
        }
    }
}
