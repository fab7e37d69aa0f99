/*
 * Builds OleDb parameters and trims DateTime values before they are used as query parameters. The
 * two date helpers treat DateTime.MinValue as an unset date and return null for it.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace RenveZa
{
    class Parameter_old
    {
        public static OleDbParameter Get(String name, OleDbType dataType, object value, ParameterDirection direction, int size = 0)
        {
            OleDbParameter result = new OleDbParameter(name, dataType);
            // A size of 0 leaves the parameter's default size in place.
            if (size != 0) result.Size = size;
            result.Value = value;
            result.Direction = ParameterDirection.Input;
            return result;
        }

        /// <summary>
        /// Drops the milliseconds, so 10:15:30.750 becomes 10:15:30 on the same day.
        /// </summary>
        public static DateTime? GetNormalizedDateTime(DateTime dateTime)
        {
            DateTime? result = null;
            if (dateTime != DateTime.MinValue)
                result = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
            return result;
        }

        public static DateTime? GetDateOnly(DateTime dateTime)
        {
            DateTime? result = null;
            if (dateTime != DateTime.MinValue)
                result = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
            return result;
        }
    }
}
