using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.Pmsi.Paprica;
using Quatevia.Pmsi.Paprica.Oqn.Metier;
using Xunit;

// The engine keeps its state in static members: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    // net48 n'a pas cet attribut : le compilateur le reconnaît à son nom
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

// Outils communs des tests
static class Banc
{
    // Dossier temporaire neuf de la série de tests, effacé à la fin
    private static readonly string Racine = Path.Combine(Path.GetTempPath(), "paprica-tests-" + Guid.NewGuid().ToString("N"));

    // Avant toute classe du programme : il cherche bd\, Fmt\ et Ref\ à côté de l'exécutable, ici le dossier
    // des tests, et ses répertoires de travail (Wks, Log, Rapss, Export...) vont dans le dossier temporaire
    [ModuleInitializer]
    internal static void Demarrer()
    {
        RepAppli.Demarrage = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + @"\";
        RepAppli.RecalculeRepertoire(Racine + @"\");
        foreach (string rep in new[] { RepAppli.Wks, RepAppli.WksRsf, RepAppli.Log, RepAppli.Rapss, RepAppli.Export })
            Directory.CreateDirectory(rep);
        // Les tests tournent dans un domaine d'application à part : son déchargement marque la fin
        AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(Racine, true);
    }

    // Dossier neuf pour les fichiers d'un test
    public static string Dossier()
    {
        string rep = Path.Combine(Racine, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(rep);
        return rep;
    }

    // Fichier d'entrée écrit dans le jeu de caractères du programme ; rend son chemin
    public static string Fichier(string rep, string nom, params string[] lignes)
    {
        string chemin = Path.Combine(rep, nom);
        File.WriteAllLines(chemin, lignes, Encoding.Default);
        return chemin;
    }

    // Ligne de longueur donnée, blanche, avec les valeurs posées à leur position
    public static string Ligne(int longueur, params object[] positionsValeurs)
    {
        char[] l = new string(' ', longueur).ToCharArray();
        for (int i = 0; i < positionsValeurs.Length; i += 2)
        {
            string val = (string)positionsValeurs[i + 1];
            val.CopyTo(0, l, (int)positionsValeurs[i], val.Length);
        }
        return new string(l);
    }

    // Ligne RPSS de 579 caractères : FINESS ePMSI et géographique, n° d'entrée, n° de facture, dates de sortie et d'entrée
    public static string Rpss(string finess, string entree, string dateSortie, string dateEntree = "")
    {
        return Ligne(579, 0, "002", 3, finess, 12, finess, 41, entree, 50, "F" + entree.Substring(1), 85, dateEntree, 95, dateSortie);
    }

    // Ferme depuis le test les boîtes de message que l'appel ouvre ; retourne leurs titres
    public static List<string> FermerMessages(Action appel)
    {
        var titres = new List<string>();
        var ouvertes = Application.OpenForms.Cast<Form>().ToList();
        using (var minuteur = new Timer { Interval = 300 })
        {
            minuteur.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(ouvertes).ToList())
                {
                    titres.Add(f.Text);
                    f.Close();
                }
            };
            minuteur.Start();
            appel();
        }
        return titres;
    }

    // Trouve la base livrée comme le programme, puis la remplace par une copie que le test peut changer
    public static void CopieDeLaBase()
    {
        Assert.Empty(FermerMessages(() => Assert.True(Moteur.VerificationPresenceBaseDonnees())));
        string copie = Path.Combine(Dossier(), Constants.Globales.nomBaseDonnees);
        File.Copy(Moteur.FichierBddPaprica, copie);
        Moteur.FichierBddPaprica = copie;
    }

    // Résultat de la requête lu par AccesBD, comme le programme
    public static DataTable Sel(string sql)
    {
        return new AccesBD(Moteur.ChaineProviderBddPaprica).doREQ_SEL_DT(sql, "T");
    }

    // Lignes du résultat, valeurs séparées par un blanc
    public static List<string> Lignes(string sql)
    {
        return Sel(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToList();
    }
}
