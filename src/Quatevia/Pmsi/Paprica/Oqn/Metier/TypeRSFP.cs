/*
 * Holds one record taken from a fixed-width line of 113 characters, adding LPP and amount fields
 * to the properties inherited from TypeRSF. ParseLigne cuts a line into fields at fixed offsets,
 * and returns null and counts an error when the length is wrong. The two constructors set the same
 * values, either copied from another record or taken from separate arguments. Every field stays a
 * string exactly as cut. Only the record type, the two FINESS numbers and NumImmat are
 * upper-cased.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class TypeRSFP : TypeRSF
    {
        /// <summary>
        /// Exact length a line must have. Any other length is counted as an error and the line is
        /// rejected.
        /// </summary>
        private const int LIGNERSFP_LG = 113;

		/// <summary>
		/// Backing fields for the properties below. All of them hold raw fixed-width text and are
		/// never converted to dates or numbers.
		/// </summary>
		private string dateDebSejour;
        private string codRefLPP;
        private string quantite;
        private string tarRefLPP;
		private string montTotFact;
        private string prixUnit;
        private string montUnitEcartIndemn;
        private string montTotEcartIndemn;

		public string DateDebSejour
		{
		  get { return dateDebSejour; }
		  set { dateDebSejour = value; }
		}
        public string CodRefLPP
		{
		  get { return codRefLPP; }
		  set { codRefLPP = value; }
		}
        public string Quantite
        {
            get { return quantite; }
            set { quantite = value; }
        }
        public string TarRefLPP
        {
            get { return tarRefLPP; }
            set { tarRefLPP = value; }
        }
        public string MontTotFact
        {
            get { return montTotFact; }
            set { montTotFact = value; }
        }
        public string PrixUnit
        {
            get { return prixUnit; }
            set { prixUnit = value; }
        }
        public string MontUnitEcartIndemn
        {
            get { return montUnitEcartIndemn; }
            set { montUnitEcartIndemn = value; }
        }
        public string MontTotEcartIndemn
        {
            get { return montTotEcartIndemn; }
            set { montTotEcartIndemn = value; }
        }
		public TypeRSFP() : base ()
		{
			;
		}
        /// <summary>
        /// Copies into a new record, field by field, the 17 values that the full constructor also
        /// sets.
        /// </summary>
        public TypeRSFP(TypeRSFP formatRSFP)
        {
            this.NoLig = formatRSFP.NoLig;
            this.CleImmat = formatRSFP.CleImmat;
            this.CodRefLPP=formatRSFP.CodRefLPP;
            this.DateDebSejour=formatRSFP.DateDebSejour;
            this.MontTotEcartIndemn=formatRSFP.MontTotEcartIndemn;
            this.MontTotFact=formatRSFP.MontTotFact;
            this.MontUnitEcartIndemn=formatRSFP.MontUnitEcartIndemn;
            this.NumEntree=formatRSFP.NumEntree;
            this.NumFacture=formatRSFP.NumFacture;
            this.NumFINESSEtab=formatRSFP.NumFINESSEtab;
            this.NumFINESSJur=formatRSFP.NumFINESSJur;
            this.NumImmat=formatRSFP.NumImmat;
            this.PrixUnit=formatRSFP.PrixUnit;
            this.Quantite=formatRSFP.Quantite;
            this.RangBeneficiaire=formatRSFP.RangBeneficiaire;
            this.TarRefLPP=formatRSFP.TarRefLPP;
            this.TypeEnreg=formatRSFP.TypeEnreg;
        }
        /// <summary>
        /// The parameter order differs from the column order in the line: montTotFact and prixUnit
        /// come before quantite and tarRefLPP. Callers passing arguments by position must follow
        /// this list, not the layout.
        /// </summary>
        public TypeRSFP( int nolig,
						string typeEnreg, 
						string numFINESSJur, 
                        string numFINESSEtab, 
                        string numEntree, 
                        string numImmat,
						string cleImmat, 
                        string rangBeneficiaire,
						string numFacture, 
                        string dateDebSejour, 
                        string codRefLPP,
                        string montTotFact,
                        string prixUnit,
                        string quantite,
                        string tarRefLPP,
                        string montUnitEcartIndemn,
                        string montTotEcartIndemn)
        {
            this.NoLig = nolig;
            this.CleImmat = cleImmat;
            this.CodRefLPP = codRefLPP;
            this.DateDebSejour = dateDebSejour;
            this.MontTotEcartIndemn = montTotEcartIndemn;
            this.MontTotFact = montTotFact;
            this.MontUnitEcartIndemn = montUnitEcartIndemn;
            this.NumEntree = numEntree;
            this.NumFacture = numFacture;
            this.NumFINESSEtab = numFINESSEtab;
            this.NumFINESSJur = numFINESSJur;
            this.NumImmat = numImmat;
            this.PrixUnit = prixUnit;
            this.Quantite = quantite;
            this.RangBeneficiaire = rangBeneficiaire;
            this.TarRefLPP = tarRefLPP;
            this.TypeEnreg = typeEnreg;
        }
        /// <summary>
        /// The new modifier hides the TypeRSF method of the same name, so a call made through
        /// TypeRSF does not reach this one. nbErrLg is incremented on a wrong length, while
        /// nbErrFINESS and nbLu are left as passed in.
        /// </summary>
        public static new TypeRSFP ParseLigne(string lignersfp, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            TypeRSFP LigneResult = new TypeRSFP();
            try
            {
                // The length test guarantees that every fixed offset below lies inside the line:
                // the last field starts at 106 with length 7 and ends at index 112.
                if (lignersfp.Length == LIGNERSFP_LG)
                {
                        LigneResult.TypeEnreg = lignersfp.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                        LigneResult.NumFINESSJur = lignersfp.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                        LigneResult.NumFINESSEtab = lignersfp.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                        // Fixed columns are entry 19–27, NumImmat 28–40, key 41–42, rank 43–45,
                        // invoice 46–54, start date 55–62 and LPP code 63–75. Then come quantity
                        // 76–77 and five 7-character amounts covering 78 to 112.
                        LigneResult.NumEntree = lignersfp.Substring(19, 9);
                        LigneResult.NumImmat = lignersfp.Substring(28, 13).ToUpper();
                        LigneResult.CleImmat = lignersfp.Substring(41, 2);
                        LigneResult.RangBeneficiaire = lignersfp.Substring(43, 3);
                        LigneResult.NumFacture = lignersfp.Substring(46, 9);
                        LigneResult.DateDebSejour = lignersfp.Substring(55, 8);
                        LigneResult.CodRefLPP = lignersfp.Substring(63, 13);
                        LigneResult.Quantite = lignersfp.Substring(76, 2);
                        LigneResult.TarRefLPP = lignersfp.Substring(78, 7);
                        LigneResult.MontTotFact = lignersfp.Substring(85, 7);
                        LigneResult.PrixUnit = lignersfp.Substring(92, 7);
                        LigneResult.MontUnitEcartIndemn = lignersfp.Substring(99, 7);
                        LigneResult.MontTotEcartIndemn = lignersfp.Substring(106, 7);
                   
                }
                else
                {
                    // A line of the wrong length yields null rather than an exception, so callers
                    // must check the result before using it.
                    nbErrLg = nbErrLg + 1;
                    return null;
                }
            }
            catch
            {
                // Any failure, including a null line, is rethrown as a plain Exception whose
                // message carries the raw line text. The original exception is not attached.
                throw new Exception("Erreur lors du parsage en format RSFP de la ligne => " + lignersfp);
            }
            
            return LigneResult;

        }

    }
}
