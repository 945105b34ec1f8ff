/*
 * Holds a list of time-range criteria shared by all derived filters, checks that the enabled
 * criteria form one consistent time mode, and reads and writes that list as XML. The
 * IXmlSerializable calls and ExtractFilter hand off to abstract On* methods, and derived classes
 * can call BaseReadXml and BaseWriteXml to handle the time-range part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Properties;

namespace ch.AlraBex.Lantaria.Client.Filters
{
	[Serializable]
	public abstract class Filter : IXmlSerializable
	{
		#region Public Properties

		public abstract IEnumerable<ItemCriterion> ItemCriteria { get; }

		/// <summary>
		/// Returns the live backing list rather than a copy, so callers add or remove criteria
		/// directly; validation and XML writing read this same list.
		/// </summary>
		public IList<TimeRangeCriterion> TimeRangeCriteria { get { return m_timeRangeCriteria; } }

		#endregion Public Properties

		#region Non-Public Fields

		const string XML_LIVE_HISTORICAL_TIME_CRITERIA = "LiveHistoricalTimeCriteria";
		const string XML_LIVE_HISTORICAL_TIME_CRITERION = "TimeRangeCriterion";
		readonly List<TimeRangeCriterion> m_timeRangeCriteria;

		#endregion Non-Public Fields

		#region Construction

		protected Filter()
		{
			m_timeRangeCriteria = new List<TimeRangeCriterion>();
		}

		#endregion Construction

		#region Public Methods

		public abstract void SetConfiguration(Common.Configuration.LantariaConfiguration configuration);

		public virtual bool ValidateFilter()
		{
			// Each shorter overload runs the full validation and discards the outputs it does not
			// return.
			TimeRangeSelectionMode? mode;
			ResultInfo[] results;
			return ValidateFilter(out mode, out results);
		}

		public virtual bool ValidateFilter(out TimeRangeSelectionMode? mode)
		{
			ResultInfo[] results;
			return ValidateFilter(out mode, out results);
		}

		public virtual bool ValidateFilter(out ResultInfo[] results)
		{
			TimeRangeSelectionMode? mode;
			return ValidateFilter(out mode, out results);
		}

		/// <summary>
		/// Only enabled criteria count. Any number of Historical criteria pass, but at most one
		/// Live or LiveandHistorical is allowed, and the two kinds cannot mix. For example,
		/// Historical then Historical gives true with mode Historical, while Live then Historical
		/// gives false with the LiveAndHistorical error.
		/// </summary>
		public virtual bool ValidateFilter(out TimeRangeSelectionMode? mode, out ResultInfo[] results)
		{
			mode = null;

			foreach (var criterion in m_timeRangeCriteria)
			{
				if (criterion.Enabled)
				{
					switch (criterion.TimeRangeSelectionMode)
					{
						case TimeRangeSelectionMode.Historical:
							if (mode == null || mode.Value == TimeRangeSelectionMode.Historical)
							{
								mode = TimeRangeSelectionMode.Historical;
								continue;
							}
							if (mode.Value == TimeRangeSelectionMode.Live || mode.Value == TimeRangeSelectionMode.LiveandHistorical)
							{
								// Mode is reset to null so a failed validation never reports a
								// partial mode.
								mode = null;
								results = new[] { new ResultInfo(Properties.Resources.FilterValidationError_LiveAndHistorical, Result.Error) };
								return false;
							}
							throw new NotSupportedException();

						case TimeRangeSelectionMode.Live:
						case TimeRangeSelectionMode.LiveandHistorical:
							if (mode == null)
							{
								mode = criterion.TimeRangeSelectionMode;
								continue;
							}
							if (mode.Value == TimeRangeSelectionMode.Historical)
							{
								mode = null;
								results = new[] { new ResultInfo(Properties.Resources.FilterValidationError_LiveAndHistorical, Result.Error) };
								return false;
							}
							// A second live-type criterion fails with the MultipleLive error,
							// whichever of the two live kinds came first.
							if (mode.Value == TimeRangeSelectionMode.Live
								|| mode.Value == TimeRangeSelectionMode.LiveandHistorical)
							{
								mode = null;
								results = new[] { new ResultInfo(Properties.Resources.FilterValidationError_MultipleLive, Result.Error) };
								return false;
							}
							throw new NotSupportedException();
						default:
							throw new NotSupportedException();
					}
				}
			}

			// A null mode here means there were no criteria or every criterion was disabled.
			if (mode != null)
			{
				results = new ResultInfo[0];
				return true;
			}

			results = new[] { new ResultInfo(Properties.Resources.FilterValidationError_NoTimeRange, Result.Error) };
			return false;
		}

		/// <summary>
		/// Delegates to the derived class to build the configuration-side filter.
		/// </summary>
		public ch.AlraBex.Lantaria.Common.Configuration.Filters.Filter ExtractFilter()
		{
			return OnExtractFilter();
		}

		#endregion Public Methods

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

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			OnReadXml(reader);
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			OnWriteXml(writer);
		}

		protected void BaseReadXml(XmlReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");
			// Clearing first makes reading replace the existing criteria instead of appending to
			// them.
			m_timeRangeCriteria.Clear();
			while (reader.Read())
			{
				// The closing tag of a criterion also carries this name, so end elements are
				// skipped. Disposing the subtree reader leaves the outer reader on that
				// criterion's end element, and the loop then continues.
				if (reader.Name == XML_LIVE_HISTORICAL_TIME_CRITERION && reader.NodeType != XmlNodeType.EndElement)
				{
					TimeRangeCriterion criterion = new TimeRangeCriterion();
					using (XmlReader subReader = reader.ReadSubtree())
					{
						((IXmlSerializable)criterion).ReadXml(subReader);
					}
					m_timeRangeCriteria.Add(criterion);
				}
				else if (reader.Name == XML_LIVE_HISTORICAL_TIME_CRITERIA && reader.NodeType == XmlNodeType.EndElement)
				{
					// Stops at the container's closing tag so later content is left for the
					// caller. Without a container, reading runs to the end of the input.
					break;
				}
			}
		}

		protected void BaseWriteXml(XmlWriter writer)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The element names written here are the same constants BaseReadXml matches, so
			// written output can be read back.
			writer.WriteStartElement(XML_LIVE_HISTORICAL_TIME_CRITERIA);

			foreach (TimeRangeCriterion criterion in m_timeRangeCriteria)
			{
				writer.WriteStartElement(XML_LIVE_HISTORICAL_TIME_CRITERION);
				((IXmlSerializable)criterion).WriteXml(writer);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		protected abstract void OnReadXml(XmlReader reader);
		protected abstract void OnWriteXml(XmlWriter writer);

		protected abstract Common.Configuration.Filters.Filter OnExtractFilter();
		
		#endregion Non-Public Methods
	}
}
