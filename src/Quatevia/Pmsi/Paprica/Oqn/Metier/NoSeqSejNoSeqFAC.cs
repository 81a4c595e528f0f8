/*
 * Plain data holder pairing NoSeqSej and NoSeqFac with CodeErr, all public strings.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class NoSeqSejNoSeqFac
    {
        public string NoSeqSej;
        public string NoSeqFac;
        public string CodeErr;
    }
}
