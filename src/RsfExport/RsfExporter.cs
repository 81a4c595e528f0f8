/*
 * Validates every record in MoteurPrive.ColListRSF and writes one text line per record to the
 * intermediate RSF file named by MoteurPrive.FicRSFIntermediaire. WriteRsfFile drives the run: it
 * sends each record, by its TypeEnreg letter, to the matching ValidateRecord method, which checks
 * the fields in a fixed order and then joins them into the output line. A failed check never stops
 * a record from being written. Instead AddError appends an ErrRSF entry to the shared
 * MoteurPrive.ColListErrRSF, so the file and the error list are built together in one pass. Act,
 * CCAM and NABM codes are checked against text tables through the single Function instance held in
 * refFunction.
 */
using System.Text.RegularExpressions;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using ConstantStrings;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ErreurFormat = Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF.ErreurFormat;

namespace RsfExport
{
    /// <summary>
    /// Static-only class with no per-instance state. Results go to the output file and to
    /// MoteurPrive.ColListErrRSF, and the only field is the shared lookup helper.
    /// </summary>
    internal class RsfExporter
    {
        /// <summary>
        /// Lookup helper used by the B, C, M and L validators to check codes against text files
        /// under RepAppli.Ref. The static constructor creates it once, and every validator call
        /// reuses that instance.
        /// </summary>
        private static Function refFunction;

