namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Prive
{
    /// <summary>
    /// Class Rsf anonymisation
    /// </summary>
    public class RSFANumEntNumSeqSej
    {
        public string NumEntree;
        public string NoSeqSej;
    }
}
