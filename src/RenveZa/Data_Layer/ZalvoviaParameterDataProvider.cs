using System;
using System.Data;
using ZalvoviaConnector.Classes;

namespace RenveZa.Data_Layer
{
    /// <summary>
    /// Reads the property-management system's parameters from the database that DatabaseContext
    /// holds.
    /// </summary>
    public class ZalvoviaParameterDataProvider
    {
        /// <summary>
        /// Returns the days of grace after a due date, 0 where none is set.
        /// </summary>
        public int GetGracePeriodDays()
        {
            Parameters parms = new Parameters();
            parms.Add(new Parameter("@ParameterName", DbType.String, ParameterDirection.Input, "GracePeriodDays"));
            DataTable table = DatabaseContext.ExecuteQueryDT("SELECT ParameterValue FROM ZalvoviaParameters WHERE ParameterName = ?", parms);
            int days = 0;
            if (table.Rows.Count > 0)
                Int32.TryParse(table.Rows[0]["ParameterValue"].ToString(), out days);
            return days;
        }
    }
}
