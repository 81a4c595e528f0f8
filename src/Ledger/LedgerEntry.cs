/*
 * Holds one ledger entry as a mutable data class of public fields with no logic of its own:
 * reference and code text, a quantity, sequence and version counters, several lifecycle dates, and
 * text labels for classification and ownership.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ledger
{
    internal class LedgerEntry 
    {


        public string Reference;

        public int Quantity;

        public string Description;

        public string Currency;

        public int Sequence;

        public string Category;

        public string Counterparty;

        /// <summary>
        /// Each DateTime field defaults to DateTime.MinValue until assigned, so an unset date reads
        /// as that minimum and never as null.
        /// </summary>
        public DateTime CreatedOn;

        public DateTime PostedOn;

        public string Memo;

        public DateTime DueOn;

        public string Code;

        public DateTime SettledOn;

        public DateTime ApprovedOn;

        public DateTime ReviewedOn;

        public DateTime ArchivedOn;

        public string Owner;

        public string Region;

        public string Branch;

        public string Tag;

        public string Source;

        public string Status;

        public string Label;

        public int Version;

        public string Notes;
    }
}