        /// <summary>
        /// Returns true once every record in ColListRSF has been dispatched and its line written,
        /// and false as soon as an exception escapes a validator, a cast or the writer. The first
        /// exception ends the loop, so later records are neither checked nor written and add no
        /// errors. Lines already written stay in the file because the finally block closes the
        /// writer. The file is recreated on each call, because the writer opens it with append set
        /// to false.
        /// </summary>
        public static bool WriteRsfFile()
        {
            // Declared outside the try block so the finally block can close it after any failure
            // that happens once the file is open.
            StreamWriter streamWriter = null;
            string line = string.Empty;
            // Tracks the record being processed so the catch block can name it. If the failure
            // happens before the first iteration, it still refers to this freshly created TypeRSF.
            TypeRSF typeRSF = new TypeRSF();
            bool result;
            try
            {
                // Text is written with Encoding.Default, so the bytes written for accented
                // characters depend on that platform setting and not on a fixed encoding.
                streamWriter = new StreamWriter(MoteurPrive.FicRSFIntermediaire, false, Encoding.Default);
                // Lines come out in the same order as ColListRSF; nothing here sorts or groups the
                // records.
                foreach (var inter in MoteurPrive.ColListRSF)
                {
                    // Set before the validator runs, so an exception raised inside the validator
                    // is reported against this record and not the previous one.
                    typeRSF = inter;
                    // Reset on each pass so that a type letter with no matching case leaves the
                    // line empty and the record is skipped, instead of the previous line being
                    // written again.
                    line = string.Empty;
                    // Each cast relies on TypeEnreg matching the record's concrete class. A
                    // mismatch throws InvalidCastException, and the catch block below then ends
                    // the whole run. Any letter other than the eight handled here produces no line
                    // and no error entry.
                    switch (inter.TypeEnreg)
                    {
                        case "A":
                            line = ValidateRecordA((TypeRSFA)inter);
                            break;
                        case "B":
                            line = ValidateRecordB((TypeRSFB)inter);
                            break;
                        case "C":
                            line = ValidateRecordC((TypeRSFC)inter);
                            break;
                        case "H":
                            line = ValidateRecordH((TypeRSFH)inter);
                            break;
                        case "I":
                            line = ValidateRecordI((TypeRSFI)inter);
                            break;
                        case "M":
                            line = ValidateRecordM((TypeRSFM)inter);
                            break;
                        case "P":
                            line = ValidateRecordP((TypeRSFP)inter);
                            break;
                        case "L":
                            line = ValidateRecordL((TypeRSFL)inter);
                            break;
                    }
                    // Each validator appends a literal record tag, so a line coming from a
                    // validator is never empty. This test therefore only filters out records whose
                    // type letter had no case.
                    if (line != string.Empty)
                    {
                        // WriteLine ends each record with Environment.NewLine.
                        streamWriter.WriteLine(line);
                    }
                }
                // Reached only when the loop has finished without any exception.
                result = true;
            }
            catch (Exception ex)
            {
                // The first box shows the entry number, immatriculation number and type letter of
                // the failing record, separated by spaces, so the user can find it in the input.
                MessageBox.Show(typeRSF.NumEntree + " " + typeRSF.NumImmat + " " + typeRSF.TypeEnreg);
                string message = "Continuer le contrôle avec les autres lots ?";
                message += "\r\n\r\n";
                // The question, some blank lines and then the exception text form the body of the
                // second box.
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                // Only an OK button is shown, so the caller learns the outcome only through the
                // false return value.
                MessageBox.Show(message, "Erreur au moment de pré-traitement des RSF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // False tells the caller that the file may hold only the lines written before the
                // failure.
                result = false;
            }
            finally
            {
                // The writer is still null when its constructor failed, for example on an unusable
                // path. In that case there is nothing to close.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Checks a type A record and returns its output line. Every check runs whatever earlier
        /// checks returned, so one record can add many ErrRSF entries. Regex.IsMatch throws
        /// ArgumentNullException on a null field, and Convert.ToInt32 and Substring can also throw.
        /// Any such exception propagates to WriteRsfFile and stops the export.
        /// </summary>
        public static string ValidateRecordA(TypeRSFA record)
        {
            var flag = false;
            // Exactly nine digits: "123456789" passes, while "12345678" or a value with spaces
            // fails.
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            // A single character that must be '1' or '2'.
            flag = Regex.IsMatch(record.Sexe, "^[1-2]{1}$");
            if (!flag)
            {
                AddError("^[1-2]{1}$", record, ErreurFormat.ERR_VAL_SEXE);
            }
            // The entry number format comes from TextConstants.NumEntreePattern, which all eight
            // validators share.
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            // A single digit from 0 to 9.
            flag = Regex.IsMatch(record.CodCivilite, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_VAL_COD_CIV);
            }
            // Exactly thirteen digits, with no spaces.
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            // Routines.CltNirKey decides from both the number and its key whether they agree. This
            // check runs even after the format check above has failed, so one bad number can add
            // both ERR_FMT_IMMAT and ERR_VAL_CLE_IMMAT.
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            // Exactly one digit.
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            // One letter or digit followed only by digits: "A123" and "42" pass, while "12A3" and
            // an empty string fail.
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                // Only the exact one-character string "0" is rejected here. "000" matches the
                // pattern above and does not equal "0", so it raises neither error.
                AddError("FACT 0 ", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            // Exactly one of the listed two-digit codes. "1" and "011" fail, because the anchors
            // require the whole value to be one alternative.
            flag = Regex.IsMatch(record.NatOperation, "^(11|12|13|51|61|62|63|69|71|72)$");
            if (!flag)
            {
                AddError("^(11|12|13|51|61|62|63|69|71|72)$", record, ErreurFormat.ERR_VAL_NATURE_OP);
            }
            // With CodPCH "1" the general range check is skipped, and the stricter rule below
            // applies instead. For example, CodPCH "0" with NatAssurance "5" adds ERR_VAL_NAT_ASS,
            // while CodPCH "1" with "4" adds only ERR_VAL_COD_PCH_NAT_ASS.
            flag = Regex.IsMatch(record.NatAssurance, "^[2-4]{1}$");
            if (!flag && record.CodPCH != "1")
            {
                AddError("^[2-4]{1}$", record, ErreurFormat.ERR_VAL_NAT_ASS);
            }
            // When CodPCH is "1", NatAssurance must be exactly "2" or "3", so "4", which passes
            // the general check, is rejected in this case.
            if (record.CodPCH == "1" && record.NatAssurance != "2" && record.NatAssurance != "3")
            {
                AddError("COD PCH/ NAT ASS ", record, ErreurFormat.ERR_VAL_COD_PCH_NAT_ASS);
            }
            // Either one digit from 0 to 3 followed by one space, or two spaces. "2 " and "  "
            // pass, while "2" and "4 " fail.
            flag = Regex.IsMatch(record.TypContratAMC, "^([0-3]{1}[ ]{1}|[ ]{2})$");
            if (!flag)
            {
                AddError("^([0-3]{1}[ ]{1}|[ ]{2})$", record, ErreurFormat.ERR_FMT_TYP_CONTRAT_AMC);
            }
            // Exactly one letter or digit, so a blank value fails for type A.
            flag = Regex.IsMatch(record.JustifExoTM, "^[0-9A-Za-z]{1}$");
            if (!flag)
            {
                AddError("^[0-9A-Za-z]{1}$", record, ErreurFormat.ERR_VAL_JUSTIF_EXO_TM);
            }
            // One character: a digit, 'P' or 'F'. Several later checks depend on this value.
            flag = Regex.IsMatch(record.CodPCH, "^([0-9]|P|F)$");
            if (!flag)
            {
                AddError("^([0-9]|P|F)$", record, ErreurFormat.ERR_VAL_FILLER1);
            }
            // CodGdregime must be "0" or "7". A bad value adds exactly one of two codes, chosen by
            // CodPCH. For example, "4" with CodPCH "1" adds ERR_VAL_GD_REG, and "4" with CodPCH
            // "0" adds ERR_VAL_COD_PCH_GR_REG from the next check.
            flag = Regex.IsMatch(record.CodGdregime, "^((0|7))$");
            if (!flag && record.CodPCH != "0")
            {
                AddError("^((0|4))$", record, ErreurFormat.ERR_VAL_GD_REG);
            }
            // Used only when CodPCH is "0", the case the check above skips.
            if (record.CodPCH == "0" && record.CodGdregime != "0" && record.CodGdregime != "7")
            {
                AddError("^((0|7))$", record, ErreurFormat.ERR_VAL_COD_PCH_GR_REG);
            }
            // The result is kept because the entry-date comparison below runs only when both dates
            // are valid.
            var dateNaissValid = Routines.VerifFormatDate(record.DateNaiss);
            if (!dateNaissValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$|^[0]{8}$", record, ErreurFormat.ERR_VAL_DATNAISS);
            }
            flag = Regex.IsMatch(record.RangNaiss, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG_NAISS);
            }
            // An invalid entry date adds ERR_VAL_DATENT and skips both comparisons with the birth
            // date.
            var dateEntreeValid = Routines.VerifFormatDate(record.DateEntree);
            if (!dateEntreeValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATENT);
            }
            else if (dateNaissValid)
            {
                // Both strings are parsed only here, after VerifFormatDate accepted them, so
                // ParserLaDate sees only values that passed that check.
                var dateNaiss = Routines.ParserLaDate(record.DateNaiss);
                var dateEntree = Routines.ParserLaDate(record.DateEntree);
                // A birth date strictly later than the entry date adds ERR_AGE_ERRONE. Equal dates
                // pass.
                if (dateNaiss > dateEntree)
                {
                    AddError(record.DateNaiss + " > " + record.DateEntree, record, ErreurFormat.ERR_AGE_ERRONE);
                }
                // Only the year numbers are compared. Birth in 1900 with entry in 2020 gives 120
                // and is reported. Birth on the last day of 1900 with entry on the first day of
                // 2020 gives 119 and passes, even though the real gap is almost the same.
                if (dateNaiss.Year < dateEntree.Year && dateEntree.Year - dateNaiss.Year >= 120)
                {
                    AddError("Ecart entre DATE_NAISSANCE et DATE_ENTREE superieur a 120 ans", record, ErreurFormat.ERR_VAL_DATENT);
                }
            }
            // Both flags are needed before the entry and exit dates can be compared.
            var dateSortieValid = Routines.VerifFormatDate(record.DateSortie);
            var entreeSortieValid = dateEntreeValid && dateSortieValid;
            // An exit date that is not all zeros and fails the format check adds ERR_VAL_DATSOR,
            // and the comparison in the else branch is skipped.
            if (record.DateSortie != "00000000" && !dateSortieValid)
            {
                AddError("^[0]*$|^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATSOR);
            }
            else if (dateEntreeValid)
            {
                // When the exit date is "00000000", entreeSortieValid is false, so no entry/exit comparison is
                // attempted.
                if (entreeSortieValid)
                {
                    var dateEntree = Routines.ParserLaDate(record.DateEntree);
                    var dateSortie = Routines.ParserLaDate(record.DateSortie);
                    // Only an entry strictly after the exit date is reported. An entry and exit on
                    // the same day pass.
                    if (dateEntree > dateSortie)
                    {
                        entreeSortieValid = false;
                        AddError("DATE_ENTREE>DATE_SORTIE", record, ErreurFormat.ERR_VAL_DATENT_DATSOR);
                    }
                }
            }
            // Each amount is first checked as digits only. When CodPCH is "0", 'P' or 'F', the
            // amount must also be zero. For example, "000150" with CodPCH "P" converts to 150 and
            // adds ERR_VAL_TOT_BASE_REMB_PH, while "000000" passes. Convert.ToInt32 runs only
            // after the digits check, so it cannot fail on format. A run of digits above
            // 2147483647 still throws OverflowException and stops the export.
            flag = Regex.IsMatch(record.TotBaseRembPH, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_BASE_REMB_PH);
            }
            else if (Regex.IsMatch(record.CodPCH, "^(0|P|F)$") && Convert.ToInt32(record.TotBaseRembPH) != 0)
            {
                AddError("^0*$", record, ErreurFormat.ERR_VAL_TOT_BASE_REMB_PH);
            }
            // Same digits check and zero rule as the base amount above, but with its own pair of
            // error codes.
            flag = Regex.IsMatch(record.TotRembAMOPH, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_REMB_PH);
            }
            else if (Regex.IsMatch(record.CodPCH, "^(0|P|F)$") && Convert.ToInt32(record.TotRembAMOPH) != 0)
            {
                AddError("^0*$", record, ErreurFormat.ERR_VAL_TOT_REMB_PH);
            }
            // Same two-step rule, applied to the billed fees.
            flag = Regex.IsMatch(record.TotHonFact, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_HON_FACT);
            }
            else if (Regex.IsMatch(record.CodPCH, "^(0|P|F)$") && Convert.ToInt32(record.TotHonFact) != 0)
            {
                AddError("^0*$", record, ErreurFormat.ERR_VAL_TOT_HON_FACT);
            }
            // Same two-step rule, applied to the reimbursed fees.
            flag = Regex.IsMatch(record.TotHonRembAM, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_HON_REMB);
            }
            else if (Regex.IsMatch(record.CodPCH, "^(0|P|F)$") && Convert.ToInt32(record.TotHonRembAM) != 0)
            {
                AddError("^0*$", record, ErreurFormat.ERR_VAL_TOT_HON_REMB);
            }
            // This amount and the next two get only the digits check. The zero rule tied to CodPCH
            // does not apply to them.
            flag = Regex.IsMatch(record.TotPartAssOC, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_PART_ASS);
            }
            flag = Regex.IsMatch(record.TotRembOCpourPH, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_REMB_OC_PH);
            }
            flag = Regex.IsMatch(record.TotRembOCpourHon, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_REMB_OC_HONO);
            }
            // The billed total follows the same two-step rule as the first four amounts.
            flag = Regex.IsMatch(record.MontTotFact, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_FACT_PH);
            }
            else if (Regex.IsMatch(record.CodPCH, "^(0|P|F)$") && Convert.ToInt32(record.MontTotFact) != 0)
            {
                AddError("^0*$", record, ErreurFormat.ERR_VAL_TOT_FACT_PH);
            }
            // One character that must be '0', '1', '2' or '9'.
            flag = Regex.IsMatch(record.EtatLiqFact, "^(0|1|2|9)$");
            if (!flag)
            {
                AddError("^(0|1|2|9)$", record, ErreurFormat.ERR_VAL_ETAT_LIQUID);
            }
            // One character from '0' to '5', or a single space.
            flag = Regex.IsMatch(record.BeneficiaireCMU, "^[0-5 ]$");
            if (!flag)
            {
                AddError("^[0-5 ]$", record, ErreurFormat.ERR_BENEFICIARE_CMU);
            }
            // The line starts with a key made of NumEntree and NumFacture, then the tag "RSF"
            // (three characters for type A, four for the other types). The full field list then
            // follows, which repeats the entry and invoice numbers in their own positions.
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSF");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.Sexe);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.CodCivilite);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.NatOperation);
            stringBuilder.Append(record.NatAssurance);
            stringBuilder.Append(record.TypContratAMC);
            stringBuilder.Append(record.JustifExoTM);
            stringBuilder.Append(record.CodPCH);
            stringBuilder.Append(record.CodGdregime);
            stringBuilder.Append(record.DateNaiss);
            stringBuilder.Append(record.RangNaiss);
            // The first two characters of the date are copied as they are. The rest of the date is
            // replaced by what Routines.MoisAnDateAno returns for the whole string. Substring
            // throws when the field is shorter than two characters, and this happens even if the
            // date already failed validation.
            stringBuilder.Append(record.DateEntree.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateEntree));
            // The exit date gets the same treatment as the entry date, including when it is all
            // zeros.
            stringBuilder.Append(record.DateSortie.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateSortie));
            // Amounts go through Routines.SafeConvertToNum, while the code fields above are copied
            // exactly as stored in the record.
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotBaseRembPH));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotRembAMOPH));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotHonFact));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotHonRembAM));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotPartAssOC));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotRembOCpourPH));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TotRembOCpourHon));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontTotFact));
            stringBuilder.Append(record.EtatLiqFact);
            stringBuilder.Append(record.BeneficiaireCMU);
            // The type A line ends with nine spaces.
            stringBuilder.Append("".PadLeft(9, ' '));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type B record and returns its line tagged "RSFB". The identification checks
        /// match type A, without sex, civility or birth data. Stay dates use the same start/end
        /// logic as the type A entry and exit dates. The act code is checked against the
        /// CodesActes.txt table, and the amounts get digits-only checks with no zero rule.
        /// </summary>
        public static string ValidateRecordB(TypeRSFB rsfb)
        {
            var flag = false;
            flag = Regex.IsMatch(rsfb.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", rsfb, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(rsfb.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", rsfb, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(rsfb.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", rsfb, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(rsfb.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", rsfb, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(rsfb.NumImmat, rsfb.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", rsfb, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(rsfb.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", rsfb, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(rsfb.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", rsfb, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (rsfb.NumFacture == "0")
            {
                AddError("FACT 0", rsfb, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            // One character: 'D', 'F' or 'E'.
            flag = Regex.IsMatch(rsfb.ModTraitement, "^([DFE])$");
            if (!flag)
            {
                AddError("^(11|12|13|51|61|62|63|69|71|72)$", rsfb, ErreurFormat.ERR_VAL_MT);
            }
            // Exactly three characters, each an uppercase letter or a digit; lowercase letters
            // fail.
            flag = Regex.IsMatch(rsfb.DiscipPrestat, "^([A-Z0-9]{3})$");
            if (!flag)
            {
                AddError("^([A-Z0-9]{3})$", rsfb, ErreurFormat.ERR_FMT_DMT);
            }
            // An invalid start date adds ERR_VAL_DATDEB_SEJOUR and later rules out the start/end
            // comparison.
            var dateDebSejourValid = Routines.VerifFormatDate(rsfb.DateDebSejour);
            if (!dateDebSejourValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", rsfb, ErreurFormat.ERR_VAL_DATDEB_SEJOUR);
            }
            var dateFinSejourValid = Routines.VerifFormatDate(rsfb.DateFinSejour);
            var datesSejourValid = dateDebSejourValid && dateFinSejourValid;
            // Same rule as the type A exit date. An all-zero end date skips the error, and a
            // different invalid value is reported.
            if (rsfb.DateFinSejour != "00000000" && !dateFinSejourValid)
            {
                AddError("^[0]*$|^([1-9]{1})[0-9]{7}$", rsfb, ErreurFormat.ERR_VAL_DATFIN_SEJOUR);
            }
            else if (dateDebSejourValid)
            {
                if (datesSejourValid)
                {
                    var dateDebSejour = Routines.ParserLaDate(rsfb.DateDebSejour);
                    var dateFinSejour = Routines.ParserLaDate(rsfb.DateFinSejour);
                    // A start date strictly after the end date is reported; a one-day stay with
                    // equal dates passes.
                    if (dateDebSejour > dateFinSejour)
                    {
                        datesSejourValid = false;
                        AddError("DATE_DEBUT_SEJOUR>DATE_FIN_SEJOUR", rsfb, ErreurFormat.ERR_VAL_DATDEB_DATFIN_SEJOUR);
                    }
                }
            }
            // The act code is looked up in the act code list of the application's Ref folder,
            // not checked by pattern. A code absent from the table is reported.
            flag = refFunction.ExistCodeActe(rsfb.CodActe, RepAppli.Ref + "CodesActes.txt");
            if (!flag)
            {
                AddError("^([A-Z]{7})$", rsfb, ErreurFormat.ERR_VAL_COD_ACTE);
            }
            // A quantity must be digits. Among digit values, only the exact string "000" adds
            // ERR_VAL_QTE, so "0" and "00" are accepted here.
            flag = Regex.IsMatch(rsfb.Quantite, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_QTE);
            }
            else if (rsfb.Quantite == "000")
            {
                AddError("^(0{0,3}2|0{0,2}[2-9]{2})[0-9]$", rsfb, ErreurFormat.ERR_VAL_QTE);
            }
            // Exactly one letter or digit; unlike type C, a space is not accepted.
            flag = Regex.IsMatch(rsfb.JustifExoTM, "^([0-9A-Za-z])$");
            if (!flag)
            {
                AddError("^([0-9A-Za-z])$", rsfb, ErreurFormat.ERR_VAL_JUSTI_EXO_TM);
            }
            // The coefficients, price and amounts below get only the digits-only check. Their
            // values are not compared with each other.
            flag = Regex.IsMatch(rsfb.Coefficient, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_COEF);
            }
            // One digit from 1 to 4.
            flag = Regex.IsMatch(rsfb.CodPCHFJ, "^([1-4])$");
            if (!flag)
            {
                AddError("^([1-4])$", rsfb, ErreurFormat.ERR_VAL_CPC);
            }
            flag = Regex.IsMatch(rsfb.CoefMCOHAD, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_COEF_MCO);
            }
            flag = Regex.IsMatch(rsfb.PrixUnit, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_PRIX_UNI);
            }
            flag = Regex.IsMatch(rsfb.MontBaseRemb, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_MBR);
            }
            flag = Regex.IsMatch(rsfb.TxPresta, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_TX_REMB);
            }
            flag = Regex.IsMatch(rsfb.MontRembAMO, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_MONT_REMB);
            }
            flag = Regex.IsMatch(rsfb.MontTotDepense, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_MONT_TOT_DEP);
            }
            flag = Regex.IsMatch(rsfb.MontRembAMC, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_MONT_REMB_AMC);
            }
            flag = Regex.IsMatch(rsfb.MontRembNOEMIERet, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", rsfb, ErreurFormat.ERR_FMT_MONT_REMB_NOEMIE);
            }
            // Exactly two characters, each 'D' or 'F', so "DF", "FD", "DD" and "FF" pass and a
            // blank value fails.
            flag = Regex.IsMatch(rsfb.NatOpNOEMIERet, "^([DF]{2})$");
            if (!flag)
            {
                AddError("^([DF]{2})$", rsfb, ErreurFormat.ERR_VAL_NAT_OP_REC_NOEMIE);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(rsfb.NumEntree);
            stringBuilder.Append(rsfb.NumFacture);
            // Same key prefix as type A, then the four-character tag.
            stringBuilder.Append("RSFB");
            stringBuilder.Append(rsfb.NumFINESSJur);
            stringBuilder.Append(rsfb.NumFINESSEtab);
            stringBuilder.Append(rsfb.NumEntree);
            stringBuilder.Append(rsfb.NumImmat);
            stringBuilder.Append(rsfb.CleImmat);
            stringBuilder.Append(rsfb.RangBeneficiaire);
            stringBuilder.Append(rsfb.NumFacture);
            stringBuilder.Append(rsfb.ModTraitement);
            stringBuilder.Append(rsfb.DiscipPrestat);
            // The stay dates are reduced the same way as the type A dates: two leading characters
            // kept, then the MoisAnDateAno value.
            stringBuilder.Append(rsfb.DateDebSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(rsfb.DateDebSejour));
            stringBuilder.Append(rsfb.DateFinSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(rsfb.DateFinSejour));
            stringBuilder.Append(rsfb.CodActe);
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.Quantite));
            stringBuilder.Append(rsfb.JustifExoTM);
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.Coefficient));
            stringBuilder.Append(rsfb.CodPCHFJ);
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.CoefMCOHAD));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.PrixUnit));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.MontBaseRemb));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.TxPresta));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.MontRembAMO));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.MontTotDepense));
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.MontRembAMC));
            // NumGHSGHT is copied into the line without any check in this method.
            stringBuilder.Append(rsfb.NumGHSGHT);
            stringBuilder.Append(Routines.SafeConvertToNum(rsfb.MontRembNOEMIERet));
            stringBuilder.Append(rsfb.NatOpNOEMIERet);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type C record and returns its line tagged "RSFC". It shares the identification,
        /// invoice, treatment-mode and discipline checks with type B. It has a single act date
        /// instead of stay dates and looks the act code up in CodesActes.txt. For this type, a
        /// blank JustifExoTM and a blank NOEMIE operation nature are accepted.
        /// </summary>
        public static string ValidateRecordC(TypeRSFC record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                AddError("FACT 0", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            flag = Regex.IsMatch(record.ModTraitement, "^([DFE])$");
            if (!flag)
            {
                AddError("^(11|12|13|51|61|62|63|69|71|72)$", record, ErreurFormat.ERR_VAL_MT);
            }
            flag = Regex.IsMatch(record.DiscipPrestat, "^([A-Z0-9]{3})$");
            if (!flag)
            {
                AddError("^([A-Z0-9]{3})$", record, ErreurFormat.ERR_FMT_DMT);
            }
            // One letter, digit or space, so a blank value passes for type C.
            flag = Regex.IsMatch(record.JustifExoTM, "^([0-9A-Za-z ])$");
            if (!flag)
            {
                AddError("^([0-9A-Za-z ])$", record, ErreurFormat.ERR_VAL_JUSTI_EXO_TM);
            }
            // Only the format of the act date is checked; it is not compared with any other date.
            var dateActeValid = Routines.VerifFormatDate(record.DateActe);
            if (!dateActeValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DAT_ACTE);
            }
            flag = refFunction.ExistCodeActe(record.CodActe, RepAppli.Ref + "CodesActes.txt");
            if (!flag)
            {
                AddError("^([A-Z]{7})$", record, ErreurFormat.ERR_VAL_COD_ACTE);
            }
            // A quantity that is not digits adds the value code ERR_VAL_QTE here, where type B
            // uses ERR_FMT_QTE. No zero-quantity rule applies.
            flag = Regex.IsMatch(record.Quantite, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_VAL_QTE);
            }
            flag = Regex.IsMatch(record.Coefficient, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_COEF);
            }
            // Like the other counts and amounts in this record, Denombrement gets only the
            // digits-only check.
            flag = Regex.IsMatch(record.Denombrement, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_DNBR);
            }
            flag = Regex.IsMatch(record.PrixUnit, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_PRIX_UNI);
            }
            flag = Regex.IsMatch(record.MontBaseRemb, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MBR);
            }
            flag = Regex.IsMatch(record.TxRemboursement, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TX_REMB);
            }
            flag = Regex.IsMatch(record.MontRembAMO, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_REMB);
            }
            flag = Regex.IsMatch(record.MontHonoraire, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_HON);
            }
            flag = Regex.IsMatch(record.MontRembAMC, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_REMB_AMC);
            }
            flag = Regex.IsMatch(record.MontRembNOEMIERet, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_REMB_NOEMIE);
            }
            // Inside the brackets the '|' is a literal character. Each of the two positions
            // therefore accepts 'D', 'F', a space or '|', and two spaces pass.
            flag = Regex.IsMatch(record.NatOpNOEMIERet, "^([DF| ]{2})$");
            if (!flag)
            {
                AddError("^([DF| ]{2})$", record, ErreurFormat.ERR_VAL_NAT_OP_REC_NOEMIE);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFC");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.ModTraitement);
            stringBuilder.Append(record.DiscipPrestat);
            stringBuilder.Append(record.JustifExoTM);
            // The act date is written as two leading characters followed by the MoisAnDateAno
            // value.
            stringBuilder.Append(record.DateActe.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe));
            stringBuilder.Append(record.CodActe);
            stringBuilder.Append(Routines.SafeConvertToNum(record.Quantite));
            stringBuilder.Append(Routines.SafeConvertToNum(record.Coefficient));
            stringBuilder.Append(Routines.SafeConvertToNum(record.Denombrement));
            stringBuilder.Append(Routines.SafeConvertToNum(record.PrixUnit));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontBaseRemb));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TxRemboursement));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontRembAMO));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontHonoraire));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontRembAMC));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontRembNOEMIERet));
            stringBuilder.Append(record.NatOpNOEMIERet);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type P record and returns its line tagged "RSFP". Besides the shared
        /// identification and invoice checks, it has only a start date (with no end date or
        /// comparison), an LPP code, and amounts that get digits-only checks.
        /// </summary>
        public static string ValidateRecordP(TypeRSFP record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                AddError("FACT 0", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            var dateDebSejourValid = Routines.VerifFormatDate(record.DateDebSejour);
            if (!dateDebSejourValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATDEB_SEJOUR);
            }
            // Either exactly seven digits or the single character "0". "0000000" also passes,
            // since it is seven digits.
            flag = Regex.IsMatch(record.CodRefLPP, "^([0-9]{7}|0)$");
            if (!flag)
            {
                AddError("^([0-9]{7}|0)$", record, ErreurFormat.ERR_FMT_COD_LPP);
            }
            // The quantity, tariff and amounts below get only the digits-only check; no zero or
            // consistency rule applies.
            flag = Regex.IsMatch(record.Quantite, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_QTE);
            }
            flag = Regex.IsMatch(record.TarRefLPP, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TAR_REF_LPP);
            }
            flag = Regex.IsMatch(record.MontTotFact, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_FACT);
            }
            flag = Regex.IsMatch(record.PrixUnit, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_PRIX_ACHAT_UNIT);
            }
            flag = Regex.IsMatch(record.MontUnitEcartIndemn, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_UNIT_ECART_INDEM);
            }
            flag = Regex.IsMatch(record.MontTotEcartIndemn, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_TOT_ECART_INDEM);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFP");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            // Only the start date appears in the line, reduced like the other dates.
            stringBuilder.Append(record.DateDebSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateDebSejour));
            // The LPP code is copied as given, so "0" and a seven-digit code give lines of
            // different lengths.
            stringBuilder.Append(record.CodRefLPP);
            stringBuilder.Append(Routines.SafeConvertToNum(record.Quantite));
            stringBuilder.Append(Routines.SafeConvertToNum(record.TarRefLPP));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontTotFact));
            stringBuilder.Append(Routines.SafeConvertToNum(record.PrixUnit));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontUnitEcartIndemn));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontTotEcartIndemn));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type H record and returns its line tagged "RSFH". It has the shared
        /// identification and invoice checks and a start date. The UCD code must be seven digits,
        /// the coefficient four digits, and the amounts digits only.
        /// </summary>
        public static string ValidateRecordH(TypeRSFH record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                AddError("FACT 0", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            var dateDebSejourValid = Routines.VerifFormatDate(record.DateDebSejour);
            if (!dateDebSejourValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATDEB_SEJOUR);
            }
            // Exactly seven digits; unlike the LPP code of type P, a lone "0" is rejected.
            flag = Regex.IsMatch(record.CodUCD, "^([0-9]{7})$");
            if (!flag)
            {
                AddError("^([0-9]{7}|0)$", record, ErreurFormat.ERR_FMT_COD_UCD);
            }
            // Exactly four digits, for example "1000". Both "100" and "10000" fail.
            flag = Regex.IsMatch(record.Coefficient, "^([0-9]{4})$");
            if (!flag)
            {
                AddError("^([0-9]{4})$", record, ErreurFormat.ERR_FMT_COEF_FRACT);
            }
            flag = Regex.IsMatch(record.PrixUnit, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_PRIX_ACHAT_UNIT);
            }
            flag = Regex.IsMatch(record.MontUnitEcartIndemn, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_UNIT_ECART_INDEM);
            }
            flag = Regex.IsMatch(record.MontTotEcartIndemn, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_MONT_TOT_ECART_INDEM);
            }
            // A quantity that is not digits adds ERR_VAL_QTE; zero is accepted.
            flag = Regex.IsMatch(record.Quantite, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_VAL_QTE);
            }
            flag = Regex.IsMatch(record.MontTotFact, "^[0-9]+$");
            if (!flag)
            {
                AddError("^[0-9]+$", record, ErreurFormat.ERR_FMT_TOT_FACT);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFH");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.DateDebSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateDebSejour));
            stringBuilder.Append(record.CodUCD);
            // The output order differs from the check order: coefficient, price, the two gap
            // amounts, then quantity and billed total.
            stringBuilder.Append(Routines.SafeConvertToNum(record.Coefficient));
            stringBuilder.Append(Routines.SafeConvertToNum(record.PrixUnit));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontUnitEcartIndemn));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontTotEcartIndemn));
            stringBuilder.Append(Routines.SafeConvertToNum(record.Quantite));
            stringBuilder.Append(Routines.SafeConvertToNum(record.MontTotFact));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type M record and returns its line tagged "RSFM". On top of the shared checks,
        /// the first seven characters of the CCAM code are looked up in Ccam.txt. Extension,
        /// activity, phase, four modifiers, association and exceptional-reimbursement codes are
        /// checked as single characters, and the sixteen tooth numbers as two-character values.
        /// </summary>
        public static string ValidateRecordM(TypeRSFM record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                AddError("FACT 0", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            flag = Regex.IsMatch(record.ModTraitement, "^([DFE])$");
            if (!flag)
            {
                AddError("^(11|12|13|51|61|62|63|69|71|72)$", record, ErreurFormat.ERR_VAL_MT);
            }
            // Three characters, each an uppercase letter or a digit, the same set as the bracketed
            // form used for types B and C.
            flag = Regex.IsMatch(record.DiscipPrestat, "^(([A-Z]|[0-9]){3})$");
            if (!flag)
            {
                AddError("^(([A-Z]|[0-9]){3})$", record, ErreurFormat.ERR_FMT_DMT);
            }
            var dateActeValid = Routines.VerifFormatDate(record.DateActe);
            if (!dateActeValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DAT_ACTE);
            }

            // Substring(0, 7) throws when CodCCAM has fewer than seven characters, which ends the
            // whole export. Characters after the seventh are not looked up here, but the full
            // field is still written to the line.
            flag = refFunction.ExistCodeCCAM(record.CodCCAM.Substring(0, 7), RepAppli.Ref + "Ccam.txt");
            if (!flag)
            {
                // The seven looked-up characters are passed along with the error code.
                AddError(record.CodCCAM.Substring(0, 7), record, ErreurFormat.ERR_VAL_CCAM);
            }

            // One character: '0', '1', '2' or a space.
            flag = Regex.IsMatch(record.ExtDocumentaire, "^([0-2]| )$");
            if (!flag)
            {
                AddError("^([0-2]| )$", record, ErreurFormat.ERR_VAL_EXT_DOC);
            }
            // One character from '0' to '8', or a space.
            flag = Regex.IsMatch(record.Activite, "^(0|1|2|3|4|5|6|7|8| )$");
            if (!flag)
            {
                AddError("^(0|1|2|3|4|5|6|7|8| )$", record, ErreurFormat.ERR_VAL_ACTIVITE);
            }
            // One character: a digit, a space, or an uppercase letter other than H, U, W and Z.
            flag = Regex.IsMatch(record.Phase, "^(0|1|2|3|4|5|6|7|8|9|A|B|C|D|E|F|G|I|J|K|L|M|N|O|P|Q|R|S|T|V|X|Y| )$");
            if (!flag)
            {
                AddError("^(0|1|2|3|4|5|6|7|8|9|A|B|C|D|E|F|G|I|J|K|L|M|N|O|P|Q|R|S|T|V|X|Y|)$", record, ErreurFormat.ERR_FMT_PHASE);
            }
            // One character from A–H, J–N, P–R, T, V, W or 1–8, or a space. For example, 'I', 'O',
            // 'S', '0' and '9' fail. The same rule applies to all four modifiers.
            flag = Regex.IsMatch(record.Modificateur1, "^([A-HJ-NP-RTVW1-8]|[ ])$");
            if (!flag)
            {
                AddError("^\\*$", record, ErreurFormat.ERR_FMT_MOD1);
            }
            flag = Regex.IsMatch(record.Modificateur2, "^([A-HJ-NP-RTVW1-8]|[ ])$");
            if (!flag)
            {
                AddError("^\\*$", record, ErreurFormat.ERR_FMT_MOD2);
            }
            flag = Regex.IsMatch(record.Modificateur3, "^([A-HJ-NP-RTVW1-8]|[ ])$");
            if (!flag)
            {
                AddError("^\\*$", record, ErreurFormat.ERR_FMT_MOD3);
            }
            flag = Regex.IsMatch(record.Modificateur4, "^([A-HJ-NP-RTVW1-8]|[ ])$");
            if (!flag)
            {
                AddError("^\\*$", record, ErreurFormat.ERR_FMT_MOD4);
            }
            // One digit from 0 to 5.
            flag = Regex.IsMatch(record.AssocNonPrev, "^([0-5])$");
            if (!flag)
            {
                AddError("^([0-5])$", record, ErreurFormat.ERR_VAL_ASSOC);
            }
            // One character: a space, 'P' or 'D'.
            flag = Regex.IsMatch(record.CodRembExcep, "^([ PD])$");
            if (!flag)
            {
                AddError("^([ PD])$", record, ErreurFormat.ERR_VAL_COD_REMB_EXC);
            }
            // First digit 1–4 with second 1–8, first 5–8 with second 1–5, or '0' followed by a
            // space. For example, "36" and "0 " pass, while "39", "56" and "00" fail. The same
            // rule applies to all sixteen slots; "0[ ]" and "[0][ ]" in the later slots match the
            // same strings.
            flag = Regex.IsMatch(record.NumDent1, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT1);
            }
            flag = Regex.IsMatch(record.NumDent2, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT2);
            }
            flag = Regex.IsMatch(record.NumDent3, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT3);
            }
            flag = Regex.IsMatch(record.NumDent4, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT4);
            }
            flag = Regex.IsMatch(record.NumDent5, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT5);
            }
            flag = Regex.IsMatch(record.NumDent6, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT6);
            }
            flag = Regex.IsMatch(record.NumDent7, "^([1-4][1-8]|[5-8][1-5]|0[ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT7);
            }
            // Slots 8 to 16 write the zero as "[0]", which has the same meaning as the plain "0"
            // in slots 1 to 7.
            flag = Regex.IsMatch(record.NumDent8, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT8);
            }
            flag = Regex.IsMatch(record.NumDent9, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT9);
            }
            flag = Regex.IsMatch(record.NumDent10, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT10);
            }
            flag = Regex.IsMatch(record.NumDent11, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT11);
            }
            flag = Regex.IsMatch(record.NumDent12, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT12);
            }
            flag = Regex.IsMatch(record.NumDent13, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT13);
            }
            flag = Regex.IsMatch(record.NumDent14, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT14);
            }
            flag = Regex.IsMatch(record.NumDent15, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT15);
            }
            flag = Regex.IsMatch(record.NumDent16, "^([1-4][1-8]|[5-8][1-5]|[0][ ])$");
            if (!flag)
            {
                AddError("^([1-4][1-8]|[5-8][1-5]|[0][ ])$", record, ErreurFormat.ERR_VAL_DENT16);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFM");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.ModTraitement);
            stringBuilder.Append(record.DiscipPrestat);
            // The act date is written as two leading characters followed by the MoisAnDateAno
            // value; the CCAM code, modifiers and tooth numbers follow as stored.
            stringBuilder.Append(record.DateActe.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe));
            stringBuilder.Append(record.CodCCAM);
            stringBuilder.Append(record.ExtDocumentaire);
            stringBuilder.Append(record.Activite);
            stringBuilder.Append(record.Phase);
            stringBuilder.Append(record.Modificateur1);
            stringBuilder.Append(record.Modificateur2);
            stringBuilder.Append(record.Modificateur3);
            stringBuilder.Append(record.Modificateur4);
            stringBuilder.Append(record.AssocNonPrev);
            stringBuilder.Append(record.CodRembExcep);
            // The sixteen tooth numbers are written in slot order.
            stringBuilder.Append(record.NumDent1);
            stringBuilder.Append(record.NumDent2);
            stringBuilder.Append(record.NumDent3);
            stringBuilder.Append(record.NumDent4);
            stringBuilder.Append(record.NumDent5);
            stringBuilder.Append(record.NumDent6);
            stringBuilder.Append(record.NumDent7);
            stringBuilder.Append(record.NumDent8);
            stringBuilder.Append(record.NumDent9);
            stringBuilder.Append(record.NumDent10);
            stringBuilder.Append(record.NumDent11);
            stringBuilder.Append(record.NumDent12);
            stringBuilder.Append(record.NumDent13);
            stringBuilder.Append(record.NumDent14);
            stringBuilder.Append(record.NumDent15);
            stringBuilder.Append(record.NumDent16);
            return stringBuilder.ToString();
        }

        public static string ValidateRecordI(TypeRSFI record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                // As in the other types, only the exact string "0" reaches this branch.
                AddError("^(0+)$", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            var dateDebSejourValid = Routines.VerifFormatDate(record.DateDebSejour);
            if (!dateDebSejourValid)
            {
                AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATDEB_SEJOUR);
            }
            var dateFinSejourValid = Routines.VerifFormatDate(record.DateFinSejour);
            var datesSejourValid = dateDebSejourValid && dateFinSejourValid;
            // An all-zero end date escapes the error, and any other invalid value is reported, as
            // for type B.
            if (record.DateFinSejour != "00000000" && !dateFinSejourValid)
            {
                AddError("^[0]*$|^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_VAL_DATFIN_SEJOUR);
            }
            else if (dateDebSejourValid)
            {
                if (datesSejourValid)
                {
                    var dateDebSejour = Routines.ParserLaDate(record.DateDebSejour);
                    var dateFinSejour = Routines.ParserLaDate(record.DateFinSejour);
                    // A start strictly after the end is reported; equal dates pass.
                    if (dateDebSejour > dateFinSejour)
                    {
                        datesSejourValid = false;
                        AddError("DATE_DEBUT_SEJOUR>DATE_FIN_SEJOUR", record, ErreurFormat.ERR_VAL_DATDEB_DATFIN_SEJOUR);
                    }
                }
            }
            // Exactly one uppercase letter, so a lowercase letter or a space fails.
            flag = Regex.IsMatch(record.NatInterruption, "^([A-Z]{1})$");
            if (!flag)
            {
                AddError("^([A-Z]{1})$", record, ErreurFormat.ERR_VAL_NAT_INTER);
            }
            // Exactly nine digits, the same form as the two FINESS numbers.
            flag = Regex.IsMatch(record.Etablissement, "^([0-9]{9})$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_ETAB);
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFI");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.DateDebSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateDebSejour));
            // The end date is written even when it is all zeros, using the same two-character
            // prefix and MoisAnDateAno value.
            stringBuilder.Append(record.DateFinSejour.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateFinSejour));
            stringBuilder.Append(record.NatInterruption);
            stringBuilder.Append(record.Etablissement);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks a type L record and returns its line tagged "RSFL". After the shared checks, it
        /// handles five act slots, each made of a date, a quantity and a code. Each part of a slot
        /// is checked only when it is not blank after trimming, so empty slots add no errors. Codes
        /// are looked up in Nabm.txt.
        /// </summary>
        public static string ValidateRecordL(TypeRSFL record)
        {
            var flag = false;
            flag = Regex.IsMatch(record.NumFINESSJur, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_JUR);
            }
            flag = Regex.IsMatch(record.NumFINESSEtab, "^[0-9]{9}$");
            if (!flag)
            {
                AddError("^[0-9]{9}$", record, ErreurFormat.ERR_FMT_NUM_FINESS_GEO);
            }
            flag = Regex.IsMatch(record.NumEntree, TextConstants.NumEntreePattern);
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_ENT);
            }
            flag = Regex.IsMatch(record.NumImmat, "^[0-9]{13}$");
            if (!flag)
            {
                AddError("^[0-9]{13}$", record, ErreurFormat.ERR_FMT_IMMAT);
            }
            flag = Routines.CltNirKey(record.NumImmat, record.CleImmat);
            if (!flag)
            {
                AddError("^[0-9]{2}$", record, ErreurFormat.ERR_VAL_CLE_IMMAT);
            }
            flag = Regex.IsMatch(record.RangBeneficiaire, "^[0-9]{1}$");
            if (!flag)
            {
                AddError("^[0-9]{1}$", record, ErreurFormat.ERR_FMT_RANG);
            }
            flag = Regex.IsMatch(record.NumFacture, "^([A-Za-z0-9])[0-9]*$");
            if (!flag)
            {
                AddError("^([A-Za-z0-9])[0-9]*$", record, ErreurFormat.ERR_FMT_NUM_FAC);
            }
            else if (record.NumFacture == "0")
            {
                AddError("^(0+)$", record, ErreurFormat.ERR_VAL_NUM_FAC);
            }
            flag = Regex.IsMatch(record.ModTraitement, "^([DFE])$");
            if (!flag)
            {
                AddError("^(11|12|13|51|61|62|63|69|71|72)$", record, ErreurFormat.ERR_VAL_MT);
            }
            flag = Regex.IsMatch(record.DiscipPrestat, "^(([A-Z]|[0-9]){3})$");
            if (!flag)
            {
                AddError("^(([A-Z]|[0-9]){3})$", record, ErreurFormat.ERR_FMT_DMT);
            }
            bool dateActe1Valid;
            // Trim throws NullReferenceException on a null field, and that ends the export. A
            // value made only of spaces counts as absent and is not checked.
            if (record.DateActe1.Trim() != string.Empty)
            {
                dateActe1Valid = Routines.VerifFormatDate(record.DateActe1);
                if (!dateActe1Valid)
                {
                    AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_DATE_ACTE1);
                }
            }
            // A non-blank quantity must be digits only. Leading or trailing spaces make it fail,
            // because the match uses the untrimmed value.
            if (record.QuantitéActe1.Trim() != string.Empty)
            {
                flag = Regex.IsMatch(record.QuantitéActe1, "^[0-9]+$");
                if (!flag)
                {
                    AddError("^[0-9]+$", record, ErreurFormat.ERR_QUANTITE_ACTE1);
                }
            }
            // A non-blank code is looked up in the NABM table exactly as stored, without trimming,
            // and the code itself is passed along with the error.
            if (record.CodeActe1.Trim() != string.Empty)
            {
                flag = refFunction.ExistCodeActeNABM(record.CodeActe1, RepAppli.Ref + "Nabm.txt");
                if (!flag)
                {
                    AddError(record.CodeActe1, record, ErreurFormat.ERR_CODE_ACTE1);
                }
            }
            // The second slot follows the same three optional checks as the first, with its own
            // error codes.
            bool dateActe2Valid;
            if (record.DateActe2.Trim() != string.Empty)
            {
                dateActe2Valid = Routines.VerifFormatDate(record.DateActe2);
                if (!dateActe2Valid)
                {
                    AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_DATE_ACTE2);
                }
            }
            if (record.QuantitéActe2.Trim() != string.Empty)
            {
                flag = Regex.IsMatch(record.QuantitéActe2, "^[0-9]+$");
                if (!flag)
                {
                    AddError("^[0-9]+$", record, ErreurFormat.ERR_QUANTITE_ACTE2);
                }
            }
            if (record.CodeActe2.Trim() != string.Empty)
            {
                flag = refFunction.ExistCodeActeNABM(record.CodeActe2, RepAppli.Ref + "Nabm.txt");
                if (!flag)
                {
                    AddError(record.CodeActe2, record, ErreurFormat.ERR_CODE_ACTE2);
                }
            }
            // The third slot follows the same three optional checks.
            bool dateActe3Valid;
            if (record.DateActe3.Trim() != string.Empty)
            {
                dateActe3Valid = Routines.VerifFormatDate(record.DateActe3);
                if (!dateActe3Valid)
                {
                    AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_DATE_ACTE3);
                }
            }
            if (record.QuantitéActe3.Trim() != string.Empty)
            {
                flag = Regex.IsMatch(record.QuantitéActe3, "^[0-9]+$");
                if (!flag)
                {
                    AddError("^[0-9]+$", record, ErreurFormat.ERR_QUANTITE_ACTE3);
                }
            }
            if (record.CodeActe3.Trim() != string.Empty)
            {
                flag = refFunction.ExistCodeActeNABM(record.CodeActe3, RepAppli.Ref + "Nabm.txt");
                if (!flag)
                {
                    AddError(record.CodeActe3, record, ErreurFormat.ERR_CODE_ACTE3);
                }
            }
            // The fourth slot follows the same three optional checks.
            bool dateActe4Valid;
            if (record.DateActe4.Trim() != string.Empty)
            {
                dateActe4Valid = Routines.VerifFormatDate(record.DateActe4);
                if (!dateActe4Valid)
                {
                    AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_DATE_ACTE4);
                }
            }
            if (record.QuantitéActe4.Trim() != string.Empty)
            {
                flag = Regex.IsMatch(record.QuantitéActe4, "^[0-9]+$");
                if (!flag)
                {
                    AddError("^[0-9]+$", record, ErreurFormat.ERR_QUANTITE_ACTE4);
                }
            }
            if (record.CodeActe4.Trim() != string.Empty)
            {
                flag = refFunction.ExistCodeActeNABM(record.CodeActe4, RepAppli.Ref + "Nabm.txt");
                if (!flag)
                {
                    AddError(record.CodeActe4, record, ErreurFormat.ERR_CODE_ACTE4);
                }
            }
            // The fifth slot follows the same three optional checks.
            bool dateActe5Valid;
            if (record.DateActe5.Trim() != string.Empty)
            {
                dateActe5Valid = Routines.VerifFormatDate(record.DateActe5);
                if (!dateActe5Valid)
                {
                    AddError("^([1-9]{1})[0-9]{7}$", record, ErreurFormat.ERR_DATE_ACTE5);
                }
            }
            if (record.QuantitéActe5.Trim() != string.Empty)
            {
                flag = Regex.IsMatch(record.QuantitéActe5, "^[0-9]+$");
                if (!flag)
                {
                    AddError("^[0-9]+$", record, ErreurFormat.ERR_QUANTITE_ACTE5);
                }
            }
            if (record.CodeActe5.Trim() != string.Empty)
            {
                flag = refFunction.ExistCodeActeNABM(record.CodeActe5, RepAppli.Ref + "Nabm.txt");
                if (!flag)
                {
                    AddError(record.CodeActe5, record, ErreurFormat.ERR_CODE_ACTE5);
                }
            }
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append("RSFL");
            stringBuilder.Append(record.NumFINESSJur);
            stringBuilder.Append(record.NumFINESSEtab);
            stringBuilder.Append(record.NumEntree);
            stringBuilder.Append(record.NumImmat);
            stringBuilder.Append(record.CleImmat);
            stringBuilder.Append(record.RangBeneficiaire);
            stringBuilder.Append(record.NumFacture);
            stringBuilder.Append(record.ModTraitement);
            stringBuilder.Append(record.DiscipPrestat);
            // All five slots are written even when blank. Substring(0, 2) needs at least two
            // characters, so an absent date must be padded with spaces and not left empty, or the
            // export stops.
            stringBuilder.Append(record.DateActe1.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe1));
            // Quantities and codes are copied as stored, without SafeConvertToNum, unlike the
            // amounts in the other record types.
            stringBuilder.Append(record.QuantitéActe1);
            stringBuilder.Append(record.CodeActe1);
            stringBuilder.Append(record.DateActe2.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe2));
            stringBuilder.Append(record.QuantitéActe2);
            stringBuilder.Append(record.CodeActe2);
            stringBuilder.Append(record.DateActe3.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe3));
            stringBuilder.Append(record.QuantitéActe3);
            stringBuilder.Append(record.CodeActe3);
            stringBuilder.Append(record.DateActe4.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe4));
            stringBuilder.Append(record.QuantitéActe4);
            stringBuilder.Append(record.CodeActe4);
            stringBuilder.Append(record.DateActe5.Substring(0, 2));
            stringBuilder.Append(Routines.MoisAnDateAno(record.DateActe5));
            stringBuilder.Append(record.QuantitéActe5);
            stringBuilder.Append(record.CodeActe5);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds one ErrRSF from the record's type letter, entry number and invoice number plus
        /// the given error code, and appends it to MoteurPrive.ColListErrRSF. Each call adds a new
        /// entry with no duplicate check, and nothing in this class clears the list, so entries
        /// pile up across records and across calls to WriteRsfFile.
        /// </summary>
        private static void AddError(string aValMotif, TypeRSF record, string aMsgErr)
        {
            ErrRSF errRSF = new ErrRSF();
            errRSF.TYPE = record.TypeEnreg;
            errRSF.NO_ENT = record.NumEntree;
            errRSF.NO_FAC = record.NumFacture;
            errRSF.CODE_ERR = aMsgErr;
            MoteurPrive.ColListErrRSF.Add(errRSF);
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so refFunction is ready before
        /// any validator calls ExistCodeActe, ExistCodeCCAM or ExistCodeActeNABM.
        /// </summary>
        static RsfExporter()
        {
            RsfExporter.refFunction = new Function();
        }
    }
}
