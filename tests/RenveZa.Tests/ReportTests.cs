/*
 * Tests PersonData's invalid-ID and mandatory-fields reports, checks that loading PersonList
 * leaves no handle open on the database file, and checks the SA ID number rules. Each report test
 * seeds the test database through TestDatabase and reads the report's rows.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RenveZa.Classes;
using Xunit;
using static RenveZa.Tests.TestDatabase;

namespace RenveZa.Tests
{
    public class ReportTests
    {
        private static DataRow[] InvalidIDReport(string rows)
        {
            Use(rows);
            return new PersonData(new ToolStripProgressBar()).GetInvalidIDRptPersonData().Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void TheInvalidIDReportListsAnSAIDWithAWrongCheckDigitAndWhy()
        {
            DataRow[] rows = InvalidIDReport(Tenant(1) + Tenant(2, idNumber: "8001015009088"));

            // Only T2, whose ID differs from the default in its last digit, is listed.
            Assert.Equal("T2", Assert.Single(rows)["AccountNumber"]);
            Assert.Equal("ID Number: The check digit is wrong.", rows[0]["Message"]);
        }

        [Fact]
        public void ACorporateCustomerNeedsNoIDAndANonSACitizenNeedsAPassportAndABirthDate()
        {
            // T1 is corporate with no ID; T2 is non-SA with a passport and a birth date; T3 lacks
            // a passport and T4 a birth date.
            DataRow[] rows = InvalidIDReport("INSERT INTO CorporateCustomer VALUES ('T1');" + Tenant(1, idNumber: "") +
                                             Tenant(2, nonSa: 1, idNumber: "", passport: "P2", dob: "1985-06-15") +
                                             Tenant(3, nonSa: 1, idNumber: "", dob: "1985-06-15") +
                                             Tenant(4, nonSa: 1, idNumber: "", passport: "P4"));

            // Only T3 and T4 are reported, each with the one field it lacks.
            Assert.Equal(new[] { "T3 Passport is mandatory.", "T4 Date of Birth is mandatory." },
                         rows.Select(r => r["AccountNumber"] + " " + r["Message"]));
        }

        [Fact]
        public void TheMandatoryReportListsTheTenantsMissingAField()
        {
            Use(Tenant(1) + Tenant(2, cell: "") + Booking(1, 1, "2026-03-10") + Booking(2, 2, "2026-03-10"));
            PersonData personData = new PersonData(new ToolStripProgressBar());

            DataTable report = personData.GetMandatoryFieldsRptPersonData();

            Assert.Equal("T2", Assert.Single(report.Rows.Cast<DataRow>())["AccountNumber"]);
            // The missing cell number is shown as "NONE".
            Assert.Equal("NONE", report.Rows[0]["CellNumber"]);

            // Made again by the same object: no error, and the same one row.
            Assert.Equal(0, Answering(() => report = personData.GetMandatoryFieldsRptPersonData()));
            Assert.Equal("T2", Assert.Single(report.Rows.Cast<DataRow>())["AccountNumber"]);
        }

        [Fact]
        public void LoadingThePersonsWithOrWithoutAddressesLeavesNoConnectionOpen()
        {
            string database = Use(Tenant(1) + Tenant(2) + Booking(1, 1, "2026-03-10"));

            Assert.Equal(2, new PersonList().Count);
            // OpenHandles counts what is still open on the database file after each load.
            Assert.Equal(0, OpenHandles(database));
            Assert.Equal(2, new PersonList(true).Count);
            Assert.Equal(0, OpenHandles(database));
        }

        [Theory]
        [InlineData("8001015009087", true, "")]
        [InlineData("800101500908", false, "Must be 13 digits.")]
        [InlineData("8013015009082", false, "The first six digits are not a valid date of birth.")]
        [InlineData("8001015009088", false, "The check digit is wrong.")]
        public void AnSAIDNumberIsThirteenDigitsADateOfBirthAndALuhnCheckDigit(string idNumber, bool valid, string why)
        {
            // The message stays empty for a valid number.
            string errorMessage = "";
            // The cases: 8001015009087 is valid; 12 digits fails on length; month 13 in the first
            // six digits fails as a date; changing the last digit from 7 to 8 fails the check
            // digit.
            Assert.Equal(valid, IdNoValidator.IsIdNoValid(idNumber, ref errorMessage));
            Assert.Equal(why, errorMessage);
        }
    }
}
