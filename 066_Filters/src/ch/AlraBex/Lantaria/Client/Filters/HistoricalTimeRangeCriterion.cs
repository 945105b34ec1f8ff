using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Client.Filters.Properties;
using PrioritizationConstraint = ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;

namespace ch.AlraBex.Lantaria.Client.Filters
{
	/// <summary>
	/// Historical time range settings; HistoricalMode decides whether a duration, specific periods,
	/// a buffer size or everything is used.
	/// </summary>
	[Serializable]
	public class HistoricalTimeRangeCriterion : IXmlSerializable, ICloneable<HistoricalTimeRangeCriterion>
	{
		#region Public Properties

		/// <summary>
		/// Item to visualize.
		/// </summary>
		public ILantariaItem Item { get; set; }

		/// <summary>
		/// Number of historical items to load.
		/// </summary>
		public int NumberOfItemsToLoad { get; set; }

		/// <summary>
		/// Number of historical items to load using decimation algorithm to exploit the complete time range.
		/// Decimation pattern loads always the same pattern of items for a time range.
		/// </summary>
		public long NumberOfItemsToLoadUsingDecimation { get; set; }

		/// <summary>
		/// Number of historical items to load using priorization algorithm to exploit the complete time range.
		/// Priorization pattern loads always the same pattern of items for a time range.
		/// </summary>
		public long NumberOfItemsToLoadUsingPriorization { get; set; }

		/// <summary>
		/// Indication whether minimums should be loaded using priorization or not.
		/// </summary>
		public bool LoadMinsUsingPriorization { get; set; }

		/// <summary>
		/// Indication whether maximums should be loaded using priorization or not.
		/// </summary>
		public bool LoadMaxsUsingPriorization { get; set; }

		/// <summary>
		/// Duration selected for criterion filtering historical data.
		/// </summary>
		/// <value>Duration selected.</value>
		public Duration SelectedDuration { get; set; }

		/// <summary>
		/// Durations available for criterion filtering historical data.
		/// </summary>
		/// <value>Durations selected.</value>
		public IList<Duration> Durations { get; set; }

		/// <summary>
		/// Gets or sets specific periods.
		/// </summary>
		public IEnumerable<TimeRange> SpecificPeriods { get; set; }

		/// <summary>
		/// Gets or sets historical selection mode.
		/// </summary>
		public HistoricalTimeRangeCriterionMode HistoricalMode { get; set; }

		/// <summary>
		/// Gets or sets size of availabel buffer for historical data.
		/// </summary>
		public int BufferSize { get; set; }

		/// <summary>
		/// Gets or sets buffer limitation mode.
		/// </summary>
		public BufferLimitationMode BufferLimitationMode { get; set; }

		/// <summary>
		/// Short localized text for item criterion
		/// </summary>
		[XmlIgnore]
		public String DisplayedText
		{
			// Returns null for an unknown mode or duration unit; SpecificPeriod yields one line
			// per period, each ending in a newline.
			get
			{
				switch (HistoricalMode)
				{
					case HistoricalTimeRangeCriterionMode.All:
						return Properties.Resources.TimeCriterionControl_All;
					case HistoricalTimeRangeCriterionMode.Duration:
						switch(SelectedDuration.Unit)
						{
							case DurationUnit.Hour:
								// A value that rounds up to 1 or less, e.g. 0.5 hours, shows the
								// singular text; 2.5 hours shows the plural text with 2.5.
								return string.IsNullOrEmpty(SelectedDuration.Value.ToString(CultureInfo.InvariantCulture))
									? null
									: ((int)Math.Ceiling(SelectedDuration.Value) <= 1
										  ? Properties.Resources.TimeSelectionPanel_LastHour
										  : string.Format(Properties.Resources.TimeSelectionPanel_LastHours, SelectedDuration.Value));

							case DurationUnit.Day:
								return string.IsNullOrEmpty(SelectedDuration.Value.ToString(CultureInfo.InvariantCulture))
									? null
									: ((int)Math.Ceiling(SelectedDuration.Value) <= 1
										  ? Properties.Resources.TimeSelectionPanel_LastDay
										  : string.Format(Properties.Resources.TimeSelectionPanel_LastDays, SelectedDuration.Value));

							case DurationUnit.Week:
								return string.IsNullOrEmpty(SelectedDuration.Value.ToString(CultureInfo.InvariantCulture))
									? null
									: ((int)Math.Ceiling(SelectedDuration.Value) <= 1
										  ? Properties.Resources.TimeSelectionPanel_LastWeek
										  : string.Format(Properties.Resources.TimeSelectionPanel_LastWeeks, SelectedDuration.Value));

							case DurationUnit.Month:
								return string.IsNullOrEmpty(SelectedDuration.Value.ToString(CultureInfo.InvariantCulture))
									? null
									: ((int)Math.Ceiling(SelectedDuration.Value) <= 1
										  ? Properties.Resources.TimeSelectionPanel_LastMonth
										  : string.Format(Properties.Resources.TimeSelectionPanel_LastMonths, SelectedDuration.Value));

							case DurationUnit.Year:
								return string.IsNullOrEmpty(SelectedDuration.Value.ToString(CultureInfo.InvariantCulture))
									? null
									: ((int)Math.Ceiling(SelectedDuration.Value) <= 1
										  ? Properties.Resources.TimeSelectionPanel_LastYear
										  : string.Format(Properties.Resources.TimeSelectionPanel_LastYears, SelectedDuration.Value));

							default:
								break;
						}
						break;
					case HistoricalTimeRangeCriterionMode.SpecificPeriod:
						var displayedSpecificPeriods = "";
						foreach (var p in SpecificPeriods)
						{
							displayedSpecificPeriods += string.Format(Properties.Resources.TimeSelectionPanel_ToFrom,
						                                              p.Min.ToLocalTime().ToString(
						                                              	LantariaCultureInfo.CurrentCulture),
						                                              p.Max.ToLocalTime().ToString(
						                                              	LantariaCultureInfo.CurrentCulture));
							displayedSpecificPeriods += Environment.NewLine;
						}
						return displayedSpecificPeriods;
					default:
						return null;
				}
				return null;
			}
		}

