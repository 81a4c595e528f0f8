// Stand-in for System.Data.OleDb with the Jet OLE DB provider (Mono does not implement OleDb, and the
// Jet engine does not exist here): the members the program calls, handing the work to SQLite
// (Mono.Data.Sqlite) on the file named by the connection string's "Data Source". The Jet forms of the
// program's plain-text SQL are turned into SQLite: "DELETE * FROM", "UPDATE a, b SET ... WHERE",
// FORMAT(x, 'yyyymmdd'), FORMAT(x, '@@/@@'), MID(x, start, length), "?" parameters (TRUE/FALSE are
// SQLite's own).
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(FormatJet));
        }

        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            // Le fichier est la valeur de "Data Source" ; les chemins du programme sont écrits avec des '\'
            Match source = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            string fichier = source.Groups[1].Value.Trim();
            if (Path.DirectorySeparatorChar == '/')
                fichier = fichier.Replace('\\', '/');
            // Comme Jet, l'ouverture échoue si la base n'existe pas, et un lecteur resté ouvert
            // n'empêche pas les écritures des autres connexions (journal WAL)
            Sqlite = new SqliteConnection("Data Source=" + fichier + ";FailIfMissing=True;Journal Mode=WAL");
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand _commande;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            _commande = new SqliteCommand(TraduireJet(cmdText), connection.Sqlite);
            Parameters = new OleDbParameterCollection(_commande);
        }

        public OleDbParameterCollection Parameters { get; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(_commande.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return _commande.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return _commande.ExecuteScalar();
        }

        /// <summary>
        /// Réécrit en SQLite les formes Jet des requêtes du programme.
        /// </summary>
        private static string TraduireJet(string sql)
        {
            // DELETE * FROM t  ->  DELETE FROM t
            sql = Regex.Replace(sql, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            // MID(x, début, longueur)  ->  SUBSTR(x, début, longueur)
            sql = Regex.Replace(sql, @"\bMID\s*\(", "SUBSTR(", RegexOptions.IgnoreCase);
            // UPDATE t1 a, t2 b SET a.c = b.c WHERE ...  ->  UPDATE t1 AS a SET c = b.c FROM t2 AS b WHERE ...
            Match m = Regex.Match(sql, @"^\s*UPDATE\s+(\w+)\s+(\w+)\s*,\s*(\w+)\s+(\w+)\s+SET\s+(.+?)\s+WHERE\s+(.+)$",
                                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
            {
                string alias = m.Groups[2].Value;
                string affectations = Regex.Replace(m.Groups[5].Value, @"(^|,)\s*" + alias + @"\.", "$1 ", RegexOptions.IgnoreCase);
                sql = "UPDATE " + m.Groups[1].Value + " AS " + alias + " SET " + affectations
                    + " FROM " + m.Groups[3].Value + " AS " + m.Groups[4].Value + " WHERE " + m.Groups[6].Value;
            }
            return sql;
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand _commande;

        internal OleDbParameterCollection(SqliteCommand commande)
        {
            _commande = commande;
        }

        /// <summary>
        /// Les paramètres OLE DB sont positionnels ("?") : le nom est ignoré.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            _commande.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader _lecteur;

        internal OleDbDataReader(SqliteDataReader lecteur)
        {
            _lecteur = lecteur;
        }

        public bool Read()
        {
            return _lecteur.Read();
        }

        public object this[string name] => _lecteur[name];

        public object this[int i] => _lecteur[i];

        public int FieldCount => _lecteur.FieldCount;

        public string GetName(int i)
        {
            return _lecteur.GetName(i);
        }

        public void Close()
        {
            _lecteur.Close();
        }
    }

    /// <summary>
    /// FORMAT(valeur, 'modèle') de Jet pour les dates : la valeur est lue comme une date et écrite
    /// selon le modèle (mm = mois) ; une valeur qui n'est pas une date est rendue telle quelle.
    /// Un texte aaaammjj n'est pas lu comme une date (Jet y lit un nombre). Un modèle de
    /// caractères (@) place la valeur, calée à droite, un caractère par @.
    /// </summary>
    [SqliteFunction(Name = "FORMAT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class FormatJet : SqliteFunction
    {
        private static readonly string[] FormesDate =
        {
            "dd/MM/yyyy", "d/M/yyyy", "yyyy/MM/dd", "yyyy-MM-dd", "ddMMyyyy",
            "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss"
        };

        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;
            string valeur = args[0].ToString().Trim();
            string modele = args[1].ToString();
            int arobases = modele.Split('@').Length - 1;
            if (arobases > 0)
            {
                string texte = valeur.PadLeft(arobases);
                int p = texte.Length - arobases;
                StringBuilder resultat = new StringBuilder(texte.Substring(0, p));
                foreach (char c in modele)
                    resultat.Append(c == '@' ? texte[p++] : c);
                return resultat.ToString();
            }
            DateTime date;
            if (!DateTime.TryParseExact(valeur, FormesDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return valeur;
            return date.ToString(args[1].ToString().Replace('m', 'M'), CultureInfo.InvariantCulture);
        }
    }
}
