/*
 * Plain data holder pairing NoEntree and NoSeqFact with CodeErr, all public strings.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
	public class NoEntreeNoSeqFact
	{
		public string NoEntree;
        public string NoSeqFact;
        public string CodeErr; 
	}
}
