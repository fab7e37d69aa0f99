/*
 * Loads a customer's default person from an OleDb database, and a second query loads the
 * customer's latest invoiced booking and its property account. Both constructors put the person
 * query in _query. retrievePerson adds a customer-code filter, reads the first row and passes it
 * to setPerson, which fills the person fields and then calls getPropertyDetails.
 * getPropertyDetails swaps _query for the property query, runs it through DatabaseContext and then
 * puts the person query back. Because _query is shared state, the person query is only valid in it
 * outside that swap. getReader lists every default person for callers that pass the rows to
 * setPerson or setPersonWithoutAddress.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using ZalvoviaConnector.Classes;

namespace RenveZa
{
   public class Person
    {
        /// <summary>
        /// Runs the person and property queries at once. If no person has this customer code, every
        /// field keeps its default value.
        /// </summary>
        public Person(String Code)
        {
            setQuery();
            retrievePerson(Code);
        }
        public Person()
        {
            setQuery();
        }

        /// <summary>
        /// Returns an open reader over all default persons. The connection stays open until the
        /// caller closes the reader, which closes it too; it is closed here if opening or
        /// executing fails.
        /// </summary>
        public static OleDbDataReader getReader()
        {

            Properties.Settings s = new Properties.Settings();
            OleDbConnection conn = new OleDbConnection(s.ConnectionString);
            try
            {
                conn.Open();
                OleDbCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                // The temporary Person is built only for its query text and runs no query.
                command.CommandText = new Person().Query + " Order by Persons.CustCode";
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception)
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// Column names are the aliases set in setQuery. Text columns holding DBNull become empty
        /// strings through ToString. NonSA is converted directly, so the row needs a value there.
        /// </summary>
        private void setDetails(OleDbDataReader reader)
        {
            _idNumber = reader["IDNumber"].ToString();
            _firstName = reader["First"].ToString();
            _lastName = reader["Last"].ToString();
            if (reader["DOB"] is DBNull)
            {
                _dob = null;
            }
            else
            {
                _dob = Convert.ToDateTime(reader["DOB"]);
            }
            _workTel = reader["WorkTel"].ToString();
            _custCode = reader["CustCode"].ToString();
            _passport = reader["PassportNumber"].ToString();
            _nonSA = Convert.ToBoolean(reader["NonSA"]);

            _corporateCustomer = false;
            // The LEFT JOIN gives DBNull when the customer has no corporate row. Its text is
            // empty, so the flag stays false unless ClientCode equals this person's CustCode.
            if(reader["ClientCode"] != null && reader["ClientCode"].ToString() == _custCode)
            {
                _corporateCustomer = true;
            }
        }

        private void setPersonPropertyDetails(DataTable table)
        {
            DataRow row = table.Rows[0];
            _propertyAddress01 = row["PropertyAddress01"].ToString();
            _propertyAddress02 = row["PropertyAddress02"].ToString();
            _propertyProvince = row["PropertyAddress04"].ToString();
            if (_propertyProvince == "")
            {
                _propertyAddress03 = row["PropertyAddress03"].ToString();
                _propertyProvince = row["PropertyAddress03"].ToString();
            }
            else
                _propertyAddress03 = row["PropertyAddress03"].ToString();

            _postalCode = row["PostalCode"].ToString();

            // The direct cast needs a decimal that is not null. The query's ItemPrice > 0
            // condition leaves out null prices.
            _installmentAmount = (decimal)row["ItemPrice"];
            _status = row["AccountStatus"].ToString();
            // DateStart comes from a LEFT JOIN and is DBNull when no contract matched. Its text is
            // then empty, so both account dates stay unset. A null DateEnd leaves the closed date
            // unchanged.
            if (row["DateStart"].ToString() != "")
            {
                _dateOpened = ((Convert.ToDateTime(row["DateStart"])).ToShortDateString());
                if (!(row["DateEnd"] is DBNull))
                    _dateClosed = ((Convert.ToDateTime(row["DateEnd"])).ToShortDateString());
            }
            // A levy property gives "L" and any other item gives "R".
            if (Convert.ToBoolean(row["LevyProperty"]))
                _AccType = "L";
            else
                _AccType = "R";
        }

        private void setPersonPropertyDetails(OleDbDataReader reader)
        {
            _propertyAddress01 = reader["PropertyAddress01"].ToString();
            _propertyAddress02 = reader["PropertyAddress02"].ToString();
            _propertyProvince = reader["PropertyAddress04"].ToString();
            if (_propertyProvince == "")
            {
                _propertyProvince = reader["PropertyAddress03"].ToString();
            }
            else
                _propertyAddress03 = reader["PropertyAddress03"].ToString();

            _postalCode = reader["PostalCode"].ToString();

                _installmentAmount = (decimal)reader["ItemPrice"];
            _status = reader["AccountStatus"].ToString();
            if (reader["DateStart"].ToString() != "")
            {
                _dateOpened = ((Convert.ToDateTime(reader["DateStart"])).ToShortDateString());
                _dateClosed = ((Convert.ToDateTime(reader["DateEnd"])).ToShortDateString());
            }
            if (Convert.ToBoolean(reader["LevyProperty"]))
                _AccType = "L";
            else
                _AccType = "R";
        }

        private void setQueryPropertyDetails()
        {
            // OleDb fills the ? markers by position: the first two take the current date and time,
            // the third the client code and the fourth the invoiced flag. AccountStatus is 'O'
            // when now falls between DateStart and DateEnd, or when DateEnd is null, and 'C'
            // otherwise. For example, a contract that has started and has no end date gives 'O'.
            _query = "SELECT TOP 1 Bookings.BookingNumber, Bookings.ItemPrice, IDP.PostalCode, IDP.PropertyAddress04, IDP.PropertyAddress03,IDP.PropertyAddress02, IDP.PropertyAddress01, Contracts.DateStart, Contracts.DateEnd, IIF(Contracts.DateStart < ? And Contracts.DateEnd > ? OR Contracts.DateEnd IS NULL,'O','C') AS AccountStatus, Item.LevyProperty FROM (((Bookings LEFT JOIN Item ON Bookings.ItemCode = Item.Code) LEFT JOIN ItemDetailsProperty IDP On Item.Code = IDP.Code) LEFT JOIN Contracts ON Bookings.ClientCode = Contracts.CustomerCode) WHERE (Bookings.ClientCode = ? AND Bookings.Invoiced = ? AND Bookings.ItemPrice > 0) ORDER BY Contracts.DateStart DESC, Contracts.DateEnd DESC, Bookings.ArrivalDate DESC";
        }

        private void setQuery()
        {
            // Only customers whose DefaultPersonID is above 0 are returned. The text ends inside
            // the WHERE clause so callers can add " AND ..." or " Order by ...".
            _query = "SELECT Persons.IdNumber as [IDNumber], Persons.PassportNumber as [PassportNumber], Persons.DateOfBirth as [DOB], Persons.NonSa, Persons.FirstName as [First], Persons.LastName as [Last], Persons.Id as [Id], Persons.CustCode as [CustCode], Persons.EmployerTel as [WorkTel], CorporateCustomer.ClientCode FROM ((CustomerDetails INNER JOIN Persons ON CustomerDetails.DefaultPersonID = Persons.Id) LEFT JOIN CorporateCustomer ON CorporateCustomer.ClientCode = CustomerDetails.CustCode) WHERE (CustomerDetails.DefaultPersonID > 0)";
        }

        public void retrievePerson(String Code)
        {

            RenveZa.Properties.Settings s = new RenveZa.Properties.Settings();
            OleDbConnection conn = new OleDbConnection(s.ConnectionString);
            try
            {

                conn.Open();
                OleDbCommand command = conn.CreateCommand();
                // This one positional parameter fills the only ? marker, the CustCode filter added
                // below.
                OleDbParameter param = new OleDbParameter("?", OleDbType.VarChar, 6);
                param.Value = Code;
                param.Direction = ParameterDirection.Input;
                command.Parameters.Add(param);

                command.CommandType = CommandType.Text;
                command.CommandText = _query + " AND (Persons.CustCode = ?)  Order by Persons.CustCode";

                OleDbDataReader reader = command.ExecuteReader();

                // Only the first matching row is used.
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        reader.Read();
                        // setPerson runs the property query through DatabaseContext while this
                        // connection and reader are still open.
                        setPerson(reader);
                    }



                }

            }
            catch (OleDbException)
            {
                throw;
            }
            finally
            {
                // Runs on both success and failure, after the property lookup has finished.
                conn.Close();
            }
        }

        /// <summary>
        /// The reader must be positioned on a row of the person query. getPropertyDetails filters
        /// on the _custCode that setDetails sets, so setDetails must run first.
        /// </summary>
        public void setPerson(OleDbDataReader reader)
        {
            setDetails(reader);
            getPropertyDetails();
        }

        /// <summary>
        /// Skips the property query, so the address, status, dates and amount keep their earlier
        /// values.
        /// </summary>
        public void setPersonWithoutAddress(OleDbDataReader reader)
        {
            setDetails(reader);
        }

        public void getPropertyDetails()
        {
            setQueryPropertyDetails();
            RenveZa.Properties.Settings s = new RenveZa.Properties.Settings();
            // For a Jet string, the text between the first and second single quotes is passed to
            // DatabaseContext. For example, "a'b'c" gives "b", so the string needs at least one
            // quote.
            if (s.ConnectionString.Contains("Provider=Microsoft.Jet"))
            {
                ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(s.ConnectionString.Split('\'')[1]);
            }
            else
            {
                ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(s.ConnectionString);
            }
            try
            {
                Parameters parms = new Parameters();
                // The Adds must follow the ? order in the property query: two dates, then the
                // client code, then the invoiced flag. Both dates are the current time without
                // milliseconds.
                parms.Add(new Parameter("@ContractDate1", System.Data.DbType.DateTime, System.Data.ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(DateTime.Now)));
                parms.Add(new Parameter("@ContractDate2", System.Data.DbType.DateTime, System.Data.ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(DateTime.Now)));
                parms.Add(new Parameter("@BookingsClientCode", System.Data.DbType.String, System.Data.ParameterDirection.Input, _custCode));
                parms.Add(new Parameter("@BookingsInvoiced", System.Data.DbType.Boolean, System.Data.ParameterDirection.Input, true));
                DataTable queryTable = ZalvoviaConnector.Classes.DatabaseContext.ExecuteQueryDT(_query, parms);
                // Query is the person query again for retrievePerson and the Query property.
                setQuery();
                // When there is no invoiced booking with a price, the property fields stay
                // unchanged.
                if (queryTable.Rows.Count > 0)
                {
                    setPersonPropertyDetails(queryTable);
                }

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {

                throw;
            }

        }

        private string _idNumber;
        private string _passport;
        private string _firstName;
        private string _lastName;
        private DateTime? _dob;
        private string _custCode;
        private string _workTel;
        private string _propertyAddress01;
        private string _propertyAddress02;
        private string _propertyAddress03;
        private string _propertyProvince;
        private string _postalCode;
        private string _status;
        private decimal _installmentAmount;
        /// <summary>
        /// Holds the person query except during getPropertyDetails, which puts it back after its
        /// own query runs.
        /// </summary>
        private string _query;
        /// <summary>
        /// Both account dates are stored as short-date text in the current culture.
        /// </summary>
        private string _dateOpened;
        private string _dateClosed;
        private string _AccType;
        private bool _nonSA;
        private bool _corporateCustomer;


        public string IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }

        public string Passport
        {
            get { return _passport; }
            set { _passport = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public DateTime? DOB
        {
            get { return _dob; }
            set { _dob = value; }
        }

        public string CustCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }


        public string WorkTel
        {
            get { return _workTel; }
            set { _workTel = value; }
        }

        /// <summary>
        /// Read-only and used by getReader to build its statement. It holds the person query once
        /// construction has finished.
        /// </summary>
        public string Query
        {
            get { return _query; }
        }

        public string PropertyAddress01
        {
            get { return _propertyAddress01; }
            set { _propertyAddress01 = value; }
        }

        public string PropertyAddress02
        {
            get { return _propertyAddress02; }
            set { _propertyAddress02 = value; }
        }

        public string PropertyAddress03
        {
            get { return _propertyAddress03; }
            set { _propertyAddress03 = value; }
        }

        public string PropertyProvince
        {
            get { return _propertyProvince; }
            set { _propertyProvince = value; }
        }

        public string PropertyPostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }

        public string Status
        {
            get{ return _status;}
            set { _status = value; }
        }

        public string DateAccountOpened
        {
            get { return _dateOpened; }
            set { _dateOpened = value; }
        }

        public string DateAccountClosed
        {
            get { return _dateClosed; }
            set { _dateClosed = value; }
        }

        /// <summary>
        /// The getter formats with two decimals, so 1234.5 reads as "1234.50" with the culture's
        /// decimal separator. The setter uses TryParse, so text that fails to parse sets the amount
        /// to 0.
        /// </summary>
        public string InstallmentAmount
        {
            get { return _installmentAmount.ToString("f"); }
            set { decimal.TryParse(value, out _installmentAmount); }
        }


        public string AccType
        {
            get { return _AccType; }
            set { _AccType = value; }
        }

        public bool NonSaCitizen
        {
            get { return _nonSA; }
            set { _nonSA = value;}
        }

        public bool CorporateCustomer
        {
            get { return _corporateCustomer; }
            set { _corporateCustomer = value; }
        }
    }
}
