/*
 * Wraps the kernel32 DefineDosDevice and QueryDosDevice calls to create, remove and read an MS-DOS
 * device name that points at a folder. Mapping first queries the name and declines when it already
 * resolves to a path with the \??\ prefix. Removal returns the text of the last Win32 error
 * instead of a flag. Reading returns the mapped folder with that prefix stripped, or an empty
 * string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Data.SqlClient;

namespace DosDeviceNative
{
    internal class DosDeviceApi
    {
        // ////////////////////////
        // Fonctions de DLL Externe

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool DefineDosDevice( uint dwFlags, string lpDeviceName, string lpTargetPath );

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern uint QueryDosDevice( string lpDeviceName, StringBuilder lpTargetPath, uint ucchMax );

        /// <summary>
        /// Bit flags for the dwFlags argument of DefineDosDevice; each is a distinct power of two,
        /// so they can be combined with bitwise OR.
        /// </summary>
        internal const uint RawTargetPath = (1 << 0);
        internal const uint RemoveDefinition = (1 << 1);
        internal const uint ExactMatchOnRemove = (1 << 2);
        internal const uint NoBroadcastSystem = (1 << 3);
        /// <summary>
        /// Four-character prefix that marks a folder target in the QueryDosDevice output.
        /// </summary>
        private const string PrefixeNt = "\\??\\";


        // ////////////////////////
        // Montage d'un disque

        internal static bool MapDosDevice( string MappingLogico, string CheminCible )
        {
            string strCible = "";
            StringBuilder sb = new StringBuilder( 1024 );
            // The returned count is ignored; if the name is undefined the buffer stays empty, the
            // prefix test below fails and a new mapping is attempted.
            QueryDosDevice( MappingLogico, sb, 1024 );
            strCible = sb.ToString();
            // A name that already points at a folder is left unchanged and false is returned.
            if ( strCible.StartsWith( PrefixeNt ) )
                return false;
            else
            {
                // A flags value of 0 maps the name to the folder as given. The method returns the
                // boolean result; the error text is not used.
                bool bOut = DefineDosDevice( 0, MappingLogico, CheminCible );
                string texteErreur = new Win32Exception( Marshal.GetLastWin32Error() ).ToString();
                return bOut;
            }
        }

        
        internal static string RemoveDosDevice( string MappingLogico, string CheminCible )
        {
            // The success flag is not returned; callers only get the error text read right after
            // this call.
            bool bOut = DefineDosDevice( DosDeviceApi.RemoveDefinition, MappingLogico, CheminCible );
            string texteErreur = new Win32Exception( Marshal.GetLastWin32Error() ).ToString();

            // Drops everything up to and including the first space, cutting the leading type name
            // off the ToString text; with no space, IndexOf gives -1 and the whole text is
            // returned.
            return texteErreur.Substring(texteErreur.IndexOf(" ")+1);
        }

        internal static string GetDosDeviceTarget( string sMappingLogico )
        {
            string dossierMappe = "";

            StringBuilder sbCible = new StringBuilder( 512 );
            string strCible = "";

            // nbCar is the number of characters stored, zero when the query fails.
            uint nbCar = QueryDosDevice(sMappingLogico, sbCible, 512 );
            if ( nbCar != 0x0 && sbCible.ToString().StartsWith( "\\??\\" ) )
            {
                // Example: a target of \??\C:\Data yields C:\Data.
                strCible = sbCible.ToString().Substring( 4 );
                dossierMappe = strCible;
            }
            else
                dossierMappe = "";
            return dossierMappe;
        }
    }
}
