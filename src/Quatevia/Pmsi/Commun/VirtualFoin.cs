/*
 * Writes an embedded database image to a folder under the user's application data and exposes that
 * folder through a fixed DOS device name, using DosDeviceApi. MonteDisquetteFOIN runs the full
 * cycle: remove any earlier mapping and delete the old file, write a fresh file and map the
 * folder, then query the mapping. The static field cheminBase carries the file path between these
 * steps, so MountDiskFoin or UnMountDiskFoin must set it before EcrireBase runs.
 * MonteDisquetteFOIN discards the results of the mount and of the check.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using System.Data.SqlClient;

namespace Quatevia.Pmsi.Commun
{
    public class VirtualFoin
    {
        private static string cheminBase;
        /// <summary>
        /// Computed once when the type is first used.
        /// </summary>
        private static string repTmpDrv = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Quatevia\\TmpDrvFoin";

        public static void MonteDisquetteFOIN()
        {
            // Unmounting first clears a mapping left by an earlier run, so MapDosDevice does not
            // refuse the name as already mapped.
            UnMountDiskFoin();
            MountDiskFoin();
            TestMountDiskFoin();
        }

        /// <summary>
        /// Reads at most 5000 bytes of the manifest resource, so a longer resource comes back
        /// truncated; an unknown Id gives a null stream and the BinaryReader constructor throws.
        /// </summary>
        private static byte[] LireRessource(string Id)
        {
            Assembly oAssembly = Assembly.GetExecutingAssembly();

            BinaryReader br = null;

            try
            {
                br = new BinaryReader(oAssembly.GetManifestResourceStream(Id), System.Text.Encoding.Default);
                return br.ReadBytes(5000);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (br != null)
                    br.Close();
            }

        }

        private static void EcrireBase()
        {
            FileStream fs = null;
            BinaryWriter bw = null;

            try
            {
                // FileMode.Create truncates an existing file, so each mount writes a fresh copy.
                fs = new FileStream(cheminBase, FileMode.Create);
                bw = new BinaryWriter(fs, System.Text.Encoding.Default);
                bw.Write(Quatevia.Pmsi.Paprica.Oqn.Metier.Resource1.Image);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fs != null)
                    fs.Close();

                if (bw != null)
                    bw.Close();
            }
        }

        public static Boolean MountDiskFoin()
        {
            try
            {
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(repTmpDrv))
                {
                    Directory.CreateDirectory(repTmpDrv);
                }

                cheminBase = repTmpDrv + "\\dataBaseApplication_FOIN.mdb";
                EcrireBase();
                // Maps the device name to the folder, not the file; false means the name already
                // pointed at a folder.
                return DosDeviceNative.DosDeviceApi.MapDosDevice("y5Gzmrvcoqkx3Hp016AlG7db", repTmpDrv);
            }
            catch
            {
                throw;
            }
        }

        public static void UnMountDiskFoin()
        {
            try
            {
                // Set here as well so the finally block can delete the file even when no mount has
                // run in this process.
                cheminBase = repTmpDrv + "\\dataBaseApplication_FOIN.mdb";
                // Removal errors come back as text, not exceptions, so a missing mapping does not
                // stop the file deletion below.
                string sRes = DosDeviceNative.DosDeviceApi.RemoveDosDevice("y5Gzmrvcoqkx3Hp016AlG7db", repTmpDrv);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (File.Exists(cheminBase))
                {
                    File.Delete(cheminBase);
                }
            }
        }

        public static Boolean TestMountDiskFoin()
        {
            // Any non-empty target counts as mounted; an undefined name, or one not mapped to a
            // folder, gives an empty string.
            if (DosDeviceNative.DosDeviceApi.GetDosDeviceTarget("y5Gzmrvcoqkx3Hp016AlG7db") != string.Empty)
            {
                return true;
            }
            return false;
        }
    }
}
