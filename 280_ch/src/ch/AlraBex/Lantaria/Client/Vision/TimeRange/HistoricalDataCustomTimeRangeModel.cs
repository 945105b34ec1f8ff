/*
 * Holds a historical-data time range that is either relative (a Duration back from now) or a list
 * of absolute from/to periods, with TimeRangePeriod selecting between them. Changes to the
 * selector, the relative time or the period list raise ConfigurationChanged. A listener can reject
 * a change by throwing LimitationException; in that case the setter or method restores the
 * previous state, notifies again and, except in UpdateAbsolutePeriods, rethrows. Each absolute
 * period raises its own TimeRangeChanged, which the outer model forwards as ConfigurationChanged,
 * while the outer TimeRangeChanged fires only through ApplyModifications. Both classes persist
 * themselves through IXmlSerializable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    /// <summary>
    /// Handles configuration of a time range to retrieve historical trend data
    /// </summary>
    public class HistoricalDataCustomTimeRangeModel : IXmlSerializable
    {
        /// <summary>
        /// Used only by ReadXml, to report that no absolute period was read and a default one was
        /// added.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HistoricalDataCustomTimeRangeModel));

        private const string TIME_RANGE_PERIOD_ATTRIBUTE_NAME = nameof(TimeRangePeriod);
        private const string RELATIVE_TIME_ELEMENT_NAME = nameof(RelativeTime);
        /// <summary>
        /// Element and attribute names must match between ReadXml and WriteXml; renaming one breaks
        /// reading of previously saved XML.
        /// </summary>
        private const string ABSOLUTE_PERIOD_ELEMENT_NAME = "AbsolutePeriod";

        /// <summary>
        /// Fires when the configuration has changed
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationChanged;

        /// <summary>
        /// Fires when the time range has changed
        /// </summary>
        public event EventHandler<EventArgs> TimeRangeChanged;

        /// <summary>
        /// Fires when the list of absolute periods has changed
        /// </summary>
        public event EventHandler<EventArgs> AbsolutePeriodsChanged;

        /// <summary>
        /// Every period in this list should be subscribed to SubPeriodChanged so that its edits
        /// reach ConfigurationChanged; each method that adds or removes periods keeps the
        /// subscriptions in step with the list.
        /// </summary>
        private readonly List<HistoricalDataCustomTimeRangeModelAbsolutePeriod> m_absolutePeriods = new List<HistoricalDataCustomTimeRangeModelAbsolutePeriod>();
        private TimeRangePeriod m_timeRangePeriod;
        private Duration m_relativeTime;

        /// <summary>
        /// Gets or sets the configured <see cref="TimeRangePeriod">TimeRangePeriod</see>
        /// </summary>
        public TimeRangePeriod TimeRangePeriod
        {
            get => m_timeRangePeriod;
            set
            {
                var oldVal = m_timeRangePeriod;
                m_timeRangePeriod = value;
                // The new value is stored before notifying so listeners validate the value being
                // set; a LimitationException from a listener restores the old value, tells
                // listeners again so they resynchronise, and is then rethrown to the caller.
                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    m_timeRangePeriod = oldVal;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets the configured relative time range.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <see cref="Duration">Duration</see> of 1 day (default).
        /// </para>
        /// </remarks>
        public Duration RelativeTime
        {
            get => m_relativeTime;
            set
            {
                // Same store, notify and roll-back-on-LimitationException pattern as
                // TimeRangePeriod; no equality check is made, so assigning the same value still
                // notifies.
                var oldVal = m_relativeTime;
                m_relativeTime = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    m_relativeTime = oldVal;
                    NotifyConfigurationChanged();

                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the list of configured absolute perdiod
        /// </summary>
        public IEnumerable<HistoricalDataCustomTimeRangeModelAbsolutePeriod> AbsolutePeriods => m_absolutePeriods;

        /// <summary>
        /// While the constructor runs, no handler can be attached yet, so the property setters here
        /// only store their values and no LimitationException can occur.
        /// </summary>
        internal HistoricalDataCustomTimeRangeModel()
        {
            var initialPeriod = new HistoricalDataCustomTimeRangeModelAbsolutePeriod();
            initialPeriod.TimeRangeChanged += this.SubPeriodChanged;
            m_absolutePeriods.Add(initialPeriod);
            // Sets the defaults: relative mode covering one day, plus one absolute period of the
            // last day.
            this.RelativeTime = new Duration(1, DurationUnit.Day);
            this.TimeRangePeriod = TimeRangePeriod.Relative;
        }

        public void ApplyModifications()
        {
            // Listeners of TimeRangeChanged only hear about configuration edits once a caller
            // applies them through this method.
            this.NotifyTimeRangeChanged();
        }

        #region Serialization

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.Read();

            // An empty or missing attribute keeps the current selector; an unknown name makes
            // Enum.Parse throw ArgumentException.
            var timerangeperiod = reader.GetAttribute(TIME_RANGE_PERIOD_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(timerangeperiod))
            {
                this.TimeRangePeriod = (TimeRangePeriod)Enum.Parse(typeof(TimeRangePeriod), timerangeperiod);
            }

            // Old periods are detached before the list is cleared so they no longer forward
            // changes to this model.
            m_absolutePeriods.ForEach(p => p.TimeRangeChanged -= this.SubPeriodChanged);
            m_absolutePeriods.Clear();

            // Child nodes are consumed until the first end element; local names that are not a
            // relative-time or absolute-period element, such as whitespace, are skipped by the
            // switch.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                switch (reader.LocalName)
                {
                    case RELATIVE_TIME_ELEMENT_NAME:
                        this.RelativeTime = Duration.ReadXml(reader);
                        break;
                    case ABSOLUTE_PERIOD_ELEMENT_NAME:
                        var model = new HistoricalDataCustomTimeRangeModelAbsolutePeriod();
                        model.ReadXml(reader);
                        // The subscription is made only after the period has read its attributes,
                        // so its own setters cannot trigger ConfigurationChanged while it is being
                        // loaded.
                        model.TimeRangeChanged += this.SubPeriodChanged;
                        m_absolutePeriods.Add(model);
                        break;
                }
            }

            // Restores the invariant that at least one absolute period exists, which
            // AddAbsolutePeriod relies on when it copies the last period.
            if (!m_absolutePeriods.Any())
            {
                _logger.Information("No absolute timestamp entry configured for absolute time range. Reset to default value.");
                var defaultPeriod = new HistoricalDataCustomTimeRangeModelAbsolutePeriod();
                defaultPeriod.TimeRangeChanged += this.SubPeriodChanged;
                m_absolutePeriods.Add(defaultPeriod);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Output order is the selector attribute, one element per absolute period, then the
            // relative-time element.
            writer.WriteAttributeString(TIME_RANGE_PERIOD_ATTRIBUTE_NAME, this.TimeRangePeriod);

            foreach (var period in this.AbsolutePeriods)
            {
                writer.WriteStartElement(ABSOLUTE_PERIOD_ELEMENT_NAME);
                period.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteStartElement(RELATIVE_TIME_ELEMENT_NAME);
            this.RelativeTime.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion Serialization

        public HistoricalDataCustomTimeRangeModelAbsolutePeriod AddAbsolutePeriod(HistoricalDataCustomTimeRangeModelAbsolutePeriod newPeriod = null)
        {
            if (newPeriod == null)
            {
                // With no argument, the new period copies the times of the last one; Last() throws
                // InvalidOperationException if the list is empty.
                newPeriod = new HistoricalDataCustomTimeRangeModelAbsolutePeriod(this.AbsolutePeriods.Last());
            }

            m_absolutePeriods.Add(newPeriod);
            try
            {
                this.NotifyConfigurationChanged();
                // The subscription is made only after listeners accepted the new list, so a
                // rejected period is removed without ever having been wired to SubPeriodChanged.
                newPeriod.TimeRangeChanged += this.SubPeriodChanged;
            }
            catch (LimitationException)
            {
                m_absolutePeriods.Remove(newPeriod);
                this.NotifyConfigurationChanged();
                throw;
            }

            AbsolutePeriodsChanged?.Invoke(this, EventArgs.Empty);

            return newPeriod;
        }

        /// <summary>
        /// If the period is not in the list, List.Remove does nothing, but the handler is still
        /// detached and both events still fire.
        /// </summary>
        public void RemoveAbsolutePeriod(HistoricalDataCustomTimeRangeModelAbsolutePeriod period)
        {
            m_absolutePeriods.Remove(period);
            period.TimeRangeChanged -= this.SubPeriodChanged;
            this.NotifyConfigurationChanged();

            AbsolutePeriodsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateAbsolutePeriods(IEnumerable<HistoricalDataCustomTimeRangeModelAbsolutePeriod> newPeriods)
        {
            // Snapshot of the current list, used both to detach the old periods and to restore
            // them if the new list is rejected.
            var old = m_absolutePeriods.ToList();
            try
            {
                m_absolutePeriods.Clear();
                m_absolutePeriods.AddRange(newPeriods);
                this.NotifyConfigurationChanged();

                // Subscriptions are swapped only after listeners accept the new list, so on
                // rejection the old periods keep their handlers and the new ones never receive
                // one.
                old.ForEach(np => np.TimeRangeChanged -= this.SubPeriodChanged);
                newPeriods.ForEach(np => np.TimeRangeChanged += this.SubPeriodChanged);

                AbsolutePeriodsChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (LimitationException)
            {
                // On rejection the old list is restored and listeners are notified again; the
                // exception is not rethrown, so the caller receives no error and
                // AbsolutePeriodsChanged is not raised.
                m_absolutePeriods.Clear();
                m_absolutePeriods.AddRange(old);
                this.NotifyConfigurationChanged();
            }
        }

        private void SubPeriodChanged(object sender, EventArgs e)
        {
            // Forwards a period edit as a configuration change; a LimitationException thrown here
            // propagates back into the period's setter, which then reverts its own value.
            this.NotifyConfigurationChanged();
        }

        private void NotifyConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTimeRangeChanged()
        {
            TimeRangeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Handles configuration of an absolute time range to retrieve historical data
    /// </summary>
    public class HistoricalDataCustomTimeRangeModelAbsolutePeriod : IXmlSerializable
    {
        /// <summary>
        /// Fires when the time range has changed.
        /// </summary>
        public event EventHandler<EventArgs> TimeRangeChanged;

        private const string ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME = "AbsoluteFromTime";
        private const string ABSOLUTE_TO_TIME_ATTRIBUTE_NAME = "AbsoluteToTime";

        private DateTime m_fromTime;
        private DateTime m_toTime;

        /// <summary>
        /// Gets or sets The (<see cref="DateTime">incomplete</see>) start time of the time range.
        /// </summary>
        /// <value>
        /// Defaults to LantariaEnvironment.Now - 1 day.
        /// </value>
        /// <remarks>
        /// <para>
        /// Must be <see cref="DateTimeKind.Utc">UTC</see> and must be converted from or into local using TimeZoneReference when needed.
        /// </para>
        /// </remarks>
        public DateTime FromTime
        {
            get => m_fromTime;
            set
            {
                // Assigning an equal value raises nothing; otherwise the same store, notify and
                // roll-back-on-LimitationException pattern as in the outer model applies.
                if (m_fromTime != value)
                {
                    var oldVal = m_fromTime;
                    m_fromTime = value;
                    try
                    {
                        TimeRangeChanged?.Invoke(this, EventArgs.Empty);
                    }
                    catch (LimitationException)
                    {
                        m_fromTime = oldVal;
                        TimeRangeChanged?.Invoke(this, EventArgs.Empty);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets The (<see cref="DateTime">incomplete</see>) end time of the time range.
        /// </summary>
        /// <value>
        /// Defaults to LantariaEnvironment.Now
        /// </value>
        /// <remarks>
        /// <para>
        /// Must be <see cref="DateTimeKind.Utc">UTC</see> and must be converted from or into local using TimeZoneReference when needed.
        /// </para>
        /// </remarks>
        public DateTime ToTime
        {
            get => m_toTime;
            set
            {
                // Mirrors FromTime; neither setter checks that FromTime stays before ToTime.
                if (m_toTime != value)
                {
                    var oldVal = m_toTime;
                    m_toTime = value;

                    try
                    {
                        TimeRangeChanged?.Invoke(this, EventArgs.Empty);
                    }
                    catch (LimitationException)
                    {
                        m_toTime = oldVal;
                        TimeRangeChanged?.Invoke(this, EventArgs.Empty);
                        throw;
                    }
                }
            }
        }

        public HistoricalDataCustomTimeRangeModelAbsolutePeriod()
        {
            // Fields are set directly, bypassing the setters, so construction raises no event; for
            // example, a current time of 12:00 gives a range from 12:00 the day before to 12:00
            // now.
            this.m_toTime = LantariaEnvironment.Instance.Now;
            this.m_fromTime = this.m_toTime.Subtract(TimeSpan.FromDays(1));
        }

        public HistoricalDataCustomTimeRangeModelAbsolutePeriod(HistoricalDataCustomTimeRangeModelAbsolutePeriod previousModel)
        {
            // Copies only the two times; handlers subscribed to the source period are not carried
            // over.
            this.m_fromTime = previousModel.FromTime;
            this.m_toTime = previousModel.ToTime;
        }

        #region serialization

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A missing attribute keeps the constructor default; a value is parsed with
            // DateTime.Parse, which throws FormatException on malformed text, then converted to
            // universal time.
            var fromTime = reader.GetAttribute(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(fromTime))
            {
                this.FromTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(fromTime));
            }

            var toTime = reader.GetAttribute(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(toTime))
            {
                this.ToTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(DateTime.Parse(toTime));
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the stored universal times as attributes of the element that the outer model
            // has already opened.
            writer.WriteAttributeString(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME, this.FromTime);
            writer.WriteAttributeString(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME, this.ToTime);
        }

        #endregion serialization
    }
}
