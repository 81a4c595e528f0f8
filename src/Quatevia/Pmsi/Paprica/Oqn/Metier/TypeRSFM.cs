/*
 * Turns one fixed-width text line of 122 characters into an object whose every field is a raw
 * string slice, and builds such objects from an existing instance or from explicit values. It
 * extends TypeRSF, which supplies the shared header fields (NoLig, TypeEnreg, the FINESS numbers,
 * entry, insurance and invoice numbers) and the offset constants used for the first three slices.
 * ParseLigne is the text entry point: it checks the length, cuts each field at a fixed offset and
 * either returns the filled instance or null, bumping the caller's length-error counter. Of the
 * three counters passed by ref, only nbErrLg is changed here. Adding a field means updating both
 * constructors and ParseLigne together.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class TypeRSFM : TypeRSF
    {
        /// <summary>
        /// Every field is kept as text exactly as sliced from the line, with no trimming, padding
        /// or type conversion, so spaces and leading zeros survive into the properties.
        /// </summary>
        private string _modTraitement;
        private string _discipPrestat;
        private string _dateActe;
        private string _codCCAM;
        private string _extDocumentaire;
        private string _activite;
        private string _phase;
        private string _modificateur1;
        private string _modificateur2;
        private string _modificateur3;
        private string _modificateur4;
        private string _assocNonPrev;
        private string _codRembExcep;
        /// <summary>
        /// Sixteen two-character tooth slots, filled from positions 90 through 121 of the line;
        /// unused slots keep whatever characters the line holds there, typically spaces.
        /// </summary>
        private string _numDent1;
        private string _numDent2;
        private string _numDent3;
        private string _numDent4;
        private string _numDent5;
        private string _numDent6;
        private string _numDent7;
        private string _numDent8;
        private string _numDent9;
        private string _numDent10;
        private string _numDent11;
        private string _numDent12;
        private string _numDent13;
        private string _numDent14;
        private string _numDent15;
        private string _numDent16;
        public string ModTraitement
        {
            get { return this._modTraitement; }
            set { this._modTraitement = value; }
        }
        public string DiscipPrestat
        {
            get { return this._discipPrestat; }
            set { this._discipPrestat = value; }
        }
        public string DateActe
        {
            get { return this._dateActe; }
            set { this._dateActe = value; }
        }
        public string CodCCAM
        {
            get { return this._codCCAM; }
            set { this._codCCAM = value; }
        }
        public string ExtDocumentaire
        {
            get { return this._extDocumentaire; }
            set { this._extDocumentaire = value; }
        }
        public string Activite
        {
            get { return this._activite; }
            set { this._activite = value; }
        }
        public string Phase
        {
            get { return this._phase; }
            set { this._phase = value; }
        }
        public string Modificateur1
        {
            get { return this._modificateur1; }
            set { this._modificateur1 = value; }
        }
        public string Modificateur2
        {
            get { return this._modificateur2; }
            set { this._modificateur2 = value; }
        }
        public string Modificateur3
        {
            get { return this._modificateur3; }
            set { this._modificateur3 = value; }
        }
        public string Modificateur4
        {
            get { return this._modificateur4; }
            set { this._modificateur4 = value; }
        }
        public string AssocNonPrev
        {
            get { return this._assocNonPrev; }
            set { this._assocNonPrev = value; }
        }
        public string CodRembExcep
        {
            get { return this._codRembExcep; }
            set { this._codRembExcep = value; }
        }
        public string NumDent1
        {
            get { return this._numDent1; }
            set { this._numDent1 = value; }
        }
        public string NumDent2
        {
            get { return this._numDent2; }
            set { this._numDent2 = value; }
        }
        public string NumDent3
        {
            get { return this._numDent3; }
            set { this._numDent3 = value; }
        }
        public string NumDent4
        {
            get { return this._numDent4; }
            set { this._numDent4 = value; }
        }
        public string NumDent5
        {
            get { return this._numDent5; }
            set { this._numDent5 = value; }
        }
        public string NumDent6
        {
            get { return this._numDent6; }
            set { this._numDent6 = value; }
        }
        public string NumDent7
        {
            get { return this._numDent7; }
            set { this._numDent7 = value; }
        }
        public string NumDent8
        {
            get { return this._numDent8; }
            set { this._numDent8 = value; }
        }
        public string NumDent9
        {
            get { return this._numDent9; }
            set { this._numDent9 = value; }
        }
        public string NumDent10
        {
            get { return this._numDent10; }
            set { this._numDent10 = value; }
        }
        public string NumDent11
        {
            get { return this._numDent11; }
            set { this._numDent11 = value; }
        }
        public string NumDent12
        {
            get { return this._numDent12; }
            set { this._numDent12 = value; }
        }
        public string NumDent13
        {
            get { return this._numDent13; }
            set { this._numDent13 = value; }
        }
        public string NumDent14
        {
            get { return this._numDent14; }
            set { this._numDent14 = value; }
        }
        public string NumDent15
        {
            get { return this._numDent15; }
            set { this._numDent15 = value; }
        }
        public string NumDent16
        {
            get { return this._numDent16; }
            set { this._numDent16 = value; }
        }
        /// <summary>
        /// Leaves all fields null; ParseLigne starts from this and fills them in.
        /// </summary>
        public TypeRSFM()
        {
        }
        /// <summary>
        /// Copies every property, base-class ones included, one assignment each; the strings are
        /// shared rather than duplicated, which is harmless because strings are immutable. A null
        /// argument throws NullReferenceException on the first read. Any field left out here would
        /// silently stay null in the copy.
        /// </summary>
        public TypeRSFM(TypeRSFM formatRSFM)
        {
            this.NoLig = formatRSFM.NoLig;
            this.Activite = formatRSFM.Activite;
            this.AssocNonPrev = formatRSFM.AssocNonPrev;
            this.CleImmat = formatRSFM.CleImmat;
            this.CodCCAM = formatRSFM.CodCCAM;
            this.CodRembExcep = formatRSFM.CodRembExcep;
            this.DateActe = formatRSFM.DateActe;
            this.DiscipPrestat = formatRSFM.DiscipPrestat;
            this.ExtDocumentaire = formatRSFM.ExtDocumentaire;
            this.Modificateur1 = formatRSFM.Modificateur1;
            this.Modificateur2 = formatRSFM.Modificateur2;
            this.Modificateur3 = formatRSFM.Modificateur3;
            this.Modificateur4 = formatRSFM.Modificateur4;
            this.ModTraitement = formatRSFM.ModTraitement;
            this.NumDent1 = formatRSFM.NumDent1;
            this.NumDent10 = formatRSFM.NumDent10;
            this.NumDent11 = formatRSFM.NumDent11;
            this.NumDent12 = formatRSFM.NumDent12;
            this.NumDent13 = formatRSFM.NumDent13;
            this.NumDent14 = formatRSFM.NumDent14;
            this.NumDent15 = formatRSFM.NumDent15;
            this.NumDent16 = formatRSFM.NumDent16;
            this.NumDent2 = formatRSFM.NumDent2;
            this.NumDent3 = formatRSFM.NumDent3;
            this.NumDent4 = formatRSFM.NumDent4;
            this.NumDent5 = formatRSFM.NumDent5;
            this.NumDent6 = formatRSFM.NumDent6;
            this.NumDent7 = formatRSFM.NumDent7;
            this.NumDent8 = formatRSFM.NumDent8;
            this.NumDent9 = formatRSFM.NumDent9;
            this.NumEntree = formatRSFM.NumEntree;
            this.NumFacture = formatRSFM.NumFacture;
            this.NumFINESSEtab = formatRSFM.NumFINESSEtab;
            this.NumFINESSJur = formatRSFM.NumFINESSJur;
            this.NumImmat = formatRSFM.NumImmat;
            this.Phase = formatRSFM.Phase;
            this.RangBeneficiaire = formatRSFM.RangBeneficiaire;
            this.TypeEnreg = formatRSFM.TypeEnreg;
        }
        /// <summary>
        /// Positional constructor taking the fields in line order. The assignments run in a
        /// different order, which does not matter because each setter only stores its own value and
        /// none depends on another.
        /// </summary>
        public TypeRSFM(int nolig, string typeEnreg, string numFINESSJur, string numFINESSEtab, string numEntree, string numImmat, string cleImmat, string rangBeneficiaire, string numFacture, string modTraitement, string discipPrestat, string dateActe, string codCCAM, string extDocumentaire, string activite, string phase, string modificateur1, string modificateur2, string modificateur3, string modificateur4, string assocNonPrev, string codRembExcep, string numDent1, string numDent2, string numDent3, string numDent4, string numDent5, string numDent6, string numDent7, string numDent8, string numDent9, string numDent10, string numDent11, string numDent12, string numDent13, string numDent14, string numDent15, string numDent16)
        {
            this.NoLig = nolig;
            this.CleImmat = cleImmat;
            this.Activite = activite;
            this.AssocNonPrev = assocNonPrev;
            this.CodCCAM = codCCAM;
            this.CodRembExcep = codRembExcep;
            this.DateActe = dateActe;
            this.DiscipPrestat = discipPrestat;
            this.ExtDocumentaire = extDocumentaire;
            this.Modificateur1 = modificateur1;
            this.Modificateur2 = modificateur2;
            this.Modificateur3 = modificateur3;
            this.Modificateur4 = modificateur4;
            this.ModTraitement = modTraitement;
            this.NumDent1 = numDent1;
            this.NumDent10 = numDent10;
            this.NumDent11 = numDent11;
            this.NumDent12 = numDent12;
            this.NumDent13 = numDent13;
            this.NumDent14 = numDent14;
            this.NumDent15 = numDent15;
            this.NumDent16 = numDent16;
            this.NumDent2 = numDent2;
            this.NumDent3 = numDent3;
            this.NumDent4 = numDent4;
            this.NumDent5 = numDent5;
            this.NumDent6 = numDent6;
            this.NumDent7 = numDent7;
            this.NumDent8 = numDent8;
            this.NumDent9 = numDent9;
            this.NumEntree = numEntree;
            this.NumFacture = numFacture;
            this.NumFINESSEtab = numFINESSEtab;
            this.NumFINESSJur = numFINESSJur;
            this.NumImmat = numImmat;
            this.Phase = phase;
            this.RangBeneficiaire = rangBeneficiaire;
            this.TypeEnreg = typeEnreg;
        }
        /// <summary>
        /// Returns a filled instance, or null when the line is not exactly 122 characters, in which
        /// case nbErrLg is incremented. nbErrFINESS and nbLu are passed through unchanged. NoLig is
        /// not set here, so it keeps the default from construction and the caller must assign the
        /// line number itself.
        /// </summary>
        public static TypeRSFM ParseLigne(string lignersfm, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            TypeRSFM typeRSFM = new TypeRSFM();
            try
            {
                // The exact length guarantees every Substring below is in range: the last slice
                // starts at 120 with length 2 and ends at 122. A line with an extra character,
                // such as a trailing carriage return giving 123, is rejected rather than trimmed.
                if (lignersfm.Length == 122)
                {
                    // The first three slices take their offsets and lengths from base-class
                    // constants and are upper-cased, so later comparisons of the record type and
                    // FINESS numbers see a single case.
                    typeRSFM.TypeEnreg = lignersfm.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    typeRSFM.NumFINESSJur = lignersfm.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    typeRSFM.NumFINESSEtab = lignersfm.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    // From here the offsets are literal and contiguous, each start being the
                    // previous start plus its length: 19+9=28, 28+13=41, 41+2=43, 43+3=46,
                    // 46+9=55, 55+2=57, 57+3=60, 60+8=68. Shifting one field means shifting every
                    // later offset.
                    typeRSFM.NumEntree = lignersfm.Substring(19, 9);
                    // NumImmat is the only literal-offset field that is upper-cased; the remaining
                    // slices keep the case found in the line.
                    typeRSFM.NumImmat = lignersfm.Substring(28, 13).ToUpper();
                    typeRSFM.CleImmat = lignersfm.Substring(41, 2);
                    typeRSFM.RangBeneficiaire = lignersfm.Substring(43, 3);
                    typeRSFM.NumFacture = lignersfm.Substring(46, 9);
                    typeRSFM.ModTraitement = lignersfm.Substring(55, 2);
                    typeRSFM.DiscipPrestat = lignersfm.Substring(57, 3);
                    // The eight date characters are stored as they are; nothing here checks that
                    // they form a valid date.
                    typeRSFM.DateActe = lignersfm.Substring(60, 8);
                    // Thirteen characters from 68 to 80; the nine one-character fields that follow
                    // occupy positions 81 through 89 in order.
                    typeRSFM.CodCCAM = lignersfm.Substring(68, 13);
                    typeRSFM.ExtDocumentaire = lignersfm.Substring(81, 1);
                    typeRSFM.Activite = lignersfm.Substring(82, 1);
                    typeRSFM.Phase = lignersfm.Substring(83, 1);
                    typeRSFM.Modificateur1 = lignersfm.Substring(84, 1);
                    typeRSFM.Modificateur2 = lignersfm.Substring(85, 1);
                    typeRSFM.Modificateur3 = lignersfm.Substring(86, 1);
                    typeRSFM.Modificateur4 = lignersfm.Substring(87, 1);
                    typeRSFM.AssocNonPrev = lignersfm.Substring(88, 1);
                    typeRSFM.CodRembExcep = lignersfm.Substring(89, 1);
                    // Tooth slot k starts at 90 + 2*(k-1); for example slot 10 starts at 90+18=108
                    // and slot 16 at 90+30=120.
                    typeRSFM.NumDent1 = lignersfm.Substring(90, 2);
                    typeRSFM.NumDent2 = lignersfm.Substring(92, 2);
                    typeRSFM.NumDent3 = lignersfm.Substring(94, 2);
                    typeRSFM.NumDent4 = lignersfm.Substring(96, 2);
                    typeRSFM.NumDent5 = lignersfm.Substring(98, 2);
                    typeRSFM.NumDent6 = lignersfm.Substring(100, 2);
                    typeRSFM.NumDent7 = lignersfm.Substring(102, 2);
                    typeRSFM.NumDent8 = lignersfm.Substring(104, 2);
                    typeRSFM.NumDent9 = lignersfm.Substring(106, 2);
                    typeRSFM.NumDent10 = lignersfm.Substring(108, 2);
                    typeRSFM.NumDent11 = lignersfm.Substring(110, 2);
                    typeRSFM.NumDent12 = lignersfm.Substring(112, 2);
                    typeRSFM.NumDent13 = lignersfm.Substring(114, 2);
                    typeRSFM.NumDent14 = lignersfm.Substring(116, 2);
                    typeRSFM.NumDent15 = lignersfm.Substring(118, 2);
                    typeRSFM.NumDent16 = lignersfm.Substring(120, 2);
                }
                else
                {
                    // A wrong-length line is counted and reported as null rather than thrown, so
                    // callers must test the result for null before using it.
                    nbErrLg++;
                    return null;
                }
            }
            catch
            {
                // Any failure inside the try, including a null line whose Length read throws, is
                // replaced by a new Exception whose message is resource string 80186 formatted
                // with the line text; the original exception is not attached as its inner
                // exception.
                throw new Exception(string.Format(ResourceStrings.StringTable.GetString(80186), lignersfm));
            }
            // Reached only when the length matched and every slice was taken.
            return typeRSFM;
        }
    }
}
