using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn.Metier;

namespace Quatevia.Pmsi.Paprica.Oqn {
    /// <summary>
    /// Point d'entrée : prépare les répertoires, vérifie l'application puis ouvre la fenêtre principale.
    /// </summary>
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Répertoires de travail et de sauvegarde
            Moteur.InitialiseRepTravailSvg();

            // Base de données absente ou signature invalide : l'application se ferme
            if (!Moteur.VerificationIntegriteApplication()) {
                return;
            }

            // Purge des fichiers du traitement précédent
            Moteur.NettoyageRepAvantTraitement();
            Moteur.ReinitIndicateursConvEHPA();

            Application.Run(new FenetrePrincipale());
        }
    }
}
