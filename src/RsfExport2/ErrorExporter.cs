/*
 * Loads a fixed-width error list into a shared collection and writes two result files from it.
 * ExportAll runs ctlRSF first. ctlRSF adds the parsed errors to Prive.MoteurPrive.ColListErrRSF
 * and writes one line per entity/invoice/type group. controleCoherence then joins that same
 * collection against the TRA file and writes lines keyed by stay and invoice sequence numbers, so
 * it depends on the entries the first step added. Each step shows a warning box and returns false
 * on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Prive = Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;

namespace RsfExport2
{
    class ErrorExporter
    {
        /// <summary>
        /// Stops at the first failing step, so controleCoherence never runs after ctlRSF fails;
        /// returns true only when both succeed.
        /// </summary>
        public static bool ExportAll()
        {
            if (!ctlRSF())
                return false;

            if (!controleCoherence())
                return false;

            return true;

        }

        private static bool ctlRSF()
        {
            StreamWriter swr = null;

            // Each input line is fixed width: characters 0–8 are the entity number, 9–17 the
            // invoice number, 18 the type and 19–21 the error code. Numbers are trimmed and
            // zero-padded to nine digits, so " 123" becomes "000000123". A line shorter than 22
            // characters makes Substring throw, which ends in the catch below.
            try
            {

                //Lecture du fichier DIFF pour stockage de l'objet utilise pour la gestion des exports
                List<ErrRSF> resultErr = File.ReadAllLines(FicAppli.RSF.ficLstErrFact, Encoding.Default).Select(s => new ErrRSF
                {
                    NO_ENT = s.Substring(0, 9).Trim().PadLeft(9, '0'),
                    NO_FAC = s.Substring(9, 9).Trim().PadLeft(9, '0'),
                    TYPE = s.Substring(18,1),
                    CODE_ERR = s.Substring(19,3)
                }).ToList();

                // These entries are what controleCoherence later joins against.
                Prive.MoteurPrive.ColListErrRSF.AddRange(resultErr);

                swr = new StreamWriter(Prive.MoteurPrive.FicCTLFUtil, false, Encoding.Default);
                //On formatte le fichier resultat
                swr.WriteLine(@"      NO_ANNEE NO_PMSI                Type    No entité   No facture       Code erreur  Max().PadLeft");

                // Sorting before GroupBy fixes the output order by entity, invoice, then type,
                // because GroupBy keeps the order in which keys first appear.
                var listToAdd = Prive.MoteurPrive.ColListErrRSF.OrderBy(a => a.NO_ENT.Trim().PadLeft(9, '0')).ThenBy(a => a.NO_FAC.Trim().PadLeft(9, '0')).ThenBy(a => a.TYPE).GroupBy(g => new { NO_ENT = g.NO_ENT.Trim().PadLeft(9, '0'), NO_FAC = g.NO_FAC.Trim().PadLeft(9, '0'), g.TYPE }).Select(g => g);
                // Reused for every group and emptied after each write, so codes from one group
                // never carry over to the next.
                StringBuilder sbLine = new StringBuilder();

                // Each record holds "RSF  ", the FINESS, year, two-digit period, type, entity,
                // invoice and a three-digit count of distinct codes capped at 999. For example, 12
                // distinct codes give "012".
                foreach (var item in listToAdd)
                {
                    //Ecriture ligne de resultat
                    swr.Write(@"RSF  " + Moteur.ChaineNoFiness +
                                         Moteur.ChaineAnnee +
                                         Moteur.ChainePeriode.PadLeft(2, '0') +
                                         item.Key.TYPE +
                                         item.Key.NO_ENT +
                                         item.Key.NO_FAC +
                                        Math.Min(item.Select(a => a.CODE_ERR).Distinct().Count(),999).ToString().PadLeft(3, '0')
                                        );

                    //maximum de 999 codes erreur possible, afin d'ecrire uniquement les 999 premiers codes erreurs et le nombre de code erreurs correspondant
                    foreach (var codeErr in item.Select(a => a.CODE_ERR).Distinct().Take(999))
                    {
                        // Each code is preceded by five spaces.
                        sbLine.AppendFormat(@"     {0}", codeErr);
                    }

                    if (sbLine.Length > 0)
                    {
                        swr.Write(sbLine.ToString());
                        sbLine.Remove(0, sbLine.Length);
                    }
                    swr.WriteLine();
                }
                return true;
            }
            catch (Exception e)
            {
                // The exception message follows a blank line, and returning false stops ExportAll.
                string libérrtrt = "Erreur control dans le fichier d'origine" ;
                libérrtrt += " ";
                libérrtrt = libérrtrt + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(libérrtrt, "Erreur RSF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing here flushes and releases the file on both the success and the error
                // path.
                if (swr != null)
                    swr.Close();
            }
        }


        private static bool controleCoherence()
        {
            StreamWriter swr = null;

            try
            {
                var TRAFile = Moteur.FichierTRA;

                //Verification base tra vs base rsf
                List<TraRecords.TraRecord> resultTra = File.ReadAllLines(TRAFile, Encoding.Default).Select(s => TraRecords.TraRecord.ParseLigne(s)).ToList();


                // An inner join on padded entry number, filtered on padded invoice number, yields
                // one row per matching pair. A TRA record matching three error entries therefore
                // gives three rows.
                var lstResult = from ra in resultTra
                                join rr in Prive.MoteurPrive.ColListErrRSF on ra.NumEntree.Trim().PadLeft(9, '0') equals rr.NO_ENT.Trim().PadLeft(9, '0')
                                where ra.NumFacture.Trim().PadLeft(9, '0') == rr.NO_FAC.Trim().PadLeft(9, '0')
                                select new NoSeqSejNoSeqFac { NoSeqSej = ra.NoSeqSej, NoSeqFac = ra.NoSeqFac,CodeErr=rr.CODE_ERR };

                List<NoSeqSejNoSeqFac> lstMatches = lstResult.ToList();

                // Groups rows by stay and invoice sequence so each pair produces one output line,
                // in ascending order.
                var lstToLine = lstMatches.OrderBy(a => a.NoSeqSej).ThenBy(a => a.NoSeqFac).GroupBy(f => new { f.NoSeqSej, f.NoSeqFac }).Select(f => f);
                // Overwrites any existing export file.
                swr = new StreamWriter(Prive.MoteurPrive.FicCTLFExport, false, Encoding.Default);

                foreach (var item in lstToLine)
                {
                    //Ecriture ligne de resultat
                    swr.Write(@"RSF  " + Moteur.ChaineNoFiness +
                                         Moteur.ChaineAnnee +
                                         Moteur.ChainePeriode.PadLeft(2, '0') +
                                         item.Key.NoSeqSej +
                                         item.Key.NoSeqFac + 
                                         Math.Min(item.Select(a=>a.CodeErr).Distinct().Count(),999).ToString().PadLeft(3,'0')
                                         );

                    // Unlike ctlRSF, codes are written with no separator, so readers rely on each
                    // code being exactly three characters, as cut by the parse in ctlRSF.
                    foreach (string codeErr in item.Select(a => a.CodeErr).Distinct().Take(999))
                    {
                       swr.Write(codeErr);

                    }

                    swr.WriteLine();
                }
                return true;
            }
            catch (Exception e)
            {
                string libérrtrt = "Erreur control dans le fichier d'origine";
                libérrtrt += " ";
                libérrtrt = libérrtrt + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(libérrtrt, "Erreur RSF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (swr != null)
                    swr.Close();
            }

        }

    }
}
