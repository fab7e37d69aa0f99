using System;
using System.Data;
using System.Data.OleDb;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// The database of the current dataset, for queries that return a whole table.
    /// </summary>
    public static class DatabaseContext
    {
        private static string _connectionString = "";

        /// <summary>
        /// Takes a whole OLE DB connection string, or only the path of a Jet database, which is
        /// then opened through the Jet provider.
        /// </summary>
        public static void SetConnectionString(string connectionString)
        {
            if (connectionString.Contains("Provider="))
                _connectionString = connectionString;
            else
                _connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + connectionString +
                                    "';Persist Security Info=True;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
        }

        internal static OleDbConnection GetConnection()
        {
            return new OleDbConnection(_connectionString);
        }

        /// <summary>
        /// Runs the query with the parameters bound in order to its '?' placeholders and returns
        /// all its rows.
        /// </summary>
        public static DataTable ExecuteQueryDT(string query, Parameters parameters)
        {
            using (OleDbConnection conn = GetConnection())
            {
                conn.Open();
                OleDbCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = query;
                foreach (Parameter parameter in parameters)
                {
                    OleDbParameter param = command.CreateParameter();
                    param.ParameterName = parameter.Name;
                    param.DbType = parameter.Type;
                    param.Direction = parameter.Direction;
                    param.Value = parameter.Value ?? DBNull.Value;
                    command.Parameters.Add(param);
                }

                DataTable table = new DataTable();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }
    }
}
