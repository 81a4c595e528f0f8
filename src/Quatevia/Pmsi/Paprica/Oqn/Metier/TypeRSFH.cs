/*
 * Turns one fixed-width line of exactly 106 characters into an 'H'-type RSF record, with every
 * field kept as a string. The flow is the same as for the 'C' record. A length mismatch adds 1 to
 * nbErrLg and returns null. Otherwise the line is cut into contiguous fields by a static offset
 * table, and any exception becomes an Exception formatted with the line. The header fields up to
 * offset 55 sit at the same offsets as in the 'C' layout; from 55 on, the fields differ.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    //Implementation of TypeRSFH : Type pour les enregistrements de type 'H' du RSF
    public class TypeRSFH : TypeRSF
    {
        public TypeRSFH()
        { }
        /// <summary>
        /// Copies every field of another 'H' record, putting the type-specific values straight into
        /// the private fields. A null argument throws NullReferenceException.
        /// </summary>
        public TypeRSFH(TypeRSFH formatRSFH)
        {
            NoLigValue     = formatRSFH.NoLig      ;
            CleImmat       = formatRSFH.CleImmat   ;
            _CodUCD        = formatRSFH.CodUCD     ;
            _Coefficient   = formatRSFH.Coefficient;
            _DateDebSejour  = formatRSFH.DateDebSejour;
            _MontTotEcartIndemn = formatRSFH.MontTotEcartIndemn;
            _MontTotFact        = formatRSFH.MontTotFact;
            _MontUnitEcartIndemn= formatRSFH.MontUnitEcartIndemn;
            NumEntree           = formatRSFH.NumEntree;
            NumFactureValue     = formatRSFH.NumFacture;
            NumFinessEtabValue  = formatRSFH.NumFINESSEtab;
            NumFinessJurValue   = formatRSFH.NumFINESSJur;
            NumImmat            = formatRSFH.NumImmat;
            _PrixUnit           = formatRSFH.PrixUnit;
            _Quantite           = formatRSFH.Quantite;
            RangBeneficiaireValue = formatRSFH.RangBeneficiaire;
            TypeEnregValue      = formatRSFH.TypeEnreg;
        }
        /// <summary>
        /// Takes values already split, in the order of the line layout, and applies no length
        /// check, upper-casing or null check, unlike ParseLigne.
        /// </summary>
        public TypeRSFH (int nolig,string  typeEnreg ,string  numFINESSJur , string   numFINESSEtab , string   numEntree , string   numImmat , string   cleImmat , string   rangBeneficiaire , string   numFacture , string   dateDebSejour , string   codUCD , 
            string  coefficient , string   prixUnit , string   montUnitEcartIndemn , string   montTotEcartIndemn , string   quantite , string   montTotFact)
        {
            NoLigValue     =  nolig             ;
            CleImmat       =  cleImmat          ;
            _CodUCD        =  codUCD            ;
            _Coefficient   =  coefficient       ;
            _DateDebSejour =  dateDebSejour     ;
            _MontTotEcartIndemn =  montTotEcartIndemn;
            _MontTotFact        =  montTotFact       ;
            _MontUnitEcartIndemn=  montUnitEcartIndemn;
            NumEntree           =  numEntree;
            NumFactureValue     =  numFacture        ;
            NumFinessEtabValue  =  numFINESSEtab     ;
            NumFinessJurValue   =  numFINESSJur      ;
            NumImmat            =  numImmat          ;
            _PrixUnit           =  prixUnit          ;
            _Quantite           =  quantite          ;
            RangBeneficiaireValue =  rangBeneficiaire ;
            TypeEnregValue      =  typeEnreg;
        }
        /// <summary>
        /// Zero-based start (suffix 1) and length (suffix 2) of each field, laid out contiguously.
        /// For example, CodUCD starts at 63 for 7 characters, so the coefficient starts at 70. The
        /// last field, at 99 for 7, ends at 106, which is TH_LGTOTAL. Coefficient is 5 wide here
        /// but 6 in the 'C' layout, and Quantite is 3 wide here but 2 there.
        /// </summary>
        static private int
            TH_LGTOTAL = 106,
            TH_NUMENTREE1 = 19,
            TH_NUMENTREE2 = 9,
            TH_NUMIMMAT1 = 28,
            TH_NUMIMMAT2 = 13,
            TH_CLEIMMAT1 = 41,
            TH_CLEIMMAT2 = 2,
            TH_RANGBENEFIC1 = 43,
            TH_RANGBENEFIC2 = 3,
            TH_NUMFAC1 = 46,
            TH_NUMFAC2 = 9,
            TH_DATEDEBSEJOUR1 = 55,
            TH_DATEDEBSEJOUR2 = 8,
            TH_CODUCD1 = 63,
            TH_CODUCD2 = 7,
            TH_COEFF1 = 70,
            TH_COEFF2 = 5,
            TH_PRIXUNIT1 = 75,
            TH_PRIXUNIT2 = 7,
            TH_MTUNITEI1 = 82,
            TH_MTUNITEI2 = 7,
            TH_MTTOTEI1 = 89,
            TH_MTTOTEI2 = 7,
            TH_QUANTITE1 = 96,
            TH_QUANTITE2 = 3,
            TH_MTTOTFACT1 = 99,
            TH_MTTOTFACT2 = 7;

        /// <summary>
        /// These are plain string holders, filled untrimmed by ParseLigne.
        /// </summary>
        private string _DateDebSejour;
        public string DateDebSejour
        {
            get { return _DateDebSejour; }
            set { _DateDebSejour = value; }
        }
        private string _CodUCD;
        public string CodUCD
        {
            get { return _CodUCD; }
            set { _CodUCD = value; }
        }
        private string _Coefficient;
        public string Coefficient
        {
            get { return _Coefficient; }
            set { _Coefficient = value; }
        }
        private string _PrixUnit;
        public string PrixUnit
        {
            get { return _PrixUnit; }
            set { _PrixUnit = value; }
        }
        private string _MontUnitEcartIndemn;
        public string MontUnitEcartIndemn
        {
            get { return _MontUnitEcartIndemn; }
            set { _MontUnitEcartIndemn = value; }
        }
        private string _MontTotEcartIndemn;
        public string MontTotEcartIndemn
        {
            get { return _MontTotEcartIndemn; }
            set { _MontTotEcartIndemn = value; }
        }
        private string _Quantite;
        public string Quantite
        {
            get { return _Quantite; }
            set { _Quantite = value; }
        }
        private string _MontTotFact;
        public string MontTotFact
        {
            get { return _MontTotFact; }
            set { _MontTotFact = value; }
        }

        /// <summary>
        /// Returns a filled record only for a 106-character line. For example, a 132-character 'C'
        /// line passed here fails the length test, adds 1 to nbErrLg and returns null, because the
        /// record type itself is never checked.
        /// </summary>
        static public TypeRSFH ParseLigne(string lignersfh, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            TypeRSFH oRsf = new TypeRSFH();
            // Any exception raised here, including the one thrown when the line is null, is
            // replaced by an Exception carrying the formatted line.
            try
            {
                // The exact length keeps every Substring below in range.
                if (lignersfh.Length == TH_LGTOTAL)
                {
                    #region Analyse chaque ligne de texte
                    // Record type and the two FINESS numbers use the TypeRSF offsets; TH_NUMENTREE1 =
                    // 19 follows from them.
                    oRsf.TypeEnreg = lignersfh.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    // Only the record type, the two FINESS numbers and NumImmat are upper-cased
                    // here; CodUCD is kept as it appears in the line.
                    oRsf.NumFINESSJur = lignersfh.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    oRsf.NumFINESSEtab = lignersfh.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    oRsf.NumEntree = lignersfh.Substring(TH_NUMENTREE1, TH_NUMENTREE2);
                    oRsf.NumImmat = lignersfh.Substring(TH_NUMIMMAT1, TH_NUMIMMAT2).ToUpper();
                    oRsf.CleImmat = lignersfh.Substring(TH_CLEIMMAT1, TH_CLEIMMAT2);
                    oRsf.RangBeneficiaire = lignersfh.Substring(TH_RANGBENEFIC1, TH_RANGBENEFIC2);
                    oRsf.NumFacture = lignersfh.Substring(TH_NUMFAC1, TH_NUMFAC2);
                    // The fields specific to the 'H' record start at 55, right after the invoice
                    // number, and are written straight to the private fields.
                    oRsf._DateDebSejour = lignersfh.Substring(TH_DATEDEBSEJOUR1, TH_DATEDEBSEJOUR2);
                    oRsf._CodUCD = lignersfh.Substring(TH_CODUCD1, TH_CODUCD2);
                    oRsf._Coefficient = lignersfh.Substring(TH_COEFF1, TH_COEFF2);
                    oRsf._PrixUnit = lignersfh.Substring(TH_PRIXUNIT1, TH_PRIXUNIT2);
                    oRsf._MontUnitEcartIndemn = lignersfh.Substring(TH_MTUNITEI1, TH_MTUNITEI2);
                    oRsf._MontTotEcartIndemn = lignersfh.Substring(TH_MTTOTEI1, TH_MTTOTEI2);
                    oRsf._Quantite = lignersfh.Substring(TH_QUANTITE1, TH_QUANTITE2);
                    oRsf._MontTotFact = lignersfh.Substring(TH_MTTOTFACT1, TH_MTTOTFACT2);
                    #endregion
                }
                else
                {
                    // A wrong length is counted and reported as null rather than thrown.
                    nbErrLg++;
                    return null;
                }
            }
            catch
            {
                //D0019  traitement d'erreur décrit
                throw (new Exception(string.Format(StaticLibMetier.Instance.C_DEVEX_PARSING_LIGNE_ERROR, lignersfh)));
            }
            // Reached only when the length matched and every cut succeeded.
            return oRsf;
        }
    }
}
