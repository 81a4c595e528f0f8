using System.Runtime.InteropServices;

namespace any2csv {
    /// <summary>
    /// Wrapper de l'appli native any2csv
    /// </summary>
    public class AnyToCsv {

        /// <summary>
        /// Appel de any2csv
        /// </summary>
        /// <param name="sNomFicEnt">Nom du fichier en entrée</param>
        /// <param name="sFicOut">Nom du fichier en sortie</param>
        /// <param name="sNomRepOut">Repertoire de sortie</param>
        /// <param name="sFic_Fmt">Documentation à appliquer</param>
        /// <returns>Code retour de l'appli appelée.</returns>
        [DllImport("any2csv.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int any2csv(string sNomFicEnt, string sFicOut, string sNomRepOut, string sFic_Fmt);
        /// <summary>
        /// This returns the native return code as is; the caller must interpret it. Strings are
        /// marshalled by default as ANSI.
        /// </summary>
        public int lance_any2csv(string sNomFicEnt, string sFicOut, string sNomRepOut, string sFic_Fmt) {
            return any2csv(sNomFicEnt, sFicOut, sNomRepOut, sFic_Fmt);
        }

    }
}
