namespace TraRecords
{
	/// <summary>
	/// Header line: no type letter, so its facility numbers start at 0 rather than 1.
	/// </summary>
	internal class HeaderRecord
	{
		public string FinessJur;
		public string FinessEtab;
		public string CodePeriodeDebut;
		public string CodePeriodeFin;

		/// <summary>
		/// Needs at least 28 characters, otherwise Substring throws. The two period codes are 5
		/// characters each, at offsets 18 and 23.
		/// </summary>
		public static HeaderRecord ParseHeader( string ligne )
		{
			HeaderRecord entete = new HeaderRecord();
			entete.FinessJur = ligne.Substring( 0, 9 );
			entete.FinessEtab = ligne.Substring( 9, 9 );
			entete.CodePeriodeDebut = ligne.Substring( 18, 5 );
			entete.CodePeriodeFin = ligne.Substring( 23, 5 );
			return entete;
		}
	}
}
