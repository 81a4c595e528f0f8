namespace TraRecords
{
	/// <summary>
	/// Header line: no type letter, so its entry and invoice numbers start at 0 rather than 1.
	/// </summary>
	internal class HeaderRecord
	{
		public string NumEntree;
		public string NumFacture;
		public string NoSeqSej;
		public string NoSeqFac;

		/// <summary>
		/// Needs at least 28 characters, otherwise Substring throws. The two sequence numbers are 5
		/// characters each, at offsets 18 and 23.
		/// </summary>
		public static HeaderRecord ParseHeader( string ligne )
		{
			HeaderRecord entete = new HeaderRecord();
			entete.NumEntree = ligne.Substring( 0, 9 );
			entete.NumFacture = ligne.Substring( 9, 9 );
			entete.NoSeqSej = ligne.Substring( 18, 5 );
			entete.NoSeqFac = ligne.Substring( 23, 5 );
			return entete;
		}
	}
}
