using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Versionnalisation
{
    /// <summary>
    /// Signature de l'application. La compilation écrit à côté de l'exécutable le fichier
    /// Constants.Fichiers.ctlVersionSignature : une ligne "fichier;empreinte SHA-256" par fichier
    /// livré qu'elle couvre (l'exécutable, les fichiers de Ref, Sys et cfg). La signature est
    /// l'empreinte SHA-256 de ces lignes ; Calcul la recalcule sur les fichiers présents,
    /// Verification la compare à celle des empreintes livrées.
    /// </summary>
    public class SignatureApplication
    {
        /// <summary>
        /// Calcule la signature des fichiers de l'application présents dans le répertoire ;
        /// chaîne vide (après message) si un fichier manque ou ne peut être lu.
        /// </summary>
        public static string Calcul(string repertoire)
        {
            try
            {
                string ficSignature = Path.Combine(repertoire, Constants.Fichiers.ctlVersionSignature);
                if (!File.Exists(ficSignature))
                    return FichierManquant();

                List<string> fichiers = new List<string>();
                foreach (string[] ligne in LireSignature(ficSignature))
                    fichiers.Add(ligne[0]);
                // L'exécutable est toujours couvert, même si le fichier de signature l'omet
                string executable = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
                if (!fichiers.Contains(executable))
                    fichiers.Insert(0, executable);

                StringBuilder empreintes = new StringBuilder();
                foreach (string fichier in fichiers)
                {
                    string chemin = Path.Combine(repertoire, fichier);
                    if (!File.Exists(chemin))
                        return FichierManquant();
                    empreintes.Append(fichier).Append(';').Append(Empreinte(File.ReadAllBytes(chemin))).Append('\n');
                }
                return Empreinte(Encoding.UTF8.GetBytes(empreintes.ToString()));
            }
            catch (Exception e)
            {
                MessageBox.Show(Constants.Msg.Alertes.controleSignature + e.Message, Constants.NomMessage.verificationSignatureApplication,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return string.Empty;
            }
        }

        /// <summary>
        /// Vérifie la signature calculée contre les empreintes livrées avec l'application.
        /// </summary>
        public static bool Verification(string signature)
        {
            // Calcul a déjà signalé le fichier manquant ou l'erreur
            if (string.IsNullOrEmpty(signature))
                return false;

            try
            {
                StringBuilder empreintes = new StringBuilder();
                foreach (string[] ligne in LireSignature(Path.Combine(Application.StartupPath, Constants.Fichiers.ctlVersionSignature)))
                    empreintes.Append(ligne[0]).Append(';').Append(ligne[1].ToUpperInvariant()).Append('\n');

                if (Empreinte(Encoding.UTF8.GetBytes(empreintes.ToString())) == signature)
                    return true;

                MessageBox.Show(Constants.Msg.Alertes.signatureApplicationIncorrecte, Constants.NomMessage.verificationSignatureApplication,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(Constants.Msg.Alertes.controleSignature + e.Message, Constants.NomMessage.verificationSignatureApplication,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        private static string FichierManquant()
        {
            MessageBox.Show(Constants.Msg.Alertes.manqueFichierPourSignature, Constants.NomMessage.verificationSignatureApplication,
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return string.Empty;
        }

        // Lignes "fichier;empreinte" du fichier de signature
        private static List<string[]> LireSignature(string ficSignature)
        {
            List<string[]> lignes = new List<string[]>();
            foreach (string ligne in File.ReadAllLines(ficSignature))
            {
                string[] champs = ligne.Trim().Split(';');
                if (champs.Length == 2)
                    lignes.Add(champs);
            }
            return lignes;
        }

        private static string Empreinte(byte[] contenu)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(contenu)).Replace("-", string.Empty);
            }
        }
    }
}
