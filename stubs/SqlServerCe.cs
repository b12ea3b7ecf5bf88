// Replacement for System.Data.SqlServerCe, the provider of SQL Server Compact (a Windows-only
// engine): each class hands its work to SQLite through Debian's Mono.Data.Sqlite, and the SQL
// Server Compact forms the project sends (INFORMATION_SCHEMA views, identity columns, (MAX)
// lengths) are rewritten to SQLite's before they run. Only the members the project calls.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Baglanti;

        public event StateChangeEventHandler StateChange;

        public SqlCeConnection() : this("")
        {
        }

        public SqlCeConnection(string connectionString)
        {
            Baglanti = new SqliteConnection(VarOlanDosya(connectionString));
            Baglanti.StateChange += (s, e) => { if (StateChange != null) StateChange(this, e); };
        }

        public string ConnectionString
        {
            get { return Baglanti.ConnectionString; }
            set { Baglanti.ConnectionString = VarOlanDosya(value); }
        }

        /// <summary>
        /// Like SQL Server Compact, only a database file that exists opens ("database file cannot be
        /// found"); SqlCeEngine.CreateDatabase is the one way to make it.
        /// </summary>
        internal static string VarOlanDosya(string connectionString)
        {
            return connectionString + ";FailIfMissing=True";
        }

        /// <summary>
        /// The database file that "Data Source" names.
        /// </summary>
        public string DataSource
        {
            get
            {
                DbConnectionStringBuilder Metin = new DbConnectionStringBuilder();
                Metin.ConnectionString = ConnectionString;
                return Metin.ContainsKey("Data Source") ? (string)Metin["Data Source"] : "";
            }
        }

        public string Database
        {
            get { return DataSource; }
        }

        public ConnectionState State
        {
            get { return Baglanti.State; }
        }

        public void Open()
        {
            Baglanti.Open();
        }

        public void Close()
        {
            Baglanti.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            SqlCeCommand Komut = new SqlCeCommand();
            Komut.Connection = this;
            return Komut;
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Baglanti.BeginTransaction());
        }

        public void Dispose()
        {
            Baglanti.Dispose();
        }
    }

    public class SqlCeTransaction
    {
        internal readonly SqliteTransaction Islem;

        internal SqlCeTransaction(SqliteTransaction islem)
        {
            Islem = islem;
        }

        public void Commit()
        {
            Islem.Commit();
        }

        public void Rollback()
        {
            Islem.Rollback();
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand Komut = new SqliteCommand();
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeTransaction transaction;

        internal SqlCeConnection Connection;

        public SqlCeCommand()
        {
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        public SqlCeTransaction Transaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                Komut.Transaction = value == null ? null : value.Islem;
            }
        }

        public int ExecuteNonQuery()
        {
            return Hazirla().ExecuteNonQuery();
        }

        /// <summary>
        /// The first column of the first row, typed as the reader types it; null when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqlCeDataReader Okuyucu = ExecuteReader())
            {
                return Okuyucu.Read() ? Okuyucu.GetValue(0) : null;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlCeDataReader(Hazirla().ExecuteReader(behavior));
        }

        public void Dispose()
        {
            Komut.Dispose();
        }

        private SqliteCommand Hazirla()
        {
            if (CommandType == CommandType.StoredProcedure)
                throw new NotSupportedException("SQL Server Compact does not support stored procedures.");
            Komut.Connection = Connection.Baglanti;
            Komut.CommandText = SqliteMetni(CommandText);
            Komut.Parameters.Clear();
            foreach (SqlCeParameter Parametre in parameters.Liste)
                Komut.Parameters.Add(new SqliteParameter(Parametre.ParameterName, Parametre.Value));
            return Komut;
        }

        /// <summary>
        /// Rewrites SQL Server Compact's forms into SQLite's: the two INFORMATION_SCHEMA views become
        /// queries on SQLite's own catalog (DATA_TYPE is the declared type's lower-case name without its
        /// length), "type identity (s,i)" with "not null" before or after it and an optional "primary key"
        /// becomes SQLite's auto-numbered key, and "(MAX)" goes.
        /// </summary>
        internal static string SqliteMetni(string Sql)
        {
            Sql = Regex.Replace(Sql, @"INFORMATION_SCHEMA\.TABLES", "(select name as TABLE_NAME, 'TABLE' as TABLE_TYPE from sqlite_master where type = 'table' and name not like 'sqlite%')", RegexOptions.IgnoreCase);
            Sql = Regex.Replace(Sql, @"INFORMATION_SCHEMA\.COLUMNS", "(select m.name as TABLE_NAME, p.name as COLUMN_NAME, lower(trim(substr(p.type, 1, instr(p.type || '(', '(') - 1))) as DATA_TYPE, p.cid + 1 as ORDINAL_POSITION from sqlite_master m, pragma_table_info(m.name) p where m.type = 'table' and m.name not like 'sqlite%')", RegexOptions.IgnoreCase);
            Sql = Regex.Replace(Sql, @"\w+(\s+not\s+null)?\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+not\s+null)?(\s+primary\s+key)?", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            return Regex.Replace(Sql, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
        }
    }

    public class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Liste = new List<SqlCeParameter>();

        /// <summary>
        /// SQLite binds each value by its own type, so the SQL type is not kept; the size is.
        /// </summary>
        public SqlCeParameter Add(string parameterName, SqlDbType dbType)
        {
            return AddWithValue(parameterName, null);
        }

        public SqlCeParameter Add(string parameterName, SqlDbType dbType, int size)
        {
            SqlCeParameter Parametre = Add(parameterName, dbType);
            Parametre.Size = size;
            return Parametre;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter Parametre = new SqlCeParameter();
            Parametre.ParameterName = parameterName;
            Parametre.Value = value;
            Liste.Add(Parametre);
            return Parametre;
        }

        public SqlCeParameter this[string parameterName]
        {
            get { return Liste.Find(p => p.ParameterName == parameterName); }
        }
    }

    /// <summary>
    /// Its name and value are bound to SQLite when the command runs.
    /// </summary>
    public class SqlCeParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader Okuyucu;

        internal SqlCeDataReader(SqliteDataReader okuyucu)
        {
            Okuyucu = okuyucu;
        }

        public int FieldCount
        {
            get { return Okuyucu.FieldCount; }
        }

        public bool Read()
        {
            return Okuyucu.Read();
        }

        public object GetValue(int ordinal)
        {
            try
            {
                return Okuyucu.GetValue(ordinal);
            }
            catch (FormatException)
            {
                // A datetime column holding text in the current culture, as TelvenorClass writes it.
                return DateTime.Parse(Okuyucu.GetString(ordinal));
            }
        }

        public bool IsDBNull(int ordinal)
        {
            return Okuyucu.IsDBNull(ordinal);
        }

        /// <summary>
        /// Each column's name and type, as AlpConvert.ReaderToDataTable reads them.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            DataTable Sema = new DataTable();
            Sema.Columns.Add("ColumnName", typeof(string));
            Sema.Columns.Add("DataType", typeof(Type));
            for (int i = 0; i < FieldCount; i++)
                Sema.Rows.Add(Okuyucu.GetName(i), Okuyucu.GetFieldType(i));
            return Sema;
        }

        public void Close()
        {
            Okuyucu.Close();
        }

        public void Dispose()
        {
            Okuyucu.Dispose();
        }
    }

    public enum RepairOption
    {
        RecoverCorruptedRows
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string LocalConnectionString;

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string Dosya = new SqlCeConnection(LocalConnectionString).DataSource;
            if (File.Exists(Dosya))
                throw new IOException("The database file already exists: " + Dosya);
            SqliteConnection.CreateFile(Dosya);
        }

        /// <summary>
        /// SQLite's integrity check; a file that is no database fails it too.
        /// </summary>
        public bool Verify()
        {
            try
            {
                return (string)Calistir(LocalConnectionString, "PRAGMA integrity_check") == "ok";
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        public void Repair(string connectionString, RepairOption options)
        {
            Calistir(connectionString ?? LocalConnectionString, "REINDEX");
        }

        public void Shrink()
        {
            Calistir(LocalConnectionString, "VACUUM");
        }

        /// <summary>
        /// Each call above opens and closes its own connection, so nothing is left to release.
        /// </summary>
        public void Dispose()
        {
        }

        private static object Calistir(string connectionString, string Sql)
        {
            using (SqliteConnection Baglanti = new SqliteConnection(SqlCeConnection.VarOlanDosya(connectionString)))
            {
                Baglanti.Open();
                SqliteCommand Komut = Baglanti.CreateCommand();
                Komut.CommandText = Sql;
                return Komut.ExecuteScalar();
            }
        }
    }

    public class SqlCeDataAdapter
    {
        internal readonly SqliteDataAdapter Adaptor;

        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
        {
            Adaptor = new SqliteDataAdapter(SqlCeCommand.SqliteMetni(selectCommandText), SqlCeConnection.VarOlanDosya(selectConnectionString));
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            return Adaptor.Update(dataSet, srcTable);
        }
    }

    public class SqlCeCommandBuilder
    {
        private readonly SqliteCommandBuilder Olusturucu;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            Olusturucu = new SqliteCommandBuilder(adapter.Adaptor);
        }
    }
}
