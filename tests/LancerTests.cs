using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Xunit;
using ErreurFormat = Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF.ErreurFormat;

// La préparation lancée depuis la fenêtre sur un RPSS et un RSF : les étapes jusqu'au chargement de la période.
public class LancerTests : IDisposable
{
    private const string Finess = "001234567";
    private readonly string _rep = Path.Combine(Path.GetTempPath(), "lancer-" + Guid.NewGuid().ToString("N"));

    public LancerTests()
    {
        Directory.CreateDirectory(_rep);
        // Le programme cherche bd\, Fmt\ et Ref\ à côté de l'exécutable : ici, le dossier du test
        RepAppli.Demarrage = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + @"\";
        RepAppli.RecalculeRepertoire(RepAppli.RepTravail);
        Assert.True(Moteur.VerificationPresenceBaseDonnees());
        string copie = Path.Combine(_rep, "base.mdb");
        File.Copy(Moteur.FichierBddPaprica, copie);
        Moteur.FichierBddPaprica = copie;
        MoteurPrive.BoolImportCCAM = false;
    }

    public void Dispose()
    {
        Directory.Delete(_rep, true);
    }

    // Ligne de longueur donnée, blanche, avec les valeurs posées à leur position
    private static string Ligne(int longueur, params object[] positionsValeurs)
    {
        char[] l = new string(' ', longueur).ToCharArray();
        for (int i = 0; i < positionsValeurs.Length; i += 2)
        {
            string val = (string)positionsValeurs[i + 1];
            val.CopyTo(0, l, (int)positionsValeurs[i], val.Length);
        }
        return new string(l);
    }

    // RPSS : FINESS ePMSI et géographique, n° d'entrée, date de sortie
    private static string Rpss(string entree)
    {
        return Ligne(579, 0, "002", 3, Finess, 12, Finess, 41, entree, 50, "F" + entree.Substring(1), 85, "01022020", 95, "15022020");
    }

    // En-tête commun des enregistrements RSF autres que A : type, FINESS, entrée, immatriculation, facture
    private static string Rsf(char type, int longueur, string entree, params object[] suite)
    {
        var champs = new List<object> { 0, type + Finess + Finess + entree + "1234567890123" + "01" + "001" + "F" + entree.Substring(1) };
        champs.AddRange(suite);
        return Ligne(longueur, champs.ToArray());
    }

    private string Fichier(string nom, IEnumerable<string> lignes)
    {
        string chemin = Path.Combine(_rep, nom);
        File.WriteAllLines(chemin, lignes, Encoding.Default);
        return chemin;
    }

    private static List<string> Sel(string sql)
    {
        return new AccesBD(Moteur.ChaineProviderBddPaprica).doREQ_SEL_DT(sql, "T").Rows.Cast<DataRow>()
            .Select(r => string.Join(" ", r.ItemArray)).ToList();
    }

