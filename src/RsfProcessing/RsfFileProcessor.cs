/*
 * Filters and reshapes a fixed-width record file into a new output file. A database query first
 * yields the keys of accepted groups. Each header line builds a key, and the header plus the
 * detail lines after it are written only when that key is in the list. Each written line starts
 * with its first 19 characters and the text returned by a per-key query. After that come sliced
 * fields, with dates turned into a year or day count against the header's date. Any exception
 * stops the run, shows an error box and returns false.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using CcamImport;

namespace RsfProcessing
{
    internal class RsfFileProcessor
    {

        /// <summary>
        /// Returns false without opening anything if TraiterRPSS.ChargerFicTra fails. On an
        /// exception it returns false and leaves the output holding only the lines written before
        /// the failure.
        /// </summary>
        public static bool ProcessRsfFile()
        {
            OleDbConnection cn = null;
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            StreamReader source = null;
            StreamWriter dest = null;
            String ligne = null;
            String ligneSortie = null;
            String typeEnreg;
            // Counts the lines read, including the one being processed when an exception occurs,
            // so the error message can point at it.
            double i = 0;
            String key = String.Empty;
            // Carries the result of the latest header to the detail lines after it; starting false
            // means lines before any header are skipped.
            Boolean T2A_OK = false;
            
            try
            {
                AccesBD acces = new AccesBD(Moteur.ChaineProviderBddPaprica);
                if (!TraiterRPSS.ChargerFicTra()) return false;
                cn = new OleDbConnection(Moteur.ChaineProviderBddPaprica);
                cn.Open();
                String sqlrpssact = ResourceStrings.StringTable.GetString(62750);
                cmd = new OleDbCommand(sqlrpssact, cn);
                dr = cmd.ExecuteReader();
                String DateEcoPmsi = String.Empty;
                // Holds one column value per returned row; the key test below matches against
                // these values by object equality.
                ArrayList listerpss = new ArrayList();
                while (dr.Read())//pour chaque rss
                {
                    listerpss.Add(dr[ResourceStrings.StringTable.GetString(63140)]);
                }
                

                source = new StreamReader(MoteurPrive.FicRSFFinal, Encoding.Default);

                // Append is false, so an existing output file is replaced.
                dest = new StreamWriter(Moteur.FichierRSFA, false, Encoding.Default);
                
                while ((ligne = source.ReadLine()) != null)
                {
                    i++;
                    // Only the first character, uppercased, decides the record type.
                    typeEnreg = ligne.Substring(0, 1).ToUpper();
                    if (typeEnreg == ResourceStrings.StringTable.GetString(63150))
                    {
                        // Joins two 9-character fields, each trimmed and zero-padded on the left,
                        // e.g. "  4521   " becomes "000004521". The 18-character key is reused by
                        // the following detail lines.
                        key = ligne.Substring(20, 9).Trim().PadLeft(9, '0') + ligne.Substring(48, 9).Trim().PadLeft(9, '0');
                        // Kept for the following detail lines, whose day counts are all taken
                        // against this header's date.
                        DateEcoPmsi = ligne.Substring(75, 8);
                        if (listerpss.Contains(key))//le RSS est t2a_ok
                        {
                            T2A_OK = true;
                        }
                        else
                        {
                            T2A_OK = false;
                        }
                        // A header whose key is not in the query results writes nothing, and
                        // neither do its detail lines until the next header.
                        if (T2A_OK)
                        {
                            ligneSortie = ligne.Substring(0, 19);

                            // The text returned by this key-based query is spliced in after the
                            // first 19 characters.
                            ligneSortie += acces.doREQ_SEL(ResourceStrings.StringTable.GetString(63156) + key + ResourceStrings.StringTable.GetString(63294)).ToString();

                            // The first slice is the 8-character date at 75 without its first two
                            // characters.
                            ligneSortie += ligne.Substring(77, 6) + ligne.Substring(85, 6);
                            // Passes the field at 75 as the later date and the field at 66 as the
                            // earlier one.
                            ligneSortie += YearsBetweenDates(ligne.Substring(75, 8), ligne.Substring(66, 8));
                            ligneSortie += ligne.Substring(19, 1) + ligne.Substring(29, 1); 
                            ligneSortie += ligne.Substring(57, 6) + ligne.Substring(64, 2);
                            ligneSortie += ligne.Substring(91);
                            
                            // Left-pads a resource text to 23 characters to close the record.
                            ligneSortie += ResourceStrings.StringTable.GetString(63300).PadLeft(23);
                            dest.WriteLine(ligneSortie);
                        }
                    }
                    else if (T2A_OK)
                    {
                        ligneSortie = ligne.Substring(0, 19);

                        // Runs for every detail line of an accepted group before the type test, so
                        // a type matching no branch below still runs the query but writes nothing.
                        ligneSortie += acces.doREQ_SEL(ResourceStrings.StringTable.GetString(63306) + key + ResourceStrings.StringTable.GetString(63444)).ToString();
                        if (typeEnreg == ResourceStrings.StringTable.GetString(63450))
                        {
                            // Each branch copies fixed-position slices, turns one date into a day
                            // count against the header date, and appends the rest of the line from
                            // a fixed offset.
                            ligneSortie += ligne.Substring(62, 6) + ligne.Substring(70, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(60, 8));
                            ligneSortie += ligne.Substring(55, 5);
                            ligneSortie += ligne.Substring(76);
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63456))
                        {
                            ligneSortie += ligne.Substring(57, 6) + ligne.Substring(65, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(55, 8));
                            ligneSortie += ligne.Substring(71);
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63462))
                        {
                            ligneSortie += ligne.Substring(57, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(55, 8));
                            ligneSortie += ligne.Substring(63);
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63468))
                        {
                            ligneSortie += ligne.Substring(57, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(55, 8));
                            ligneSortie += ligne.Substring(63);
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63474))
                        {
                            ligneSortie += ligne.Substring(63, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(61, 8));
                            // Unlike the other branches, the field at 55 comes after the day count
                            // here.
                            ligneSortie += ligne.Substring(55, 6);
                            ligneSortie += ligne.Substring(69); 
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63480)) //Actes CCAM
                        {
                            // The trimmed 13-character code gets a suffix before its validity is
                            // checked against the date at 60.
                            String code = ligne.Substring(68, 13).Trim() + ResourceStrings.StringTable.GetString(63492);
                            String date = ligne.Substring(60, 8);
                            if (CcamImporter.IsWithinValidity(code, date))
                            {
                                // One of two resource markers is inserted ahead of the other
                                // fields, depending on that check.
                                ligneSortie += ResourceStrings.StringTable.GetString(63498);
                            }
                            else
                            {
                                ligneSortie += ResourceStrings.StringTable.GetString(63504);
                            }
                            ligneSortie += ligne.Substring(62, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(60, 8));
                            ligneSortie += ligne.Substring(55, 5);
                            ligneSortie += ligne.Substring(68); 
                            dest.WriteLine(ligneSortie);
                        }
                        else if (typeEnreg == ResourceStrings.StringTable.GetString(63486))
                        {
                            // Five groups follow at a stride of 18 characters, with dates at 60,
                            // 78, 96, 114 and 132. Each is written as the 6 characters after the
                            // date's first two, the day count for that date, then the next 10
                            // characters.
                            ligneSortie += ligne.Substring(43, 3);
                            ligneSortie += ligne.Substring(55, 5);
                            ligneSortie += ligne.Substring(62, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(60, 8));
                            ligneSortie += ligne.Substring(68, 10);
                            ligneSortie += ligne.Substring(80, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(78, 8));
                            ligneSortie += ligne.Substring(86, 10);
                            ligneSortie += ligne.Substring(98, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(96, 8));
                            ligneSortie += ligne.Substring(104, 10);
                            ligneSortie += ligne.Substring(116, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(114, 8));
                            ligneSortie += ligne.Substring(122, 10);
                            ligneSortie += ligne.Substring(134, 6);
                            ligneSortie += Util.NbJoursEntre2Dates(DateEcoPmsi, ligne.Substring(132, 8));
                            ligneSortie += ligne.Substring(140, 10);
                            dest.WriteLine(ligneSortie);
                        }
                    }
                }
                // A line shorter than any slice it needs makes Substring throw, which ends the
                // whole conversion through the catch below.
                return true; //fin de la conversion cohérente
            }
            catch (Exception ex)
            {
                // Shows the number of the line being processed, or 0 if the failure came before
                // reading began.
                String message = ResourceStrings.StringTable.GetString(63510) + ResourceStrings.StringTable.GetString(63646) + i + System.Environment.NewLine;
                message += ResourceStrings.StringTable.GetString(63672);
                message += System.Environment.NewLine + System.Environment.NewLine +ex.Message;
                System.Windows.Forms.MessageBox.Show(message, ResourceStrings.StringTable.GetString(63804), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return; each resource is closed only if
                // it was created.
                if (dr != null)
                {
                    dr.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
                if(source!= null) {source.Close();}
                if (dest != null) { dest.Close(); }
            }
        }


        /// <summary>
        /// Returns a whole-year difference as text. Values 1 to 999 become three zero-padded
        /// digits; over 999, negative, zero and any parse failure each get their own resource text.
        /// </summary>
        private static String YearsBetweenDates(String DateSortie, String DateEntree)
        {

            String DsEs = String.Empty;
            try
            {
                // Both dates are read as DDMMYYYY, with the day at 0, month at 2 and year at 4. A
                // non-numeric field or an impossible date throws and lands in the catch.
                DateTime dtEntree = new DateTime(Convert.ToInt32(DateEntree.Substring(4,4)), Convert.ToInt32(DateEntree.Substring(2, 2)), Convert.ToInt32(DateEntree.Substring(0, 2)));
                DateTime dtSortie = new DateTime(Convert.ToInt32(DateSortie.Substring(4, 4)), Convert.ToInt32(DateSortie.Substring(2, 2)), Convert.ToInt32(DateSortie.Substring(0, 2)));

                // Subtracts a year when the later date falls before the anniversary, e.g. entry
                // 15032000 and exit 14032010 give 10 - 1 = 9, written "009".
                int age = dtSortie.Year - dtEntree.Year;
                if ((dtSortie.Month < dtEntree.Month) || (dtSortie.Month == dtEntree.Month && dtSortie.Day < dtEntree.Day))
                    age--;
                if (age > 999)
                {
                    DsEs = ResourceStrings.StringTable.GetString(63870);
                }
                else
                    if (age < 0)
                    {
                        DsEs = ResourceStrings.StringTable.GetString(63880);
                    }
                    else
                        if (age > 0)
                        {
                            DsEs = age.ToString().PadLeft(3, '0');
                        }
                        else
                        {
                            DsEs = ResourceStrings.StringTable.GetString(63890);
                        }
            }
            catch
            {
                DsEs = ResourceStrings.StringTable.GetString(63900);
            }
            return DsEs;
        }
    }
}
