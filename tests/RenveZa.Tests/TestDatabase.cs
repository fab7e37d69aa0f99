using System;
using System.IO;
using Mono.Data.Sqlite;
using RenveZa.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RenveZa.Tests
{
    /// <summary>
    /// Small SQLite databases built from the stand-in schema in stubs/, with rows made by the
    /// test, that the program's Settings point at as a chosen Jet dataset would.
    /// </summary>
    static class TestDatabase
    {
        /// <summary>
        /// A tenant whose every field the export needs is filled, with its own property and a
        /// contract of the same number; the arguments make it lack one.
        /// </summary>
        public static string Tenant(int n, string idNumber = "8001015009087", string cell = "0820000001", int inactive = 0,
            string postalCode = "2001", int nonSa = 0, string passport = "", string dob = null)
        {
            string dateOfBirth = dob == null ? "NULL" : "'" + dob + "'";
            return $"INSERT INTO Persons VALUES ({n}, 'T{n}', 'Ann', 'Lee{n}', '{idNumber}', '{passport}', {dateOfBirth}, {nonSa}, '0110000001');" +
                   $"INSERT INTO CustomerDetails VALUES ('T{n}', {n}, '{cell}', '0110000002', 'ann@example.com', {inactive}, 'PO Box 1', 'Town', 'City', 'Province', '2000', '');" +
                   $"INSERT INTO Item VALUES ('P{n}', 0);" +
                   $"INSERT INTO ItemDetailsProperty VALUES ('P{n}', '1 Main Road', 'Suburb', 'City', 'Gauteng', '{postalCode}');" +
                   $"INSERT INTO Contracts VALUES ({n}, 'T{n}', '2026-01-01', NULL, 7);";
        }

        /// <summary>An invoiced booking of 1000 by tenant T{tenant}, paid in one receipt on the date given.</summary>
        public static string Booking(int number, int tenant, string arrival, string paid = null, int amount = 1000, int contract = 0)
        {
            return $"INSERT INTO Bookings VALUES ({number}, 'T{tenant}', 'Ann Lee', 'P{tenant}', {(contract == 0 ? tenant : contract)}, 1000, '{arrival}', '{arrival}', 'I{number}', 1, 'Open');" +
                   (paid == null ? "" : Receipt(number, number * 10, paid, amount));
        }

        public static string Receipt(int booking, int transaction, string paid, int amount)
        {
            return $"INSERT INTO TransactionHeader VALUES ({transaction}, '{paid}', '{paid}');" +
                   $"INSERT INTO BookingReceiptMatch VALUES ({booking}, {transaction}, {amount});";
        }

        public static string Create(string rows)
        {
            string path = Path.Combine(Path.GetTempPath(), "renveza-test-" + Guid.NewGuid().ToString("N") + ".mdb");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + path))
            {
                conn.Open();
                SqliteCommand command = conn.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + rows;
                command.ExecuteNonQuery();
            }
            return path;
        }

        public static string JetConnectionString(string path)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + path + "';Persist Security Info=True;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
        }

        /// <summary>Builds the database and makes it the current dataset.</summary>
        public static void Use(string rows)
        {
            Settings settings = new Settings();
            settings.ConnectionString = JetConnectionString(Create(rows));
            settings.Save();
        }
    }
}
