/*
 * Two format strings for unreadable RSF lines, with {0} receiving the line; one is read through a
 * shared instance, the other through a static field.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    /// <summary>
    /// Message des lignes RSF illisibles, {0} est la ligne.
    /// </summary>
    public class StaticLibMetier
    {
        public static readonly StaticLibMetier Instance = new StaticLibMetier();

        public string C_DEVEX_PARSING_LIGNE_ERROR = "Erreur de lecture de la ligne RSF : {0}";
    }

    public class CaptionCancel
    {
        public class caMessages
        {
            public static string ui_PCentrale24 = "Erreur de lecture de la ligne RSF de type A : {0}";
        }
    }
}
