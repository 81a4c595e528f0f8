// Stand-in for the maker's data-access library QUATEVIA.API.PP.UTILS.BD (AccesBD): action and
// selection requests and the import of a ';'-separated text file into a table, over the OleDb
// stand-in (stubs/OleDb.cs). Named requests saved in the original database are not known here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;

namespace QUATEVIA.API.PP.UTILS.BD
{
    public class AccesBD
    {
        private readonly string _connexion;

        public AccesBD(string connexion)
        {
            _connexion = connexion;
        }

        /// <summary>
        /// Exécute une requête action ; rend le nombre de lignes touchées, ou -1 si la requête échoue
        /// (les appelants passent outre, par exemple pour supprimer une table qui peut manquer).
        /// </summary>
        public int doREQ_ACT(string requete)
        {
            OleDbConnection cn = new OleDbConnection(_connexion);
            try
            {
                cn.Open();
                return new OleDbCommand(requete, cn).ExecuteNonQuery();
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Rend la première colonne de la première ligne (null sans ligne).
        /// </summary>
        public object doREQ_SEL(string requete)
        {
            OleDbConnection cn = new OleDbConnection(_connexion);
            try
            {
                cn.Open();
                return new OleDbCommand(requete, cn).ExecuteScalar();
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Rend le résultat de la requête dans une table nommée nomTable.
        /// </summary>
        public DataTable doREQ_SEL_DT(string requete, string nomTable)
        {
            OleDbConnection cn = new OleDbConnection(_connexion);
            try
            {
                cn.Open();
                OleDbDataReader lecteur = new OleDbCommand(requete, cn).ExecuteReader();
                DataTable dt = new DataTable(nomTable);
                for (int i = 0; i < lecteur.FieldCount; i++)
                    dt.Columns.Add(lecteur.GetName(i), typeof(object));
                while (lecteur.Read())
                {
                    object[] valeurs = new object[lecteur.FieldCount];
                    for (int i = 0; i < valeurs.Length; i++)
                        valeurs[i] = lecteur[i];
                    dt.Rows.Add(valeurs);
                }
                lecteur.Close();
                return dt;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Charge un fichier texte délimité (';', ou ',' quand la première ligne n'a pas de ';') dans
        /// la table. Une table absente est créée d'après la ligne d'en-tête. Dans une table existante,
        /// la première ligne est un en-tête si l'un de ses champs nomme une colonne ; sinon toutes les
        /// lignes sont des données, rangées dans l'ordre des colonnes. Les champs vides sont NULL.
        /// </summary>
        public bool ImporterFichier(string fichier, string table, int typeBase)
        {
            OleDbConnection cn = new OleDbConnection(_connexion);
            try
            {
                string[] lignes = File.ReadAllLines(fichier, Encoding.Default);
                if (lignes.Length == 0)
                    return false;
                char separateur = lignes[0].IndexOf(';') < 0 && lignes[0].IndexOf(',') >= 0 ? ',' : ';';
                cn.Open();

                List<string> colonnesTable = null;
                try
                {
                    OleDbDataReader lecteur = new OleDbCommand("SELECT * FROM [" + table + "] WHERE 1 = 0", cn).ExecuteReader();
                    colonnesTable = new List<string>();
                    for (int i = 0; i < lecteur.FieldCount; i++)
                        colonnesTable.Add(lecteur.GetName(i));
                    lecteur.Close();
                }
                catch (Exception)
                {
                    // table absente
                }

                string[] premiers = Champs(lignes[0], separateur);
                bool entete = colonnesTable == null
                              || premiers.Any(c => colonnesTable.Contains(c, StringComparer.OrdinalIgnoreCase));
                string[] colonnes = entete ? premiers : colonnesTable.Take(premiers.Length).ToArray();
                if (colonnesTable == null)
                    new OleDbCommand("CREATE TABLE [" + table + "] (" + string.Join(", ", colonnes.Where(c => c != "").Select(c => "[" + c + "]")) + ")", cn).ExecuteNonQuery();

                // Indices des champs portant un nom de colonne (un ';' final donne un champ sans nom)
                int[] indices = Enumerable.Range(0, colonnes.Length).Where(i => colonnes[i] != "").ToArray();
                string insertion = "INSERT INTO [" + table + "] (" + string.Join(", ", indices.Select(i => "[" + colonnes[i] + "]"))
                                   + ") VALUES (" + string.Join(", ", indices.Select(i => "?")) + ")";

                new OleDbCommand("BEGIN", cn).ExecuteNonQuery();
                try
                {
                    for (int n = entete ? 1 : 0; n < lignes.Length; n++)
                    {
                        if (lignes[n].Trim() == "")
                            continue;
                        string[] champs = Champs(lignes[n], separateur);
                        OleDbCommand commande = new OleDbCommand(insertion, cn);
                        foreach (int i in indices)
                            commande.Parameters.AddWithValue(colonnes[i], i < champs.Length && champs[i] != "" ? champs[i] : (object)DBNull.Value);
                        commande.ExecuteNonQuery();
                    }
                    new OleDbCommand("COMMIT", cn).ExecuteNonQuery();
                }
                catch (Exception)
                {
                    new OleDbCommand("ROLLBACK", cn).ExecuteNonQuery();
                    throw;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Découpe une ligne ; chaque champ est débarrassé de ses blancs et de ses guillemets.
        /// </summary>
        private static string[] Champs(string ligne, char separateur)
        {
            return ligne.Split(separateur).Select(c =>
            {
                c = c.Trim();
                return c.Length >= 2 && c[0] == '"' && c[c.Length - 1] == '"' ? c.Substring(1, c.Length - 2).Trim() : c;
            }).ToArray();
        }
    }
}
