// Stand-in for the program's hidden string table, whose content is not in the project: every id
// gives the placeholder "str" + id, valid as a file name and as a regular expression.
namespace ResourceStrings
{
    internal static class StringTable
    {
        internal static string GetString(int id)
        {
            return "str" + id;
        }

        internal static string Get(int id)
        {
            return GetString(id);
        }
    }
}
