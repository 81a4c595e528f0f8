/*
 * Represents one RSFI line as a TypeRSF with four more string fields: stay start and end dates,
 * interruption nature and establishment. Instances come from an empty constructor, a
 * field-by-field copy, a constructor taking every value, or ParseLigne, which cuts a fixed-width
 * 86-character line at set offsets. Lines of the wrong length are counted through a ref counter
 * and give null, and any exception while cutting is rethrown with a coded message.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    /// <summary>
    /// Décrit un manipluateur d'objet Ligne de Rsfi
    /// </summary>
	public class TypeRSFI: TypeRSF
    {
        #region Variables locales
        #region Private Fields
        private string _dateDebSejour;
        private string _dateFinSejour;
        private string _natInterruption;
        private string _etablissement;
        #endregion // Private Fields
        #endregion Variables locales

		#region Champs
        public string DateDebSejour
        {
            get { return _dateDebSejour; }
            set { _dateDebSejour = value; }
        }
        
        public string DateFinSejour
        {
            get { return _dateFinSejour; }
            set { _dateFinSejour = value; }
        }
        public string NatInterruption
        {
            get { return _natInterruption; }
            set { _natInterruption = value; }
        }
        public string Etablissement
        {
            get { return _etablissement; }
            set { _etablissement = value; }
        }

        #endregion Champs

        #region Constructeurs
        public TypeRSFI(): base()
		{
		}

		/// <summary>
		/// Copies each inherited and own field from formatRSFI one at a time, after the
		/// parameterless base constructor runs implicitly. A null argument throws on the first
		/// access.
		/// </summary>
		public TypeRSFI(TypeRSFI formatRSFI)
        {
            NoLig = formatRSFI.NoLig;
            CleImmat = formatRSFI.CleImmat;
            DateDebSejour = formatRSFI.DateDebSejour;
            DateFinSejour = formatRSFI.DateFinSejour;
            Etablissement = formatRSFI.Etablissement;
            NatInterruption = formatRSFI.NatInterruption;
            NumEntree = formatRSFI.NumEntree;
            NumFacture = formatRSFI.NumFacture;
            NumFINESSEtab = formatRSFI.NumFINESSEtab;
            NumFINESSJur = formatRSFI.NumFINESSJur;
            NumImmat = formatRSFI.NumImmat;
            RangBeneficiaire = formatRSFI.RangBeneficiaire;
            TypeEnreg = formatRSFI.TypeEnreg;
		}

        /// <summary>
        /// After nolig, the parameters follow the order in which ParseLigne reads the fields from
        /// the line, from record type to establishment.
        /// </summary>
        public TypeRSFI(int nolig,string typeEnreg, string numFINESSJur, string numFINESSEtab, string numEntree, string numImmat, string cleImmat, string rangBeneficiaire, string numFacture, string dateDebSejour, string dateFinSejour, string natInterruption, string etablissement)
        {
            NoLig = nolig;
            CleImmat = cleImmat;
            DateDebSejour = dateDebSejour;
            DateFinSejour = dateFinSejour;
            Etablissement = etablissement;
            NatInterruption = natInterruption;
            NumEntree = numEntree;
            NumFacture = numFacture;
            NumFINESSEtab = numFINESSEtab;
            NumFINESSJur = numFINESSJur;
            NumImmat = numImmat;
            RangBeneficiaire = rangBeneficiaire;
            TypeEnreg = typeEnreg;
        }
        #endregion Constructeurs

        #region Méthodes
        #region Méthodes Statiques

        /// <summary>
        /// Returns a filled TypeRSFI, or null for a line of the wrong length. NoLig is not set by
        /// the parse, and of the ref counters only nbErrLg changes here.
        /// </summary>
        public static TypeRSFI ParseLigne(string lignersfi, ref int nbErrLg, ref int nbErrFINESS, ref int nbLu)
        {
            TypeRSFI unersfi = new TypeRSFI();

            #region Lecture des segments de la ligne
            try
            {
                // The last field ends at 72 + 14 = 86, so only a line of exactly 86 characters is
                // read. A trailing newline or padding counts as a length error.
                if (lignersfi.Length == 86)
                {
                    // The record type, both FINESS numbers and the registration number are
                    // uppercased. The other fields keep their case.
                    unersfi.TypeEnreg = lignersfi.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                    unersfi.NumFINESSJur = lignersfi.Substring(PrefixLength, NumFinessJurLength).ToUpper();
                    unersfi.NumFINESSEtab = lignersfi.Substring(EtabStart, NumFinessEtabLength).ToUpper();
                    unersfi.NumEntree = lignersfi.Substring(19, 9);
                    unersfi.NumImmat = lignersfi.Substring(28, 13).ToUpper();
                    unersfi.CleImmat = lignersfi.Substring(41, 2);
                    unersfi.RangBeneficiaire = lignersfi.Substring(43, 3);
                    unersfi.NumFacture = lignersfi.Substring(46, 9);
                    // Both dates stay raw 8-character strings and are not checked.
                    unersfi.DateDebSejour = lignersfi.Substring(55, 8);
                    unersfi.DateFinSejour = lignersfi.Substring(63, 8);
                    unersfi.NatInterruption = lignersfi.Substring(71, 1);
                    unersfi.Etablissement = lignersfi.Substring(72, 14);
                }
                else
                {
                    nbErrLg++;
                    return null;
                }
            }
            catch (Exception)
            {
                // Any exception while reading, including a null line failing on Length, becomes a
                // plain Exception. Its message holds the code "01-1120|", a note and the line, and
                // the original exception is not attached.
                throw new Exception($"01-1120|Longueur de la ligne errone contrôles non effectués sur cette ligne\n{lignersfi}");               
            }
            #endregion

            return unersfi;
        }

        #endregion Méthodes Statiques
        #endregion Méthodes
    }
}
