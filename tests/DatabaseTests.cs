using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CcamImport;
using Mono.Data.Sqlite;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Xunit;

// Import des conventions EHPAD et validité CCAM, sur une copie de la base livrée (bd\str676).
public class DatabaseTests
{
    // Trouve la base livrée comme le programme, puis la remplace par une copie que le test peut changer
    private static SqliteConnection CopieDeLaBase()
    {
        // Le programme cherche bd\ et Fmt\ à côté de l'exécutable : ici, le dossier du test
        RepAppli.Demarrage = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + @"\";
        RepAppli.RecalculeRepertoire(RepAppli.RepTravail);
        Assert.Equal(0, FermerMessages(() => Assert.True(Moteur.VerificationPresenceBaseDonnees())));
        string copie = Path.GetTempFileName();
        File.Copy(Moteur.FichierBddPaprica, copie, true);
        Moteur.FichierBddPaprica = copie;
        var cn = new SqliteConnection("Data Source=" + copie + ";Journal Mode=WAL");
        cn.Open();
        return cn;
    }

    private static List<string> Lire(SqliteConnection cn, string sql)
    {
        var lignes = new List<string>();
        using (var lecteur = new SqliteCommand(sql, cn).ExecuteReader())
            while (lecteur.Read())
                lignes.Add(string.Join(" ", Enumerable.Range(0, lecteur.FieldCount).Select(i => lecteur[i])));
        return lignes;
    }

    // Ferme depuis le test les boîtes de message que l'appel ouvre ; retourne leur nombre
    private static int FermerMessages(Action appel)
    {
        int fermees = 0;
        using (var minuteur = new Timer { Interval = 300 })
        {
            minuteur.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    f.Close();
                    fermees++;
                }
            };
            minuteur.Start();
            appel();
        }
        return fermees;
    }

    [Fact]
    public void ImportDesConventionsGardeLesBonnesEtRangeLesAnomalies()
    {
        using (var cn = CopieDeLaBase())
        {
            Directory.CreateDirectory(RepAppli.Wks);
            Directory.CreateDirectory(RepAppli.Log);
            // FINESS, début et fin d'effet (jjmmaaaa), forfait soins
            Moteur.FichierImportConvEHPA = Path.GetTempFileName();
            File.WriteAllLines(Moteur.FichierImportConvEHPA, new[]
            {
                "010000024" + "01012020" + "31122020" + "1",
                "010000024" + "01062020" + "31052021" + "1", // chevauche la précédente
                "060000015" + "01012020" + "31122020" + "1",
                "750000010" + "01012020" + "31122020" + "0", // sans forfait soins
            });

            Assert.Equal(0, FermerMessages(() => Assert.True(Moteur.ImportFichierConvEHPA())));

            Assert.Equal(new[] { "010000024 2020/01/01 2020/12/31", "060000015 2020/01/01 2020/12/31" },
                         Lire(cn, "SELECT FINESS, DATE_D_EFFET, DATE_F_EFFET FROM CONV_EHPA ORDER BY FINESS"));
            Assert.Equal(new[] { "CONVENTION-EHPAD 750000010 20200101 20201231" },
                         Lire(cn, "SELECT ORIGINE, FINESS, DATE_D_EFF, DATE_F_EFF FROM etape1_anomalie"));
            Assert.Empty(Lire(cn, "SELECT * FROM CONV_EHPA_ALL"));
        }
    }

    [Fact]
    public void ValiditeCcamBornesComprises()
    {
        using (var cn = CopieDeLaBase())
        {
            // du 01/01/2020 (jour 14611 depuis 1980) au 31/12/2020 (jour 14976)
            new SqliteCommand("INSERT INTO DatesDeReference VALUES ('AAFA0011', 14611, 14976)", cn).ExecuteNonQuery();

            Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "15062020"));
            Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "01012020"));
            Assert.True(CcamImporter.IsWithinValidity("AAFA0011", "31122020"));
            Assert.False(CcamImporter.IsWithinValidity("AAFA0011", "01012021"));
            Assert.False(CcamImporter.IsWithinValidity("AAFA0011", "31122019"));
            Assert.False(CcamImporter.IsWithinValidity("ZZZZ0000", "15062020"));
        }
    }
}