    // Lance la préparation depuis la fenêtre ; ferme les boîtes de message et retourne leurs titres
    private static List<string> Lancer(string rpss, string rsf)
    {
        var titres = new List<string>();
        using (var fenetre = new FenetrePrincipale())
        using (var minuteur = new Timer { Interval = 300 })
        {
            minuteur.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != fenetre).ToList())
                {
                    titres.Add(f.Text);
                    f.Close();
                }
            };
            fenetre.txtRpss.Text = rpss;
            fenetre.txtRsf.Text = rsf;
            fenetre.cbAnnee.SelectedItem = "2020";
            fenetre.cbPeriode.SelectedIndex = 2;
            fenetre.Show();
            minuteur.Start();
            fenetre.btnLancer.PerformClick();
        }
        return titres;
    }

    [Fact]
    public void LancerVaJusquAuChargementDeLaPeriode()
    {
        string rpss = Fichier("rpss.txt", new[] { Rpss("E00000002"), Rpss("E00000001") });
        string rsf = Fichier("rsf.txt", new[] {
            Ligne(166, 0, "A" + Finess + Finess + "1" + "E00000001" + "1" + "1234567890123" + "01" + "001" + "F00000001", 75, "01022020", 83, "15022020"),
            Rsf('B', 152, "E00000001", 76, "AMI"),
            Rsf('C', 132, "E00000001", 69, "XYZ"),
            Rsf('H', 106, "E00000001"),
            Rsf('I', 86, "E00000001"),
            Rsf('L', 150, "E00000001", 70, "1104", 88, "9999"),
            Rsf('M', 122, "E00000001", 68, "DEQP003"),
            Rsf('P', 113, "E00000001"),
            Rsf('B', 151, "E00000001"),
        });

        // Seule boîte : l'arrêt du chargement de la période, dont les requêtes sont cachées
        Assert.Equal(new[] { "PaPRICA Plus - Analyse de cohérence des RPSS et RSF" }, Lancer(rpss, rsf));

        // Prétraitement et tri du RPSS, table CCAM, chargement du RPSS
        Assert.Equal(new[] { "E00000001", "E00000002" }, File.ReadLines(Moteur.FichierRPSSFiltreTrie).Select(l => l.Substring(41, 9)));
        Assert.Equal(new[] { "AHQP0001 1 0", "DEQP0003 1 0", "ZZQK0002 1 0" },
                     Sel("SELECT CcamCode, CcamLibelle, CcamActiviteDebut FROM Ccam_Temp ORDER BY CcamCode"));
        Assert.Equal(new[] { "E00000001", "E00000002" }, Sel("SELECT NO_ENTREE FROM WorkRPSSPriv ORDER BY NO_ENTREE"));

        // RSF : rapport de contrôle, fichier intermédiaire contrôlé par les listes de référence, séjour chargé
        string[] rapport = File.ReadAllLines(MoteurPrive.FicCtrlPrelRSF);
        Assert.Contains(" - Nb lignes lues : 9", rapport);
        Assert.Contains(" - Nb lignes anormales : 1", rapport);
        Assert.Equal(8, File.ReadAllLines(MoteurPrive.FicRSFIntermediaire).Length);
        var erreurs = MoteurPrive.ColListErrRSF.Select(e => e.TYPE + e.CODE_ERR).ToList();
        Assert.DoesNotContain("B" + ErreurFormat.ERR_VAL_COD_ACTE, erreurs);
        Assert.Contains("C" + ErreurFormat.ERR_VAL_COD_ACTE, erreurs);
        Assert.DoesNotContain("M" + ErreurFormat.ERR_VAL_CCAM, erreurs);
        Assert.DoesNotContain("L" + ErreurFormat.ERR_CODE_ACTE1, erreurs);
        Assert.Contains("L" + ErreurFormat.ERR_CODE_ACTE2, erreurs);
        Assert.Equal(new[] { "1 E00000001 F00000001 01022020 15022020 O" }, Sel("SELECT * FROM rsfetint"));
    }

    [Fact]
    public void RapportDeControleCompteLesLignesRsfAnormales()
    {
        Assert.True(MoteurPrive.Initialiser());
        Directory.CreateDirectory(RepAppli.Wks);
        Directory.CreateDirectory(RepAppli.Log);
        MoteurPrive.FicRSFIni = Fichier("rsf.txt", new[] {
            Ligne(166, 0, "A" + Finess + Finess),
            Rsf('B', 151, "E00000001"),
            Rsf('Z', 152, "E00000001"),
        });

        Assert.True(RsfImport.RsfImporter.WriteControlReport());
        string[] rapport = File.ReadAllLines(MoteurPrive.FicCtrlPrelRSF);
        Assert.Contains(" - Nb lignes lues : 3", rapport);
        // Un type inconnu compte aussi comme longueur anormale
        Assert.Contains(" - Nb lignes anormales : 3", rapport);
        Assert.Contains(" - Nb lignes de longueur anormale (les lignes incorrectes sont exclues du traitement) : 2", rapport);
        Assert.Contains(" - Nb lignes au type enregistrement incorrect (les lignes incorrectes sont exclues du traitement) : 1", rapport);
    }
}
