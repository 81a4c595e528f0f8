using System;
using QUATEVIA.API.PP.UTILS.BD;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite
{
    /// <summary>
    /// Utilitaires sur les tables de la base de calcul.
    /// </summary>
    public class UtilBDD
    {
        private readonly AccesBD _accesBD = new AccesBD(Moteur.ChaineProviderBddPaprica);

        /// <summary>
        /// Vrai si la table contient au moins un enregistrement
        /// </summary>
        public bool VerifierTableNonVide(string table)
        {
            return Convert.ToInt32(_accesBD.doREQ_SEL("SELECT COUNT(*) FROM " + table)) > 0;
        }
    }
}
