using System;

namespace c
{
    /// <summary>
    /// Holds eleven public fields with no logic of its own; callers set them directly after
    /// construction.
    /// </summary>
    internal class DataRecord
    {
        public string StringValue1;

        public int IntValue1;

        public int IntValue2;

        public string StringValue2;

        public string StringValue3;

        public DateTime DateValue1;

        public DateTime DateValue2;

        public string StringValue4;

        public DateTime DateValue3;

        public string StringValue5;

        public string StringValue6;

        public DataRecord()
        {
            // Every new instance makes this call; unassigned strings stay null, ints zero, and
            // dates DateTime.MinValue.
            Runtime.RuntimeInitializer.Initialize();
        }
    }
}
