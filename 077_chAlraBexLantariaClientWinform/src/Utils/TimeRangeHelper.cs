/*
 * Checks that a from/to date and time selection forms a forward range. It marks the offending
 * editors through their ErrorText and clears the errors of editors that pass, so stale messages
 * vanish on the next check.
 */
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using DevExpress.XtraEditors;
using System;

namespace ch.AlraBex.Lantaria.Client.Winform.Utils
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
    public class TimeRangeHelper
    {
        /// <summary>
        /// Returns true only for a forward range; the time casts need both time editors to hold a
        /// DateTime EditValue.
        /// </summary>
        public static bool ValidateTimeRange(DateEdit dateEditFrom, DateEdit dateEditTo, TimeEdit timeEditFrom, TimeEdit timeEditTo)
        {
            // Convert.ToDateTime turns a null EditValue into DateTime.MinValue, so an empty date
            // compares as the earliest.
            DateTime fromDate = Convert.ToDateTime(dateEditFrom.EditValue);
            DateTime toDate = Convert.ToDateTime(dateEditTo.EditValue);
            Boolean isValid = true;

            if (fromDate == toDate)
            {
                // Times are compared only when the dates are equal, and an equal time counts as
                // invalid: from 10:00 to 10:00 on the same day fails.
                if (((DateTime)timeEditFrom.EditValue).TimeOfDay >= ((DateTime)timeEditTo.EditValue).TimeOfDay)
                {
                    timeEditFrom.ErrorText = Resources.TimeRangeUserControl_FromTimeBiggerThanToTime;
                    timeEditTo.ErrorText = Resources.TimeRangeUserControl_ToTimeSmallerThanFromTime;
                    isValid = false;
                }
                else
                {
                    ClearTimeRangeErrors(timeEditFrom, timeEditTo);
                }

                ClearDateRangeErrors(dateEditFrom, dateEditTo);
            }
            else if (fromDate > toDate)
            {
                dateEditFrom.ErrorText = Resources.TimeRangeUserControl_FromDateBiggerThanToDate;
                dateEditTo.ErrorText = Resources.TimeRangeUserControl_ToDateSmallerThanFromDate;
                ClearTimeRangeErrors(timeEditFrom, timeEditTo);

                isValid = false;
            }
            else
            {
                // An earlier from date is valid whatever the times, for example 23:00 to 01:00 on
                // the next day.
                ClearDateRangeErrors(dateEditFrom, dateEditTo);
                ClearTimeRangeErrors(timeEditFrom, timeEditTo);
            }

            return isValid;
        }

        private static void ClearTimeRangeErrors(TimeEdit timeEditFrom, TimeEdit timeEditTo)
        {
            timeEditFrom.ErrorText = String.Empty;
            timeEditTo.ErrorText = String.Empty;
        }

        private static void ClearDateRangeErrors(DateEdit dateEditFrom, DateEdit dateEditTo)
        {
            dateEditFrom.ErrorText = String.Empty;
            dateEditTo.ErrorText = String.Empty;
        }
    }
}
