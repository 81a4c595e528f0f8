using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier {
/// <summary>
/// Static holder for the status label and cursor shown during the run, so business code can report
/// progress without holding a form.
/// </summary>
public class Suivi
{
    // Ce champ retourne le status des étapes du moteur à l'utilisateur
    internal static ToolStripStatusLabel statusLabel;
    public static ToolStripStatusLabel Etape
    {
        get { return statusLabel; }
        set { statusLabel = value; }
    }

    // Ce champ permet de changer le curseur dans les méthodes métiers.
    internal static Cursor cursor;
    public static Cursor Curseur
    {
        get { return cursor; }
        set { cursor = value; }
    }

        /// <summary>
        /// Renseigner le status
        /// </summary>
        /// <param name="texte"></param>
    public static void Renseigne(string texte)
    {
        // Etape must have been set beforehand, otherwise this call throws NullReferenceException.
        Etape.Text = texte;
        // DoEvents lets the UI thread repaint the label during a long synchronous job, at the cost
        // of letting other events run at this point.
        Application.DoEvents();
    }

    public static void Renseigne(Cursor curseur)
    {
        // Only the static field is changed; no control's cursor is set here.
        Curseur = curseur;
        Application.DoEvents();
    }

        /// <summary>
        /// Changer le curseur et le texte de l'étape en cours
        /// </summary>
        /// <param name="texte"></param>
        /// <param name="curseur"></param>
    public static void Renseigne(string texte, Cursor curseur)
    {
        Etape.Text = texte;
        Curseur = curseur;
        Application.DoEvents(); 
    }
}
}
