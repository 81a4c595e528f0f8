/*
 * Checks that Moteur.Initialiser names the run from the RPSS FINESS and the window's year and
 * period. Also checks that the year and period chosen in one window come back in the next one.
 */
using System.IO;
using System.Linq;
using Quatevia.Pmsi.Paprica.Oqn;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Xunit;
using static Banc;
using Ext = Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes.FicPaprica.Extension;

public class StartTests {
    [Fact]
    public void InitialiserPrendAnneeEtPeriodeDeLaFenetre() {
        var rpss = Path.GetTempFileName();
        File.WriteAllText(rpss, "RPS123456789001234567" + new string(' ', 40) + "\r\n");
        using (var fenetre = new FenetrePrincipale()) {
            fenetre.cbAnnee.SelectedItem = "2011";
            fenetre.cbPeriode.SelectedIndex = 2;
            Assert.True(Moteur.Initialiser(rpss, "", "", "", false, fenetre.cbAnnee, fenetre.cbPeriode));
        }
        // The root name is the FINESS at offset 12, then the year, then the period index plus one:
        // index 2 gives 3, so 001234567_2011_3, which the log and RAPSS file names reuse.
        Assert.Equal("001234567_2011_3", Moteur.ChaineRacineNomTraitement);
        Assert.Equal(RepAppli.Log + "001234567_2011_3" + Ext.strLog, Moteur.FichierLog);
        Assert.Equal(RepAppli.Rapss + "001234567_2011_3" + Ext.strRapss, Moteur.FichierRAPSS);
        // The sorted RPSS file name is fixed and is not built from the root name.
        Assert.Equal(RepAppli.Wks + "RPSSFiltreTrie" + Ext.strTraRpss, Moteur.FichierRPSSFiltreTrie);

        // Première ligne trop courte pour le FINESS : le message, puis l'arrêt
        File.WriteAllText(rpss, "RPS\r\n");
        using (var fenetre = new FenetrePrincipale())
            Assert.Single(FermerMessages(() => Assert.False(Moteur.Initialiser(rpss, "", "", "", false, fenetre.cbAnnee, fenetre.cbPeriode))));
    }

    [Fact]
    public void LancerSansRpssAfficheLAvertissementEtGardeAnneeEtPeriode() {
        using (var fenetre = new FenetrePrincipale()) {
            fenetre.cbAnnee.SelectedItem = "2015";
            fenetre.cbPeriode.SelectedIndex = 4;
            fenetre.Show();
            // Ferme la boîte de message du moteur en relevant son titre
            Assert.Equal("Arrêt traitement : Consigne à respecter", FermerMessages(() => fenetre.btnLancer.PerformClick()).LastOrDefault());
        }
        // La fenêtre suivante s'ouvre sur l'année et la période enregistrées
        using (var fenetre = new FenetrePrincipale()) {
            Assert.Equal("2015", fenetre.cbAnnee.SelectedItem);
            Assert.Equal(4, fenetre.cbPeriode.SelectedIndex);
        }
    }
}
