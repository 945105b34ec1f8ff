/*
 * Holds a numeric amount paired with a TimeUnit and converts it to milliseconds, seconds or
 * another TimeUnit. Conversions between units pass through seconds: ConvertValueTo calls
 * ConvertToSecond and then scales the result for the target unit. Every conversion counts a month
 * as 30 days and a year as 365 days. Value and Unit are serialized as XML attributes, and
 * TimeDurationConverter is registered as the type converter.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes {
    [Serializable]
    [TypeConverter(typeof(TimeDurationConverter))]
    public class TimeDuration {
        private double m_value;
        private TimeUnit m_unit;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; the value starts at 0 and the unit
        /// at the enum's default member.
        /// </summary>
        public TimeDuration() {
        }

        public TimeDuration(double value, TimeUnit unit) {
            this.m_value = value;
            this.m_unit = unit;
        }

        [XmlAttribute("value")]
        public double Value {
            get {
                return this.m_value;
            }

            set {
                this.m_value = value;
            }
        }

        [XmlAttribute("unit")]
        public TimeUnit Unit {
            get {
                return this.m_unit;
            }

            set {
                this.m_unit = value;
            }
        }

        /// <summary>
        /// Replaces value and unit together without normalizing, so Update(90, Minute) stays 90
        /// minutes rather than becoming 1.5 hours.
        /// </summary>
        public void Update(double value, TimeUnit unit) {
            this.m_value = value;
            this.m_unit = unit;
        }

        /// <summary>
        /// Scales by the unit's length in milliseconds, so 3 TenthOfSecond gives 300 and 2 Minute
        /// gives 120000; a unit not listed returns the raw value.
        /// </summary>
        public double ConvertToMilisecond() {
            double milisecond = this.m_value;
            switch (this.m_unit) {
                case TimeUnit.TenthOfSecond:
                    milisecond = this.m_value * 100;
                    break;
                case TimeUnit.Second:
                    milisecond = this.m_value * 1000;
                    break;
                case TimeUnit.Minute:
                    milisecond = this.m_value * 60 * 1000;
                    break;
                case TimeUnit.Hour:
                    milisecond = this.m_value * 60 * 60 * 1000;
                    break;
                case TimeUnit.Day:
                    milisecond = this.m_value * 24 * 60 * 60 * 1000;
                    break;
                // A month is exactly 30 days here, so 1 Month is 2,592,000,000 ms.
                case TimeUnit.Month:
                    milisecond = this.m_value * 30 * 24 * 60 * 60 * 1000;
                    break;
                // A year is 365 days, with no leap day.
                case TimeUnit.Year:
                    milisecond = this.m_value * 365 * 24 * 60 * 60 * 1000;
                    break;
                default:
                    break;
            }

            return milisecond;
        }

        /// <summary>
        /// Uses the same unit table as ConvertToMilisecond, but in seconds: 15 TenthOfSecond gives
        /// 1.5 and 2 Hour gives 7200.
        /// </summary>
        public double ConvertToSecond() {
            double seconds = this.m_value;
            switch (this.m_unit) {
                case TimeUnit.TenthOfSecond:
                    seconds = this.m_value / 10.0;
                    break;
                case TimeUnit.Second:
                    seconds = this.m_value;
                    break;
                case TimeUnit.Minute:
                    seconds = this.m_value * 60;
                    break;
                case TimeUnit.Hour:
                    seconds = this.m_value * 60 * 60;
                    break;
                case TimeUnit.Day:
                    seconds = this.m_value * 24 * 60 * 60;
                    break;
                case TimeUnit.Month:
                    seconds = this.m_value * 30 * 24 * 60 * 60;
                    break;
                case TimeUnit.Year:
                    seconds = this.m_value * 365 * 24 * 60 * 60;
                    break;
                default:
                    break;
            }

            return seconds;
        }

        /// <summary>
        /// When the units already match, the stored value comes back as is, with no round trip
        /// through seconds.
        /// </summary>
        public double ConvertValueTo(TimeUnit unit) {
            if (this.m_unit == unit) {
                return this.m_value;
            }

            // Normalizing to seconds first means each target needs one rule: 2 Hour becomes 7200
            // s, and Minute then gives 7200 / 60 = 120.
            double convertedValue = this.ConvertToSecond();

            // Stays NaN if the target unit matches no case below.
            double toValue = double.NaN;
            switch (unit) {
                case TimeUnit.TenthOfSecond:
                    toValue = convertedValue * 10;
                    break;
                case TimeUnit.Second:
                    toValue = convertedValue;
                    break;
                case TimeUnit.Minute:
                    toValue = convertedValue / 60.0;
                    break;
                case TimeUnit.Hour:
                    toValue = convertedValue / 60.0 / 60.0;
                    break;
                case TimeUnit.Day:
                    toValue = convertedValue / 60.0 / 60.0 / 24.0;
                    break;
                case TimeUnit.Month:
                    // Uses the same 30-day month as ConvertToSecond, so 1 Month becomes 2,592,000
                    // s and converts back to exactly 1.
                    toValue = convertedValue / 60.0 / 60.0 / 24.0 / 30.0;
                    break;
                case TimeUnit.Year:
                    toValue = convertedValue / 60.0 / 60.0 / 24.0 / 365.0;
                    break;
            }

            return toValue;
        }
    }
}
