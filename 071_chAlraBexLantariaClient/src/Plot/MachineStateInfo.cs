/*
 * Wraps one state item for display, exposing its configured name and colour and formatted start,
 * end and duration texts. A state that is not yet closed has its end time and short duration
 * wrapped in parentheses. Its long duration description gets the localized ongoing text appended.
 * Closed states are shown plainly.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Extension;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class MachineStateInfo
    {
        private const string DURATION_FORMAT_OPEN_STATE = "({0})";

        private const string DURATION_DESCR_FORMAT_OPEN_STATE = "{0} ({1})";

        private const string TIMESTAMPEND_FORMAT_OPEN_STATE = "({0})";

        public ILantariaStateItem StateItem { get; }

        public System.Drawing.Color Color
        {
            // The colour comes from the configuration only when it is an IMachineState; any other
            // configuration, or a null one, yields Color.Empty.
            get { return (StateItem.Configuration as IMachineState)?.Color ?? System.Drawing.Color.Empty; }
        }

        public string Name
        {
            get { return StateItem.Configuration.Name; }
        }

        public string From
        {
            get
            {
                return StateItem.TimeStampBegin.GetDateTimeText();
            }
        }

        public string FromNoMillis
        {
            get
            {
                // Milliseconds are stripped before formatting, so this text differs from From only
                // in precision.
                return StateItem.TimeStampBegin.StripMilliseconds()
                                               .GetDateTimeText();
            }
        }

        public string To
        {
            get
            {
                string timestampEnd = StateItem.TimeStampEnd.GetDateTimeText();
                if (!StateItem.IsClosed)
                {
                    return String.Format("({0})", timestampEnd);
                }
                return timestampEnd;
            }
        }

        public string Duration
        {
            get
            {
                // Both timestamps are converted to UTC before subtracting, so differing offsets or
                // daylight-saving changes between start and end do not skew the span.
                string duration = GetDuration(
                                              (StateItem.TimeStampEnd.ToUniversalTime() -
                                               StateItem.TimeStampBegin.ToUniversalTime()),
                                              false);

                if (!StateItem.IsClosed)
                {
                    return String.Format("({0})", duration);
                }
                return duration;
            }
        }

        public string DurationDescription
        {
            get
            {
                string duration = GetDuration((StateItem.TimeStampEnd.ToUniversalTime() -
                                               StateItem.TimeStampBegin.ToUniversalTime()),
                                              true);

                if (!StateItem.IsClosed)
                {
                    return String.Format("{0} ({1})", duration,
                        Resources.TimeRangeUserControl_OnGoing);
                }
                return duration;
            }
        }

        public MachineStateInfo(ILantariaStateItem stateItem)
        {
            StateItem = stateItem;
        }

        /// <summary>
        /// The short format uses ToLocalizedString, while the long format used by
        /// DurationDescription calls ToLocalizedLongString with true.
        /// </summary>
        public static string GetDuration(TimeSpan timeSpanDuration, bool useLongFormat = false)
        {
            if (!useLongFormat)
            {
                return timeSpanDuration.ToLocalizedString();
            }
            return timeSpanDuration.ToLocalizedLongString(true);
        }

        /// <summary>
        /// A null argument gives false; otherwise the result comes from the argument's Equals
        /// against the wrapped item.
        /// </summary>
        public bool Is(ILantariaStateItem state)
        {
            return (state != null &&
                    state.Equals(StateItem));
        }
    }
}
