namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite
{
    /// <summary>
    /// Contrôle d'un numéro FINESS : 9 chiffres dont le dernier est la clé de Luhn des huit premiers.
    /// </summary>
    public class Finess
    {
        /// <summary>
        /// Vérifier un numéro FINESS. Par exemple "010000024" est valide, "010000025" ne l'est pas.
        /// </summary>
        public static bool VerifierFiness(string finess)
        {
            if (finess == null || finess.Length != 9)
            {
                return false;
            }
            int somme = 0;
            for (int i = 0; i < 9; i++)
            {
                char c = finess[8 - i];
                if (c < '0' || c > '9')
                {
                    return false;
                }
                int chiffre = c - '0';
                // Un chiffre sur deux, en partant de la clé, est doublé (et réduit à un chiffre).
                if (i % 2 == 1)
                {
                    chiffre *= 2;
                    if (chiffre > 9)
                    {
                        chiffre -= 9;
                    }
                }
                somme += chiffre;
            }
            return somme % 10 == 0;
        }
    }
}