		#endregion Public Properties

		#region Non-Public Fields

		const string XML_DURATIONS = "Durations";
		const string XML_SPECIFIED_PERIODS = "SpecifiedPeriods";
		const string XML_SPECIFIED_PERIOD = "SpecifiedPeriod";
		const string XML_SPECIFIED_PERIOD_BEGIN = "Begin";
		const string XML_SPECIFIED_PERIOD_END = "End";
		const string XML_HISTORICAL_MODE = "HistoricalMode";
		const string XML_SELECTED_DURATION = "SelectedDuration";
		const string XML_DURATION = "Duration";

		#endregion Non-Public Fields

		#region Construction

		public HistoricalTimeRangeCriterion()
		{
			SelectedDuration = new Duration();
			Durations = new List<Duration>();
			// Defaults to the last 24 hours, so a new criterion in SpecificPeriod mode always has
			// one period.
			SpecificPeriods = new List<TimeRange> { new TimeRange(DateTime.Now.AddDays(-1), DateTime.Now) };
			LoadMinsUsingPriorization = LoadMaxsUsingPriorization = true;
		}

		#endregion Construction

		#region Public Methods

		/// <summary>
		/// Builds query constraints for the current mode plus the optional item count and
		/// prioritization limits; the result is read-only.
		/// </summary>
		public IEnumerable<IFilterConstraint> ExtractConstraints()
		{
			var constraints = new List<IFilterConstraint>();

			switch (HistoricalMode)
			{
				case HistoricalTimeRangeCriterionMode.Duration:
					constraints.Add(new RelativeTimeConstraint((TimeSpan)SelectedDuration));
					break;
				case HistoricalTimeRangeCriterionMode.SpecificPeriod:
					constraints.Add(new AbsoluteTimeConstraint(SpecificPeriods));
					break;
				case HistoricalTimeRangeCriterionMode.BufferSize:
					constraints.Add(new MostRecentConstraint(BufferSize));
					break;
				case HistoricalTimeRangeCriterionMode.All:
					break;
				default:
					throw new NotSupportedException();
			}

			if (NumberOfItemsToLoad != 0)
			{
				// In BufferSize mode the buffer size already sets the most-recent limit, so
				// NumberOfItemsToLoad is not added as a second one.
				if (!constraints.Any(c => c is MostRecentConstraint))
				{
					constraints.Add(new MostRecentConstraint(NumberOfItemsToLoad));
				}
			}
			if (NumberOfItemsToLoadUsingPriorization != 0)
			{
				constraints.Add(new PrioritizationConstraint.DateTimePrioritizationConstraint(NumberOfItemsToLoadUsingPriorization,
					LoadMinsUsingPriorization, LoadMaxsUsingPriorization, false, false));
			}

			return constraints.AsReadOnly();
		}

		#endregion

		#region Non-Public Methods

		/// <summary>
		/// This method is reserved and should not be used.
		/// When implementing the IXmlSerializable interface, you should return null 
		/// from this method, and instead, if specifying a custom schema is required, use 
		/// the XmlSchemaProviderAttribute to specify a static schema.
		/// </summary>
		/// <returns>An XmlSchema that describes the XML representation of the object that is produced by the 
		/// WriteXml method and consumed by the ReadXml method.</returns>
		XmlSchema IXmlSerializable.GetSchema() {return null;}

