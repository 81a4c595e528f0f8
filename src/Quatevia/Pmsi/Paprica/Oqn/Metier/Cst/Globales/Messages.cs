/*
 * Constant texts shown to the user: a loading-step label, the message for invalid FINESS EHPA in
 * the RPSS file, and two dialog titles.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Cst.Globales
{
    /// <summary>
    /// Messages et titres affichés à l'utilisateur.
    /// </summary>
    public class Messages
    {
        public const string Pap_FI_Chargement = "Chargement des FINESS EHPA et des conventions...";
        public const string PAPtmFR_I_A = "Des FINESS EHPA du fichier RPSS ne sont pas valides : veuillez corriger le fichier RPSS avant de relancer le traitement.";
        public const string IED_MESSAGE_ATTENTION = "Attention";
        public const string IED_MESSAGE_TITRE_ERREUR = "Erreur";
    }
}
