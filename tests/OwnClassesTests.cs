using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Tri;
using Xunit;

// Tri du RPSS, FINESS EHPA du RPSS et signature de l'application, par le code du programme.
public class OwnClassesTests : IDisposable
{
    private readonly string _rep = Path.Combine(Path.GetTempPath(), "own-" + Guid.NewGuid().ToString("N"));

    public OwnClassesTests()
    {
        Directory.CreateDirectory(_rep);
    }

    public void Dispose()
    {
        Directory.Delete(_rep, true);
    }

    // Ligne RPSS de 579 caractères : FINESS, séjour, type de lieu de domicile, FINESS EHPA, date d'entrée
    private static string Ligne(string sejour, string typeLieu, string finessEhpa, string dateEntree = "01012020")
    {
        char[] l = new string(' ', 579).ToCharArray();
        Action<int, string> mettre = (pos, val) => val.CopyTo(0, l, pos, val.Length);
        mettre(3, "920000007");
        mettre(12, "920000007");
        mettre(41, sejour);
        mettre(75, typeLieu);
        mettre(76, finessEhpa);
        mettre(85, dateEntree);
        return new string(l);
    }

    // Ferme depuis le test les boîtes de message que l'appel ouvre ; retourne leur nombre
    private static int FermerMessages(Action appel)
    {
        int fermees = 0;
        var minuteur = new Timer { Interval = 300 };
        minuteur.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Close();
                fermees++;
            }
        };
        minuteur.Start();
        try
        {
            appel();
        }
        finally
        {
            minuteur.Dispose();
        }
        return fermees;
    }

    private void BaseDeTest()
    {
        string bdd = Path.Combine(_rep, "base.mdb");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bd", Constants.Globales.nomBaseDonnees), bdd);
        Moteur.FichierBddPaprica = bdd;
        Directory.CreateDirectory(Path.GetDirectoryName(FicAppli.RPSS.ficLogErrFinessEHPA.Replace('\\', '/')));
        Moteur.ChaineNoFiness = "920000007";
        Moteur.ChaineNoFinessEpmsi = "920000007";
        Moteur.FichierRPSSFiltre = Path.Combine(_rep, "filtre.txt");
    }

    private static DataTable TableFinessRpss()
    {
        return new AccesBD(Moteur.ChaineProviderBddPaprica).doREQ_SEL_DT(
            "SELECT noFINESS, AFT_INS, PMSI_CTRL FROM " + Constants.Globales.baseFinessEpmsiRPSS + " ORDER BY noFINESS", "FINESS");
    }

    [Fact]
    public void TriDuRpssFiltreParSejourPuisDateEntree()
    {
        Moteur.FichierRPSSFiltre = Path.Combine(_rep, "filtre.txt");
        Moteur.FichierRPSSFiltreTrie = Path.Combine(_rep, "trie.txt");
        File.WriteAllLines(Moteur.FichierRPSSFiltre, new[] {
            Ligne("B", "1", "", "01012020"), Ligne("A", "1", "", "02012020"), Ligne("A", "1", "", "31122019") });

        Assert.Equal(0, Trier.CreaFicRpssFitlreTrie());
        string[] tri = File.ReadAllLines(Moteur.FichierRPSSFiltreTrie);
        Assert.Equal(new[] { "A31122019", "A02012020", "B01012020" }, tri.Select(l => l.Substring(41, 1) + l.Substring(85, 8)));

        // Fichier filtré absent : le tri le signale par un code non nul
        File.Delete(Moteur.FichierRPSSFiltre);
        Assert.NotEqual(0, Trier.CreaFicRpssFitlreTrie());
    }

    [Fact]
    public void FinessEhpaNonValideSignaleEtValideEnTable()
    {
        BaseDeTest();
        File.WriteAllLines(Moteur.FichierRPSSFiltre, new[] {
            Ligne("S1", "2", "330000019"), Ligne("S2", "2", "330000018"), Ligne("S3", "2", "330000019"), Ligne("S4", "1", "") });

        Assert.True(Moteur.TraiterFinessEHPA());

        Assert.True(Moteur.FinessEHPAnonValides);
        string rapport = File.ReadAllText(FicAppli.RPSS.ficLogErrFinessEHPA);
        Assert.Contains("330000018", rapport);
        Assert.DoesNotContain("330000019", rapport);
        DataTable dt = TableFinessRpss();
        Assert.Equal(new[] { "330000019" }, dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        Assert.False(Moteur.BoolPresenceFinessConventionsRPSS);
    }

    [Fact]
    public void FinessEhpaAvecConventionOuEgalAuFinessPmsi()
    {
        BaseDeTest();
        var bd = new AccesBD(Moteur.ChaineProviderBddPaprica);
        bd.doREQ_ACT("DELETE FROM CONV_EHPA");
        bd.doREQ_ACT("INSERT INTO CONV_EHPA (FINESS) VALUES ('750000010')");
        File.WriteAllLines(Moteur.FichierRPSSFiltre, new[] { Ligne("S1", "2", "750000010"), Ligne("S2", "2", "920000007") });

        bool resultat = true;
        Assert.Equal(1, FermerMessages(() => resultat = Moteur.TraiterFinessEHPA()));

        Assert.False(resultat);
        Assert.False(Moteur.FinessEHPAnonValides);
        Assert.True(Moteur.BoolPresenceFinessConventionsRPSS);
        DataRow[] lignes = TableFinessRpss().Rows.Cast<DataRow>().ToArray();
        Assert.Equal("750000010", lignes[0][0].ToString());
        Assert.True(Convert.ToBoolean(lignes[0][1]));
        Assert.True(Convert.ToBoolean(lignes[1][2]));
    }

    // Copie du programme construit (répertoire de sortie des tests, qui porte l'exécutable et ses fichiers)
    private string CopierApplication(string nom)
    {
        string source = AppDomain.CurrentDomain.BaseDirectory, rep = Path.Combine(_rep, nom);
        foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string cible = Path.Combine(rep, f.Substring(source.Length).TrimStart('/', '\\'));
            Directory.CreateDirectory(Path.GetDirectoryName(cible));
            File.Copy(f, cible);
        }
        return rep;
    }

    // Lance le programme (son répertoire de démarrage est celui de la signature) et rend la ligne de
    // la trace de Mono qui donne l'issue : sortie de VerificationIntegriteApplication, ou boîte de message.
    private static string LancerApplication(string rep)
    {
        var psi = new ProcessStartInfo("mono", "-O=-inline --trace=M:Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur:VerificationIntegriteApplication,"
                                               + "M:System.Windows.Forms.MessageBox:Show \"" + Path.Combine(rep, "Paprica.exe") + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = rep };
        psi.EnvironmentVariables["HOME"] = rep;
        psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
        using (Process p = Process.Start(psi))
        {
            var lecture = Task.Run(() =>
            {
                string ligne;
                while ((ligne = p.StandardOutput.ReadLine()) != null)
                    if (ligne.Contains("LEAVE: Quatevia") || ligne.Contains("ENTER: System.Windows.Forms.MessageBox"))
                        return ligne;
                return null;
            });
            try
            {
                return lecture.Wait(60000) ? lecture.Result : null;
            }
            finally
            {
                if (!p.HasExited)
                    p.Kill();
            }
        }
    }

    [Fact]
    public void IntegriteApplicationConstruitePuisFichierModifie()
    {
        string livree = CopierApplication("livree"), modifiee = CopierApplication("modifiee");
        string nom = File.ReadAllLines(Path.Combine(modifiee, Constants.Fichiers.ctlVersionSignature))
                         .Select(l => l.Split(';')[0]).OrderBy(n => n == "Paprica.exe").First();
        File.AppendAllText(Path.Combine(modifiee, nom), " ");

        Assert.EndsWith("result=1", LancerApplication(livree));
        // Le message de la signature incorrecte est affiché ; le test arrête le programme
        Assert.Contains(Constants.Msg.Alertes.signatureApplicationIncorrecte.Substring(0, 37), LancerApplication(modifiee));
    }
}
