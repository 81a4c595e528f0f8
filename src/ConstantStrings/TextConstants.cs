using System;

namespace ConstantStrings
{
    internal class TextConstants
    {
        public static String DefaultText = ResourceStrings.StringTable.GetString(63910);
    }
}
