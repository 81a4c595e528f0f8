/*
 * Checks the RSF line parser, the zero-filling of numeric zones, the date and diagnosis checks,
 * and the reading of both FINESS numbers from the first RPSS line.
 */
using System.IO;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Quatevia.Pmsi.Paprica.Oqn.Metier.Utilite;
using Xunit;

public class RsfParsingTests
{
    static string Ligne(char type, int longueur)
    {
        // The type letter is followed by 123456789 and 987654321, then padded with '0' to the
        // length: Ligne('H', 106) gives 106 characters.
        return (type + "123456789987654321").PadRight(longueur, '0');
    }

    [Fact]
    public void ParseLigneRSF_decoupe_chaque_type_et_compte_les_longueurs_fausses()
    {
        int nbErrLg = 0, nbErrFiness = 0, nbErrType = 0, nbLu = 0;
        Assert.IsType<TypeRSFA>(TypeRSF.ParseLigneRSF(Ligne('A', 166), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu));
        // A lowercase b is still read as type B, and NumFINESSEtab is the second number,
        // 987654321.
        var b = TypeRSF.ParseLigneRSF(Ligne('b', 152), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu);
        Assert.Equal("B", b.TypeEnreg);
        Assert.Equal("987654321", b.NumFINESSEtab);
        Assert.IsType<TypeRSFH>(TypeRSF.ParseLigneRSF(Ligne('H', 106), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu));
        Assert.IsType<TypeRSFI>(TypeRSF.ParseLigneRSF(Ligne('I', 86), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu));
        Assert.IsType<TypeRSFP>(TypeRSF.ParseLigneRSF(Ligne('P', 113), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu));
        Assert.Equal(0, nbErrLg);

        Assert.Null(TypeRSF.ParseLigneRSF(Ligne('B', 151), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu));
        TypeRSF.ParseLigneRSF(Ligne('Z', 152), ref nbErrLg, ref nbErrFiness, ref nbErrType, ref nbLu);
        // B at 151 characters instead of 152 returns null and counts one length error. The unknown
        // Z counts both a length error and a type error, giving 2 and 1, while all seven calls
        // count as read.
        Assert.Equal(2, nbErrLg);
        Assert.Equal(1, nbErrType);
        Assert.Equal(7, nbLu);
    }

    [Fact]
    public void MiseEnNormalisationRSF_complete_de_zeros_les_zones_de_la_ligne_X()
    {
        string rep = Banc.Dossier();
        // The right-aligned zones at 19 and 46 (nine characters) and at 137 (four) have their
        // leading spaces turned into zeros on the X line.
        Util.MiseEnNormalisationRSF(Banc.Fichier(rep, "rsf.txt", Banc.Ligne(150, 0, "X", 19, "     1234", 46, "       56", 137, "  12")), rep + "/sortie.txt");
        Assert.Equal(Banc.Ligne(150, 0, "X", 19, "000001234", 46, "000000056", 137, "0012"), File.ReadAllLines(rep + "/sortie.txt")[0]);
    }

    [Fact]
    public void Function_refuse_une_date_impossible_et_un_debut_de_diagnostic()
    {
        var f = new Function();
        Assert.True(f.CtlDatePsy("31122020"));
        Assert.False(f.CtlDatePsy("31022020"));
        string cim = Banc.Fichier(Banc.Dossier(), "cim.txt", "A000", "B1800");
        Assert.True(f.ExistDiag("B1800", cim));
        // ExistDiag needs the whole code: B18 is only a prefix of B1800 and is not found.
        Assert.False(f.ExistDiag("B18", cim));
    }

    [Fact]
    public void RenseignerFINESS_lit_les_deux_numeros_de_la_premiere_ligne()
    {
        string fic = Path.GetTempFileName();
        File.WriteAllText(fic, Banc.Ligne(579, 0, "002", 3, "001111111", 12, "002222222") + "\r\n");
        Assert.True(Moteur.RenseignerFINESS(fic));
        // Offset 12 goes to ChaineNoFiness and offset 3 to ChaineNoFinessEpmsi. The next line,
        // with 012222222 at offset 12, makes the call return false.
        Assert.Equal("002222222", Moteur.ChaineNoFiness);
        Assert.Equal("001111111", Moteur.ChaineNoFinessEpmsi);

        File.WriteAllText(fic, Banc.Ligne(579, 0, "002", 3, "001111111", 12, "012222222") + "\r\n");
        Assert.False(Moteur.RenseignerFINESS(fic));
        File.Delete(fic);
    }
}
