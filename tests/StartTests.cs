using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.Pmsi.Paprica.Oqn;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Xunit;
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
        Assert.Equal("001234567_2011_3", Moteur.ChaineRacineNomTraitement);
        Assert.Equal(RepAppli.Log + "001234567_2011_3" + Ext.strLog, Moteur.FichierLog);
        Assert.Equal(RepAppli.Rapss + "001234567_2011_3" + Ext.strRapss, Moteur.FichierRAPSS);
        Assert.Equal(RepAppli.Wks + "RPSSFiltreTrie" + Ext.strTraRpss, Moteur.FichierRPSSFiltreTrie);
    }

    [Fact]
    public void LancerSansRpssAfficheLAvertissementDuMoteur() {
        string titre = null;
        using (var fenetre = new FenetrePrincipale())
        using (var minuterie = new Timer { Interval = 200 }) {
            // Ferme la boîte de message du moteur en relevant son titre
            minuterie.Tick += (s, e) => {
                var boite = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != fenetre);
                if (boite != null) { titre = boite.Text; boite.Close(); }
            };
            fenetre.Show();
            minuterie.Start();
            fenetre.btnLancer.PerformClick();
        }
        Assert.Equal("Arrêt traitement : Consigne à respecter", titre);
    }
}
