/*
 * Turns one fixed-width line of exactly 132 characters into a 'C'-type RSF record whose fields are
 * all kept as strings. ParseLigne checks the length first. A line of any other length adds 1 to
 * the caller's nbErrLg and yields null. A line of the right length is cut into contiguous fields
 * using the offset table below, and a few of those fields are upper-cased. Any exception raised
 * while cutting is replaced by an Exception whose message is formatted with the line. The other
 * two constructors build the same record from an existing instance or from values already split,
 * and they check nothing.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    //Implementation of TypeRSFC : Type pour les enregistrements de type 'C' du RSF
    public class TypeRSFC : TypeRSF
    {
        /// <summary>
        /// Used by ParseLigne, which then sets every field itself; the type-specific fields stay
        /// null until assigned.
        /// </summary>
        public TypeRSFC()
        { }
        /// <summary>
        /// Copies every field of another 'C' record. The header values go through the base-class
        /// members, and the type-specific values go straight into the private fields. Strings are
        /// immutable, so later changes to one record never show in the other. A null argument
        /// throws NullReferenceException on the first read.
        /// </summary>
        public TypeRSFC (TypeRSFC formatRSFC)
        {
            NoLigValue     = formatRSFC.NoLig   ;
            CleImmat       = formatRSFC.CleImmat;
            _CodActe       = formatRSFC.CodActe ;
            _Coefficient   = formatRSFC.Coefficient;
            _DateActe      = formatRSFC.DateActe;
            _Denombrement  = formatRSFC.Denombrement ;
            _DiscipPrestat = formatRSFC.DiscipPrestat ;
            _JustifExoTM   = formatRSFC.JustifExoTM   ;
            _ModTraitement = formatRSFC.ModTraitement ;
            _MontBaseRemb  = formatRSFC.MontBaseRemb  ;
            _MontHonoraire = formatRSFC.MontHonoraire ;
            _MontRembAMC   = formatRSFC.MontRembAMC   ;
            _MontRembAMO   = formatRSFC.MontRembAMO   ;
            _MontRembNOEMIERet   = formatRSFC.MontRembNOEMIERet   ;
            _NatOpNOEMIERet      = formatRSFC.NatOpNOEMIERet      ;
            NumEntree            = formatRSFC.NumEntree           ;
            NumFactureValue      = formatRSFC.NumFacture          ;
            NumFinessEtabValue   = formatRSFC.NumFINESSEtab       ;
            NumFinessJurValue    = formatRSFC.NumFINESSJur        ;
            NumImmat             = formatRSFC.NumImmat            ;
            _PrixUnit            = formatRSFC.PrixUnit            ;
            _Quantite            = formatRSFC.Quantite            ;
            RangBeneficiaireValue = formatRSFC.RangBeneficiaire   ;
            _TxRemboursement     = formatRSFC.TxRemboursement     ;
            TypeEnregValue       = formatRSFC.TypeEnreg           ;
        }
        /// <summary>
        /// Builds a record from values already split. Nothing is checked for length, case or null,
        /// unlike ParseLigne, which upper-cases some fields. The parameters follow the order of the
        /// line layout, but the body assigns them in a different order, so a new field must be
        /// added in both places.
        /// </summary>
        public TypeRSFC(int nolig, string typeEnreg, string numFINESSJur, string numFINESSEtab, string numEntree, string numImmat, string cleImmat, string rangBeneficiaire, string numFacture, string modTraitement, string discipPrestat, string justifExoTM, string dateActe, string codActe, string quantite, string coefficient, string denombrement, string prixUnit, string montBaseRemb, string txRemboursement, string montRembAMO, string montHono, string montRembAMC, string montRembNOEMIERet, string natOpNOEMIERet)
        {
            NoLigValue        = nolig              ;
            CleImmat          = cleImmat           ;
            _CodActe          = codActe            ;
            _Coefficient      = coefficient        ;
            _DateActe         = dateActe           ;
            _Denombrement     = denombrement ;
            _DiscipPrestat    = discipPrestat ;
            _JustifExoTM      = justifExoTM    ;
            _ModTraitement    = modTraitement  ;
            _MontBaseRemb     = montBaseRemb   ;
            _MontHonoraire    = montHono ;
            _MontRembAMC      = montRembAMC    ;
            _MontRembAMO      = montRembAMO    ;
            _MontRembNOEMIERet= montRembNOEMIERet  ;
            _NatOpNOEMIERet   = natOpNOEMIERet     ;
            NumEntree         = numEntree;
            NumFactureValue   = numFacture         ;
            NumFinessEtabValue = numFINESSEtab     ;
            NumFinessJurValue = numFINESSJur       ;
            NumImmat          = numImmat           ;
            _PrixUnit         = prixUnit           ;
            _Quantite         = quantite           ;
            RangBeneficiaireValue = rangBeneficiaire ;
            _TxRemboursement  = txRemboursement    ;
            TypeEnregValue = typeEnreg;
        }
        /// <summary>
        /// Layout of the 132-character line: a name ending in 1 is the zero-based start offset, and
        /// a name ending in 2 is the length. The fields are contiguous, each start being the
        /// previous start plus its length. For example, DateActe starts at 61 for 8 characters and
        /// ends at 68, so CodActe starts at 69. The last field, at 129 for 3, ends exactly at 132,
        /// which is TC_LGTOTAL. Resizing one field means shifting every later start and the total.
        /// </summary>
        static private int TC_LGTOTAL = 132
                         , TC_NUMENTREE1    =  19
                         , TC_NUMENTREE2    =   9
                         , TC_NUMIMMAT1     =  28
                         , TC_NUMIMMAT2     =  13
                         , TC_CLEIMMAT1     =  41
                         , TC_CLEIMMAT2     =   2
                         , TC_RANGBENEFIC1  =  43
                         , TC_RANGBENEFIC2  =   3
                         , TC_NUMFAC1       =  46
                         , TC_NUMFAC2       =   9
                         , TC_MODTRAIT1     =  55
                         , TC_MODTRAIT2     =   2
                         , TC_DISCIP1       =  57
                         , TC_DISCIP2       =   3
                         , TC_JUSTIFEXO1    =  60
                         , TC_JUSTIFEXO2    =   1
                         , TC_DATEACTE1     =  61
                         , TC_DATEACTE2     =   8
                         , TC_CODACTE1      =  69
                         , TC_CODACTE2      =   5
                         , TC_QUANTITE1     =  74
                         , TC_QUANTITE2     =   2
                         , TC_COEFF1        =  76
                         , TC_COEFF2        =   6
                         , TC_DENOMBRE1     =  82
                         , TC_DENOMBRE2     =   2
                         , TC_PRIXUNIT1     =  84
                         , TC_PRIXUNIT2     =   7
                         , TC_MTBASEREMB1   =  91
                         , TC_MTBASEREMB2   =   7
                         , TC_TXREMB1       =  98
                         , TC_TXREMB2       =   3
                         , TC_MTREMBAMO1    = 101
                         , TC_MTREMBAMO2    =   7
                         , TC_MTHONO1       = 108
                         , TC_MTHONO2       =   7
                         , TC_MTREMBAMC1    = 115
                         , TC_MTREMBAMC2    =   6
                         , TC_MTREMBNOEMIE1 = 121
                         , TC_MTREMBNOEMIE2 =   8
                         , TC_NATOPNOEMIE1  = 129
                         , TC_NATOPNOEMIE2  =   3
                         ;
        /// <summary>
        /// The type-specific fields are plain string properties with no conversion or validation.
        /// ParseLigne never trims, so values keep any padding spaces or zeros they had in the line.
        /// </summary>
        private string _ModTraitement;
        public string ModTraitement
        {
            get { return _ModTraitement; }
            set { _ModTraitement = value; }
        }
        private string _DiscipPrestat;
        public string DiscipPrestat
        {
            get { return _DiscipPrestat; }
            set { _DiscipPrestat = value; }
        }
        private string _JustifExoTM;
        public string JustifExoTM
        {
            get { return _JustifExoTM; }
            set { _JustifExoTM = value; }
        }
        private string _DateActe;
        public string DateActe
        {
            get { return _DateActe; }
            set { _DateActe = value; }
        }
        private string _CodActe;
        public string CodActe
        {
            get { return _CodActe; }
            set { _CodActe = value; }
        }
        private string _Quantite;
        public string Quantite
        {
            get { return _Quantite; }
            set { _Quantite = value; }
        }
        private string _Coefficient;
        public string Coefficient
        {
            get { return _Coefficient; }
            set { _Coefficient = value; }
        }
        private string _Denombrement;
        public string Denombrement
        {
            get { return _Denombrement; }
            set { _Denombrement = value; }
        }
        private string _PrixUnit;
        public string PrixUnit
        {
            get { return _PrixUnit; }
            set { _PrixUnit = value; }
        }
        /// <summary>
        /// Amounts and rates stay as text; nothing in this class turns them into numbers.
        /// </summary>
        private string _MontBaseRemb;
        public string MontBaseRemb
        {
            get { return _MontBaseRemb; }
            set { _MontBaseRemb = value; }
        }
        private string _TxRemboursement;
        public string TxRemboursement
        {
            get { return _TxRemboursement; }
            set { _TxRemboursement = value; }
        }
        private string _MontRembAMO;
        public string MontRembAMO
        {
            get { return _MontRembAMO; }
            set { _MontRembAMO = value; }
        }
        private string _MontHonoraire;
        public string MontHonoraire
        {
            get { return _MontHonoraire; }
            set { _MontHonoraire = value; }
        }
        private string _MontRembAMC;
        public string MontRembAMC
        {
            get { return _MontRembAMC; }
            set { _MontRembAMC = value; }
        }
        private string _MontRembNOEMIERet;
        public string MontRembNOEMIERet
        {
            get { return _MontRembNOEMIERet; }
            set { _MontRembNOEMIERet = value; }
        }
        private string _NatOpNOEMIERet;
        public string NatOpNOEMIERet
        {
            get { return _NatOpNOEMIERet; }
            set { _NatOpNOEMIERet = value; }
        }
    
        /// <summary>
        /// Returns a filled record for a 132-character line, or null for any other length after
        /// adding 1 to nbErrLg. For example, a 131-character line adds 1 to nbErrLg and returns
        /// null without throwing. The record type read from offset 0 is stored as it is and never
        /// compared with 'C'.
        /// </summary>
        static public TypeRSFC ParseLigne(string lignersfc, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            // Created before the length check; when the length is wrong it is simply discarded.
            TypeRSFC oRsf = new TypeRSFC();
            // Any exception raised in this block, including a NullReferenceException when the line
            // is null, is caught. It is replaced by a new Exception whose message is
            // StaticLibMetier.Instance.C_DEVEX_PARSING_LIGNE_ERROR formatted with the line.
            try
            {
                // The exact-length test keeps every Substring below in range. A line that still
                // ends with a carriage return would be 133 characters long and would count as a
                // length error.
                if (lignersfc.Length == TC_LGTOTAL)
                {
                    #region Analyse chaque ligne de texte
                    // The first 19 characters are the record type and the two FINESS numbers, cut
                    // with the offsets shared in TypeRSF (0/1, 1/9, 10/9); TC_NUMENTREE1 =
                    // 19 relies on them.
                    oRsf.TypeEnreg = lignersfc.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    // Only the record type, the two FINESS numbers, NumImmat, JustifExoTM and
                    // CodActe are upper-cased, using the current culture; every other field is
                    // kept exactly as it appears in the line.
                    oRsf.NumFINESSJur = lignersfc.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    oRsf.NumFINESSEtab = lignersfc.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    oRsf.NumEntree = lignersfc.Substring(TC_NUMENTREE1, TC_NUMENTREE2);
                    oRsf.NumImmat = lignersfc.Substring(TC_NUMIMMAT1, TC_NUMIMMAT2).ToUpper();
                    oRsf.CleImmat = lignersfc.Substring(TC_CLEIMMAT1, TC_CLEIMMAT2);
                    oRsf.RangBeneficiaire = lignersfc.Substring(TC_RANGBENEFIC1, TC_RANGBENEFIC2);
                    oRsf.NumFacture = lignersfc.Substring(TC_NUMFAC1, TC_NUMFAC2);
                    // From here on, the type-specific values are written straight to the private
                    // fields rather than through their properties, which add no logic.
                    oRsf._ModTraitement = lignersfc.Substring(TC_MODTRAIT1, TC_MODTRAIT2);
                    oRsf._DiscipPrestat = lignersfc.Substring(TC_DISCIP1, TC_DISCIP2);
                    oRsf._JustifExoTM = lignersfc.Substring(TC_JUSTIFEXO1, TC_JUSTIFEXO2).ToUpper();
                    oRsf._DateActe = lignersfc.Substring(TC_DATEACTE1, TC_DATEACTE2);
                    oRsf._CodActe = lignersfc.Substring(TC_CODACTE1, TC_CODACTE2).ToUpper();
                    oRsf._Quantite = lignersfc.Substring(TC_QUANTITE1, TC_QUANTITE2);
                    oRsf._Coefficient = lignersfc.Substring(TC_COEFF1, TC_COEFF2);
                    oRsf._Denombrement = lignersfc.Substring(TC_DENOMBRE1, TC_DENOMBRE2);
                    oRsf._PrixUnit = lignersfc.Substring(TC_PRIXUNIT1, TC_PRIXUNIT2);
                    oRsf._MontBaseRemb = lignersfc.Substring(TC_MTBASEREMB1, TC_MTBASEREMB2);
                    oRsf._TxRemboursement = lignersfc.Substring(TC_TXREMB1, TC_TXREMB2);
                    oRsf._MontRembAMO = lignersfc.Substring(TC_MTREMBAMO1, TC_MTREMBAMO2);
                    oRsf._MontHonoraire = lignersfc.Substring(TC_MTHONO1, TC_MTHONO2);
                    oRsf._MontRembAMC = lignersfc.Substring(TC_MTREMBAMC1, TC_MTREMBAMC2);
                    oRsf._MontRembNOEMIERet = lignersfc.Substring(TC_MTREMBNOEMIE1, TC_MTREMBNOEMIE2);
                    oRsf._NatOpNOEMIERet = lignersfc.Substring(TC_NATOPNOEMIE1, TC_NATOPNOEMIE2);
                    #endregion
                }
                else
                {
                    // A wrong length is counted and reported as null rather than thrown, so it
                    // never reaches the catch.
                    nbErrLg++;
                    return null;
                }
            }
            catch
            {
                //D0018  traitement d'erreur décrit 
                throw (new Exception(string.Format(StaticLibMetier.Instance.C_DEVEX_PARSING_LIGNE_ERROR, lignersfc)));
            }
            // Reached only when the length matched and every cut succeeded.
            return oRsf;
        }
    }
}
