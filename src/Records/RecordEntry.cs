/*
 * Holds one record's values in public fields that callers set directly, with no validation or
 * defaults.
 */
using System;

namespace Records
{
    internal class RecordEntry
    {
        public string Name;
        public int Kind;
        public int State;
        public string Code;
        public string Description;
        public DateTime StartTime;
        public DateTime EndTime;
        public string Owner;
        public DateTime Timestamp;
        public string Comment;
        public string Extra;

        public RecordEntry()
        {
            // Runs on every construction, before callers assign any fields.
            Runtime.RuntimeInitializer.Initialize();
        }
    }
}
