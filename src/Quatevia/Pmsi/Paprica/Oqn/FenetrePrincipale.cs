/*
 * Builds the main window by hand: input file fields, a PMSI hospitalier checkbox, year and period
 * lists preset from the last run's saved labels, convention and export fields, and three buttons
 * wired to Moteur. The fields sit on a grid of 30 px rows laid out by AjouterChamp. Lancer saves
 * the year and period through SettingsPaprica before Moteur.Initialiser, and runs Moteur.Lancer
 * only if that returns true. The export button's enabled state is read from Moteur.BoolExportReady
 * when the window is built and again after each Lancer click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn.Metier;

namespace Quatevia.Pmsi.Paprica.Oqn {
    /// <summary>
    /// Fenêtre principale : fichiers d'entrée, année et période du traitement, lancement du moteur,
    /// import des conventions EHPA et export du fichier produit.
    /// </summary>
    public class FenetrePrincipale : Form {
        /// <summary>
        /// These are created by AjouterChamp in the constructor rather than inline, because each
        /// one also needs a label and a row position.
        /// </summary>
        internal TextBox txtRpss, txtRsf, txtHospPmsi, txtMedAtu, txtConvEhpa, txtRepExport;
        internal CheckBox chkHospPmsi = new CheckBox { Text = "PMSI hospitalier", AutoSize = true };
        internal ComboBox cbAnnee = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal ComboBox cbPeriode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal Button btnLancer = new Button { Text = "Lancer", AutoSize = true };
        internal Button btnImportConv = new Button { Text = "Importer les conventions", AutoSize = true };
        internal Button btnExport = new Button { Text = "Exporter", AutoSize = true };
        internal ToolStripStatusLabel lblEtape = new ToolStripStatusLabel();

        public FenetrePrincipale() {
            Text = "Paprica";
            ClientSize = new Size(600, 360);

            txtRpss = AjouterChamp("Fichier RPSS", 0);
            txtRsf = AjouterChamp("Fichier RSF", 1);
            txtHospPmsi = AjouterChamp("Fichier PMSI hospitalier", 2);
            txtMedAtu = AjouterChamp("Fichier MED-ATU", 3);
            // Set by hand at y 132, in row 4 of the field grid (10 + 4 × 30 = 130), which no
            // AjouterChamp call uses; row 5 (y 160) holds the year and period lists, so the next
            // fields start at row 6.
            chkHospPmsi.Location = new Point(180, 132);

            // L'année est lue comme un nombre (Util.RecuperePeriode, contrôles RPSS), la période
            // par sa position dans la liste des mois.
            for (int annee = 2011; annee <= DateTime.Now.Year; annee++) {
                cbAnnee.Items.Add(annee.ToString());
            }
            // Le dernier traitement a enregistré son année et sa période (SettingsPaprica) : elles
            // sont reprises par leur libellé, l'index de période pouvant être celui de la période test.
            int anneeEnregistree = cbAnnee.Items.IndexOf(SettingsPaprica.lesSettings.AnneeLib);
            // A saved label not found in the list, such as the empty default or a year no longer
            // listed, gives -1, and then the last item, the current year, is selected.
            cbAnnee.SelectedIndex = anneeEnregistree >= 0 ? anneeEnregistree : cbAnnee.Items.Count - 1;
            cbAnnee.SetBounds(180, 160, 80, 0);
            cbPeriode.Items.AddRange(Constants.Globales.mois);
            // Math.Max turns a missing label (-1) into index 0, the first entry of
            // Constants.Globales.mois.
            cbPeriode.SelectedIndex = Math.Max(cbPeriode.Items.IndexOf(SettingsPaprica.lesSettings.PeriodeLib), 0);
            cbPeriode.SetBounds(270, 160, 150, 0);
            Controls.Add(new Label { Text = "Année / période", Location = new Point(10, 163), AutoSize = true });

            txtConvEhpa = AjouterChamp("Fichier des conventions", 6);
            txtRepExport = AjouterChamp("Répertoire d'export", 7);

            btnLancer.Location = new Point(10, 280);
            btnImportConv.Location = new Point(120, 280);
            btnExport.Location = new Point(330, 280);
            // This reflects the engine state at construction; btnLancer_Click refreshes it after
            // each run.
            btnExport.Enabled = Moteur.BoolExportReady;
            btnLancer.Click += btnLancer_Click;
            btnImportConv.Click += btnImportConv_Click;
            btnExport.Click += btnExport_Click;
            Controls.AddRange(new Control[] { chkHospPmsi, cbAnnee, cbPeriode, btnLancer, btnImportConv, btnExport });

            // Le moteur affiche ses étapes dans la barre d'état
            var barreEtat = new StatusStrip();
            barreEtat.Items.Add(lblEtape);
            Controls.Add(barreEtat);
            Suivi.Etape = lblEtape;
        }

        /// <summary>
        /// Row ligne puts the box at y 10 + 30 × ligne and its label 3 px lower; for example ligne
        /// 7 gives a box at y 220 and a label at y 223. The box spans x 180 to 580 inside the 600
        /// px client width.
        /// </summary>
        private TextBox AjouterChamp(string libelle, int ligne) {
            var champ = new TextBox();
            champ.SetBounds(180, 10 + ligne * 30, 400, 0);
            Controls.Add(new Label { Text = libelle, Location = new Point(10, 13 + ligne * 30), AutoSize = true });
            Controls.Add(champ);
            return champ;
        }

        private void btnLancer_Click(object sender, EventArgs e) {
            // The choices are saved before Initialiser, so they are kept even when initialisation
            // fails.
            SettingsPaprica.RenseignerAnnee(cbAnnee);
            SettingsPaprica.RenseignerPeriode(cbPeriode);

            // The combo boxes themselves are passed, not their selected values.
            if (Moteur.Initialiser(txtRpss.Text, txtRsf.Text, txtHospPmsi.Text, txtMedAtu.Text, chkHospPmsi.Checked, cbAnnee, cbPeriode)) {
                Moteur.Lancer();
            }
            // This runs whether or not Lancer ran, so a failed initialisation leaves the button
            // matching the engine's current flag.
            btnExport.Enabled = Moteur.BoolExportReady;
        }

        private void btnImportConv_Click(object sender, EventArgs e) {
            // ImportFichierConvEHPA takes no argument, so the path must reach it through this
            // static field before the call.
            Moteur.FichierImportConvEHPA = txtConvEhpa.Text;
            Moteur.ImportFichierConvEHPA();
        }

        private void btnExport_Click(object sender, EventArgs e) {
            // The export is named from the treatment root, the same root that the FicPaprica
            // suffixes are appended to.
            Moteur.GenererFichierExport(txtRepExport.Text, Moteur.ChaineRacineNomTraitement);
        }
    }
}
