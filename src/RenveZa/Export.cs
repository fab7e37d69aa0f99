/*
 * Builds a comma-separated export of invoiced bookings: one header line per person, then one line
 * per booking with its amounts, last payment date and a payment status code. ExportToFile drives
 * the run. MakeConnection picks the SQL Server or Access query from the configured connection
 * string and loads every booking-receipt row into ExportData, and the public holidays and grace
 * period are then cached for due-date work. For each person, FillExportData filters ExportData by
 * client code and merges a booking's receipt rows into one row, with getDueDate and getStatus
 * deciding the status. FillDataShowAll returns the same data with one row per receipt and a
 * running balance. All of these walk ExportData by index and rely on its ordering by booking
 * number, then payment date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using ZalvoviaConnector.Classes;
using RenveZa.Data_Layer;

namespace RenveZa
{
    public class Export
    {
        /// <summary>
        /// Result of the last MakeConnection call: one row per receipt matched to an invoiced
        /// booking, or one row for a booking with no receipt. Every Fill method reads it by row
        /// index.
        /// </summary>
        DataTable ExportData = new DataTable("ExportData");

        OleDbConnection conn = new OleDbConnection();

        /// <summary>
        /// Set by SetQueryMSSQL or SetQueryAccess just before MakeConnection executes it.
        /// </summary>
        private string _query = "";

        private ToolStripProgressBar _prgbar;
        private int _personCount;
        private int _currentPerson;

        /// <summary>
        /// Loaded once per export by CachePublicHolidays and CacheGracePeriod. getDueDate relies on
        /// both, so they must be filled before any row is processed.
        /// </summary>
        private List<DateTime> _publicHolidays;
        private int _gracePeriodDays;

        /// <summary>
        /// Chooses the query dialect and connection string from the settings, then runs the query
        /// into ExportData, replacing any earlier result.
        /// </summary>
        private void MakeConnection()
        {
            Properties.Settings settings = new Properties.Settings();
            try
            {
                // A plain substring test: any connection string containing "SQL" takes the SQL
                // Server query; all others take the Access query.
                if (settings.ConnectionString.Contains("SQL"))
                {
                    SetQueryMSSQL();
                    ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(settings.ConnectionString);
                }
                else
                {
                    SetQueryAccess();
                    if (settings.ConnectionString.Contains("Provider=Microsoft.Jet"))
                    {
                       
                        // Keeps only the text between the first and second apostrophe, so "a'b'c"
                        // passes "b" on.
                        ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(settings.ConnectionString.Split('\'')[1]);
                    }
                    else
                    {

                        ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(settings.ConnectionString);
                    }
                }
                // Both queries use unnamed ? markers, the first in the PaymentDate fallback and
                // the second in the Invoiced filter, so the parameters are added in that order.
                var Parms = new Parameters();
                Parms.Add(new Parameter("@ParameterDate", System.Data.DbType.DateTime, System.Data.ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(new DateTime(1000, 1, 1))));
                Parms.Add(new Parameter("@BookingsInvoiced", System.Data.DbType.Boolean, System.Data.ParameterDirection.Input, true));
                ExportData = DatabaseContext.ExecuteQueryDT(_query, Parms);
                return;
            }
            catch (Exception)
            {
                // The caller shows the error and stops the export before the file is written.
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        void SetQueryAccess()
        {
            // Access form. It joins each booking to its receipts, contract and summed extra
            // charges. AmountDue is extras plus price less credit notes. BalanceDue also subtracts
            // only this row's receipt. Example: price 800, extras 200, credit 100 and receipts of
            // 300 and 200 give two rows with AmountDue 900 and BalanceDue 600 and 700. Payment
            // stays empty when there is no receipt.
            _query = "SELECT B.BookingNumber, B.ItemPrice, B.ClientCode, B.ClientDescription, B.ArrivalDate, B.DepartureDate, TH.CreationTimeStamp, " +
                    "(SELECT SUM(CNM.MatchAmount) FROM CreditNoteMatch CNM WHERE CNM.BookingNumber = B.BookingNumber) As CreditTotal, " +
                    "IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) AS AdditionalCost, " +
                    "B.InvoiceNum, IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) + B.ItemPrice - IIF(CreditTotal IS NULL, 0, CreditTotal) As AmountDue, " +
                    "IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) + B.ItemPrice - IIF(BRM.Amount IS NULL, 0, BRM.Amount) - IIF(CreditTotal IS NULL, 0, CreditTotal) AS BalanceDue, " + 
                    "IIF(TH.PaymentDate IS NULL, ?, TH.PaymentDate) AS PaymentDate, BRM.Amount As Payment, B.Status, C.PaymentDay " + 
                    "FROM ((((Bookings B LEFT OUTER JOIN BookingReceiptMatch BRM ON B.BookingNumber = BRM.ResNum) " +
                    "LEFT OUTER JOIN TransactionHeader TH ON BRM.TransactionID = TH.ID) LEFT OUTER JOIN Contracts C ON C.Id = B.ContractId) " +
                    "LEFT OUTER JOIN " +
                    "(SELECT ReservationNum, SUM(InclCharge) AS AdditionalCost FROM ReservationAdditionalCosts GROUP BY ReservationNum) ResAdditional " + 
                    "ON B.BookingNumber = ResAdditional.ReservationNum) " +
                    "WHERE (B.Invoiced = ? AND B.ItemPrice > 0) " +
                    "ORDER BY B.BookingNumber, TH.PaymentDate";
        }

        void SetQueryMSSQL()
        {
            // SQL Server form of the same result. It wraps the joins in a derived table so the
            // outer select can use CreditTotal and BRMTotal, and it returns 0 rather than empty
            // for a missing credit total or payment.
            _query = "SELECT Main.BookingNumber, Main.ItemPrice, Main.ClientCode, Main.ClientDescription, Main.ArrivalDate, Main.DepartureDate, " +
                    "Main.CreationTimeStamp, IIF(Main.CreditTotal IS NULL, 0, Main.CreditTotal) As CreditTotal, Main.AdditionalCost, Main.InvoiceNum, " +
                    "Main.AdditionalCost + Main.ItemPrice - IIF(Main.CreditTotal IS NULL, 0, Main.CreditTotal) As AmountDue, " +
                    "Main.AdditionalCost + Main.ItemPrice - IIF(Main.BRMTotal IS NULL, 0, Main.BRMTotal) - IIF(Main.CreditTotal IS NULL, 0, Main.CreditTotal) AS BalanceDue, " +
                    "Main.PaymentDate, IIF(Main.BRMTotal IS NULL, 0, Main.BRMTotal) As Payment, Main.Status, Main.PaymentDay " +
                    "FROM " +
                    "(SELECT B.BookingNumber, B.ItemPrice, B.ClientCode, B.ClientDescription, B.ArrivalDate, B.DepartureDate, TH.CreationTimeStamp, " +
                    "(SELECT SUM(CNM.MatchAmount) FROM CreditNoteMatch CNM WHERE CNM.BookingNumber = B.BookingNumber) As CreditTotal, " +
                    "IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) AS AdditionalCost, " +
                    "B.InvoiceNum, IIF(TH.PaymentDate IS NULL, ?, TH.PaymentDate) AS PaymentDate, BRM.Amount As BRMTotal, B.Status, C.PaymentDay " +
                    "FROM ((((Bookings B LEFT OUTER JOIN BookingReceiptMatch BRM ON B.BookingNumber = BRM.ResNum) " +
                    "LEFT OUTER JOIN TransactionHeader TH ON BRM.TransactionID = TH.ID) LEFT OUTER JOIN Contracts C ON C.Id = B.ContractId) " +
                    "LEFT OUTER JOIN (SELECT ReservationNum, SUM(InclCharge) AS AdditionalCost FROM ReservationAdditionalCosts GROUP BY ReservationNum) ResAdditional " +
                    "ON B.BookingNumber = ResAdditional.ReservationNum) " +
                    "WHERE (B.Invoiced = ? AND B.ItemPrice > 0)) Main " +
                    "ORDER BY Main.BookingNumber, Main.PaymentDate";
        }
        /// <summary>
        /// Copies only the column names. New DataColumns default to string, so the target tables
        /// hold text and the Fill methods store amounts as "f"-formatted strings.
        /// </summary>
        private void AddColumns(DataTable ExportTable)
        {
            foreach (DataColumn dr in ExportData.Columns)
            {
                DataColumn dr2 = new DataColumn();
                dr2.ColumnName = dr.ColumnName;
                ExportTable.Columns.Add(dr2);
            }
        }

        /// <summary>
        /// Adds one output row per source row. Each receipt after a booking's first carries the
        /// balance left after it. From the query example, the rows show balances 600.00 and then
        /// 400.00.
        /// </summary>
        private void FillDataShowAll(int i, DataTable dt)
        {
            // Column 0 is BookingNumber, parsed as an int. The test works only because the query
            // orders rows by booking, which keeps a booking's receipts adjacent.
            if (i - 1 >= 0 && int.Parse(ExportData.Rows[i][0].ToString()) == int.Parse(ExportData.Rows[i - 1][0].ToString()))
            {
                object[] rows = ExportData.Rows[i].ItemArray;
                
                decimal Payment = 0;
                decimal Balance = 0;

                decimal.TryParse(ExportData.Rows[i]["Payment"].ToString(), out Payment);
                // The last row of dt is the previous receipt of the same booking, because the
                // preceding source row had the same booking number and was added just before.
                decimal.TryParse(dt.Rows[dt.Rows.Count - 1]["BalanceDue"].ToString(), out Balance);

                // The running balance after this receipt. Example: previous balance 500.00, this
                // payment 200.00, giving 300.00.
                Balance = Balance - Payment;

                rows.SetValue(Payment.ToString("f"), ExportData.Columns.IndexOf("Payment"));
                DateTime paymentDate;
                
                DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out paymentDate);
                // A follow-on row for a booking already emitted: Balance comes from the previous
                // output row less this receipt, not from this row's own BalanceDue column.
                rows.SetValue(getStatus(paymentDate, decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString()), Balance, getDueDate(i)), ExportData.Columns.IndexOf("status"));
                rows.SetValue(decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString()).ToString("f"), ExportData.Columns.IndexOf("AmountDue"));
                rows.SetValue(Balance.ToString("f"), ExportData.Columns.IndexOf("BalanceDue"));
                dt.Rows.Add(rows);
                
            }
            else
            {
                dt.Rows.Add(FirstTransaction(i));
            }
        }

        /// <summary>
        /// Merges all receipt rows of a booking into one output row holding the total paid, the
        /// balance left and the latest payment date. From the query example, the merged row shows
        /// Payment 500.00 and BalanceDue 400.00 (900 less 500).
        /// </summary>
        private void FillDataExport(int i, DataTable ExportTable)
        {
            if (i - 1 >= 0 && int.Parse(ExportData.Rows[i]["BookingNumber"].ToString()) == int.Parse(ExportData.Rows[i - 1]["BookingNumber"].ToString()))
            {
                DateTime RowPaymentDate;
                DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out RowPaymentDate);
                DateTime ExportPaymentDate;
                DateTime.TryParse(ExportTable.Rows[ExportTable.Rows.Count - 1]["PaymentDate"].ToString(), out ExportPaymentDate);
                decimal RowPayment = 0;
                decimal ExportPayment = 0;

                decimal.TryParse(ExportData.Rows[i]["Payment"].ToString(), out RowPayment);
                decimal.TryParse(ExportTable.Rows[ExportTable.Rows.Count - 1]["Payment"].ToString(), out ExportPayment);

                // The last output row is this booking's row, so its Payment becomes the running
                // total of all receipts seen so far.
                ExportTable.Rows[ExportTable.Rows.Count - 1]["Payment"] = (RowPayment + ExportPayment).ToString("f");
                RowPayment = RowPayment + ExportPayment;
                decimal AmountDue = 0;
                decimal.TryParse(ExportData.Rows[i]["AmountDue"].ToString(), out AmountDue);
                // The balance is recomputed from AmountDue, because the query's BalanceDue on this
                // row subtracts only this row's own receipt.
                decimal balance = AmountDue - RowPayment;
                ExportTable.Rows[ExportTable.Rows.Count - 1]["BalanceDue"] = balance.ToString("f");

                // The merged row keeps whichever payment date is later. The status is judged
                // against that date.
                if (DateTime.Compare(ExportPaymentDate, RowPaymentDate) < 0)
                {
                    ExportTable.Rows[ExportTable.Rows.Count - 1]["PaymentDate"] = RowPaymentDate.ToShortDateString();
                }
                else
                {
                    RowPaymentDate = ExportPaymentDate;
                }
                DateTime dueDate = getDueDate(i);
                ExportTable.Rows[ExportTable.Rows.Count - 1]["Status"] = getStatus(RowPaymentDate, AmountDue, balance, dueDate);


            }
            else
            {
                ExportTable.Rows.Add(FirstTransaction(i));
            }
        }

        /// <summary>
        /// Fills _publicHolidays, which DueDateIsHoliday searches for every due date.
        /// </summary>
        private void CachePublicHolidays()
        {
            PublicHolidaysDataProvider provider = new PublicHolidaysDataProvider();
            _publicHolidays = provider.GetPublicHolidays();
        }

        private void CacheGracePeriod()
        {
            ZalvoviaParameterDataProvider provider = new ZalvoviaParameterDataProvider();
            _gracePeriodDays = provider.GetGracePeriodDays();
        }

        /// <summary>
        /// Due date rule. For an arrival on the 1st, the contract's PaymentDay in that month is
        /// used, with 0 or an unreadable value taken as 7 and days past month end clamped to the
        /// last day. PaymentDay 31 in a 30-day month gives the 30th. Any other arrival is due seven
        /// days later, so arrival on the 15th gives the 22nd. AdjustDueDate then shifts the result.
        /// </summary>
        private DateTime getDueDate(int i)
        {
            DateTime arrivalDate = DateTime.Parse(ExportData.Rows[i]["ArrivalDate"].ToString());
            DateTime dueDate = arrivalDate;
            if (arrivalDate.Day == 1)
            {
                int paymentDay;
                Int32.TryParse(ExportData.Rows[i]["PaymentDay"].ToString(), out paymentDay);
                if (paymentDay == 0)
                {
                    paymentDay = 7;
                }
                if (paymentDay <= DateTime.DaysInMonth(arrivalDate.Year, arrivalDate.Month))
                {
                    dueDate = new DateTime(arrivalDate.Year, arrivalDate.Month, paymentDay);
                }
                else
                {
                    dueDate = new DateTime(arrivalDate.Year, arrivalDate.Month, DateTime.DaysInMonth(arrivalDate.Year, arrivalDate.Month));
                }
            }
            else
            {
                dueDate = arrivalDate.AddDays(7);   
            }
            return AdjustDueDate(dueDate);
        }

        /// <summary>
        /// Moves the date forward one day at a time while it falls on a cached holiday, then adds
        /// the grace days once. Two holidays in a row plus a grace of 3 move the date five days.
        /// The date after the grace days is not checked against holidays again.
        /// </summary>
        private DateTime AdjustDueDate(DateTime dueDate)
        {
            while(DueDateIsHoliday(dueDate))
            {
                dueDate = dueDate.AddDays(1);
            }
            if (_gracePeriodDays > 0)
            {
                dueDate = dueDate.AddDays(_gracePeriodDays);
            }
            return dueDate;
        }

        /// <summary>
        /// List.Contains compares full DateTime values, so a holiday matches only when the time of
        /// day matches as well.
        /// </summary>
        private bool DueDateIsHoliday(DateTime dueDate)
        {
            return _publicHolidays.Contains(dueDate);
        }

        /// <summary>
        /// The checks run in order, and the first match wins. A zero amount with a zero balance, or
        /// a full payment on or before the due date, gives POT. A full payment after the due date
        /// gives PL. Any balance below the amount gives PP. An untouched balance gives DNP. A
        /// balance above the amount matches none of these and returns an empty string. Example: due
        /// on the 10th, paid in full on the 12th gives PL.
        /// </summary>
        private string getStatus(DateTime PaymentDate, decimal AmountDue, decimal balanceDue, DateTime dueDate)
        {
            if((balanceDue == AmountDue && AmountDue == decimal.Zero) || ((DateTime.Compare(PaymentDate, dueDate) <= 0) && balanceDue <= 0))
            {
                return "POT";
            }
            else if (DateTime.Compare(PaymentDate, dueDate) > 0 && balanceDue <= 0)
            {
                return "PL";
            }
            else if (balanceDue < AmountDue)
            {
                return "PP";
            }
            else if(balanceDue == AmountDue)
            {
                return "DNP";
            }
            return "";
        }

        /// <summary>
        /// Builds the output values for the first source row of a booking. It sets the status and
        /// payment, then rewrites AmountDue, BalanceDue and AdditionalCost as "f" strings.
        /// decimal.Parse throws if AmountDue or BalanceDue is empty.
        /// </summary>
        private object[] FirstTransaction(int i)
        {
            
            object[] rows = ExportData.Rows[i].ItemArray;

            decimal amountDue = decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString());
            decimal Balance = decimal.Parse(ExportData.Rows[i]["BalanceDue"].ToString());

            DateTime PaymentDate;
            // A booking with no receipt still has a PaymentDate, namely the first query parameter.
            // That date lies before any due date, and an unpaid balance then gives DNP through
            // getStatus.
            if (DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out PaymentDate))
            {
                // A due-date failure is swallowed, and the row keeps the raw status and payment
                // from the query.
                try
                {
                    Balance = decimal.Parse(ExportData.Rows[i]["BalanceDue"].ToString());
                    DateTime dueDate = getDueDate(i);
                    string newStatus = getStatus(PaymentDate, amountDue, Balance, dueDate);
                    rows.SetValue(newStatus, ExportData.Columns.IndexOf("status"));
                    // The Access query leaves Payment empty for a booking with no receipt: 0.00.
                    decimal payment;
                    decimal.TryParse(ExportData.Rows[i]["Payment"].ToString(), out payment);
                    rows.SetValue(payment.ToString("f"), ExportData.Columns.IndexOf("Payment"));
                }
                catch (Exception)
                { }
            }
            else
            {
                rows.SetValue("DNP", ExportData.Columns.IndexOf("status"));
                
                rows.SetValue(decimal.Zero.ToString("f"), ExportData.Columns.IndexOf("Payment"));
            }

            int index = ExportData.Columns.IndexOf("AdditionalCost");

            rows.SetValue(amountDue.ToString("f"), ExportData.Columns.IndexOf("AmountDue"));
            rows.SetValue(Balance.ToString("f"), ExportData.Columns.IndexOf("BalanceDue"));

            // Both queries turn a missing AdditionalCost into 0, so this parse gets a number for
            // every row they return.
            rows.SetValue(decimal.Parse(rows[index].ToString()).ToString("f"), index);
            return rows;
        }

        /// <summary>
        /// The header line starts with "Tpn Agency Code", followed by every person-data column name
        /// except "TPN Reference".
        /// </summary>
        private void WriteExportColumnHeadersLine(DataTable personData, StreamWriter writer)
        {
            List<string> columnHeaders = new List<string>();
            foreach (DataColumn column in personData.Columns)
            {
                if (column.ColumnName != "TPN Reference")
                {
                    columnHeaders.Add(column.ColumnName);
                }
            }

            writer.WriteLine("Tpn Agency Code," + string.Join(",", columnHeaders.ToArray()));
        }

        /// <summary>
        /// Writes a person line: the agency code, the TPN reference (or the customer code when the
        /// reference is empty), the person fields, then the same reference again.
        /// </summary>
        private void WriteTenantHeaderLine(DataRow row, string TpnCode, string custCode, string tpnReference, StreamWriter writer)
        {
           
            string tenant = TpnCode;
            if (tpnReference.Length > 0)
            {
                tenant += ("," + tpnReference);
            }
            else
            {
                tenant += ("," + custCode);
            }
            // Starts at 1 to skip the customer code in column 0 and stops before the last two
            // columns. Commas are removed from each value so that one value cannot become two
            // fields.
            for (int i = 1; i < row.ItemArray.Length - 2; i++)
            {
                
                tenant += ("," + row.ItemArray[i].ToString().Replace(",", ""));
            }

            if (tpnReference.Length > 0)
            {
                tenant += ("," + tpnReference);
            }
            else
            {
                tenant += ("," + custCode);
            }

            writer.WriteLine(tenant);
        }

        /// <summary>
        /// Writes one booking line in the form rpp, reference or customer code, then every
        /// remaining column except ClientCode. After the column removals in ExportToFile, these are
        /// ArrivalDate, AmountDue, BalanceDue, PaymentDate, Payment and Status. This method changes
        /// the row itself.
        /// </summary>
        private void WriteTenantBookingLine(DataRow row, StreamWriter writer, string custCode, string tpnReference)
        {
            DateTime arrivalDate = DateTime.Parse(row["ArrivalDate"].ToString());
            DateTime paymentDate = DateTime.Parse(row["PaymentDate"].ToString());

            decimal balance = decimal.Parse(row["BalanceDue"].ToString());
            // Arrival becomes the four-digit year followed by a two-digit month, so month 3 is
            // written as 03.
            row["ArrivalDate"] = arrivalDate.Year.ToString() + arrivalDate.Month.ToString("#00");
            // An overpaid booking is written with a zero balance, so -50.00 becomes 0.00.
            if (balance < 0)
            {
                balance = 0;
                row["BalanceDue"] = balance.ToString("f");
            }

            

            // The same literal date that MakeConnection passes as the first query parameter is
            // written as an empty field. Any other date is written in short date form.
            if (paymentDate.Date == new DateTime(1000, 1, 1))
            {
                
                row["PaymentDate"] = "";
            }
            else
            {
                row["PaymentDate"] = paymentDate.Date.ToShortDateString();
            }
           

            string booking = "rpp";
            if (tpnReference.Length > 0)
            {
                booking += ("," + tpnReference);
            }
            else
            {
                booking += ("," + custCode);
            }
            for (int i = 1; i < row.ItemArray.Length; i++)
            {
                
                booking += ("," + row.ItemArray[i].ToString());
            }
            writer.WriteLine(booking);
        }

        /// <summary>
        /// Returns one merged row per booking for a single client. It depends on ExportData and
        /// both caches having been loaded by ExportToFile.
        /// </summary>
        public DataTable FillExportData(string code)
        {
            DataTable ExportTable = new DataTable();
            AddColumns(ExportTable);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                
                // Only the bookings whose client code is the upper-cased code itself.
                if (ExportData.Rows[i]["ClientCode"].ToString() == code.ToUpper())
                    FillDataExport(i, ExportTable);
            }

            return ExportTable;
        }

        /// <summary>
        /// Same merge over every client. Adjacent rows of one booking still merge, because client
        /// codes do not interleave within a booking.
        /// </summary>
        public DataTable FillExportData()
        {
            DataTable ExportTable = new DataTable();
            AddColumns(ExportTable);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                FillDataExport(i, ExportTable);
            }

            return ExportTable;
        }

        /// <summary>
        /// Per-receipt view for one client, with the same upper-case match as FillExportData.
        /// </summary>
        public DataTable FillDataShowAll(string Code)
        {
            DataTable dt = new DataTable();
            AddColumns(dt);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                
                if (ExportData.Rows[i]["ClientCode"].ToString() == Code.ToUpper())
                    FillDataShowAll(i, dt);
            }
           
            return dt;
        }

        /// <summary>
        /// Per-receipt view across all clients.
        /// </summary>
        public DataTable FillDataShowAll()
        {
            DataTable dt = new DataTable();
            AddColumns(dt);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                FillDataShowAll(i, dt);
            }

            return dt;
        }

        /// <summary>
        /// Runs the whole export. It loads the query result and the caches first, then overwrites
        /// FileName with the header line followed by each person's line and booking lines. The
        /// progress bar gets one step per person row. A failure in MakeConnection propagates before
        /// the file is opened.
        /// </summary>
        public void ExportToFile(string TpnCode, string FileName, ToolStripProgressBar prgbar)
        {
            MakeConnection();
            CachePublicHolidays();
            CacheGracePeriod();
            PersonData allPersonData = new PersonData();

            DataTable allpersonDataTable = allPersonData.GetExportPersonData();

            _prgbar = prgbar;
            prgbar.Maximum = allpersonDataTable.Rows.Count;
            prgbar.Minimum = 1;

            using (StreamWriter writer = new StreamWriter(FileName))
            {
                WriteExportColumnHeadersLine(allpersonDataTable, writer);

                foreach (DataRow row in allpersonDataTable.Rows)
                {

                    string custCode = "";
                    string tpn = "";
                    // The customer code is taken from the first person column and the TPN
                    // reference from the last.
                    if(row.ItemArray[0] != null)
                        custCode = row.ItemArray[0].ToString();
                    if (row.ItemArray[row.ItemArray.Length - 1] != null)
                        tpn = row.ItemArray[row.ItemArray.Length - 1].ToString();

                    WriteTenantHeaderLine(row, TpnCode, custCode, tpn, writer);

                    // Each person rescans all of ExportData, so the work grows with persons
                    // multiplied by booking rows.
                    DataTable dtblBookings = FillExportData(custCode);

                    // Remove column from datatable, so we don't export it.
                    string[] strRem = {"BookingNumber","ClientDescription", "CreditTotal", "ItemPrice",
                                            "DepartureDate", "AdditionalCost", "CreationTimeStamp", "InvoiceNum", "PaymentDay"};

                    // Columns.Remove throws for a name that is missing. Every name listed here is
                    // a column that both queries return.
                    foreach (string strColumnName in strRem)
                    {
                        dtblBookings.Columns.Remove(strColumnName);
                    }

                    foreach (DataRow br in dtblBookings.Rows)
                    {
                        WriteTenantBookingLine(br, writer, custCode, tpn);
                    }

                    prgbar.PerformStep();
                }
            }
        }

        /// <summary>
        /// Makes a value one comma-free field. Commas become spaces and double spaces are collapsed
        /// in a single pass, so "a, b" gives "a b". A value whose text equals DateTime(1000, 1, 1)
        /// formatted by the current culture becomes empty.
        /// </summary>
        static public string ObjectToString(object obj)
        {
            string ret = obj.ToString();
            int comma = ret.IndexOf(",");
            if (comma > 0)
                ret = ret.Replace(",", " ");
            ret = ret.Replace("  ", " ");

            if (ret == new DateTime(1000, 1, 1).ToString())
            {
                ret = "";
            }
            return ret;
        }

        public int PersonCount
        {
            get { return _personCount; }
        }

        public int CurrentPerson
        {
            get { return _currentPerson; }
        }
    }


}
