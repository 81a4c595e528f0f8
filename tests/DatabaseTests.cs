/*
 * Drives the EHPAD conventions import and the CCAM validity lookup against the database, then
 * reads tables back as text lines with Lignes and compares them with the expected rows. Every test
 * that touches the database first calls CopieDeLaBase. The CCAM decoding test does not call it and
 * works from the shipped table file to an output file. Convention lines are FINESS, start date,
 * end date (ddMMyyyy) and a one-character care flag, joined with no separator.
 */
using System.IO;
using CcamImport;
using QUATEVIA.API.PP.LGC;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.EHPA;
using Xunit;
using static Banc;

// Import des conventions EHPAD et validité CCAM, sur une copie de la base livrée (bd\str676).
public class DatabaseTests
{
    [Fact]
    public void ImportDesConventionsGardeLesBonnesEtRangeLesAnomalies()
    {
        CopieDeLaBase();
        // FINESS, début et fin d'effet (jjmmaaaa), forfait soins
        Moteur.FichierImportConvEHPA = Fichier(Dossier(), "conv.txt", new[]
        {
            "010000024" + "01012020" + "31122020" + "1",
            "010000024" + "01062020" + "31052021" + "1", // chevauche la précédente
            "060000015" + "01012020" + "31122020" + "1",
            "750000010" + "01012020" + "31122020" + "0", // sans forfait soins
        });

        // The import must return true with no message box; FermerMessages yields what was shown
        // while the action ran.
        Assert.Empty(FermerMessages(() => Assert.True(Moteur.ImportFichierConvEHPA())));

        // Dates come back converted from ddMMyyyy to yyyy/MM/dd. For 010000024 only the first
        // period remains because the second overlaps it. 750000010 is missing because its care
        // flag is 0.
        Assert.Equal(new[] { "010000024 2020/01/01 2020/12/31", "060000015 2020/01/01 2020/12/31" },
                     Lignes("SELECT FINESS, DATE_D_EFFET, DATE_F_EFFET FROM CONV_EHPA ORDER BY FINESS"));
        // Only the flag-0 line is listed as an anomaly, with its dates still in yyyyMMdd. The
        // dropped overlapping period is not listed.
        Assert.Equal(new[] { "CONVENTION-EHPAD 750000010 20200101 20201231" },
                     Lignes("SELECT ORIGINE, FINESS, DATE_D_EFF, DATE_F_EFF FROM etape1_anomalie"));
        // The working table CONV_EHPA_ALL ends empty once the import is done.
        Assert.Empty(Lignes("SELECT * FROM CONV_EHPA_ALL"));
    }

    [Fact]
    public void TableCcamLivreeDecodeeCodeParCode()
    {
        string sortie = Path.Combine(Dossier(), Global.NomFicTableCcam);
        new CcamBin2Txt().DecodTableCCAM(RepAppli.TablesApres1erMars + Global.FicNameCcam, sortie);
        // Each code of the shipped table is written as code,1,0, in code order.
        Assert.Equal(new[] { "AHQP0001,1,0", "DEQP0003,1,0", "ZZQK0002,1,0" }, File.ReadAllLines(sortie));
    }

    [Fact]
    public void ImportDesConventionsNeSupprimePasUnePeriodeQueSeuleUnePeriodeSupprimeeChevauche()
    {
        CopieDeLaBase();
        Moteur.FichierImportConvEHPA = Fichier(Dossier(), "conv.txt", new[]
        {
            "010000024" + "01012020" + "30062020" + "1",
            "010000024" + "01062020" + "31122020" + "1", // chevauche la première et la troisième
            "010000024" + "01122020" + "31052021" + "1", // ne chevauche que la deuxième, supprimée
        });

        Assert.Empty(FermerMessages(() => Assert.True(Moteur.ImportFichierConvEHPA())));

        // Overlaps are judged against the periods still kept. The June–December period overlaps
        // both others and is removed. December–May then overlaps nothing that is left, so it stays
        // even though it overlapped the removed period.
        Assert.Equal(new[] { "2020/01/01 2020/06/30", "2020/12/01 2021/05/31" },
                     Lignes("SELECT DATE_D_EFFET, DATE_F_EFFET FROM CONV_EHPA ORDER BY DATE_D_EFFET"));
    }

    [Fact]
    public void ImportDesConventionsRangeUneDateDeFinVideEnAnomalieSansEchouer()
    {
        CopieDeLaBase();
        Moteur.FichierImportConvEHPA = Fichier(Dossier(), "conv.txt", new[]
        {
            "010000024" + "01012020" + "31122020" + "1",
            "010000024" + "01012021" + "        " + "1", // date de fin vide
        });

        Assert.Empty(FermerMessages(() => Assert.True(Moteur.ImportFichierConvEHPA())));

        // An empty end date does not stop the import. The period is kept with a blank end after
        // the separator and is also recorded as an anomaly with an empty end.
        Assert.Equal(new[] { "2020/01/01 2020/12/31", "2021/01/01 " },
                     Lignes("SELECT DATE_D_EFFET, DATE_F_EFFET FROM CONV_EHPA ORDER BY DATE_D_EFFET"));
        Assert.Equal(new[] { "010000024 20210101 " }, Lignes("SELECT FINESS, DATE_D_EFF, DATE_F_EFF FROM etape1_anomalie"));
    }

    [Fact]
    public void DatesDesConventionsGardeUneDesConventionsAuxMemesDates()
    {
        CopieDeLaBase();
        var bd = new AccesBD(Moteur.ChaineProviderBddPaprica);
        // mêmes dates : numéros différents, puis même numéro et forfaits différents
        bd.doREQ_ACT("INSERT INTO CONV_EHPA_ALL VALUES ('010000024', 'C1', '20200101', '20201231', 1, NULL, 'Y')");
        bd.doREQ_ACT("INSERT INTO CONV_EHPA_ALL VALUES ('010000024', 'C2', '20200101', '20201231', 1, NULL, 'Y')");
        bd.doREQ_ACT("INSERT INTO CONV_EHPA_ALL VALUES ('060000015', 'C3', '20200101', '20201231', 1, NULL, 'Y')");
        bd.doREQ_ACT("INSERT INTO CONV_EHPA_ALL VALUES ('060000015', 'C3', '20200101', '20201231', 2, NULL, 'Y')");

        // With identical dates, one row per FINESS remains: C1 rather than C2, and for number C3
        // the row with KSOINS 1 rather than 2.
        Assert.True(new ImportConvention().VerifierDatesImport());

        Assert.Equal(new[] { "010000024 C1 1", "060000015 C3 1" },
                     Lignes("SELECT FINESS, NUM_CONV, KSOINS FROM CONV_EHPA_ALL ORDER BY FINESS"));
    }

    [Fact]
    public void ValiditeCcamBornesComprises()
    {
        CopieDeLaBase();
        // du 01/01/2020 (jour 14611 depuis 1980) au 31/12/2020 (jour 14976)
        new AccesBD(Moteur.ChaineProviderBddPaprica).doREQ_ACT("INSERT INTO DatesDeReference VALUES ('AAFA0011', 14611, 14976)");

        // Both bounds are inclusive: 01012020 and 31122020 pass, the days just outside fail, and a
        // code absent from DatesDeReference fails too.
        Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "15062020"));
        Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "01012020"));
        Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "31122020"));
        Assert.False(CcamImporter.IsWithinValidity("AAFA0011", "01012021"));
        Assert.False(CcamImporter.IsWithinValidity("AAFA0011", "31122019"));
        Assert.False(CcamImporter.IsWithinValidity("ZZZZ0000", "15062020"));
    }
}
