/*
 * Holds five public mutable fields with no behavior or validation.
 */
namespace Telemetry.Records
{
	#region SessionRecord
	internal class SessionRecord
	{
		public int Ordinal;
		public int Revision;
		/// <summary>
		/// Strings default to null until assigned.
		/// </summary>
		public string Title;
		public string Label;
		public string Description;
	}
	#endregion
}
