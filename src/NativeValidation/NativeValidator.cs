/*
 * Calls the native entry point leclchad in letclehad.dll with the working directory and
 * MoteurPrive.FicRSFIntermediaire, and turns its integer result into a boolean. A warning box is
 * shown when the call returns nonzero or throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using ResourceStrings;

namespace NativeValidation
{
    class NativeValidator
    {
        public static Boolean RunNativeValidation()
        {
            bool vOk = false;
            int vRet;
            string VChaineFic, Erreur;

            try
            {
                vRet = lectureclchad(RepAppli.Wks, MoteurPrive.FicRSFIntermediaire);

                // Zero is the only success code. Any other value is appended to the warning text,
                // so a return of 3 ends the message with "3".
                vOk = (vRet == 0);
                if (!vOk)
                {
                    VChaineFic = StringTable.Get(82686);
                    VChaineFic = VChaineFic + StringTable.Get(82812) + vRet;

                    MessageBox.Show(VChaineFic, StringTable.Get(82888), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A missing DLL or entry point surfaces here as DllNotFoundException or
                // EntryPointNotFoundException, and its message is added to the warning.
                Erreur = StringTable.Get(82964);
                Erreur = Erreur + StringTable.Get(83114);
                Erreur = Erreur + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(Erreur, StringTable.Get(83172), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        /// <summary>
        /// Ansi marshals both strings as single-byte character pointers, and Cdecl makes the caller
        /// clean the stack, so both must match the native export.
        /// </summary>
        [DllImport("letclehad.dll", EntryPoint = "leclchad", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int lectureclchad(string repertoireTravail, string fichierIntermediaire);
    }
}
