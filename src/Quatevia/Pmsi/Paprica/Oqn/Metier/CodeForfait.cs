namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    /// <summary>
    /// Classe de manipulation permettant de recupérer les informations d'un code forfait
    /// </summary>
    public class CodeForfait
    {
        #region Membres
        /// <summary>
        /// La propriété <code>Numero</code> gère et getter et setter le numéro du code forfait
        /// </summary>
        private int m_numero;
        /// <summary>
        /// The number is not validated here; any int value is accepted.
        /// </summary>
        public int Numero
        {
            get { return m_numero; }
            set { m_numero = value; }
        }

        /// <summary>
        /// La propriété <code>Libelle</code> gère et getter et setter le libelle du code forfait
        /// </summary>
        private string m_libelle;
        public string Libelle
        {
            get { return m_libelle; }
            set { m_libelle = value; }
        }
        #endregion

        /// <summary>
        /// Constructeur de la classe <code>CodeForfait</code>
        /// </summary>
        /// <param name="numero">Numéro du code forfait</param>
        /// <param name="libelle">Libelle du code forfait</param>
        public CodeForfait(int numero, string libelle)
        {
            // Neither value is checked; a null label is stored as given.
            this.m_numero = numero;
            this.m_libelle = libelle;
        }
    }
}
