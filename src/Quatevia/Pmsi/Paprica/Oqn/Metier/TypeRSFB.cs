/*
 * Represents one fixed-width record line and extends TypeRSF with the fields that follow the
 * shared identification part. ParseLigne is the entry point for reading. It checks that the line
 * is exactly 152 characters long, cuts each field out at a fixed offset and returns a filled
 * instance; otherwise it returns null and increments an error counter. The other two constructors
 * build an instance from an existing one or from explicit values, without any parsing. Every
 * value, dates and amounts included, is kept as the raw substring, so no numeric or date
 * conversion happens here.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    /// <summary>
    /// Inherits the identification members NoLig, TypeEnreg, NumFINESSJur, NumFINESSEtab,
    /// NumEntree, NumImmat, CleImmat, RangBeneficiaire and NumFacture from TypeRSF, and assigns
    /// them by name rather than through its own fields.
    /// </summary>
    public class TypeRSFB : Quatevia.Pmsi.Paprica.Oqn.Metier.TypeRSF
    {
        #region "Attributs"

        /// <summary>
        /// Each of these 19 fields holds the text of one slice of the line exactly as ParseLigne
        /// cut it, padding and leading zeros included; a field stays null when the parameterless
        /// constructor is used and nothing sets it.
        /// </summary>
        private string codActe;
        private string codPCHFJ;
        private string coefficient;
        private string coefMCOHAD;
        private string dateDebSejour;
        private string dateFinSejour;
        private string discipPrestat;
        private string justifExoTM;
        private string modTraitement;
        private string montBaseRemb;
        private string montRembAMC;
        private string montRembAMO;
        private string montRembNOEMIERet;
        private string montTotDepense;
        private string natOpNOEMIERet;
        private string numGHSGHT;
        private string prixUnit;
        private string quantite;
        private string txPresta;
        #endregion

        #region "Proprierties"

        /// <summary>
        /// The properties are plain pass-throughs: setters check neither length nor content, so a
        /// value set here is not held to the width ParseLigne uses for that field.
        /// </summary>
        public string ModTraitement
        {
            get { return modTraitement; }
            set { modTraitement = value; }
        }

        public string DiscipPrestat
        {
            get { return discipPrestat; }
            set { discipPrestat = value; }
        }

        public string DateDebSejour
        {
            get { return dateDebSejour; }
            set { dateDebSejour = value; }
        }

        public string DateFinSejour
        {
            get { return dateFinSejour; }
            set { dateFinSejour = value; }
        }

        public string CodActe
        {
            get { return codActe; }
            set { codActe = value; }
        }

        public string Quantite
        {
            get { return quantite; }
            set { quantite = value; }
        }

        public string JustifExoTM
        {
            get { return justifExoTM; }
            set { justifExoTM = value; }
        }

        public string Coefficient
        {
            get { return coefficient; }
            set { coefficient = value; }
        }

        public string CodPCHFJ
        {
            get { return codPCHFJ; }
            set { codPCHFJ = value; }
        }

        public string CoefMCOHAD
        {
            get { return coefMCOHAD; }
            set { coefMCOHAD = value; }
        }

        public string PrixUnit
        {
            get { return prixUnit; }
            set { prixUnit = value; }
        }

        public string MontBaseRemb
        {
            get { return montBaseRemb; }
            set { montBaseRemb = value; }
        }

        public string TxPresta
        {
            get { return txPresta; }
            set { txPresta = value; }
        }

        public string MontRembAMO
        {
            get { return montRembAMO; }
            set { montRembAMO = value; }
        }

        public string MontTotDepense
        {
            get { return montTotDepense; }
            set { montTotDepense = value; }
        }

        public string MontRembAMC
        {
            get { return montRembAMC; }
            set { montRembAMC = value; }
        }

        public string NumGHSGHT
        {
            get { return numGHSGHT; }
            set { numGHSGHT = value; }
        }

        public string MontRembNOEMIERet
        {
            get { return montRembNOEMIERet; }
            set { montRembNOEMIERet = value; }
        }

        public string NatOpNOEMIERet
        {
            get { return natOpNOEMIERet; }
            set { natOpNOEMIERet = value; }
        }

        #endregion

        #region "Constructeurs"

        /// <summary>
        /// Leaves every field null; ParseLigne starts from this instance and fills it only when the
        /// length check passes.
        /// </summary>
        public TypeRSFB()
        {
        }

        /// <summary>
        /// Copies all 28 values, the 19 fields of this class plus the 9 inherited ones, from
        /// formatRSFB. Strings are immutable, so sharing the references keeps the copy unaffected
        /// by later changes to the source. A null formatRSFB throws NullReferenceException at the
        /// first read.
        /// </summary>
        public TypeRSFB(TypeRSFB formatRSFB)
        {
            this.NoLig = formatRSFB.NoLig;
            this.CleImmat = formatRSFB.CleImmat;
            this.codActe = formatRSFB.CodActe;
            this.codPCHFJ = formatRSFB.CodPCHFJ;
            this.coefficient = formatRSFB.Coefficient;
            this.coefMCOHAD = formatRSFB.CoefMCOHAD;
            this.dateDebSejour = formatRSFB.DateDebSejour;
            this.dateFinSejour = formatRSFB.DateFinSejour;
            this.discipPrestat = formatRSFB.DiscipPrestat;
            this.justifExoTM = formatRSFB.JustifExoTM;
            this.modTraitement = formatRSFB.ModTraitement;
            this.montBaseRemb = formatRSFB.MontBaseRemb;
            this.montRembAMC = formatRSFB.MontRembAMC;
            this.montRembAMO = formatRSFB.MontRembAMO;
            this.montRembNOEMIERet = formatRSFB.MontRembNOEMIERet;
            this.montTotDepense = formatRSFB.MontTotDepense;
            this.natOpNOEMIERet = formatRSFB.NatOpNOEMIERet;
            this.NumEntree = formatRSFB.NumEntree;
            this.NumFacture = formatRSFB.NumFacture;
            this.NumFINESSEtab = formatRSFB.NumFINESSEtab;
            this.NumFINESSJur = formatRSFB.NumFINESSJur;
            this.numGHSGHT = formatRSFB.NumGHSGHT;
            this.NumImmat = formatRSFB.NumImmat;
            this.prixUnit = formatRSFB.PrixUnit;
            this.quantite = formatRSFB.Quantite;
            this.RangBeneficiaire = formatRSFB.RangBeneficiaire;
            this.txPresta = formatRSFB.TxPresta;
            this.TypeEnreg = formatRSFB.TypeEnreg;
        }

        /// <summary>
        /// Parameters follow the order in which fields appear in the line, from typeEnreg to
        /// natOpNOEMIERet, while the body assigns them in another order; that order does not matter
        /// because each assignment is independent. All parameters but nolig are strings, so two
        /// arguments passed in swapped positions still compile and only show up in the data.
        /// </summary>
        public TypeRSFB(Int32 nolig, string typeEnreg, string numFINESSJur, string numFINESSEtab, string numEntree, string numImmat,
            string cleImmat, string rangBeneficiaire, string numFacture, string modTraitement, string discipPrestat,
            string dateDebSejour, string dateFinSejour, string codActe, string quantite, string justifExoTM, string coefficient,
            string codPCHFJ, string coefMCOHAD, string prixUnit, string montBaseRemb, string txPresta, string montRembAMO, string montTotDepense,
            string montRembAMC, string numGHSGHT, string montRembNOEMIERet, string natOpNOEMIERet)
        {
            this.NoLig = nolig;
            this.CleImmat = cleImmat;
            this.codActe = codActe;
            this.codPCHFJ = codPCHFJ;
            this.coefficient = coefficient;
            this.coefMCOHAD = coefMCOHAD;
            this.dateDebSejour = dateDebSejour;
            this.dateFinSejour = dateFinSejour;
            this.discipPrestat = discipPrestat;
            this.justifExoTM = justifExoTM;
            this.modTraitement = modTraitement;
            this.montBaseRemb = montBaseRemb;
            this.montRembAMC = montRembAMC;
            this.montRembAMO = montRembAMO;
            this.montRembNOEMIERet = montRembNOEMIERet;
            this.montTotDepense = montTotDepense;
            this.natOpNOEMIERet = natOpNOEMIERet;
            this.NumEntree = numEntree;
            this.NumFacture = numFacture;
            this.NumFINESSEtab = numFINESSEtab;
            this.NumFINESSJur = numFINESSJur;
            this.numGHSGHT = numGHSGHT;
            this.NumImmat = numImmat;
            this.prixUnit = prixUnit;
            this.quantite = quantite;
            this.RangBeneficiaire = rangBeneficiaire;
            this.txPresta = txPresta;
            this.TypeEnreg = typeEnreg;
        }
        #endregion

        #region "Méthodes"

        /// <summary>
        /// Returns null and adds one to nbErrLg when the line length is not 152, so callers must
        /// test for null before using the result.
        /// </summary>
        public static TypeRSFB ParseLigne(string ligneRSFB, ref Int32 nbErrLg, ref Int32 nbErrFINESS, ref Int32 nbLu)
        {
            TypeRSFB typeRSFB = new TypeRSFB();

            try
            {
                // Only an exact length of 152 is accepted: the last slice starts at 149 with
                // length 3 and ends at 152, so a shorter line would make Substring run past the
                // end and a longer one would leave trailing text unread.
                if (ligneRSFB.Length == 152)
                {
                    // The first three fields take their offsets and lengths from TypeRSF members
                    // rather than literals; from index 19 on, the offsets are written directly
                    // here.
                    typeRSFB.TypeEnreg = ligneRSFB.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    typeRSFB.NumFINESSJur = ligneRSFB.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    typeRSFB.NumFINESSEtab = ligneRSFB.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    // From here the slices are contiguous, each start being the previous start
                    // plus its length: 19+9 gives 28 for NumImmat, 28+13 gives 41 for CleImmat.
                    // Changing one width means shifting every later start.
                    typeRSFB.NumEntree = ligneRSFB.Substring(19, 9);
                    // ToUpper is applied only to code-like fields such as NumImmat, CodActe,
                    // JustifExoTM and CodPCHFJ, so later comparisons see a single case; numeric
                    // and date fields are kept as read.
                    typeRSFB.NumImmat = ligneRSFB.Substring(28, 13).ToUpper();
                    typeRSFB.CleImmat = ligneRSFB.Substring(41, 2);
                    typeRSFB.RangBeneficiaire = ligneRSFB.Substring(43, 3);
                    typeRSFB.NumFacture = ligneRSFB.Substring(46, 9);
                    typeRSFB.ModTraitement = ligneRSFB.Substring(55, 2);
                    typeRSFB.DiscipPrestat = ligneRSFB.Substring(57, 3);
                    // Both dates are 8-character slices (60 to 67 and 68 to 75) and are neither
                    // validated nor converted here.
                    typeRSFB.DateDebSejour = ligneRSFB.Substring(60, 8);
                    typeRSFB.DateFinSejour = ligneRSFB.Substring(68, 8);
                    typeRSFB.CodActe = ligneRSFB.Substring(76, 5).ToUpper();
                    typeRSFB.Quantite = ligneRSFB.Substring(81, 3);
                    typeRSFB.JustifExoTM = ligneRSFB.Substring(84, 1).ToUpper();
                    typeRSFB.Coefficient = ligneRSFB.Substring(85, 5);
                    typeRSFB.CodPCHFJ = ligneRSFB.Substring(90, 1).ToUpper();
                    typeRSFB.CoefMCOHAD = ligneRSFB.Substring(91, 5);
                    typeRSFB.PrixUnit = ligneRSFB.Substring(96, 7);
                    // Amounts and rates stay as unparsed text with the width of their slot, for
                    // example MontBaseRemb covers indexes 103 to 110; any arithmetic on them must
                    // parse them first.
                    typeRSFB.MontBaseRemb = ligneRSFB.Substring(103, 8);
                    typeRSFB.TxPresta = ligneRSFB.Substring(111, 3);
                    typeRSFB.MontRembAMO = ligneRSFB.Substring(114, 8);
                    typeRSFB.MontTotDepense = ligneRSFB.Substring(122, 8);
                    typeRSFB.MontRembAMC = ligneRSFB.Substring(130, 7);
                    typeRSFB.NumGHSGHT = ligneRSFB.Substring(137, 4);
                    typeRSFB.MontRembNOEMIERet = ligneRSFB.Substring(141, 8);
                    typeRSFB.NatOpNOEMIERet = ligneRSFB.Substring(149, 3);
                }
                else
                {
                    nbErrLg++;
                    return null;
                }
            }
            catch
            {
                // Any exception thrown in the try, including the NullReferenceException raised by
                // a null line at the Length check, is replaced by a generic Exception whose
                // message embeds the whole line; String.Format renders a null line as an empty
                // string there.
                throw new Exception (String.Format("format d'enregistrement {0} non reconnu\r\n", ligneRSFB));
            }
            // Reached only after every field has been sliced, since the wrong-length branch
            // returns early.
            return typeRSFB;
        }
        #endregion
    }
}
