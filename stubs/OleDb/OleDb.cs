// Stand-in for Jet's OLE DB provider, which Mono lacks (its System.Data.OleDb throws
// NotImplementedException): the few OleDb classes that the program calls, over Mono.Data.Sqlite.
// The data file named by "Data Source" is an SQLite file; when it is missing it is created from
// the schema shipped beside the program under the same name with the extension .sql.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Connection;
        private string file;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            file = (string)builder["Data Source"];
            Connection = new SqliteConnection("Data Source=" + file);
        }

        public void Open()
        {
            bool created = !File.Exists(file);
            Connection.Open();
            if (created)
            {
                string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileNameWithoutExtension(file) + ".sql");
                new SqliteCommand(File.ReadAllText(schema), Connection).ExecuteNonQuery();
            }
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Connection.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction Transaction;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Transaction = transaction;
        }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }
    }

    public class OleDbCommand
    {
        internal SqliteCommand Command;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            // Jet's "delete * from" is SQLite's "delete from".
            Command = new SqliteCommand(Regex.Replace(sql, @"^\s*delete\s+\*\s+from", "delete from", RegexOptions.IgnoreCase), connection.Connection);
        }

        public OleDbCommand(string sql, OleDbConnection connection, OleDbTransaction transaction) : this(sql, connection)
        {
            Command.Transaction = transaction?.Transaction;
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }
    }

    public class OleDbDataAdapter
    {
        internal SqliteDataAdapter Adapter = new SqliteDataAdapter();

        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            SelectCommand = new OleDbCommand(sql, connection);
        }

        public OleDbCommand SelectCommand
        {
            set { Adapter.SelectCommand = value.Command; }
        }

        public int Fill(DataSet dataSet, string table)
        {
            return Adapter.Fill(dataSet, table);
        }

        public int Update(DataTable table)
        {
            return Adapter.Update(table);
        }
    }

    public class OleDbCommandBuilder
    {
        // The builder hooks itself to the adapter's updates.
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            new SqliteCommandBuilder(adapter.Adapter);
        }
    }
}
