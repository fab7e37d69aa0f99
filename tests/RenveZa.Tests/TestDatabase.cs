using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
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
            using (SqliteCommand command = conn.CreateCommand())
            {
                conn.Open();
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
        public static string Use(string rows)
        {
            string path = Create(rows);
            Settings settings = new Settings();
            settings.ConnectionString = JetConnectionString(path);
            settings.Save();
            return path;
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>How many of this process's open files are the file given.</summary>
        public static int OpenHandles(string file)
        {
            byte[] target = new byte[4096];
            return Directory.GetFileSystemEntries("/proc/self/fd")
                .Count(fd => Encoding.UTF8.GetString(target, 0, Math.Max(0, readlink(fd, target, target.Length))) == file);
        }

        /// <summary>
        /// Runs the action and answers each modal window that it opens, as a user would: a file
        /// dialog by its Save button where the next of <paramref name="save"/> is true, any other
        /// window by Cancel. Returns how many message boxes it closed.
        /// </summary>
        public static int Answering(Action action, params bool[] save)
        {
            int messages = 0, dialogs = 0;
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToArray())
                    {
                        Button saveButton = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save");
                        if (form.GetType().Name == "MessageBoxForm")
                            messages++;
                        if (saveButton != null && save[dialogs++])
                            saveButton.PerformClick();
                        else
                            form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }
    }
}
