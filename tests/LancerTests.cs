using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quatevia.Pmsi.Paprica.Oqn;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Xunit;
using static Banc;
using ErreurFormat = Quatevia.Pmsi.Paprica.Oqn.Metier.Prive.RSF.ErreurFormat;

// La préparation lancée depuis la fenêtre sur un RPSS et un RSF : les étapes jusqu'au chargement de la période.
public class LancerTests
{
    private const string Finess = "001234567";
    private readonly string _rep = Dossier();

    public LancerTests()
    {
        CopieDeLaBase();
        MoteurPrive.BoolImportCCAM = false;
    }

    // En-tête commun des enregistrements RSF autres que A : type, FINESS, entrée, immatriculation, facture
    private static string Rsf(char type, int longueur, string entree, params object[] suite)
    {
        var champs = new List<object> { 0, type + Finess + Finess + entree + "1234567890123" + "01" + "001" + "F" + entree.Substring(1) };
        champs.AddRange(suite);
        return Ligne(longueur, champs.ToArray());
    }

    // Lance la préparation depuis la fenêtre ; ferme les boîtes de message et retourne leurs titres
    private static List<string> Lancer(string rpss, string rsf)
    {
        using (var fenetre = new FenetrePrincipale())
        {
            fenetre.txtRpss.Text = rpss;
            fenetre.txtRsf.Text = rsf;
            fenetre.cbAnnee.SelectedItem = "2020";
            fenetre.cbPeriode.SelectedIndex = 2;
            fenetre.Show();
            return FermerMessages(() => fenetre.btnLancer.PerformClick());
        }
    }

    [Fact]
    public void LancerVaJusquAuChargementDeLaPeriode()
    {
        string rpss = Fichier(_rep, "rpss.txt", Rpss(Finess, "E00000002", "15022020", "01022020"),
                                                Rpss(Finess, "E00000001", "15022020", "01022020"));
        string rsf = Fichier(_rep, "rsf.txt", new[] {
            Ligne(166, 0, "A" + Finess + Finess + "1" + "E00000001" + "1" + "1850578006084" + "91" + "001" + "F00000001", 75, "01022020", 83, "15022020"),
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
                     Lignes("SELECT CcamCode, CcamLibelle, CcamActiviteDebut FROM Ccam_Temp ORDER BY CcamCode"));
        Assert.Equal(new[] { "E00000001", "E00000002" }, Lignes("SELECT NO_ENTREE FROM WorkRPSSPriv ORDER BY NO_ENTREE"));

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
        Assert.DoesNotContain("A" + ErreurFormat.ERR_VAL_CLE_IMMAT, erreurs);
        Assert.Equal(new[] { "1 E00000001 F00000001 01022020 15022020 O" }, Lignes("SELECT * FROM rsfetint"));
    }

    [Fact]
    public void NouveauChargementRsfGardeLesNumerosDeSejour()
    {
        // Fichier des séjours : n° de séjour sur 10 caractères, entrée, facture, dates d'entrée et de sortie, détail
        MoteurPrive.FicDonneesRSF = Fichier(_rep, "RSFORIGC.TXT", "         5" + "E00000001" + "F00000001" + "01022020" + "15022020" + "O");
        Assert.True(RsfImport.RsfImporter.LoadRsfIntoDatabase());
        // Un second lancement sur la même base
        Assert.True(RsfImport.RsfImporter.LoadRsfIntoDatabase());
        Assert.Equal(new[] { "5" }, Lignes("SELECT DISTINCT SEJ_NO_SEQ_SEJ_PMSI FROM rsfetint"));
    }

    [Fact]
    public void ChargementRsfEchoueQuandLeFichierNeSeConvertitPas()
    {
        MoteurPrive.FicDonneesRSF = Path.Combine(_rep, "absent.txt");
        Assert.False(RsfImport.RsfImporter.LoadRsfIntoDatabase());
    }

    [Fact]
    public void RapportDeControleCompteLesLignesRsfAnormales()
    {
        Assert.True(MoteurPrive.Initialiser());
        MoteurPrive.FicRSFIni = Fichier(_rep, "rsf.txt", new[] {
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
