/*
 * Stores the selected period and year of two combo boxes, index and text as strings, in the shared
 * application settings and saves them.
 */
using System.Windows.Forms;

namespace Quatevia.Pmsi.Paprica.Oqn.Metier
{
    public class SettingsPaprica
    {
        public static Quatevia.Pmsi.Paprica.Oqn.Metier.Properties.Settings lesSettings = Quatevia.Pmsi.Paprica.Oqn.Metier.Properties.Settings.Default;

        public static void RenseignerPeriode(ComboBox cbPeriode)
        {
            int lePeriodeIndex = cbPeriode.SelectedIndex;
            // When the selected index, as text, equals periodeTest, the stored index is replaced
            // by periodeTestIndex.
            if (lePeriodeIndex.ToString() == Constants.Globales.periodeTest)
            {
                lesSettings.PeriodeIndex = (Constants.Globales.periodeTestIndex).ToString();
            }
            else
            {
                lesSettings.PeriodeIndex = cbPeriode.SelectedIndex.ToString();
            }
            // A selection is required: with none, SelectedItem is null and this call throws.
            lesSettings.PeriodeLib = cbPeriode.SelectedItem.ToString();
            lesSettings.Save();
        }

        public static void RenseignerAnnee(ComboBox cbAnnee)
        {
            lesSettings.AnneeLib = cbAnnee.SelectedItem.ToString();
            lesSettings.AnneeIndex = cbAnnee.SelectedIndex.ToString();
            lesSettings.Save();
        }
    }
}
