/*
 * Parses the L record, a fixed 150-character line. It holds the shared header, then NumEntree,
 * NumImmat, CleImmat, RangBeneficiaire, NumFacture, ModTraitement and DiscipPrestat, then five
 * groups of DateActe, QuantitéActe and CodeActe. The static constructor fills a table of start
 * offsets and lengths once, before any parse. ParseLigne checks the exact length, then cuts each
 * field with Substring at those offsets into a new instance. It is reached through
 * TypeRSF.ParseLigneRSF when the first character is L or l; that caller counts the line and
 * rewraps any exception. The two non-default constructors build or copy a record without a source
 * line.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{

    /// <summary>
    /// Adds the L-specific fields to the shared header of TypeRSF. A record returned by ParseLigne
    /// has every field set, because a record is only returned when the whole layout fits the line.
    /// </summary>
    public class TypeRSFL : TypeRSF
    {
        #region  Propriétés



        /// <summary>
        /// Two characters at offset 55, kept exactly as read, with no trimming and no case change.
        /// </summary>
        public string ModTraitement
        {
            get { return _ModTraitement; }
            set { _ModTraitement = value; }
        }

        /// <summary>
        /// Three characters at offset 57, kept as read.
        /// </summary>
        public string DiscipPrestat
        {
            get { return _DiscipPrestat; }
            set { _DiscipPrestat = value; }
        }

        /// <summary>
        /// First of five identical act blocks, each 18 characters long: an 8-character date, a
        /// 2-character quantity and an 8-character code. Blocks start at 60, 78, 96, 114 and 132.
        /// All five are cut whether or not the line uses them, and no value is parsed as a date or
        /// a number.
        /// </summary>
        public string DateActe1
        {
            get { return _DateActe1; }
            set { _DateActe1 = value; }
        }

        /// <summary>
        /// Two characters at offset 68, stored as text rather than converted, so leading zeros or
        /// spaces are kept.
        /// </summary>
        public string QuantitéActe1
        {
            get { return _QuantitéActe1; }
            set { _QuantitéActe1 = value; }
        }

        /// <summary>
        /// Eight characters at offset 70, ending just before the second block's date at 78.
        /// </summary>
        public string CodeActe1
        {
            get { return _CodeActe1; }
            set { _CodeActe1 = value; }
        }

        /// <summary>
        /// The second block runs from 78 to 95 with the same 8-2-8 split as the first, shifted by
        /// 18.
        /// </summary>
        public string DateActe2
        {
            get { return _DateActe2; }
            set { _DateActe2 = value; }
        }

        public string QuantitéActe2
        {
            get { return _QuantitéActe2; }
            set { _QuantitéActe2 = value; }
        }

        public string CodeActe2
        {
            get { return _CodeActe2; }
            set { _CodeActe2 = value; }
        }

        public string DateActe3
        {
            get { return _DateActe3; }
            set { _DateActe3 = value; }
        }

        public string QuantitéActe3
        {
            get { return _QuantitéActe3; }
            set { _QuantitéActe3 = value; }
        }

        public string CodeActe3
        {
            get { return _CodeActe3; }
            set { _CodeActe3 = value; }
        }

        public string DateActe4
        {
            get { return _DateActe4; }
            set { _DateActe4 = value; }
        }

        public string QuantitéActe4
        {
            get { return _QuantitéActe4; }
            set { _QuantitéActe4 = value; }
        }

        public string CodeActe4
        {
            get { return _CodeActe4; }
            set { _CodeActe4 = value; }
        }

        /// <summary>
        /// The last block has its date at 132, quantity at 140 and code at 142 to 149, which closes
        /// the 150-character line.
        /// </summary>
        public string DateActe5
        {
            get { return _DateActe5; }
            set { _DateActe5 = value; }
        }

        public string QuantitéActe5
        {
            get { return _QuantitéActe5; }
            set { _QuantitéActe5 = value; }
        }

        public string CodeActe5
        {
            get { return _CodeActe5; }
            set { _CodeActe5 = value; }
        }
        #endregion

        #region Variables

        /// <summary>
        /// Backing fields for the L-specific properties. Unlike the header fields inherited from
        /// TypeRSF, they are private, so other types reach them only through the properties.
        /// </summary>
        private string _ModTraitement;
        private string _DiscipPrestat;
        private string _DateActe1;
        private string _QuantitéActe1;
        private string _CodeActe1;
        private string _DateActe2;
        private string _QuantitéActe2;
        private string _CodeActe2;
        private string _DateActe3;
        private string _QuantitéActe3;
        private string _CodeActe3;
        private string _DateActe4;
        private string _QuantitéActe4;
        private string _CodeActe4;
        private string _DateActe5;
        private string _QuantitéActe5;
        private string _CodeActe5;

        /// <summary>
        /// Field layout of an L line, set in the static constructor. Each _..._DEBUT is a zero-based
        /// offset, and each field begins where the one before ends.
        /// </summary>
        private static int _MAX_LENGTH;
        /// <summary>
        /// The entry number starts right after the site number, which occupies 10 to 18 (10 + 9 - 1
        /// = 18).
        /// </summary>
        private static int _NUMENTREE_DEBUT;
        private static int _NUMENTREE_LONGUEUR;
        private static int _NUMIMMAT_DEBUT;
        private static int _NUMIMMAT_LONGUEUR;
        private static int _CLEIMMAT_DEBUT;
        private static int _CLEIMMAT_LONGUEUR;
        private static int _RANGBENEFICIAIRE_DEBUT;
        private static int _RANGBENEFICIAIRE_LONGUEUR;
        private static int _NUMFACTURE_DEBUT;
        private static int _NUMFACTURE_LONGUEUR;
        private static int _MODTRAITEMENT_DEBUT;
        private static int _MODTRAITEMENT_LONGUEUR;
        private static int _DISCIPPRESTAT_DEBUT;
        private static int _DISCIPPRESTAT_LONGUEUR;
        private static int _DATEACTE1_DEBUT;
        private static int _DATEACTE1_LONGUEUR;
        private static int _QUANTITEACTE1_DEBUT;
        private static int _QUANTITEACTE1_LONGUEUR;
        private static int _CODEACTE1_DEBUT;
        private static int _CODEACTE1_LONGUEUR;
        private static int _DATEACTE2_DEBUT;
        private static int _DATEACTE2_LONGUEUR;
        private static int _QUANTITEACTE2_DEBUT;
        private static int _QUANTITEACTE2_LONGUEUR;
        private static int _CODEACTE2_DEBUT;
        private static int _CODEACTE2_LONGUEUR;
        private static int _DATEACTE3_DEBUT;
        private static int _DATEACTE3_LONGUEUR;
        private static int _QUANTITEACTE3_DEBUT;
        private static int _QUANTITEACTE3_LONGUEUR;
        private static int _CODEACTE3_DEBUT;
        private static int _CODEACTE3_LONGUEUR;
        private static int _DATEACTE4_DEBUT;
        private static int _DATEACTE4_LONGUEUR;
        private static int _QUANTITEACTE4_DEBUT;
        private static int _QUANTITEACTE4_LONGUEUR;
        private static int _CODEACTE4_DEBUT;
        private static int _CODEACTE4_LONGUEUR;
        private static int _DATEACTE5_DEBUT;
        private static int _DATEACTE5_LONGUEUR;
        private static int _QUANTITEACTE5_DEBUT;
        private static int _QUANTITEACTE5_LONGUEUR;
        private static int _CODEACTE5_DEBUT;
        private static int _CODEACTE5_LONGUEUR;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Leaves every field null and NoLig at 0; ParseLigne starts from this and fills it field
        /// by field.
        /// </summary>
        public TypeRSFL() : base() { }

        /// <summary>
        /// Copies each field of another L record, including NoLig. Because strings are immutable,
        /// later changing a field on one record never affects the other. A null argument throws on
        /// the first read.
        /// </summary>
        public TypeRSFL(TypeRSFL formatRSFL) : base()
        {
            // Header fields go through the inherited properties and L fields go straight to the
            // private backing fields. Both paths store the same value, since the accessors do
            // nothing else.
            NoLig = formatRSFL.NoLig;
            TypeEnreg = formatRSFL.TypeEnreg;
            NumFINESSJur = formatRSFL.NumFINESSJur;
            NumFINESSEtab = formatRSFL.NumFINESSEtab;
            NumEntree = formatRSFL.NumEntree;
            NumImmat = formatRSFL.NumImmat;
            CleImmat = formatRSFL.CleImmat;
            RangBeneficiaire = formatRSFL.RangBeneficiaire;
            NumFacture = formatRSFL.NumFacture;
            _ModTraitement = formatRSFL.ModTraitement;
            _DiscipPrestat = formatRSFL.DiscipPrestat;
            _DateActe1 = formatRSFL.DateActe1;
            _QuantitéActe1 = formatRSFL.QuantitéActe1;
            _CodeActe1 = formatRSFL.CodeActe1;
            _DateActe2 = formatRSFL.DateActe2;
            _QuantitéActe2 = formatRSFL.QuantitéActe2;
            _CodeActe2 = formatRSFL.CodeActe2;
            _DateActe3 = formatRSFL.DateActe3;
            _QuantitéActe3 = formatRSFL.QuantitéActe3;
            _CodeActe3 = formatRSFL.CodeActe3;
            _DateActe4 = formatRSFL.DateActe4;
            _QuantitéActe4 = formatRSFL.QuantitéActe4;
            _CodeActe4 = formatRSFL.CodeActe4;
            _DateActe5 = formatRSFL.DateActe5;
            _QuantitéActe5 = formatRSFL.QuantitéActe5;
            _CodeActe5 = formatRSFL.CodeActe5;

        }

        /// <summary>
        /// Builds a record from separate values given in the order of the line layout, with no
        /// check on length or content. nolig is the only value that is not a string.
        /// </summary>
        public TypeRSFL(int nolig, string typeEnreg, string numFINESSJur, string numFINESSEtab, string numEntree, string numImmat
                          , string cleImmat, string rangBeneficiaire, string numFacture, string modTraitement, string discipPrestat
                          , string dateActe1, string quantitéActe1, string codeActe1
                          , string dateActe2, string quantitéActe2, string codeActe2
                          , string dateActe3, string quantitéActe3, string codeActe3
                          , string dateActe4, string quantitéActe4, string codeActe4
                          , string dateActe5, string quantitéActe5, string codeActe5) : base()
	    {
            NoLig = nolig;
            TypeEnreg = typeEnreg;
            NumFINESSJur = numFINESSJur;
            NumFINESSEtab = numFINESSEtab;
            NumEntree = numEntree;
            NumImmat = numImmat;
            CleImmat = cleImmat;
            RangBeneficiaire = rangBeneficiaire;
            NumFacture = numFacture;
	        _ModTraitement = modTraitement;
	        _DiscipPrestat = discipPrestat;
	        _DateActe1 = dateActe1;
	        _QuantitéActe1 = quantitéActe1;
	        _CodeActe1 = codeActe1;
	        _DateActe2	 = dateActe2;
	        _QuantitéActe2 = quantitéActe2;
	        _CodeActe2 = codeActe2;
	        _DateActe3 = dateActe3;
	        _QuantitéActe3 = quantitéActe3;
	        _CodeActe3 = codeActe3;
	        _DateActe4 = dateActe4;
	         _QuantitéActe4 = quantitéActe4;
	        _CodeActe4 = codeActe4;
	        _DateActe5 = dateActe5;
	        _QuantitéActe5 = quantitéActe5;
	        _CodeActe5 = codeActe5;
	}

        #endregion

        #region Methodes
        /// <summary>
        /// Runs once, before the class is first used, so ParseLigne always sees a filled layout.
        /// Each start equals the previous start plus its length: 19+9=28, 28+13=41, 41+2=43,
        /// 43+3=46, 46+9=55, 55+2=57, 57+3=60, and each act block adds 8+2+8=18. The last code ends
        /// at 142+8=150, which is why _MAX_LENGTH must match. Moving any field means shifting every
        /// later start.
        /// </summary>
        static TypeRSFL()
        {
            // Compared with ==, so this is the exact required length, not an upper bound.
            _MAX_LENGTH = 150;
            _NUMENTREE_DEBUT=19;     _NUMENTREE_LONGUEUR=9;
            _NUMIMMAT_DEBUT=28;     _NUMIMMAT_LONGUEUR=13;
            _CLEIMMAT_DEBUT=41;     _CLEIMMAT_LONGUEUR=2;
            _RANGBENEFICIAIRE_DEBUT=43;     _RANGBENEFICIAIRE_LONGUEUR=3;
            _NUMFACTURE_DEBUT=46;     _NUMFACTURE_LONGUEUR=9;
            _MODTRAITEMENT_DEBUT=55;     _MODTRAITEMENT_LONGUEUR=2;
            _DISCIPPRESTAT_DEBUT=57;     _DISCIPPRESTAT_LONGUEUR=3;
            _DATEACTE1_DEBUT=60;     _DATEACTE1_LONGUEUR=8;
            _QUANTITEACTE1_DEBUT=68;     _QUANTITEACTE1_LONGUEUR=2;
            _CODEACTE1_DEBUT=70;     _CODEACTE1_LONGUEUR=8;
            _DATEACTE2_DEBUT=78;     _DATEACTE2_LONGUEUR=8;
            _QUANTITEACTE2_DEBUT=86;     _QUANTITEACTE2_LONGUEUR=2;
            _CODEACTE2_DEBUT=88;     _CODEACTE2_LONGUEUR=8;
            _DATEACTE3_DEBUT=96;     _DATEACTE3_LONGUEUR=8;
            _QUANTITEACTE3_DEBUT=104;    _QUANTITEACTE3_LONGUEUR=2;
            _CODEACTE3_DEBUT=106;    _CODEACTE3_LONGUEUR=8;
            _DATEACTE4_DEBUT=114;    _DATEACTE4_LONGUEUR=8;
            _QUANTITEACTE4_DEBUT=122;    _QUANTITEACTE4_LONGUEUR=2;
            _CODEACTE4_DEBUT=124;    _CODEACTE4_LONGUEUR=8;
            _DATEACTE5_DEBUT=132;    _DATEACTE5_LONGUEUR=8;
            _QUANTITEACTE5_DEBUT=140;    _QUANTITEACTE5_LONGUEUR=2;
            _CODEACTE5_DEBUT=142;    _CODEACTE5_LONGUEUR=8;

        }

        /// <summary>
        /// Returns a filled record for a line of exactly 150 characters. For any other length it
        /// returns null and adds one to nbErrLg. nbErrFINESS and nbLu are taken by ref but not
        /// changed here; TypeRSF.ParseLigneRSF counts the line. The type letter is stored as found
        /// after upper-casing, with no check that it is L.
        /// </summary>
        public static TypeRSFL ParseLigne(String lignersfl, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            TypeRSFL enregistrement = new TypeRSFL();
            try
            {
                // For example, a 149-character line, or a 151-character line with one extra
                // trailing character, is rejected whole and no field is read from it.
                if (lignersfl.Length == _MAX_LENGTH)
                {
                    // on découpe le contenu de la ligne :
                    enregistrement.TypeEnreg = lignersfl.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    // The legal facility number starts at PrefixLength, right after the
                    // one-character type code.
                    enregistrement.NumFINESSJur = lignersfl.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    enregistrement.NumFINESSEtab = lignersfl.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    enregistrement.NumEntree = lignersfl.Substring(_NUMENTREE_DEBUT, _NUMENTREE_LONGUEUR);
                    // NumImmat is the only field after the header that is upper-cased; NumEntree,
                    // CleImmat and all later fields are stored untouched.
                    enregistrement.NumImmat = lignersfl.Substring(_NUMIMMAT_DEBUT, _NUMIMMAT_LONGUEUR).ToUpper();
                    enregistrement.CleImmat = lignersfl.Substring(_CLEIMMAT_DEBUT, _CLEIMMAT_LONGUEUR);
                    enregistrement.RangBeneficiaire = lignersfl.Substring(_RANGBENEFICIAIRE_DEBUT, _RANGBENEFICIAIRE_LONGUEUR);
                    enregistrement.NumFacture = lignersfl.Substring(_NUMFACTURE_DEBUT, _NUMFACTURE_LONGUEUR);
                    enregistrement.ModTraitement = lignersfl.Substring(_MODTRAITEMENT_DEBUT, _MODTRAITEMENT_LONGUEUR);
                    enregistrement.DiscipPrestat = lignersfl.Substring(_DISCIPPRESTAT_DEBUT, _DISCIPPRESTAT_LONGUEUR);
                    // Act fields are cut from all five blocks unconditionally, so an unused block
                    // yields its raw characters rather than null.
                    enregistrement.DateActe1 = lignersfl.Substring(_DATEACTE1_DEBUT, _DATEACTE1_LONGUEUR);
                    enregistrement.QuantitéActe1 = lignersfl.Substring(_QUANTITEACTE1_DEBUT, _QUANTITEACTE1_LONGUEUR);
                    enregistrement.CodeActe1 = lignersfl.Substring(_CODEACTE1_DEBUT, _CODEACTE1_LONGUEUR);
                    enregistrement.DateActe2 = lignersfl.Substring(_DATEACTE2_DEBUT, _DATEACTE2_LONGUEUR);
                    enregistrement.QuantitéActe2 = lignersfl.Substring(_QUANTITEACTE2_DEBUT, _QUANTITEACTE2_LONGUEUR);
                    enregistrement.CodeActe2 = lignersfl.Substring(_CODEACTE2_DEBUT, _CODEACTE2_LONGUEUR);
                    enregistrement.DateActe3 = lignersfl.Substring(_DATEACTE3_DEBUT, _DATEACTE3_LONGUEUR);
                    enregistrement.QuantitéActe3 = lignersfl.Substring(_QUANTITEACTE3_DEBUT, _QUANTITEACTE3_LONGUEUR);
                    enregistrement.CodeActe3 = lignersfl.Substring(_CODEACTE3_DEBUT, _CODEACTE3_LONGUEUR);
                    enregistrement.DateActe4 = lignersfl.Substring(_DATEACTE4_DEBUT, _DATEACTE4_LONGUEUR);
                    enregistrement.QuantitéActe4 = lignersfl.Substring(_QUANTITEACTE4_DEBUT, _QUANTITEACTE4_LONGUEUR);
                    enregistrement.CodeActe4 = lignersfl.Substring(_CODEACTE4_DEBUT, _CODEACTE4_LONGUEUR);
                    enregistrement.DateActe5 = lignersfl.Substring(_DATEACTE5_DEBUT, _DATEACTE5_LONGUEUR);
                    enregistrement.QuantitéActe5 = lignersfl.Substring(_QUANTITEACTE5_DEBUT, _QUANTITEACTE5_LONGUEUR);
                    enregistrement.CodeActe5 = lignersfl.Substring(_CODEACTE5_DEBUT, _CODEACTE5_LONGUEUR);
                }
                else
                {
                    ++nbErrLg;
                    // The caller gets null here, unlike the blank TypeRSF that ParseLigneRSF
                    // returns for an unknown type letter, so results need a null check.
                    enregistrement = null;
                }
            }
            catch
            {
                // With the length fixed at 150 and every field inside it, Substring cannot go out
                // of range. This branch is therefore reached in practice for a null line, whose
                // Length read throws. The original exception is dropped, and ParseLigneRSF wraps
                // this one again with the same message text.
                throw new System.Exception(String.Format("Problème de parse : {0}", lignersfl));
            }

            return enregistrement;
        }
        #endregion
    }
}
