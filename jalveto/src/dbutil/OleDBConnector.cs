using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace dbutil
{
    /// <summary>
    /// One open connection to the local database, shared by the whole program.
    /// </summary>
    public class OleDBConnector
    {
        private OleDbConnection connection;
        private Logger logger;
        private OleDbTransaction transaction;

        public OleDBConnector(string connectionString)
        {
            logger = new Logger("error.log");
            connection = new OleDbConnection(connectionString);
            connection.Open();
        }

        public OleDbConnection GetConnection()
        {
            return connection;
        }

        public Logger Logger
        {
            get { return logger; }
        }

        /// <summary>
        /// Runs one statement; a failure is logged and gives false.
        /// </summary>
        public bool ExecuteSQL(string sql)
        {
            try
            {
                new OleDbCommand(sql, connection, transaction).ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                logger.LogError(8001, e);
                return false;
            }
        }

        /// <summary>
        /// Starts a transaction that ExecuteSQL takes part in until EndTransaction; till then other
        /// threads that lock this connector wait.
        /// </summary>
        public void BeginTransaction()
        {
            System.Threading.Monitor.Enter(this);
            transaction = connection.BeginTransaction();
        }

        public void EndTransaction(bool commit)
        {
            if (commit)
                transaction.Commit();
            else
                transaction.Rollback();
            transaction = null;
            System.Threading.Monitor.Exit(this);
        }

        /// <summary>
        /// Id and name of every row of the table, by name, after the entry for all rows.
        /// </summary>
        public List<ValueItem> GetArrayValuesByQuery(string table, string idField, string nameField)
        {
            List<ValueItem> list = new List<ValueItem>();
            list.Add(new ValueItem("0", "Все категории"));
            OleDbDataAdapter adapter = new OleDbDataAdapter(String.Format("select {0}, {1} from {2} order by {1}", idField, nameField, table), connection);
            DataSet ds = new DataSet();
            adapter.Fill(ds, table);
            foreach (DataRow row in ds.Tables[table].Rows)
            {
                list.Add(new ValueItem(Convert.ToString(row[0]), Convert.ToString(row[1])));
            }
            return list;
        }
    }

    public class ValueItem
    {
        private string id;
        private string name;

        public ValueItem(string id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public string Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
