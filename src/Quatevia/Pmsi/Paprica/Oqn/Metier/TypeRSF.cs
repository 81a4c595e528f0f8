/*
 * Holds the header fields shared by every fixed-width record line and sends each line to the
 * parser for its type letter. ParseLigneRSF counts the line, reads its first character in upper
 * case and hands the whole line to one of eight subclass parsers. The counters are passed by ref,
 * so the caller adds up totals across many calls. Any exception during parsing is replaced by a
 * generic one that carries the line text.
 */
using System;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class TypeRSF
    {
        /// <summary>
        /// Offsets shared by all record types: one type letter at 0, the legal facility number at 1
        /// to 9, the site number at 10 to 18. Every record type cuts its first three fields with
        /// these.
        /// </summary>
        internal const int TypeCodeStart = 0;
        internal const int TypeCodeLength = 1;
        /// <summary>
        /// Also serves as the start offset of the legal facility number, which follows the
        /// one-character type code.
        /// </summary>
        internal const int PrefixLength = 1;
        internal const int NumFinessJurLength = 9;
        /// <summary>
        /// Equals PrefixLength plus NumFinessJurLength, so changing either of them means changing
        /// this too.
        /// </summary>
        internal const int EtabStart = 10;
        internal const int NumFinessEtabLength = 9;

        #region  Propriétés

        /// <summary>
        /// The shown parsers do not fill it and leave it at 0; the TypeRSFL constructors copy it or
        /// set it.
        /// </summary>
        public int NoLig
        {
            get { return NoLigValue; }
            set { NoLigValue = value; }
        }

        public string TypeEnreg
        {
            get { return TypeEnregValue; }
            set { TypeEnregValue = value; }
        }

        public string NumFINESSJur
        {
            get { return NumFinessJurValue; }
            set { NumFinessJurValue = value; }
        }

        public string NumFINESSEtab
        {
            get { return NumFinessEtabValue; }
            set { NumFinessEtabValue = value; }
        }

        public string NumEntree
        {
            get { return _NumEntree; }
            set { _NumEntree = value; }
        }

        public string NumImmat
        {
            get { return _NumImmat; }
            set { _NumImmat = value; }
        }

        public string CleImmat
        {
            get { return _CleImmat; }
            set { _CleImmat = value; }
        }

        public string RangBeneficiaire
        {
            get { return RangBeneficiaireValue; }
            set { RangBeneficiaireValue = value; }
        }

        public string NumFacture
        {
            get { return NumFactureValue; }
            set { NumFactureValue = value; }
        }

	#endregion

    /// <summary>
    /// These are internal rather than private, so code in the same assembly can set them without
    /// going through the properties.
    /// </summary>
    internal int NoLigValue;
    internal string TypeEnregValue;
    internal string NumFinessJurValue;
    internal string NumFinessEtabValue;
    internal string _NumEntree;
    internal string _NumImmat;
    internal string _CleImmat;
    internal string RangBeneficiaireValue;
    internal string NumFactureValue;

	#region  Methodes

        /// <summary>
        /// Returns the subclass record for the line's type letter. An unknown letter yields a blank
        /// TypeRSF with null fields rather than null, and adds one to both nbErrLg and
        /// nbErrTypeEnreg, so nbErrLg counts more than length faults. An L line of the wrong length
        /// comes back as null.
        /// </summary>
        public static TypeRSF ParseLigneRSF(string ligneRSF, ref int nbErrLg, ref int nbErrFINESS, ref int nbErrTypeEnreg, ref int nbLu)
        {
            TypeRSF enregistrement = new TypeRSF();
            String typeEnreg;

            try
            {
				// The line is counted before any parsing, so a line that later throws has still
				// been counted.
				nbLu++;
                // on découpe le contenu de la ligne :
                typeEnreg = ligneRSF.Substring(TypeCodeStart, TypeCodeLength).ToUpper();
                // Because of ToUpper, 'l' is handled like 'L'. An empty line never reaches this
                // switch: Substring throws and the catch rewraps the exception.
                switch (typeEnreg)
                {
                    case "A":
                        enregistrement = TypeRSFA.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "B":
                        enregistrement = TypeRSFB.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "C":
                        enregistrement = TypeRSFC.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "P":
                        enregistrement = TypeRSFP.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "H":
                        enregistrement = TypeRSFH.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "I":
                        enregistrement = TypeRSFI.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "M":
                        enregistrement = TypeRSFM.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    case "L":
                        enregistrement = TypeRSFL.ParseLigne(ligneRSF, ref nbErrLg, ref nbErrFINESS, ref nbLu);
                        break;
                    default:
                        ++nbErrLg;
                        ++nbErrTypeEnreg;
                        break;
                }
            }
            catch
            {
                // Replaces any exception, including those from the subclass parsers, with one that
                // carries only the line text.
                throw new System.Exception("Problème de parse : " + ligneRSF);
            }

            return enregistrement;
        }

        #endregion
    }

}
