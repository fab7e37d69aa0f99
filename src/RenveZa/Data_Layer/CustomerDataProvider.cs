/*
 * Looks up one customer by code in the CustomerDetails table and maps the first matching row to a
 * Customer. Each call first reads the connection string from the saved settings and hands it to
 * DatabaseContext, so the query runs against whichever dataset was saved last.
 */
using System;
using System.Data;
using RenveZa.Classes;
using ZalvoviaConnector.Classes;

namespace RenveZa.Data_Layer
{
    /// <summary>
    /// Loads customers from the current dataset's database.
    /// </summary>
    public class CustomerDataProvider
    {
        /// <summary>
        /// Returns the customer with this code, or null where there is none.
        /// </summary>
        public Customer LoadCustomerByCode(string code)
        {
            Properties.Settings s = new Properties.Settings();
            // DatabaseContext is set statically here, so this call also changes the connection
            // that any later DatabaseContext query uses.
            DatabaseContext.SetConnectionString(s.ConnectionString);

            Parameters parms = new Parameters();
            // The query's only placeholder is a positional "?", filled by this single parameter.
            parms.Add(new Parameter("@CustCode", DbType.String, ParameterDirection.Input, code));
            DataTable table = DatabaseContext.ExecuteQueryDT("SELECT CustCode, CellPhone, Telephone, Email, Inactive, PostalAddress1, PostalAddress2, PostalAddress3, PostalAddress4, PostalAddress5, TPNAccReference FROM CustomerDetails WHERE CustCode = ?", parms);
            // An unknown code gives null rather than an empty Customer.
            if (table.Rows.Count == 0)
                return null;

            // Only the first row is read if several rows share the code; every ToString() turns a
            // DBNull column into an empty string, and a DBNull Inactive counts as active.
            DataRow row = table.Rows[0];
            return new Customer
            {
                Code = row["CustCode"].ToString(),
                CellPhone = row["CellPhone"].ToString(),
                Telephone = row["Telephone"].ToString(),
                Email = row["Email"].ToString(),
                IsInactive = !(row["Inactive"] is DBNull) && Convert.ToBoolean(row["Inactive"]),
                PostalAddress1 = row["PostalAddress1"].ToString(),
                PostalAddress2 = row["PostalAddress2"].ToString(),
                PostalAddress3 = row["PostalAddress3"].ToString(),
                PostalAddress4 = row["PostalAddress4"].ToString(),
                PostalAddress5 = row["PostalAddress5"].ToString(),
                TPNAccReference = row["TPNAccReference"].ToString()
            };
        }
    }
}
