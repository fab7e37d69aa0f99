using RenveZa.Classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace RenveZa
{
    /// <summary>
    /// Represents person data.
    /// </summary>
    class PersonData
    {
        #region Fields

        private bool _showInvalidID;
        private DataTable _personData = new DataTable("personData");
        private DataTable _ReportData = new DataTable("ReportData");
        private ToolStripProgressBar _exportProgress = null;
        private string _PastelPath = "";

        #endregion

        #region Default Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonData"/> class.
        /// </summary>
        public PersonData()
        {
            SetPastelPath();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonData"/> class.
        /// </summary>
        /// <param name="_exportProgress">Tool strip progess bar.</param>
        public PersonData(ToolStripProgressBar _exportProgress)
        {
            SetPastelPath();
            this._exportProgress = _exportProgress;
        }

        #endregion

        private void SetPastelPath()
        {
            Properties.Settings st = new Properties.Settings();
            _PastelPath = st.PastelCompany;
        }

        #region Create Report Columns

        /// <summary>
        /// Create invalid ID Report definitions
        /// </summary>
        private void CreateInvalidIDReportColumns()
        {
            _personData.Columns.Add("AccountNumber");
            _personData.Columns.Add("NonSA");
            _personData.Columns.Add("IDNumber");
            _personData.Columns.Add("OtherID");
            _personData.Columns.Add("DOB");
            _personData.Columns.Add("Description");
            _personData.Columns.Add("CellNumber");
            _personData.Columns.Add("WorkTel");
            _personData.Columns.Add("Telephone");
            _personData.Columns.Add("Message");
            _personData.Columns.Add("CustFound");
        }

        /// <summary>
        /// Create report definitions
        /// </summary>
        private void CreateMandatoryFieldsReportColumns()
        {
            _ReportData.Columns.Add("AccountNumber");
            _ReportData.Columns.Add("NonSA");
            _ReportData.Columns.Add("IDNumber");
            _ReportData.Columns.Add("OtherID");
            _ReportData.Columns.Add("DOB");
            _ReportData.Columns.Add("FirstName");
            _ReportData.Columns.Add("LastName");
            _ReportData.Columns.Add("CellNumber");
            _ReportData.Columns.Add("PropertyAddress1");
            _ReportData.Columns.Add("PropertyAddress2");
            _ReportData.Columns.Add("PropertyAddress3");
            _ReportData.Columns.Add("PostalCode");
            _ReportData.Columns.Add("PropertyProvince");
            _ReportData.Columns.Add("CustFound");
        }

        /// <summary>
        /// Create export definitions.
        /// </summary>
        private void CreateExportColumns()
        {
            _personData.Columns.Add("Unique Ref");
            _personData.Columns.Add("Account type");
            _personData.Columns.Add("Registration Number");
            _personData.Columns.Add("ID Number");
            _personData.Columns.Add("Other ID");
            _personData.Columns.Add("Date of Birth");
            _personData.Columns.Add("Forename");
            _personData.Columns.Add("Surname");
            _personData.Columns.Add("Cell Number");
            _personData.Columns.Add("Work Number");
            _personData.Columns.Add("Email Address");
            _personData.Columns.Add("Prop Address1");
            _personData.Columns.Add("Prop Address2");
            _personData.Columns.Add("Prop Address3");
            _personData.Columns.Add("Prop Postal Code");
            _personData.Columns.Add("Prop Province");
            _personData.Columns.Add("Domicile Addr1");
            _personData.Columns.Add("Domicile Addr2");
            _personData.Columns.Add("Domicile Addr3");
            _personData.Columns.Add("Domicile Postal Code");
            _personData.Columns.Add("Installment");
            _personData.Columns.Add("Date Opened");
            _personData.Columns.Add("Status");
            _personData.Columns.Add("Date Closed");
            _personData.Columns.Add("Terminated");
            _personData.Columns.Add("Landlord Name");
            _personData.Columns.Add("Landlord Email");
            _personData.Columns.Add("Landlord Cell");
            _personData.Columns.Add("Agency Ref");
            _personData.Columns.Add("TPN Reference");
        }

        #endregion

        #region Data Rows

        /// <summary>
        /// Returns 'Yes' of true  'No' if false.
        /// </summary>
        /// <param name="val">BOOL value.</param>
        /// <returns>Value as string.</returns>
        private string GetBoolYesNo(bool val)
        {
            if (val)
                return "Yes";
            else
                return "No";
        }

        /// <summary>
        /// Decides whether a person's identity data is acceptable. Corporate customers always pass
        /// and ErrorMessage is left untouched. Non-SA citizens need a non-empty passport and a DOB.
        /// SA citizens need an ID number that IdNoValidator accepts.
        /// </summary>
        private bool ValidPersonIDPassport(Person person, bool isExport, ref string ErrorMessage)
        {
            bool IDValid = false;

            if (person.CorporateCustomer)
            {
                IDValid = true;
            }
            else
            {
                if (person.NonSaCitizen)
                {
                    if (person.Passport.Length > 0)
                    {
                        if (person.DOB != null)
                            IDValid = true;
                        else
                            ErrorMessage = "Date of Birth is mandatory.";
                    }
                    else
                        ErrorMessage = "Passport is mandatory.";
                }
                else
                {
                    IDValid = IdNoValidator.IsIdNoValid(person.IdNumber, ref ErrorMessage);
                    if (ErrorMessage != "")
                        ErrorMessage = "ID Number: " + ErrorMessage;
                    if (IDValid == false)
                    {
                        // Only exports fall back to passport plus DOB when an SA ID number fails.
                        // If the fallback succeeds, the method returns true while ErrorMessage may
                        // still hold the "ID Number: " text. If it fails, the message is replaced
                        // by the passport or DOB message.
                        if (isExport)
                        {
                            if (person.Passport.Length > 0)
                            {
                                if (person.DOB != null)
                                    IDValid = true;
                                else
                                    ErrorMessage = "Date of Birth is mandatory.";
                            }
                            else
                                ErrorMessage = "Passport is mandatory.";
                        }
                    }
                } //end foreign/sa national 
            } //end person/corp
            return IDValid;
        }


        /// <summary>
        /// Loads all persons and fills the DataTable with the invalid ID report rows.
        /// </summary>
        private void FetchInvalidIDReportData()
        {
            try
            {
                ClearTable();                                   //Clear rows and columns
                CreateInvalidIDReportColumns();                 //Create Report Columns
                // Repaints open forms before the slow per-person database loads, which run on the
                // UI thread.
                foreach (Form form in Application.OpenForms)
                {
                    form.Refresh();                             //refresh current form
                }
                // The invalid-ID report does not use addresses, so persons are loaded without
                // them.
                PersonList pl = new PersonList(true);
                // The report fetches need the progress-bar constructor. The bar is stepped once
                // per list entry, including null entries, so it ends at Maximum.
                _exportProgress.Maximum = pl.Count;
                foreach (Person person in pl)               //add each Person to pList
                {
                    if (person != null)                     //only if data was found
                    {
                        // A new provider and a separate customer lookup are made for every person.
                        // A missing customer gives null, which the row builders handle.
                        Data_Layer.CustomerDataProvider dp = new Data_Layer.CustomerDataProvider();
                        Customer customer = dp.LoadCustomerByCode(person.CustCode);
                        AddInvalidIDReportRow(person, customer);       //add person data to report rows
                    }
                    _exportProgress.PerformStep();
                } //end foreach
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // This one OleDb error code gets the message that the database may be out of date,
                // and any other OleDb error shows its own text. After an OleDb error the table is
                // set to null, so GetInvalidIDRptPersonData returns null.
                if (ex.ErrorCode == -2147217904)
                {
                    MessageBox.Show("Error accessing the database." +
                        "\nThis could be because the database is out of date.");
                }
                else
                {
                    MessageBox.Show("The following error has occured: " + ex.Message);
                }
                _personData.Clear();
                _personData = null;
                _exportProgress.Value = 0;
                _exportProgress.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error has occured: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Adds a new data row to report with the data provided by a person object.
        /// </summary>
        /// <param name="person">The person whose data is to be added to the report row.</param>
        /// <param name="customer">The customer whose datais to be added to the report row.</param>
        private void AddInvalidIDReportRow(Person person, Customer customer)
        {
            string ErrorMessage = "";
            string nosaCit = GetBoolYesNo(person.NonSaCitizen);
            string dob = "";
            // Validation runs before the IdNumber and Passport fields are overwritten below, so it
            // sees the stored values. With ShowInvalidID set, every person gets a row, not only
            // invalid ones.
            if(!ValidPersonIDPassport(person, false, ref ErrorMessage) || _showInvalidID)
            { 
                if (person.NonSaCitizen)
                {
                    // The Person object itself is changed, so these placeholders replace the
                    // loaded values for any later use of this instance.
                    person.IdNumber = "N/A";
                    if (person.DOB != null)
                        dob = person.DOB.Value.ToShortDateString();
                    else
                        dob = "NONE";
                    if (person.Passport.Length == 0)
                        person.Passport = "NONE";
                }
                else
                {
                    dob = "N/A";
                    person.Passport = "N/A";
                    if (person.IdNumber.Length == 0)
                        person.IdNumber = "NONE";
                }

                if (customer != null)
                {
                    // Cell numbers can carry trailing NUL characters, which are stripped before
                    // display.
                    customer.CellPhone = customer.CellPhone.Trim('\0');
                    _personData.Rows.Add(new object[] {
                        customer.Code,
                        nosaCit,
                        person.IdNumber,
                        person.Passport,
                        dob,
                        person.LastName + ", " + person.FirstName,
                        customer.CellPhone,
                        person.WorkTel,
                        customer.Telephone,
                        ErrorMessage,
                        GetBoolYesNo(true)});
                }
                else
                {
                    _personData.Rows.Add(new object[] {
                        person.CustCode,
                        nosaCit,
                        person.IdNumber,
                        person.Passport,
                        dob,
                        person.LastName + ", " + person.FirstName,
                        "NONE",
                        person.WorkTel,
                        "NONE",
                        ErrorMessage,
                        GetBoolYesNo(false)});
                }
            }
        }

        private void FetchMandatoryFieldsReportData()
        {
            try
            {
                _ReportData = new DataTable("ReportData");      //New empty report table
                CreateMandatoryFieldsReportColumns();           //Create Report Columns
                foreach (Form form in Application.OpenForms)
                {
                    form.Refresh();                             //refresh current form
                }
                // This report checks address fields, so the full load with addresses is used.
                PersonList pl = new PersonList();
                _exportProgress.Maximum = pl.Count;
                foreach (Person person in pl)               //add each Person to pList
                {
                    if (person != null)                     //only if data was found
                    {
                        Data_Layer.CustomerDataProvider dp = new Data_Layer.CustomerDataProvider();
                        Customer customer = dp.LoadCustomerByCode(person.CustCode);
                        AddMandatoryFieldReportRow(person, customer);   //add person to data row
                    }
                    _exportProgress.PerformStep();
                } //end foreach
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                if (ex.ErrorCode == -2147217904)
                {
                    MessageBox.Show("Error accessing the database." +
                        "\nThis could be because the database is out of date.");
                }
                else
                {
                    MessageBox.Show("The following error has occured: " + ex.Message);
                }
                // After an OleDb error the report table is set to null, so
                // GetMandatoryFieldsRptPersonData returns null.
                _ReportData.Clear();
                _ReportData = null;
                _exportProgress.Value = 1;
                _exportProgress.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error has occured: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds a new data row to the data table with the data provided by a person object.
        /// </summary>
        /// <param name="person">The person whose data is to be added to the data row.</param>
        /// <param name="customer">The customer whose datais to be added to the data row.</param>
        private void AddMandatoryFieldReportRow(Person person, Customer customer)
        {
            string idno = "NONE";
            string passp = "NONE";
            string dob = "NONE";
            string fname = "NONE";
            string lname = "NONE";
            string cellno = "NONE";
            string addr1= "NONE";
            string addr2 = "NONE";
            string addr3 = "NONE";
            string pcode = "NONE";
            string province = "NONE";

            // Non-SA citizens get an ID of "N/A", so the ID number can never count as missing for
            // them. SA citizens get "N/A" for passport and DOB in the same way.
            if (person.NonSaCitizen)
            {
                idno = "N/A";

                if (person.DOB != null)
                    dob = person.DOB.Value.ToShortDateString();
                if ((person.Passport != null) && (person.Passport.Length > 0))
                    passp = person.Passport;
            }
            else
            {
                dob = "N/A";
                passp = "N/A";
                if ((person.IdNumber != null) && (person.IdNumber.Length > 0))
                    idno = person.IdNumber;
            }

            if ((customer != null) && (customer.CellPhone != null) &&
                (customer.CellPhone.Trim('\0').Length > 0))
                cellno = customer.CellPhone.Trim('\0');

            if ((person.FirstName != null) && (person.FirstName.Length > 0))
                fname = person.FirstName;

            if ((person.LastName != null) && (person.LastName.Length > 0))
                lname = person.LastName;

            if ((person.PropertyAddress01 != null) && (person.PropertyAddress01.Length > 0))
                addr1 = person.PropertyAddress01;

            if ((person.PropertyAddress02 != null) && (person.PropertyAddress02.Length > 0))
                addr2 = person.PropertyAddress02;

            if ((person.PropertyAddress03 != null) && (person.PropertyAddress03.Length > 0))
                addr3 = person.PropertyAddress03;

            if ((person.PropertyPostalCode != null) && (person.PropertyPostalCode.Length > 0))
                pcode = person.PropertyPostalCode;

            if ((person.PropertyProvince != null) && (person.PropertyProvince.Length > 0))
                province = person.PropertyProvince;


            // Fields start as "NONE" and are replaced only by non-empty values. Any field still
            // "NONE", or a missing customer, puts the account on the report. A stored value that
            // is literally "NONE" also counts as missing.
            if(idno == "NONE" ||
                passp == "NONE" ||
                dob == "NONE" ||
                fname == "NONE" ||
                lname == "NONE" ||
                cellno == "NONE" ||
                addr1 == "NONE" ||
                addr2 == "NONE" ||
                addr3 == "NONE" ||
                pcode == "NONE" ||
                province == "NONE" ||
                customer == null)
                _ReportData.Rows.Add(new object[] {
                    person.CustCode,
                    GetBoolYesNo(person.NonSaCitizen),
                    idno,
                    passp,
                    dob,
                    fname,
                    lname,
                    cellno,
                    addr1,
                    addr2,
                    addr3,
                    pcode,
                    province,
                    GetBoolYesNo(customer != null)
                });
        }

        private void FetchExportData()
        {
            ClearTable();                               //Clear rows and columns
            CreateExportColumns();                      //Create Report Columns

            // The Message column goes after the 30 export columns, matching the ErrorMessage value
            // placed last in those rows.
            if (_showInvalidID == true)
            {
                _personData.Columns.Add("Message");
            }
            foreach (Form form in Application.OpenForms)
            {
                form.Refresh();                         //refresh current form
            }

            // Export fetches never touch the progress bar, so they also work with the
            // parameterless constructor.
            PersonList pl = new PersonList();
            foreach (Person person in pl)               //add each Person to pList
            {
                if (person != null)                     //only if data was found
                {
                    Data_Layer.CustomerDataProvider dp = new Data_Layer.CustomerDataProvider();
                    Customer customer = dp.LoadCustomerByCode(person.CustCode);
                    AddExportRow(person, customer);
                } //end if
            } //end foreach
        }

        /// <summary>
        /// Adds a new data row to the data table with the data provided by a person object.
        /// </summary>
        /// <param name="person">The person whose data is to be added to the data row.</param>
        /// <param name="customer">The customer whose datais to be added to the data row.</param>
        private void AddExportRow(Person person, Customer customer)
        {
            string email = "";
            string cellNumber = "";

            string ErrorMessage = "";
            if (customer != null)
            {
                if (!customer.IsInactive)
                {
                    // A person is exported only with an existing, active customer and identity
                    // data that passes the export rules, which include the passport-plus-DOB
                    // fallback.
                    if (ValidPersonIDPassport(person, true, ref ErrorMessage))
                    {
                        // Email is taken only when a cell number is present. Without a cell
                        // number both stay empty, so CheckValidExportRow later rejects the row.
                        if ((customer.CellPhone != null) && (customer.CellPhone.Trim('\0').Length > 0))
                        {
                            cellNumber = customer.CellPhone.Trim('\0');
                            email = customer.Email;
                        }
                    
                        // With ShowInvalidID set, rows skip CheckValidExportRow, so incomplete
                        // accounts are exported together with ErrorMessage.
                        if (_showInvalidID == true)
                        {
                            string IDno = "";
                            string Passpt = "";
                            string DOB = "";
                            
                            if (person.NonSaCitizen)
                            {
                                // ValidPersonIDPassport requires a DOB of non-corporate non-SA
                                // persons only, so a corporate one may have none.
                                if (person.DOB != null)
                                    DOB = person.DOB.Value.ToShortDateString();
                                Passpt = person.Passport;
                            }
                            else
                            {
                                IDno = person.IdNumber;                           
                            }

                            _personData.Rows.Add(new object[] {
                                    customer.Code,
                                    person.AccType,
                                    "",  //blank
                                    IDno,
                                    Passpt,
                                    DOB,
                                    person.FirstName,
                                    person.LastName,
                                    cellNumber,
                                    person.WorkTel,
                                    email,
                                    person.PropertyAddress01,
                                    person.PropertyAddress02,
                                    person.PropertyAddress03,
                                    person.PropertyPostalCode,
                                    person.PropertyProvince,
                                    customer.PostalAddress1 + " " + customer.PostalAddress2,
                                    customer.PostalAddress3,
                                    customer.PostalAddress4,
                                    customer.PostalAddress5,
                                    person.InstallmentAmount,
                                    person.DateAccountOpened,
                                    person.Status,
                                    person.DateAccountClosed,
                                    "",    //terminated
                                    "",    //Landlord Name
                                    "",    //Landlord email
                                    "",    //Landlord Cell
                                    customer.Code, //Agency Ref
                                    customer.TPNAccReference, //TPN reference
                                    ErrorMessage});
                        }
                        else
                        {
                            if (CheckValidExportRow(person, cellNumber))
                            {
                                string[] ExportRow = GenerateValidExportRow(person, customer, cellNumber, email);
                                _personData.Rows.Add(ExportRow);
                            } //end valid export row
                        } //end show invalid
                    } //ID and Passport valid
                } // is inactive
            } //customer exists
        }

        /// <summary>
        /// Checks if the person is a valid export. Must have a status, the person name and surname must
        /// exist.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="cellNumber">The cell number.</param>
        /// <returns>Returns TRUE or FALSE</returns>
        private bool CheckValidExportRow(Person person, string cellNumber)
        {
            bool Valid = true;

            // Each check runs only while Valid is still true, so Length is never read on a null
            // value.
            Valid = (person.Status != null);
            if (Valid) Valid = (person.Status.Length > 0);

            if (Valid) Valid = (person.FirstName != null);
            if (Valid) Valid = (person.FirstName.Length > 0);

            if (Valid) Valid = (person.LastName != null);
            if (Valid) Valid = (person.LastName.Length > 0);

            if (Valid) Valid = (cellNumber != null);
            if (Valid) Valid = (cellNumber.Length > 0);

            if (Valid) Valid = (person.PropertyAddress01 != null);
            if (Valid) Valid = (person.PropertyAddress01.Length > 0);

            if (Valid) Valid = (person.PropertyAddress02 != null);
            if (Valid) Valid = (person.PropertyAddress02.Length > 0);

            if (Valid) Valid = (person.PropertyAddress03 != null);
            if (Valid) Valid = (person.PropertyAddress03.Length > 0);

            if (Valid) Valid = (person.PropertyPostalCode != null);
            if (Valid) Valid = (person.PropertyPostalCode.Length > 0);

            if (Valid) Valid = (person.PropertyProvince != null);
            if (Valid) Valid = (person.PropertyProvince.Length > 0);

            if (Valid) Valid = (person.InstallmentAmount != null);
            if (Valid) Valid = (person.InstallmentAmount.Length > 0);

            if (Valid) Valid = (Convert.ToDouble(person.InstallmentAmount) > 0);

            return Valid;
        }

        /// <summary>
        /// Generates the valid export row.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="customer">The customer.</param>
        /// <param name="cellNumber">The cell number.</param>
        /// <param name="email">The email.</param>
        /// <returns>Returns export row as string.</returns>
        private string[] GenerateValidExportRow(Person person, Customer customer, string cellNumber, string email)
        {
            string IDno = "";
            string Passpt = "";
            string DOB = "";

            if (person.NonSaCitizen)
            {
                Passpt = person.Passport;
                if (person.DOB != null)
                    DOB = person.DOB.Value.ToShortDateString();
            }
            else
            {
                IDno = person.IdNumber;
                string errMsg = "";
                // The ID number is checked again here because the export rules can accept an SA
                // citizen with an invalid ID through passport plus DOB. In that case the ID is
                // blanked and the passport and DOB are sent instead. That fallback ensured DOB is
                // present, but a corporate customer is accepted without it and may have none.
                if (!IdNoValidator.IsIdNoValid(IDno, ref errMsg))
                {
                    IDno = "";
                    Passpt = person.Passport;
                    if (person.DOB != null)
                        DOB = person.DOB.Value.ToShortDateString();
                }
            }

            // Corporate customers never send a date of birth.
            if (person.CorporateCustomer)
                DOB = "";

            // DataRowCollection.Add fills columns by position, so this array must keep the
            // 30-entry order of CreateExportColumns. Customer.Code fills both Unique Ref and
            // Agency Ref.
            string[] exportRow = { customer.Code, //unique
                                     person.AccType,    //account type
                                     "",  //registration number
                                     IDno,              //id number
                                     Passpt, //other id
                                     DOB,               //DOB
                                     person.FirstName,  //name
                                     person.LastName,   //sur name
                                     cellNumber,        //cell number
                                     person.WorkTel,    //workNumber
                                     email,  //email
                                     person.PropertyAddress01,  //prop address 1
                                     person.PropertyAddress02,  //prop address 2
                                     person.PropertyAddress03,  //prop address3
                                     person.PropertyPostalCode, //prop code
                                     person.PropertyProvince, //prop prov
                                     customer.PostalAddress1 +" "+ customer.PostalAddress2,  //domicile addr1
                                     customer.PostalAddress3,       //domicile address2
                                     customer.PostalAddress4,       //domicile address3
                                     customer.PostalAddress5,        //domicile code
                                     person.InstallmentAmount,      //installment amt
                                     person.DateAccountOpened,      //date opened
                                     person.Status,        //status
                                     person.DateAccountClosed, //date closed
                                     "",    //terminated
                                     "",    //Landlord Name
                                     "",    //Landlord email
                                     "",    //Landlord Cell
                                     customer.Code, //Agency Ref
                                     customer.TPNAccReference}; //TPN reference

            return exportRow;
        }

        /// <summary>
        /// Loads all persons and fills the DataTable with the export rows of
        /// those whose customer code or ID number contains the given code.
        /// </summary>
        /// <param name="code">The code.</param>
        private void FetchExportDataSingleCustomer(string code)
        {
            ClearTable();
            CreateExportColumns();

            if (_showInvalidID == true)
            {
                _personData.Columns.Add("Message");
            }
            foreach (Form form in Application.OpenForms)
            {
                form.Refresh();                         //refresh current form
            }

            PersonList pl = new PersonList();
            foreach (Person person in pl)               //add each Person to pList
            {
                if (person != null)                     //only if data was found
                {
                    // The search text is upper-cased, but CustCode and IdNumber are compared as
                    // stored with a case-sensitive Contains. A partial code matches every person
                    // containing it, for example "12" matches "AB123" and "X120". An empty code
                    // matches everyone.
                    if (person.CustCode.Contains(code.ToUpper()) ||
                        person.IdNumber.Contains(code.ToUpper()))
                    {
                        Data_Layer.CustomerDataProvider dp = new Data_Layer.CustomerDataProvider();
                        Customer customer = dp.LoadCustomerByCode(person.CustCode);
                        AddExportRow(person, customer);
                    }
                } //end if
            } //end foreach
        }

        #endregion

        /// <summary>
        /// Empties the exiting table on the dataset.
        /// </summary>
        private void ClearTable()
        {
            // A database error in the invalid-ID report leaves no table.
            if (_personData == null)
                _personData = new DataTable("personData");
            _personData.Columns.Clear();
            _personData.Rows.Clear();
        }

        /// <summary>
        /// Gets person by code.
        /// </summary>
        /// <param name="Code">The code.</param>
        /// <returns>Return the data table with person information</returns>
        public DataTable GetPersonContains(string Code)
        {
            // The returned table is the shared _personData instance. A later Get call on this
            // object clears and refills it, including a table handed out earlier.
            FetchExportDataSingleCustomer(Code);
            return _personData;
        }

        /// <summary>
        /// Gets the invalid ID RPT person data.
        /// </summary>
        /// <returns>Return the data table with person information</returns>
        public DataTable GetInvalidIDRptPersonData()
        {
            FetchInvalidIDReportData();
            return _personData;
        }

        /// <summary>
        /// Gets the mandatory fields RPT person data.
        /// </summary>
        /// <returns>Return the data table with person information</returns>
        public DataTable GetMandatoryFieldsRptPersonData()
        {
            FetchMandatoryFieldsReportData();
            // _ReportData is separate from _personData, so this table is not cleared by the other
            // getters.
            return _ReportData;
        }

        /// <summary>
        /// Gets the export person data.
        /// </summary>
        /// <returns>Return the data table with person information</returns>
        public DataTable GetExportPersonData()
        {
            FetchExportData();
            return _personData;
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to [show invalid ID].
        /// </summary>
        /// <value> 
        /// 	<c>true</c> if [show invalid ID]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowInvalidID
        {
            get { return _showInvalidID; }
            set { _showInvalidID = value; }
        }

        #endregion

    }
}
