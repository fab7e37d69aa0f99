using System;
using System.Globalization;
using System.Linq;

namespace RenveZa.Classes
{
    /// <summary>
    /// Checks South African ID numbers: YYMMDD SSSS C A Z, 13 digits, the first six a date of
    /// birth and the last the Luhn check digit of the first twelve.
    /// </summary>
    public static class IdNoValidator
    {
        /// <summary>
        /// Returns whether the ID number is valid. When it is not, errorMessage says why; when it
        /// is, errorMessage is left as it was.
        /// </summary>
        public static bool IsIdNoValid(string idNo, ref string errorMessage)
        {
            DateTime dateOfBirth;
            if (idNo == null || idNo.Length != 13 || !idNo.All(char.IsDigit))
            {
                errorMessage = "Must be 13 digits.";
                return false;
            }
            if (!DateTime.TryParseExact(idNo.Substring(0, 6), "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateOfBirth))
            {
                errorMessage = "The first six digits are not a valid date of birth.";
                return false;
            }

            // Luhn: from the right, every second digit of the first twelve is doubled (less 9
            // when over 9), and the check digit brings the sum to a multiple of 10.
            int sum = 0;
            for (int i = 0; i < 12; i++)
            {
                int digit = idNo[i] - '0';
                if (i % 2 == 1)
                {
                    digit *= 2;
                    if (digit > 9)
                        digit -= 9;
                }
                sum += digit;
            }
            if ((10 - sum % 10) % 10 != idNo[12] - '0')
            {
                errorMessage = "The check digit is wrong.";
                return false;
            }
            return true;
        }
    }
}