		/// <summary>
		/// Reads child elements in any order and stops at the first element it does not handle,
		/// which includes the end of this criterion.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			reader.MoveToContent();

			HistoricalMode = reader.GetAttribute<HistoricalTimeRangeCriterionMode>(XML_HISTORICAL_MODE);

			while (reader.Read())
			{
				switch (reader.Name)
				{
					case XML_SPECIFIED_PERIODS:
						if (!reader.IsEmptyElement)
						{
							var periods = new List<TimeRange>();

							// Periods are read only while the current node is a SpecifiedPeriod
							// element; the closing SpecifiedPeriods node ends the loop.
							while (reader.Read() && reader.Name == XML_SPECIFIED_PERIOD)
							{
								var begin = reader.GetAttribute<DateTime>(XML_SPECIFIED_PERIOD_BEGIN);
								var end = reader.GetAttribute<DateTime>(XML_SPECIFIED_PERIOD_END);

								// Rebuilds each bound as a UTC DateTime, truncated to whole
								// seconds.
								periods.Add(
									new TimeRange(
										new DateTime(
											begin.Year, begin.Month, begin.Day, begin.Hour, begin.Minute, begin.Second,
											DateTimeKind.Utc).ToUniversalTime(),
										new DateTime(
											end.Year, end.Month, end.Day, end.Hour, end.Minute, end.Second,
											DateTimeKind.Utc).ToUniversalTime()));
							}
							SpecificPeriods = periods;
						}
						break;
					case XML_DURATIONS:
						if (!reader.IsEmptyElement)
						{
							while (reader.Read())
							{
								if (reader.Name == XML_DURATION)
								{
									using (var subReader = reader.ReadSubtree())
									{
										// Read durations are appended, so Durations holds any
										// entries it had before reading.
										Durations.Add(Duration.ReadXml(subReader));
									}
								}
								else
								{
									break;
								}
							}
						}
						break;
					case XML_SELECTED_DURATION:
						using (var subReader = reader.ReadSubtree())
						{
							SelectedDuration = Duration.ReadXml(subReader);
						}
						break;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Element order is SpecifiedPeriods, SelectedDuration, Durations.
		/// </summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString(XML_HISTORICAL_MODE, HistoricalMode);

			writer.WriteStartElement(XML_SPECIFIED_PERIODS);

			foreach (TimeRange range in SpecificPeriods)
			{
				writer.WriteStartElement(XML_SPECIFIED_PERIOD);
				writer.WriteAttributeString(XML_SPECIFIED_PERIOD_BEGIN, range.Min);
				writer.WriteAttributeString(XML_SPECIFIED_PERIOD_END, range.Max);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			
			writer.WriteStartElement(XML_SELECTED_DURATION);
			SelectedDuration.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement(XML_DURATIONS);

			foreach (Duration duration in Durations)
			{
				writer.WriteStartElement(XML_DURATION);
				duration.WriteXml(writer);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		#endregion Non-Public Methods

		#region ICloneable<HistoricalTimeRangeCriterion> Members

		/// <summary>
		/// Durations and periods are copied into new lists; Item and SelectedDuration are shared
		/// with the source, and BufferSize and BufferLimitationMode are copied as values.
		/// </summary>
		public HistoricalTimeRangeCriterion Clone()
		{
			var clonedDurations = new List<Duration>();
			Durations.ToList().ForEach(d => clonedDurations.Add((Duration)d.Clone()));
			var specificPeriods = new List<TimeRange>();
			SpecificPeriods.ToList().ForEach(p => specificPeriods.Add(new TimeRange(p.Min, p.Max)));

			return new HistoricalTimeRangeCriterion
			       	{
			       		Durations = clonedDurations,
			       		HistoricalMode = HistoricalMode,
			       		SelectedDuration = SelectedDuration,
			       		SpecificPeriods = specificPeriods,
			       		Item = Item,
			       		NumberOfItemsToLoad = NumberOfItemsToLoad,
			       		NumberOfItemsToLoadUsingDecimation = NumberOfItemsToLoadUsingDecimation,
			       		NumberOfItemsToLoadUsingPriorization = NumberOfItemsToLoadUsingPriorization,
			       		LoadMinsUsingPriorization = LoadMinsUsingPriorization,
			       		LoadMaxsUsingPriorization = LoadMaxsUsingPriorization,
			       		BufferSize = BufferSize,
			       		BufferLimitationMode = BufferLimitationMode
			       	};
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion
	}
}
