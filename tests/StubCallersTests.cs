/*
 * Runs steps that go through external libraries and native code, then checks the files, tables or
 * archives they produce. The constructor sets the shared static Moteur state before every test,
 * because the steps read it: FINESS 920000007, year 2020, period 3 and the root name built from
 * them. Most tests point Moteur or MoteurPrive file properties at files written to the test folder
 * before calling a step.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Export;
using NativeValidation;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Paprica;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Anonymisation;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Constantes;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Controle;
using Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Epop3;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Prive;
using Xunit;
using static Banc;

// Les étapes du programme qui passent par les bibliothèques extérieures et les DLL natives (stubs/).
public class StubCallersTests
{
    private readonly string _rep = Dossier();

    public StubCallersTests()
    {
        Moteur.ChaineNoFiness = "920000007";
        Moteur.ChaineAnnee = "2020";
        Moteur.ChainePeriode = "3";
        // The root name is FINESS_year_period, and the export archive names below are built from
        // it.
        Moteur.ChaineRacineNomTraitement = "920000007_2020_3";
        // Les étapes écrivent leur suivi dans l'étiquette que la fenêtre leur donne
        Suivi.Etape = new System.Windows.Forms.ToolStripStatusLabel();
    }

    [Fact]
    public void ConventionsEpureesSurLaLongueurPuisImporteesParLeFormat()
    {
        CopieDeLaBase();
        Moteur.FichierImportConvEHPA = Fichier(_rep, "conv.txt", "920000015" + "01012020" + "31122020" + "1",
                                                      "9200000070101202031122020", "920000007" + "01012020" + "31122020" + "0");
        // EpureFichier keeps only 26-character lines. The second line is 25 characters long (9 + 8
        // + 8, with no flag) and becomes the only line of the purge log.
        Assert.True(EpureFichier.CreerFichier());
        Assert.True(Moteur.BooleenOKpourImportConventions);
        Assert.Single(File.ReadAllLines(FicAppli.Conventions.ficLogEpure));

        Assert.True(new ImportConvention().ImporterFichierConvEHPA());
        DataTable t = Sel("SELECT FINESS, DATE_D_EFFET, DATE_F_EFFET, KSOINS FROM CONV_EHPA ORDER BY FINESS");
        // Dates stay as given in ddMMyyyy, and rows come back ordered by FINESS, so the 920000007
        // line is first.
        Assert.Equal(new object[] { "920000007", "01012020", "31122020", "0" }, t.Rows[0].ItemArray.Select(v => v.ToString()));
        Assert.Equal("920000015", t.Rows[1][0].ToString());
        Assert.Equal(2, t.Rows.Count);

        // Aucune ligne de 26 caractères : rien à importer
        bool ok = true;
        Moteur.FichierImportConvEHPA = Fichier(_rep, "conv2.txt", "920000007");
        // With no line left, the purge shows one message, returns false and clears the import
        // flag.
        Assert.Single(FermerMessages(() => ok = EpureFichier.CreerFichier()));
        Assert.False(ok);
        Assert.False(Moteur.BooleenOKpourImportConventions);
    }

    [Fact]
    public void FiltreDuRpssCompteLongueurEtFinessEtEcarteLaPeriode()
    {
        Moteur.FichierRPSS = Fichier(_rep, "rpss.txt", Rpss("920000007", "E00000001", "15022020"), Rpss("920000015", "E00000002", "15022020"),
                                           Rpss("920000007", "E00000003", "15052020"), Rpss("920000007", "E00000004", "15022020").Trim());
        Moteur.FichierRPSSFiltre = Path.Combine(_rep, "filtre.txt");
        // Of the four lines only E00000001 is kept. E00000003 lies outside the period, the trimmed
        // E00000004 has the wrong length, and E00000002 carries another FINESS and is counted in
        // neither counter.
        Assert.Equal(2, PreTraitement.CreerFicRPSSFiltre());
        Assert.Equal(1, Moteur.EntierNbRPSSErrHorsPeriode);
        Assert.Equal(1, Moteur.EntierNbRPSSErrFormat);
        Assert.Equal("E00000001", File.ReadAllLines(Moteur.FichierRPSSFiltre).Single().Substring(41, 9));

        // Aucune ligne retenue : le message, puis l'arrêt
        Moteur.FichierRPSS = Fichier(_rep, "horsperiode.txt", Rpss("920000007", "E00000003", "15052020"));
        Assert.Single(FermerMessages(() => Assert.False(PreTraitement.FiltrerFichierRPSS())));
    }

    [Fact]
    public void RpssFiltreTrieChargeDansWorkRPSSPriv()
    {
        CopieDeLaBase();
        Moteur.FichierRPSSFiltreTrie = Fichier(_rep, "trie.txt", Rpss("920000007", "E00000001", "15022020"), Rpss("920000007", "E00000002", "15022020"));
        Assert.True(TraiterRPSS.ChargerFicRPSS());
        DataTable t = Sel("SELECT NO_ENTREE, FINESS FROM WorkRPSSPriv ORDER BY NO_ENTREE");
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("E00000002", t.Rows[1]["NO_ENTREE"].ToString());
        Assert.Equal("920000007", t.Rows[0]["FINESS"].ToString());
    }

    [Fact]
    public void RapssGenereControleEtTraCharge()
    {
        CopieDeLaBase();
        Moteur.ChaineAnnee = "2020";
        Moteur.FichierRPSS = MoteurPrive.FicRPSSFinal = Fichier(_rep, "final.txt", Rpss("920000007", "E00000001", "15022020"),
                                                                       Rpss("920000007", "E00000001", "15032020"), Rpss("920000007", "E00000002", "15022020"));
        Moteur.FichierRAPSS = Path.Combine(_rep, "rapss.txt");
        Moteur.FichierTRA = Path.Combine(_rep, "tra.txt");
        Moteur.FichierLEG = Path.Combine(_rep, "leg.txt");
        Moteur.FichierLEGTmp = Path.Combine(_rep, "legtmp.txt");
        // Each TRA line is entry and invoice followed by two five-digit numbers. Both E00000001
        // lines share first number 00001 and take 00001 and 00002 as second, while E00000002 gets
        // 00002 and 00001.
        Assert.True(GenererRAPSS.AppelLibRapss());
        Assert.Equal(new[] { "E00000001F00000001" + "00001" + "00001", "E00000001F00000001" + "00001" + "00002", "E00000002F00000002" + "00002" + "00001" },
                     File.ReadAllLines(Moteur.FichierTRA));

        CoherSeq.Controler();
        // CoherSeq writes its result as text to FichierLEG plus Chrono.mdb, and here it finds no
        // sequence break.
        Assert.Contains("Ruptures de sequence=0", File.ReadAllLines(Moteur.FichierLEG + "Chrono.mdb"));

        Assert.True(TraiterRPSS.ChargerFicTra());
        // NO_SEQ_FAC for E00000002 is loaded as 00001, the last number of its TRA line.
        Assert.Equal("00001", Sel("SELECT NO_SEQ_FAC FROM WorkTraPriv WHERE NO_ENTREE = 'E00000002'").Rows[0][0].ToString());
    }

    [Fact]
    public void RsfFinalTrieParLeScriptDeTri()
    {
        string cle = "C920000007920000007".PadRight(48, '0');
        MoteurPrive.FicRSFFinalEnrA = Fichier(_rep, "mco.new", cle.Replace('C', 'D') + "x", cle + "b", cle.Replace("C9", "C1") + "z", cle + "a");
        // Lines sort on their first 48 characters, and equal keys keep file order. The C1 key
        // comes first, then the two C9 lines as b before a, then the D line.
        Assert.True(CreationFicANO.TrierFichierRSFFinalEnrATrie());
        Assert.Equal(new[] { "z", "b", "a", "x" }, File.ReadAllLines(MoteurPrive.FicRSFFinalEnrATrie).Select(l => l.Substring(48)));
    }

    [Fact]
    public void FichierAnoRempliDepuisLeChainageDuPatient()
    {
        CopieDeLaBase();
        string ipp = "000000123";
        string c = Ligne(91, 0, "C920000007920000007", 19, "1", 20, ipp, 30, "1234567890123", 43, "45", 48, ipp, 64, "01", 66, "15031980");
        Assert.Equal(1, new AccesBD(Moteur.ChaineProviderBddPaprica).doREQ_ACT(
            "INSERT INTO UNF_CHAINAGE_ANOFICETABVIRH VALUES ('" + ipp + "', '01012000AB', '', '', '15031980', '1', 'O')"));
        Moteur.FichierTRA = Fichier(_rep, "tra.txt", "E00000001F000000010000100001");
        MoteurPrive.FicRSFFinal = Fichier(_rep, "final.rsf", c);
        Moteur.FichierAno = Path.Combine(_rep, "ano.txt");
        Assert.Empty(FermerMessages(() => Assert.True(CreationFicANO.CreerANO())));
        string ano = File.ReadAllLines(Moteur.FichierAno).Single();
        // The expected offsets tie the ANO line to the chaining row for IPP 000000123. Offset 19
        // holds 012000, part of 01012000AB, and offset 73 holds O followed by that value.
        Assert.Equal("012000", ano.Substring(19, 6));
        Assert.Equal("1H", ano.Substring(49, 2));
        Assert.Equal("O01012000AB", ano.Substring(73, 11));
    }

    [Fact]
    public void ComparatifRpssGardeLesLignesRetenuesEtEcarteLesSejoursRetrouvesDansLeRsf()
    {
        CopieDeLaBase();
        Directory.CreateDirectory(RepAppli.WksRpss);
        AccesBD bd = new AccesBD(Moteur.ChaineProviderBddPaprica);
        bd.doREQ_ACT("INSERT INTO CompRPSSFiltre VALUES (2), (3)");
        bd.doREQ_ACT("INSERT INTO CompRsySejelesFiltreRsf VALUES ('000000123', '150319801', 'E00000002F00000002')");
        MoteurPrive.FicRSFFinal = Fichier(_rep, "final.rsf", Ligne(91, 0, "F920000007920000007", 20, "000000123", 48, "150319801"));
        string[] rpss = { Rpss("920000007", "E00000001", "15022020"), Rpss("920000007", "E00000002", "15022020"), Rpss("920000007", "E00000003", "15022020") };
        Moteur.FichierRPSSFiltreTrie = Fichier(_rep, "trie.txt", rpss);
        Assert.Empty(FermerMessages(() => Assert.True(VerificationRPSSRSF.GenererRPSS())));
        string[] tampon = File.ReadAllLines(MoteurPrive.FicRPSSTampon);
        // Of the three sorted lines only the third reaches the buffer file as a 579-character
        // line. One other line there starts with 2, 1 and the two FINESS.
        Assert.Equal(new[] { rpss[2] }, tampon.Where(l => l.Length == 579));
        Assert.Single(tampon, l => l.StartsWith(" 2  1 920000007920000007"));
    }

    [Fact]
    public void ValidationNativeEcritLesFacturesSansEnregistrementA()
    {
        MoteurPrive.FicRSFIntermediaire = Fichier(_rep, "inter.rsf", "000000001F00000001RSF920000007920000007", "000000002F00000002RSFB920000007920000007");
        Assert.True(NativeValidator.RunNativeValidation());
        // Only the second invoice, which has a B record but no A record, is written, as the
        // invoice followed by B002.
        Assert.Equal(new[] { "000000002F00000002B002" }, File.ReadAllLines(FicAppli.RSF.ficLstErrFact));
    }

    [Fact]
    public void ErreursDeFacturationEcritesAvecLeursCodesEntiers()
    {
        File.WriteAllLines(FicAppli.RSF.ficLstErrFact, new[] { "000000002F00000002B002", "000000002F00000002B017" });
        MoteurPrive.ColListErrRSF = new List<ErrRSF>();
        MoteurPrive.FicCTLFUtil = Path.Combine(_rep, "ctlfutil.csv");
        MoteurPrive.FicCTLFExport = Path.Combine(_rep, "ctlfexport.txt");
        Moteur.FichierTRA = Fichier(_rep, "tra.txt", "000000002F00000002" + "00002" + "00001");
        Assert.True(RsfExport2.ErrorExporter.ExportAll());
        // Chaque code garde ses trois caractères, le dernier aussi
        Assert.Equal("RSF  920000007" + "2020" + "03" + "B000000002F00000002" + "002" + "     002     017", File.ReadAllLines(MoteurPrive.FicCTLFUtil)[1]);
    }

    [Fact]
    public void DisqueFoinMonteEtDemonte()
    {
        VirtualFoin.MonteDisquetteFOIN();
        Assert.True(VirtualFoin.TestMountDiskFoin());
        VirtualFoin.UnMountDiskFoin();
        Assert.False(VirtualFoin.TestMountDiskFoin());
    }

    [Fact]
    public void ArchiveExportGenereeAvecSesFichiersEtSonManifeste()
    {
        Moteur.ChaineSignatureDatim = "SIGNATURE";
        var export = new Exportation();
        export.AjoutExport(Fichier(_rep, "un.txt", "1"));
        export.AjoutExport(Fichier(_rep, "deux.txt", "2"));
        export.GenereExport();
        using (ZipArchive zip = ZipFile.OpenRead(RepAppli.Export + Moteur.ChaineRacineNomTraitement + ResourceStrings.StringTable.GetString(824)))
        {
            // Entries are sorted before comparing because archive order is not asserted. The
            // manifest takes ArchiveID from ChaineSignatureDatim and Finess from ChaineNoFiness.
            Assert.Equal(new[] { "deux.txt", "manifeste.txt", "un.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
            string manifeste = new StreamReader(zip.GetEntry("manifeste.txt").Open()).ReadToEnd();
            Assert.Contains("ArchiveID=SIGNATURE", manifeste);
            Assert.Contains("Finess=920000007", manifeste);
        }
    }

    [Fact]
    public void ArchiveEpop3PrendLeFichierDeConventionsParSonModele()
    {
        Directory.CreateDirectory(RepAppli.WksSauvOut);
        // The conventions file is picked up by its name pattern: root name, then eConvention, then
        // a suffix.
        Fichier(RepAppli.WksSauvOut, Moteur.ChaineRacineNomTraitement + "eConvention20200101.txt", "conv");
        Moteur.EnvoyerFicConventionsePmsi = true;
        Assert.Empty(FermerMessages(() => Assert.True(GenererZip.CreaZipEpop3())));
        // The flag is static, so it is set only around the call and cleared before the archive is
        // read.
        Moteur.EnvoyerFicConventionsePmsi = false;
        using (ZipArchive zip = ZipFile.OpenRead(RepAppli.Export + Moteur.ChaineRacineNomTraitement + ResourceStrings.StringTable.GetString(824)))
            Assert.Contains(Moteur.ChaineRacineNomTraitement + "eConvention20200101.txt", zip.Entries.Select(e => e.FullName));
    }

    [Fact]
    public void SauvegardeZippeLesDossiersEntreeEtSortie()
    {
        Directory.CreateDirectory(RepAppli.WksSauvIn);
        Directory.CreateDirectory(RepAppli.WksSauvOut);
        Directory.CreateDirectory(RepAppli.Sauvegarde);
        File.WriteAllText(RepAppli.WksSauvIn + "entree.txt", "e");
        // Une culture dont le séparateur de date n'est pas la barre oblique
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses dots in dates. The previous culture is restored in finally, so a failing
        // assertion does not leave later tests on de-DE.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { Assert.Empty(FermerMessages(() => Assert.True(Sauvegarde.CreerZipSauvegardeInOut()))); }
        finally { CultureInfo.CurrentCulture = culture; }
        using (ZipArchive zip = ZipFile.OpenRead(RepAppli.Sauvegarde + "/" + Moteur.ChaineNomFichierSauvegarde + ".ent"))
            Assert.Contains("entree.txt", zip.Entries.Select(e => e.FullName));
        // The .ent archive holds the input folder's files, and the .sor file is written beside it.
        Assert.True(File.Exists(RepAppli.Sauvegarde + "/" + Moteur.ChaineNomFichierSauvegarde + ".sor"));
    }

    [Fact]
    public void FichierExportDeposeDansLeRepertoireChoisi()
    {
        File.WriteAllText(RepAppli.Export + "lot" + FicPaprica.Extension.strEpop3, "x");
        Assert.True(Moteur.GenererFichierExport(_rep, "lot"));
        // The file named lot with the strEpop3 extension in the export folder must then be found
        // in the chosen folder.
        Assert.True(File.Exists(Path.Combine(_rep, "lot" + FicPaprica.Extension.strEpop3)));
    }
}
