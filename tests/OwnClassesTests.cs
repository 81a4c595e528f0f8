/*
 * Runs the program's own RPSS sort, the EHPA FINESS checks on filtered RPSS lines and the
 * convention FINESS replacement against the database copy, then checks the integrity of the built
 * application. That last test copies the build output twice and alters one listed file in one
 * copy. It then launches each copy under Mono with method tracing and reads from the trace whether
 * the signature check returned or an alert box was entered.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA;
using Quatevia.Pmsi.Paprica.Oqn.Tri;
using Xunit;
using static Banc;

// Tri du RPSS, FINESS EHPA du RPSS et signature de l'application, par le code du programme.
public class OwnClassesTests
{
    private readonly string _rep = Dossier();

    // Ligne RPSS de 579 caractères : FINESS, séjour, type de lieu de domicile, FINESS EHPA, date d'entrée
    private static string Ligne(string sejour, string typeLieu, string finessEhpa, string dateEntree = "01012020")
    {
        // Offsets 3 and 12 both get 920000007, the value BaseDeTest puts in ChaineNoFinessEpmsi
        // and ChaineNoFiness, so an EHPA FINESS of 920000007 equals the PMSI FINESS.
        return Banc.Ligne(579, 3, "920000007", 12, "920000007", 41, sejour, 75, typeLieu, 76, finessEhpa, 85, dateEntree);
    }

    private void BaseDeTest()
    {
        CopieDeLaBase();
        Moteur.ChaineNoFiness = "920000007";
        Moteur.ChaineNoFinessEpmsi = "920000007";
        // The tests write their RPSS lines to this file before calling TraiterFinessEHPA.
        Moteur.FichierRPSSFiltre = Path.Combine(_rep, "filtre.txt");
    }

    private static DataTable TableFinessRpss()
    {
        // Ordered by noFINESS so tests can index rows: 750000010 comes before 920000007.
        return Sel("SELECT noFINESS, AFT_INS, PMSI_CTRL FROM " + Constants.Globales.baseFinessEpmsiRPSS + " ORDER BY noFINESS");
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
        // The entry date is compared as a date, not as text: A31122019 comes before A02012020
        // although 02012020 sorts first as a string.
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
        // 330000019 appears on two lines yet gives one row, and the rejected 330000018 gets none.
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
        // One message is shown and the call returns false, yet the flags are still written. The
        // convention FINESS 750000010 is marked AFT_INS, and the PMSI FINESS 920000007, second by
        // order, is marked PMSI_CTRL.
        Assert.Single(FermerMessages(() => resultat = Moteur.TraiterFinessEHPA()));

        Assert.False(resultat);
        Assert.False(Moteur.FinessEHPAnonValides);
        Assert.True(Moteur.BoolPresenceFinessConventionsRPSS);
        DataRow[] lignes = TableFinessRpss().Rows.Cast<DataRow>().ToArray();
        Assert.Equal("750000010", lignes[0][0].ToString());
        Assert.True(Convert.ToBoolean(lignes[0][1]));
        Assert.True(Convert.ToBoolean(lignes[1][2]));
    }

    [Fact]
    public void FinessEhpaNonValideDesConventionsRemplaceDansLaTableDeTravail()
    {
        BaseDeTest();
        var bd = new AccesBD(Moteur.ChaineProviderBddPaprica);
        bd.doREQ_ACT("DELETE FROM CONV_EHPA");
        // FINESS non valide, donné comme FINESS juridique de l'établissement 010000024
        bd.doREQ_ACT("INSERT INTO CONV_EHPA VALUES ('010000025', NULL, '01012020', '31122020', 1, '010000025', '010000024')");
        var conventions = new ImportConvention();

        // RenseignerTableConvEhpaWks must run first to fill CONV_EHPA_ALL from the CONV_EHPA row.
        // VerifierFiness then puts the juridical FINESS 010000024 in place of the invalid
        // 010000025.
        Assert.True(conventions.RenseignerTableConvEhpaWks());
        Assert.True(conventions.VerifierFiness());

        Assert.Equal(new[] { "010000024" }, Sel("SELECT FINESS FROM CONV_EHPA_ALL").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
    }

    // Copie du programme construit (répertoire de sortie des tests, qui porte l'exécutable et ses fichiers)
    private string CopierApplication(string nom)
    {
        string source = AppDomain.CurrentDomain.BaseDirectory, rep = Path.Combine(_rep, nom);
        foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            // Leading separators are trimmed because Path.Combine returns the second path
            // unchanged when it is rooted.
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
        // -O=-inline keeps the traced method from being inlined, which would hide its LEAVE line.
        // --trace limits the trace to VerificationIntegriteApplication and MessageBox.Show.
        var psi = new ProcessStartInfo("mono", "-O=-inline --trace=M:Quatevia.Pmsi.Paprica.Oqn.Metier.Moteur:VerificationIntegriteApplication,"
                                               + "M:System.Windows.Forms.MessageBox:Show \"" + Path.Combine(rep, "Paprica.exe") + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = rep };
        // Mono takes the per-user configuration folder from XDG_CONFIG_HOME, else from HOME, so
        // files written there stay inside the copy.
        psi.EnvironmentVariables["HOME"] = rep;
        psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
        using (Process p = Process.Start(psi))
        {
            // Output is read on a task so the wait below can time out. The first LEAVE of a
            // Quatevia method or ENTER of MessageBox is the outcome; null means the output ended
            // without either.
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
                // The process is killed if it is still running, so neither an open window nor a
                // shown box keeps the test waiting.
                if (!p.HasExited)
                    p.Kill();
            }
        }
    }

    [Fact]
    public void IntegriteApplicationConstruitePuisFichierModifie()
    {
        string livree = CopierApplication("livree"), modifiee = CopierApplication("modifiee");
        // The file to alter is taken from the first field of the signature list. Ordering by n ==
        // "Paprica.exe" puts false first, so any other listed file is chosen before the
        // executable.
        string nom = File.ReadAllLines(Path.Combine(modifiee, Constants.Fichiers.ctlVersionSignature))
                         .Select(l => l.Split(';')[0]).OrderBy(n => n == "Paprica.exe").First();
        File.AppendAllText(Path.Combine(modifiee, nom), " ");

        // In the untouched copy the trace shows VerificationIntegriteApplication leaving with
        // result=1. Only the first 37 characters of the alert are matched against the MessageBox
        // trace line.
        Assert.EndsWith("result=1", LancerApplication(livree));
        // Le message de la signature incorrecte est affiché ; le test arrête le programme
        Assert.Contains(Constants.Msg.Alertes.signatureApplicationIncorrecte.Substring(0, 37), LancerApplication(modifiee));
    }
}
