using System;
using System.Collections.Generic;
using System.Data;
using ZalvoviaConnector.Classes;

namespace RenveZa.Data_Layer
{
    /// <summary>
    /// Reads the public holidays from the database that DatabaseContext holds.
    /// </summary>
    public class PublicHolidaysDataProvider
    {
        /// <summary>
        /// Returns the holiday dates at midnight.
        /// </summary>
        public List<DateTime> GetPublicHolidays()
        {
            List<DateTime> holidays = new List<DateTime>();
            DataTable table = DatabaseContext.ExecuteQueryDT("SELECT HolidayDate FROM PublicHolidays", new Parameters());
            foreach (DataRow row in table.Rows)
            {
                holidays.Add(Convert.ToDateTime(row["HolidayDate"]).Date);
            }
            return holidays;
        }
    }
}
