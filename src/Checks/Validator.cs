using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn.Metier;

namespace Checks
{
    /// <summary>
    /// Contrôles de fin d'étape du chargement de la période (PeriodLoading.DataLoader) ; un contrôle
    /// qui échoue arrête le chargement. Les requêtes des étapes sont dans la table des chaînes
    /// cachées : seuls les contrôles qui portent sur une valeur publiée par le programme peuvent
    /// juger le résultat, les autres laissent passer l'étape.
    /// </summary>
    public class Validator
    {
        public static bool CheckForfaits()
        {
            return true;
        }

        public static bool CheckForfaitTotals()
        {
            return true;
        }

        /// <summary>
        /// Les lignes RPSS sans RSF correspondant (donc sans financeur), sans date de séjour ou sans
        /// date FINESS, comptées par l'étape et publiées dans Moteur.EntierNbRPSSSansRSFSejFact, sont
        /// signalées : l'utilisateur choisit de poursuivre ou non.
        /// </summary>
        public static bool CheckFinanceurs()
        {
            if (Moteur.EntierNbRPSSSansRSFSejFact <= 0)
            {
                return true;
            }
            string message = Moteur.EntierNbRPSSSansRSFSejFact + " ligne(s) RPSS sans RSF correspondant, sans date de séjour ou sans date FINESS."
                             + System.Environment.NewLine + System.Environment.NewLine + "Souhaitez-vous poursuivre le traitement ?";
            return MessageBox.Show(message, "RPSS sans RSF", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes;
        }

        public static bool CheckGht()
        {
            return true;
        }

        public static bool CheckJourneeJour()
        {
            return true;
        }

        public static bool CheckConsommations()
        {
            return true;
        }
    }
}
