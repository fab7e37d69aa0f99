-- Stand-in for the property-management system's database: the tables and columns that this
-- program reads, as SQLite DDL. Types are named so that Mono.Data.Sqlite hands back what the
-- Jet and SQL Server providers would: MONEY as decimal, DATETIME as DateTime, BIT as bool.
CREATE TABLE Persons (Id INTEGER PRIMARY KEY, CustCode TEXT, FirstName TEXT, LastName TEXT, IdNumber TEXT, PassportNumber TEXT, DateOfBirth DATETIME, NonSa BIT NOT NULL DEFAULT 0, EmployerTel TEXT);
CREATE TABLE CustomerDetails (CustCode TEXT PRIMARY KEY, DefaultPersonID INTEGER, CellPhone TEXT, Telephone TEXT, Email TEXT, Inactive BIT NOT NULL DEFAULT 0, PostalAddress1 TEXT, PostalAddress2 TEXT, PostalAddress3 TEXT, PostalAddress4 TEXT, PostalAddress5 TEXT, TPNAccReference TEXT);
CREATE TABLE CorporateCustomer (ClientCode TEXT PRIMARY KEY);
CREATE TABLE Item (Code TEXT PRIMARY KEY, LevyProperty BIT NOT NULL DEFAULT 0);
CREATE TABLE ItemDetailsProperty (Code TEXT PRIMARY KEY, PropertyAddress01 TEXT, PropertyAddress02 TEXT, PropertyAddress03 TEXT, PropertyAddress04 TEXT, PostalCode TEXT);
CREATE TABLE Contracts (Id INTEGER PRIMARY KEY, CustomerCode TEXT, DateStart DATETIME, DateEnd DATETIME, PaymentDay INTEGER);
CREATE TABLE Bookings (BookingNumber INTEGER PRIMARY KEY, ClientCode TEXT, ClientDescription TEXT, ItemCode TEXT, ContractId INTEGER, ItemPrice MONEY, ArrivalDate DATETIME, DepartureDate DATETIME, InvoiceNum TEXT, Invoiced BIT NOT NULL DEFAULT 0, Status TEXT);
CREATE TABLE TransactionHeader (ID INTEGER PRIMARY KEY, PaymentDate DATETIME, CreationTimeStamp DATETIME);
CREATE TABLE BookingReceiptMatch (ResNum INTEGER, TransactionID INTEGER, Amount MONEY);
CREATE TABLE CreditNoteMatch (BookingNumber INTEGER, MatchAmount MONEY);
CREATE TABLE ReservationAdditionalCosts (ReservationNum INTEGER, InclCharge MONEY);
CREATE TABLE PublicHolidays (HolidayDate DATETIME);
CREATE TABLE ZalvoviaParameters (ParameterName TEXT PRIMARY KEY, ParameterValue TEXT);
