/*
 * User-scoped settings that store, as strings, the year and period of the last run, each both by
 * index and by label. Every value defaults to an empty string until saved.
 */
namespace Quatevia.Pmsi.Paprica.Oqn.Metier.Properties
{
    /// <summary>
    /// Paramètres utilisateur : l'année et la période choisies au dernier traitement.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// A single instance, wrapped by Synchronized for access from several threads, is created
        /// once and returned by Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each property reads and writes the base class indexer under its own name; a value never
        /// saved comes back as the empty default, not null.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnneeIndex
        {
            get { return ((string)(this["AnneeIndex"])); }
            set { this["AnneeIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnneeLib
        {
            get { return ((string)(this["AnneeLib"])); }
            set { this["AnneeLib"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PeriodeIndex
        {
            get { return ((string)(this["PeriodeIndex"])); }
            set { this["PeriodeIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PeriodeLib
        {
            get { return ((string)(this["PeriodeLib"])); }
            set { this["PeriodeLib"] = value; }
        }
    }
}
