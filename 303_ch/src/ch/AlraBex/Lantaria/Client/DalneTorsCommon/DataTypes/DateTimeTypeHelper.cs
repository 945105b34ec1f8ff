using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    public class DateTimeTypeHelper
    {
        private DateTimeTypeHelper()
        {
        }

        /// <summary>
        /// Subtracts the specified date and time from this instance.
        /// It does convert the input to Localtime beforehands
        /// </summary>
        /// <param name="dateTime1">A date and time to subtract. </param>
        /// <param name="dateTime2">A date and time to subtract. </param>
        /// <returns>An interval equal to the date and time represented by this instance minus the date and time represented by value.</returns>
        public static TimeSpan Subtract(DateTime dateTime1, DateTime dateTime2)
        {
            // ToLocalTime leaves Local values unchanged and treats Unspecified as UTC, so both
            // operands are compared in one time base whatever their Kind.
            return dateTime1.ToLocalTime().Subtract(dateTime2.ToLocalTime());
        }

    }
}
