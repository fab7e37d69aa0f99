using System;
using System.Data.OleDb;

namespace ZalvoviaConnector.Classes
{
    public static class ZalvoviaApp
    {
        /// <summary>
        /// Connects to the Evolution company of the database that DatabaseContext holds.
        /// Returns "" when connected, else why not.
        /// </summary>
        public static string ConnectEvolution()
        {
            try
            {
                using (OleDbConnection conn = DatabaseContext.GetConnection())
                {
                    conn.Open();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
