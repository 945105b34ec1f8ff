/*
 * Holds the live-data time range settings as three single-configuration models (Standard,
 * Variables and Other), plus a Started flag and the advanced-mode switch. Every change in any of
 * the three models is forwarded as ConfigurationChanged followed by TimeRangeChanged. Switching
 * modes copies duration and interval values from one side to the other, then raises
 * IsConfiguredWithAdvancedModeChanged and ConfigurationChanged. WriteXml emits the flags as
 * attributes and one child element per model. ReadXml applies them back through the same property
 * setters, so loading raises the same events as editing.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
	public partial class LiveDataTimeRangeModel : IXmlSerializable
	{
		// Attributes
		private const string IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME = "IsConfiguredWithAdvancedMode";
		private const string STARTED_ATTRIBUTE_NAME = "Started";

		// Elements
		private const string STANDARD_CONFIGURATION_ELEMENT_NAME = "StandardConfiguration";
		/// <summary>
		/// Element names for the three models and the attribute names written on each of them;
		/// Duration is the nested element that holds DurationToLoad.
		/// </summary>
		private const string VARIABLES_CONFIGURATION_ELEMENT_NAME = "VariablesConfiguration";
		private const string OTHER_CONFIGURATION_ELEMENT_NAME = "OtherConfiguration";
		private const string DURATION_ELEMENT_NAME = "Duration";
		private const string INTERVAL_DURATION_UNIT_ATTRIBUTE_NAME = "IntervalDurationUnit";
		private const string INTERVAL_NUMBER_OF_ITEMS_ATTRIBUTE_NAME = "IntervalNumberOfItems";
		private const string IS_DATA_LOADED_FOR_A_NUMBER_OF_ITEMS_ATTRIBUTE_NAME = "IsDataLoadedForANumberOfItems";
		private const string NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME = "NumberOfItemsToLoad";

		// Event
		public event EventHandler<EventArgs> ConfigurationChanged;
		public event EventHandler<EventArgs> TimeRangeChanged;
		public event EventHandler IsConfiguredWithAdvancedModeChanged;

		public bool Started { get; set; }

		private bool m_isConfiguredWithAdvancedMode;
		public bool IsConfiguredWithAdvancedMode
		{
			get { return m_isConfiguredWithAdvancedMode; }
			set
			{
				// Returning early on an unchanged value means re-assigning the current mode, as
				// ReadXml may do, copies nothing and raises no events.
				if (value == m_isConfiguredWithAdvancedMode)
				{
					return;
				}

				m_isConfiguredWithAdvancedMode = value;

				// The null check lets the constructor set the mode before the three models exist;
				// the flag is then stored and the events raised, but nothing is copied.
				if (VariablesConfiguration != null)
				{
					// Entering advanced mode seeds both Variables and Other with the standard
					// duration and interval, leaving their NumberOfItemsToLoad and
					// IsDataLoadedForANumberOfItems as they were; each assignment that changes a
					// value raises ConfigurationChanged and TimeRangeChanged on this model.
					if (m_isConfiguredWithAdvancedMode)
					{
						VariablesConfiguration.DurationToLoad = StandardConfiguration.DurationToLoad;
						VariablesConfiguration.IntervalDurationUnit = StandardConfiguration.IntervalDurationUnit;
						VariablesConfiguration.IntervalNumberOfItems = StandardConfiguration.IntervalNumberOfItems;

						OtherConfiguration.DurationToLoad = StandardConfiguration.DurationToLoad;
						OtherConfiguration.IntervalDurationUnit = StandardConfiguration.IntervalDurationUnit;
						OtherConfiguration.IntervalNumberOfItems = StandardConfiguration.IntervalNumberOfItems;
					}
					else
					{
						// Leaving advanced mode takes the values from Other only;
						// VariablesConfiguration is not read back.
						StandardConfiguration.DurationToLoad = OtherConfiguration.DurationToLoad;
						StandardConfiguration.IntervalDurationUnit = OtherConfiguration.IntervalDurationUnit;
						StandardConfiguration.IntervalNumberOfItems = OtherConfiguration.IntervalNumberOfItems;
					}
				}

				// The mode events are raised after all copying, so their handlers see the models
				// already updated.
				NotifyIsConfiguredWithAdvancedModeChanged();
				NotifyConfigurationChanged();
			}
		}

		public LiveDataTimeRangeSingleConfigurationModel StandardConfiguration { get; private set; }
		public LiveDataTimeRangeSingleConfigurationModel VariablesConfiguration { get; private set; }
		public LiveDataTimeRangeSingleConfigurationModel OtherConfiguration { get; private set; }

		/// <summary>
		/// The mode is set before the models are created, which is why the setter checks for a null
		/// VariablesConfiguration.
		/// </summary>
		internal LiveDataTimeRangeModel()
		{
			this.Started = true;
			this.IsConfiguredWithAdvancedMode = true;

			// Standard keeps the type's default values; Variables loads 30 minutes and Other loads
			// 60 items, both with an interval of 1 second.
			this.StandardConfiguration = new LiveDataTimeRangeSingleConfigurationModel();

			this.VariablesConfiguration = new LiveDataTimeRangeSingleConfigurationModel
			{
				DurationToLoad = new Duration(30, DurationUnit.Minute),
				IntervalDurationUnit = DurationUnit.Second,
				IntervalNumberOfItems = 1
			};

			this.OtherConfiguration = new LiveDataTimeRangeSingleConfigurationModel
			{
				NumberOfItemsToLoad = 60,
				IntervalDurationUnit = DurationUnit.Second,
				IntervalNumberOfItems = 1,
				IsDataLoadedForANumberOfItems = true
			};

			// Subscribing after the initializers means the constructor's own assignments raise no
			// events on this model.
			this.StandardConfiguration.ConfigurationChanged += OnSingleConfigurationModelConfigurationChanged;
			this.VariablesConfiguration.ConfigurationChanged += OnSingleConfigurationModelConfigurationChanged;
			this.OtherConfiguration.ConfigurationChanged += OnSingleConfigurationModelConfigurationChanged;
		}

		/// <summary>
		/// Returning null is the usual answer for IXmlSerializable when no schema is provided.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			// Advances one node, then reads the two flags from the node the reader is on; a
			// missing or empty attribute keeps the current value, and any other non-boolean text
			// makes bool.Parse throw FormatException.
			reader.Read();

			string value = reader.GetAttribute(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME);

			if (!string.IsNullOrEmpty(value))
			{
				// Going through the setter can copy values between models here, before the
				// configuration elements below overwrite them.
				IsConfiguredWithAdvancedMode = bool.Parse(value);
			}

			value = reader.GetAttribute(STARTED_ATTRIBUTE_NAME);

			if (!string.IsNullOrEmpty(value))
			{
				Started = bool.Parse(value);
			}

			// Reads every following node until the reader has none left; unknown element names are
			// skipped, and a repeated configuration element overwrites the values from the earlier
			// one.
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.LocalName)
					{
						case STANDARD_CONFIGURATION_ELEMENT_NAME:
							// These locals are declared in the first case but scoped to the whole
							// switch, so the other two cases reuse them.
							bool isDataLoadedForANumberOfItems;
							int numberOfItemsToLoad;
							int intervalNumberOfItems;
							Duration durationToLoad;
							DurationUnit intervalDurationUnit;
							ReadConfigurationElement(reader, out isDataLoadedForANumberOfItems, out numberOfItemsToLoad, out intervalNumberOfItems, out durationToLoad, out intervalDurationUnit);

							// Each setter raises events only when its value changes; if one throws
							// LimitationException, it restores its own field and rethrows, while
							// the fields assigned before it keep their new values.
							StandardConfiguration.IsDataLoadedForANumberOfItems = isDataLoadedForANumberOfItems;
							StandardConfiguration.NumberOfItemsToLoad = numberOfItemsToLoad;
							StandardConfiguration.DurationToLoad = durationToLoad;
							StandardConfiguration.IntervalDurationUnit = intervalDurationUnit;
							StandardConfiguration.IntervalNumberOfItems = intervalNumberOfItems;
							break;

						case VARIABLES_CONFIGURATION_ELEMENT_NAME:
							ReadConfigurationElement(reader, out isDataLoadedForANumberOfItems, out numberOfItemsToLoad, out intervalNumberOfItems, out durationToLoad, out intervalDurationUnit);

							VariablesConfiguration.IsDataLoadedForANumberOfItems = isDataLoadedForANumberOfItems;
							VariablesConfiguration.NumberOfItemsToLoad = numberOfItemsToLoad;
							VariablesConfiguration.DurationToLoad = durationToLoad;
							VariablesConfiguration.IntervalDurationUnit = intervalDurationUnit;
							VariablesConfiguration.IntervalNumberOfItems = intervalNumberOfItems;
							break;

						case OTHER_CONFIGURATION_ELEMENT_NAME:
							ReadConfigurationElement(reader, out isDataLoadedForANumberOfItems, out numberOfItemsToLoad, out intervalNumberOfItems, out durationToLoad, out intervalDurationUnit);

							OtherConfiguration.IsDataLoadedForANumberOfItems = isDataLoadedForANumberOfItems;
							OtherConfiguration.NumberOfItemsToLoad = numberOfItemsToLoad;
							OtherConfiguration.DurationToLoad = durationToLoad;
							OtherConfiguration.IntervalDurationUnit = intervalDurationUnit;
							OtherConfiguration.IntervalNumberOfItems = intervalNumberOfItems;
							break;
					}
				}
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// The flags are written before the first child element starts, since XmlWriter accepts
			// attributes only before an element's content.
			writer.WriteAttributeString(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME, IsConfiguredWithAdvancedMode);
			writer.WriteAttributeString(STARTED_ATTRIBUTE_NAME, Started);

			// Each model becomes an element with four attributes and a Duration child, under the
			// same names ReadXml switches on.
			writer.WriteStartElement(STANDARD_CONFIGURATION_ELEMENT_NAME);

			writer.WriteAttributeString(IS_DATA_LOADED_FOR_A_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, StandardConfiguration.IsDataLoadedForANumberOfItems);
			writer.WriteAttributeString(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME, StandardConfiguration.NumberOfItemsToLoad);
			writer.WriteAttributeString(INTERVAL_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, StandardConfiguration.IntervalNumberOfItems);
			writer.WriteAttributeString(INTERVAL_DURATION_UNIT_ATTRIBUTE_NAME, StandardConfiguration.IntervalDurationUnit);

			writer.WriteStartElement(DURATION_ELEMENT_NAME);
			// DurationToLoad writes its own content inside the Duration element.
			StandardConfiguration.DurationToLoad.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteStartElement(VARIABLES_CONFIGURATION_ELEMENT_NAME);

			writer.WriteAttributeString(IS_DATA_LOADED_FOR_A_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, VariablesConfiguration.IsDataLoadedForANumberOfItems);
			writer.WriteAttributeString(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME, VariablesConfiguration.NumberOfItemsToLoad);
			writer.WriteAttributeString(INTERVAL_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, VariablesConfiguration.IntervalNumberOfItems);
			writer.WriteAttributeString(INTERVAL_DURATION_UNIT_ATTRIBUTE_NAME, VariablesConfiguration.IntervalDurationUnit);

			writer.WriteStartElement(DURATION_ELEMENT_NAME);
			VariablesConfiguration.DurationToLoad.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteStartElement(OTHER_CONFIGURATION_ELEMENT_NAME);

			writer.WriteAttributeString(IS_DATA_LOADED_FOR_A_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, OtherConfiguration.IsDataLoadedForANumberOfItems);
			writer.WriteAttributeString(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME, OtherConfiguration.NumberOfItemsToLoad);
			writer.WriteAttributeString(INTERVAL_NUMBER_OF_ITEMS_ATTRIBUTE_NAME, OtherConfiguration.IntervalNumberOfItems);
			writer.WriteAttributeString(INTERVAL_DURATION_UNIT_ATTRIBUTE_NAME, OtherConfiguration.IntervalDurationUnit);

			writer.WriteStartElement(DURATION_ELEMENT_NAME);
			OtherConfiguration.DurationToLoad.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private void NotifyConfigurationChanged()
		{
			// The null-conditional call makes raising an event with no subscribers a no-op.
			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyTimeRangeChanged()
		{
			// Only the child-model handler raises this event, so a mode switch that changes no
			// value in a child raises no TimeRangeChanged.
			TimeRangeChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyIsConfiguredWithAdvancedModeChanged()
		{
			IsConfiguredWithAdvancedModeChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnSingleConfigurationModelConfigurationChanged(LiveDataTimeRangeSingleConfigurationModel sender, EventArgs args)
		{
			// An exception thrown by a handler of these two events travels back into the child's
			// setter, where a LimitationException undoes the change.
			NotifyConfigurationChanged();
			NotifyTimeRangeChanged();
		}
	}
}
