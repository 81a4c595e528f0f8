namespace TraRecords
{
	/// <summary>
	/// Line of the TRA file: no type letter, so its entry and invoice numbers start at 0 rather than 1.
	/// </summary>
	internal class TraRecord
	{
		public string NumEntree;
		public string NumFacture;
		public string NoSeqSej;
		public string NoSeqFac;

		/// <summary>
		/// Needs at least 28 characters, otherwise Substring throws. The two sequence numbers are 5
		/// characters each, at offsets 18 and 23.
		/// </summary>
		public static TraRecord ParseLigne( string ligne )
		{
			TraRecord enregistrement = new TraRecord();
			enregistrement.NumEntree = ligne.Substring( 0, 9 );
			enregistrement.NumFacture = ligne.Substring( 9, 9 );
			enregistrement.NoSeqSej = ligne.Substring( 18, 5 );
			enregistrement.NoSeqFac = ligne.Substring( 23, 5 );
			return enregistrement;
		}
	}
}
