using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Properties;
namespace ch.AlraBex.Lantaria.TimeDisplay
{
	/// <summary>
	/// Provides time format helpers.
	/// </summary>
	public static class TimestampDisplayFormatter
	{
		/// <summary>
		/// Returns a display name taking into account a daylight saving time.
		/// </summary>
		/// <param name="timeZoneInfo">A time zone information.</param>
		/// <param name="includeDstIndication">true for append with a DTS indication; otherwise false.</param>
		public static string GetTimeZoneDisplayName (this TimeZoneInfo timeZoneInfo, bool includeDstIndication = true)	
		{
			var displayName = timeZoneInfo.DisplayName;
			// An empty display name would throw here on index 0.
			if (displayName [0] != '(' || (displayName.IndexOf (')') == -1))
			{
				// Unknown format (ex. Russia Time)

				if (includeDstIndication && timeZoneInfo.SupportsDaylightSavingTime) {
					return string.Format (Properties.Resources.TimeZoneDisplayNameWithDST, displayName, Properties.Resources.DaylightSavingTimeAcronym);
				} else {
					return displayName;
				}
			}

			// Expected format from MSDN (ex. (+HH:MM Time) Region), (+HH:MM, DST Time) Region

			if (includeDstIndication && timeZoneInfo.SupportsDaylightSavingTime) {
				int i = displayName.IndexOf (')');
				displayName = displayName.Insert (i, string.Format (Properties.Resources.TimeZoneDisplayNameDstIndication, Properties.Resources.DaylightSavingTimeAcronym));
			}

			// Trim removes only leading and trailing '(' characters; any inner parenthesis stays
			// untouched.
			displayName = displayName.Trim ('(');
			int j = displayName.IndexOf (')');
			// Removes just the first ')' after the prefix, which is the one that closed the offset
			// group.
			return displayName.Remove (j, 1);
		}

		/// <summary>
		/// Returns an identifier taking into account a daylight saving time.
		/// </summary>
		/// <param name="timeZoneInfo">A time zone information.</param>
		/// <param name="includeDstIndication">true for append with a DTS indication; otherwise false.</param>
		public static string GetTimeZoneIdentifier (TimeZoneInfo timeZoneInfo, bool includeDstIndication = true)
		{
			if (includeDstIndication && timeZoneInfo.SupportsDaylightSavingTime) {
				return string.Format (Properties.Resources.TimeZoneDisplayNameWithDST, timeZoneInfo.Id, Properties.Resources.DaylightSavingTimeAcronym);
			} else {
				// Without the DST indication this returns the display name, not the Id, so the two
				// branches yield different kinds of text.
				return timeZoneInfo.DisplayName;
			}
		}

		/// <summary>
		/// Returns the local difference from Universal Time in text format.
		/// </summary>
		/// <param name="timeZoneInfo">A time zone information.</param>
		/// <param name="dateTime">The date and time to return UTC offset.</param>
		public static string GetUtcOffsetText (TimeZoneInfo timeZoneInfo, DateTime dateTime)
		{
			TimeSpan utcOffset = timeZoneInfo.GetUtcOffset (dateTime);
			return string.Format (Properties.Resources.UTC_OffSet, GetTimeZoneOffsetText (new TimeSpan[] { utcOffset }));
		}

		/// <summary>
		/// Returns the local difference from Universal Time in text format.
		/// </summary>
		/// <param name="timeZoneInfo">A time zone information.</param>
		/// <param name="includeDstIndication">true for append with a DTS indication; otherwise false.</param>
		public static string GetUtcOffsetText(this TimeZoneInfo timeZoneInfo, bool includeDstIndication = true)
		{
			var offsets = new List<TimeSpan> () { 
				timeZoneInfo.BaseUtcOffset
			};
			if (includeDstIndication && timeZoneInfo.SupportsDaylightSavingTime) {
				return string.Format (Properties.Resources.UTC_OffSetWithDST, GetTimeZoneOffsetText (offsets));
			} else {
				return string.Format (Properties.Resources.UTC_OffSet, GetTimeZoneOffsetText (offsets));
			}
		}

		static string GetTimeZoneOffsetText (IEnumerable<TimeSpan> utcOffsets)
		{
			// Only a lone zero offset is suppressed; in a list, zero entries are still printed as
			// +00:00.
			if(utcOffsets.Count() == 1)
			{
				// a single zero offset is not displayed
				if (utcOffsets.All (o => o.Ticks == 0)) {
					return string.Empty;
				}
			}
			var text = new StringBuilder (string.Empty);
			foreach (var utcOffset in utcOffsets) {
				if (text.Length > 0) {
					text.Append (", ");
				}
				// The hours and minutes components are signed separately; the "00;00" pattern
				// drops the minus sign on minutes, so -05:30 prints as -05:30 and not -05:-30.
				text.Append (utcOffset.Hours.ToString ("+00;-00"));
				text.Append (":");
				text.Append (utcOffset.Minutes.ToString ("00;00"));
			}
			return text.ToString ();
		}
	}
}
