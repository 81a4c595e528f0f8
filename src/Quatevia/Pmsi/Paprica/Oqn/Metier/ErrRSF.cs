/*
 * Plain data holder: four public string fields, with no logic or validation.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
	public class ErrRSF
	{
		public string TYPE;
		public string NO_ENT;
		public string NO_FAC;
        public string CODE_ERR;
	}
}
