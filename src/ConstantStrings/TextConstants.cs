/*
 * Exposes one static text value taken from the shared resource string table.
 */
using System;

namespace ConstantStrings
{
    internal class TextConstants
    {
        public static String NumEntreePattern = ResourceStrings.StringTable.GetString(63910);
    }
}
