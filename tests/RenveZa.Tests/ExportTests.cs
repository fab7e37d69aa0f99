/*
 * Tests the file that Export.ExportToFile writes for agency code "AG1": a header, one line per
 * exportable tenant, then an "rpp" line per booking of that tenant, ending in a status. Each test
 * seeds the test database through the TestDatabase helpers and reads the written file back. The
 * cases cover due dates taken from arrival or from a contract's payment day, public holidays and
 * grace days, several receipts on one booking, the show-all view, and which tenants are left out
 * or exported by passport.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static RenveZa.Tests.TestDatabase;

namespace RenveZa.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Writes to a fresh temp file each time; the progress bar is never shown.
        /// </summary>
        internal static string[] Export(string rows)
        {
            Use(rows);
            string file = Path.GetTempFileName();
            new Export().ExportToFile("AG1", file, new ToolStripProgressBar());
            return File.ReadAllLines(file);
        }

        private static string[] Statuses(string rows)
        {
            // Tenant 1 is always added so the bookings have a tenant to appear under; only the rpp
            // lines are kept, in file order, and each is cut to its last comma field, the status.
            return Export(Tenant(1) + rows).Where(l => l.StartsWith("rpp,")).Select(l => l.Split(',').Last()).ToArray();
        }

        private static string Date(int month, int day)
        {
            // Dates in the file follow the current culture's short date format, so expected text
            // is built the same way instead of being written out.
            return new DateTime(2026, month, day).ToShortDateString();
        }

        [Fact]
        public void SaveExportWritesTheHeaderATenantLineAndItsBookingLines()
        {
            // The period column, 202603 or 202604, follows the arrival month of each booking.
            string[] lines = Export(Tenant(1) + Booking(10, 1, "2026-03-01", "2026-03-05", 400) + Booking(11, 1, "2026-04-01") +
                                    Tenant(10) + Booking(12, 10, "2026-04-01"));

            Assert.Equal(6, lines.Length);
            Assert.StartsWith("Tpn Agency Code,Unique Ref,Account type,Registration Number,ID Number,", lines[0]);
            Assert.EndsWith(",Landlord Cell,Agency Ref", lines[0]);
            Assert.Equal("AG1,T1,R,,8001015009087,,,Ann,Lee1,0820000001,0110000001,ann@example.com,1 Main Road,Suburb,City,2001,Gauteng," +
                         "PO Box 1 Town,City,Province,2000,1000.00," + Date(1, 1) + ",O,,,,,,T1", lines[1]);
            // Of the 1000.00, a receipt of 400 on 5 March leaves 600.00 owing; the paid amount
            // comes after the receipt date.
            Assert.Equal("rpp,T1,202603,1000.00,600.00," + Date(3, 5) + ",400.00,PP", lines[2]);
            // With no receipt the whole 1000.00 stays owing, the date field is empty and 0.00 is
            // paid.
            Assert.Equal("rpp,T1,202604,1000.00,1000.00,,0.00,DNP", lines[3]);
            // T10's booking goes under T10 alone, though its code holds T1's.
            Assert.StartsWith("AG1,T10,", lines[4]);
            Assert.Equal("rpp,T10,202604,1000.00,1000.00,,0.00,DNP", lines[5]);
        }

        [Fact]
        public void TheStatusOfABookingFollowsItsBalanceAndPaymentDate()
        {
            // Arrival on the 10th: due seven days later, on the 17th. The last receipt is a refund.
            Assert.Equal(new[] { "POT", "PL", "PP", "DNP", "" }, Statuses(
                Booking(1, 1, "2026-03-10", "2026-03-17") +
                Booking(2, 1, "2026-03-10", "2026-03-18") +
                Booking(3, 1, "2026-03-10", "2026-03-12", 400) +
                Booking(4, 1, "2026-03-10") +
                Booking(5, 1, "2026-03-10", "2026-03-12", -100)));
        }

        [Fact]
        public void TheDueDateOfAMonthlyBookingIsTheContractsPaymentDayWithinTheMonth()
        {
            // Paid on the due date, then a day after it.
            Assert.Equal(new[] { "POT", "PL", "POT", "PL" }, Statuses(
                "INSERT INTO Contracts VALUES (2, 'T1', '2026-01-01', NULL, 10), (3, 'T1', '2026-01-01', NULL, 31);" +
                Booking(1, 1, "2026-03-01", "2026-03-10", contract: 2) +
                Booking(2, 1, "2026-03-01", "2026-03-11", contract: 2) +
                Booking(3, 1, "2026-04-01", "2026-04-30", contract: 3) +
                Booking(4, 1, "2026-04-01", "2026-05-01", contract: 3)));
        }

        [Fact]
        public void ADueDateOnPublicHolidaysMovesPastThemAndThenByTheGraceDays()
        {
            // Due on the 17th, a holiday as is the 18th: the 19th, and two days' grace: the 21st.
            Assert.Equal(new[] { "POT", "PL" }, Statuses(
                "INSERT INTO PublicHolidays VALUES ('2026-03-17'), ('2026-03-18');" +
                "INSERT INTO ZalvoviaParameters VALUES ('GracePeriodDays', '2');" +
                Booking(1, 1, "2026-03-10", "2026-03-21") +
                Booking(2, 1, "2026-03-10", "2026-03-22")));
        }

        [Fact]
        public void SeveralReceiptsOnOneBookingMakeOneLineWithTheirSumAndTheLatestDate()
        {
            // Receipts of 400 on 12 March and 600 on 20 March add to 1000.00 paid and 0.00 owing,
            // dated the 20th; that is after the due date of the 17th, so the line is PL.
            string[] lines = Export(Tenant(1) + Booking(1, 1, "2026-03-10", "2026-03-12", 400) + Receipt(1, 2, "2026-03-20", 600));

            Assert.Equal(new[] { "rpp,T1,202603,1000.00,0.00," + Date(3, 20) + ",1000.00,PL" }, lines.Where(l => l.StartsWith("rpp,")));
        }

        [Fact]
        public void TheShowAllViewListsEachReceiptWithTheBalanceItLeavesAndItsStatus()
        {
            // The export is run on the same Export object before FillDataShowAll is read.
            Use(Tenant(1) + Booking(1, 1, "2026-03-10", "2026-03-12", 400) + Receipt(1, 2, "2026-03-14", 600));
            Export export = new Export();
            export.ExportToFile("AG1", Path.GetTempFileName(), new ToolStripProgressBar());

            // Each receipt gets its own row: 400 leaves 600.00 owing and PP, then 600 leaves 0.00
            // and, paid on the 14th before the due 17th, POT.
            Assert.Equal(new[] { "400.00 600.00 PP", "600.00 0.00 POT" },
                         export.FillDataShowAll("T1").Rows.Cast<DataRow>().Select(r => r["Payment"] + " " + r["BalanceDue"] + " " + r["Status"]));
        }

        [Fact]
        public void TheExportLeavesOutInactiveTenantsAndThoseWithoutACellNumberOrAMandatoryField()
        {
            // T2 is inactive, T3 has an empty cell number and T4 an empty postal code; all four
            // have a booking, so only the tenant filter drops them.
            string[] lines = Export(Tenant(1) + Tenant(2, inactive: 1) + Tenant(3, cell: "") + Tenant(4, postalCode: "") +
                                    Booking(1, 1, "2026-03-10") + Booking(2, 2, "2026-03-10") + Booking(3, 3, "2026-03-10") + Booking(4, 4, "2026-03-10"));

            // The first six characters, "AG1,T1", are enough to tell the tenants apart here.
            Assert.Equal(new[] { "AG1,T1" }, lines.Skip(1).Where(l => !l.StartsWith("rpp,")).Select(l => l.Substring(0, 6)));
        }

        [Fact]
        public void AnSATenantWithAnInvalidIDIsExportedByPassportAndBirthDateWhereBothAreKnownAndACorporateWithout()
        {
            // T1 has a wrong check digit but a passport and birth date; T2 has a wrong check digit
            // and a passport only; T3 is corporate with no ID; T4 is a non-SA corporate with a
            // passport and no birth date.
            string[] lines = Export(Tenant(1, idNumber: "8001015009088", passport: "P1", dob: "1980-01-01") + Tenant(2, idNumber: "8001015009088", passport: "P2") +
                                    Tenant(3, idNumber: "") + Tenant(4, nonSa: 1, idNumber: "", passport: "P4") +
                                    "INSERT INTO CorporateCustomer VALUES ('T3'), ('T4');" +
                                    Booking(1, 1, "2026-03-10") + Booking(2, 2, "2026-03-10") + Booking(3, 3, "2026-03-10") + Booking(4, 4, "2026-03-10"));

            string[] tenants = lines.Skip(1).Where(l => !l.StartsWith("rpp,")).ToArray();
            // T2 is the one dropped, having no birth date and not being corporate.
            Assert.Equal(3, tenants.Length);
            // T1 keeps a blank ID column and is exported by passport and birth date instead.
            Assert.StartsWith("AG1,T1,R,,,P1," + new DateTime(1980, 1, 1).ToShortDateString() + ",Ann,", tenants[0]);
            Assert.StartsWith("AG1,T3,R,,,,,Ann,", tenants[1]);
            Assert.StartsWith("AG1,T4,R,,,P4,,Ann,", tenants[2]);
        }

        [Fact]
        public void WithInvalidIDsShownEachTenantKeepsTheExportColumnsAndItsMessageComesLast()
        {
            Use(Tenant(1, idNumber: "8001015009088", passport: "P1", dob: "1980-01-01") + Tenant(2, nonSa: 1, idNumber: "", passport: "P2") +
                "INSERT INTO CorporateCustomer VALUES ('T2');" + Booking(1, 1, "2026-03-10") + Booking(2, 2, "2026-03-10"));

            // With ShowInvalidID on, tenants with a bad ID stay in the table and get a Message
            // column after the export columns.
            DataTable persons = new PersonData { ShowInvalidID = true }.GetExportPersonData();

            // T1 carries the check-digit message; T2, being corporate, carries an empty one.
            Assert.Equal(new[] { "T1 " + Date(1, 1) + " T1 ID Number: The check digit is wrong.", "T2 " + Date(1, 1) + " T2 " },
                         persons.Rows.Cast<DataRow>().Select(r => r["Unique Ref"] + " " + r["Date Opened"] + " " + r["Agency Ref"] + " " + r["Message"]));
        }
    }
}
