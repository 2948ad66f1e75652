// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which no registry here serves.
// It keeps the database in a SQLite file through Microsoft.Data.Sqlite and gives the members
// PitService and Dbinit call the behaviour they rely on. The Password of the connection string
// is accepted but not applied: plain SQLite has no encryption, so the file is not encrypted.
using Microsoft.Data.Sqlite;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            // Opening with ReadWriteCreate makes the empty database file.
            using (SqliteConnection cn = new SqliteConnection(SqlCeConnection.NaSqlite(connectionString, SqliteOpenMode.ReadWriteCreate)))
            {
                try
                {
                    cn.Open();
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e.Message, e);
                }
            }
        }

        // Each call opens and closes its own connection, so there is nothing left to release.
        public void Dispose()
        {
        }
    }

    public class SqlCeConnection : SqliteConnection
    {
        // Takes "Data Source=<path>" or "DataSource=\"<path>\"" with "\" as folder separator;
        // Password is dropped. The file must exist, as with SQL Server Compact.
        public SqlCeConnection(string connectionString) : base(NaSqlite(connectionString, SqliteOpenMode.ReadWrite))
        {
        }

        internal static string NaSqlite(string connectionString, SqliteOpenMode mode)
        {
            DbConnectionStringBuilder ce = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object plik;
            if (!ce.TryGetValue("Data Source", out plik))
                ce.TryGetValue("DataSource", out plik);
            return new SqliteConnectionStringBuilder
            {
                DataSource = ((string)plik).Replace('\\', Path.DirectorySeparatorChar),
                Mode = mode,
                // SQL Server Compact keeps no pool: a closed connection lets go of the file.
                Pooling = false
            }.ToString();
        }

        public override void Open()
        {
            try
            {
                base.Open();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }
    }

    public class SqlCeCommand : SqliteCommand
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection) : base(commandText, connection)
        {
        }

        // ExecuteNonQuery and the adapter both come through here.
        public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
        {
            // SQL Server Compact's identity column becomes SQLite's autoincrement key.
            CommandText = Regex.Replace(CommandText, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)([^,]*?)primary\s+key", "integer$1primary key autoincrement", RegexOptions.IgnoreCase);

            // Parameter names are matched whatever their case by giving each parameter the
            // spelling of the SQL text; null is stored as NULL. Parameters that the text does not
            // name are left alone, and SQLite skips them.
            string[] nazwy = Regex.Matches(CommandText, @"[@:$]\w+").Cast<Match>().Select(m => m.Value).ToArray();
            foreach (SqliteParameter p in Parameters)
            {
                string nazwa = nazwy.FirstOrDefault(n => string.Equals(n.Substring(1), p.ParameterName.TrimStart('@', ':', '$'), StringComparison.OrdinalIgnoreCase));
                if (nazwa != null)
                    p.ParameterName = nazwa;
                if (p.Value == null)
                    p.Value = DBNull.Value;
            }

            try
            {
                return base.ExecuteReader(behavior);
            }
            catch (Exception e) when (e is SqliteException || e is InvalidOperationException)
            {
                throw new SqlCeException(e.Message, e);
            }
        }
    }

    public class SqlCeDataAdapter
    {
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public SqlCeCommand SelectCommand { get; set; }

        // Adds table "Table" to the data set, each column typed from its declaration:
        // int -> Int32, bit -> Boolean, datetime -> DateTime, the rest -> String, with nchar(n)
        // padded with spaces to n characters. Opens and closes the connection if it is closed.
        public int Fill(DataSet dataSet)
        {
            SqliteConnection cn = SelectCommand.Connection;
            bool otwarte = cn.State == ConnectionState.Open;
            if (!otwarte)
                cn.Open();
            try
            {
                using (SqliteDataReader reader = SelectCommand.ExecuteReader())
                {
                    DataTable table = dataSet.Tables.Add("Table");
                    DataTable schemat = reader.GetSchemaTable();
                    int[] szerokosc = new int[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // GetDataTypeName drops "(n)", so a table column's declaration is read
                        // whole from SQLite.
                        string typ = reader.GetDataTypeName(i), deklaracja, collate;
                        int notNull, klucz, autoinc;
                        string tabela = schemat.Rows[i]["BaseTableName"] as string;
                        if (tabela != null && SQLitePCL.raw.sqlite3_table_column_metadata(cn.Handle, null, tabela, (string)schemat.Rows[i]["BaseColumnName"], out deklaracja, out collate, out notNull, out klucz, out autoinc) == 0)
                            typ = deklaracja;
                        typ = typ.ToLowerInvariant();
                        Match nchar = Regex.Match(typ, @"^nchar\s*\(\s*(\d+)");
                        if (nchar.Success)
                            szerokosc[i] = int.Parse(nchar.Groups[1].Value);
                        table.Columns.Add(reader.GetName(i), typ.StartsWith("int") ? typeof(int) : typ == "bit" ? typeof(bool) : typ == "datetime" ? typeof(DateTime) : typeof(string));
                    }
                    while (reader.Read())
                    {
                        object[] wiersz = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            Type typ = table.Columns[i].DataType;
                            if (reader.IsDBNull(i))
                                wiersz[i] = DBNull.Value;
                            else if (typ == typeof(int))
                                wiersz[i] = reader.GetInt32(i);
                            else if (typ == typeof(bool))
                                wiersz[i] = reader.GetBoolean(i);
                            else if (typ == typeof(DateTime))
                                wiersz[i] = reader.GetDateTime(i);
                            else
                                wiersz[i] = reader.GetString(i).PadRight(szerokosc[i]);
                        }
                        table.Rows.Add(wiersz);
                    }
                    return table.Rows.Count;
                }
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
            finally
            {
                if (!otwarte)
                    cn.Close();
            }
        }
    }
}
