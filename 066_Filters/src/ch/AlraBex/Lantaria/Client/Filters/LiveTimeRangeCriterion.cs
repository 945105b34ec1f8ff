using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Filters.Properties;

namespace ch.AlraBex.Lantaria.Client.Filters
{
	/// <summary>
	/// Live time range settings: how many items or how much time the live buffer keeps.
	/// </summary>
	[Serializable]
	public class LiveTimeRangeCriterion : ICloneable<LiveTimeRangeCriterion>, IXmlSerializable
	{
		#region Public Properties
		/// <summary>
		/// Update rate
		/// </summary>
		public Duration UpdateRate { get; set; }
		/// <summary>
		/// Buffer size to keep loaded (live) items. 0 for unlimited size.
		/// </summary>
		public int BufferSize { get; set; }
		/// <summary>
		/// Duration of time range data to keep to. 0 for unlimited (or until memory is exhausted).
		/// </summary>
		public Duration BufferDuration { get; set; }
		/// <summary>
		/// Gets or sets buffer limitation mode.
		/// </summary>
		public BufferLimitationMode BufferLimitationMode { get; set; }

		/// <summary>
		/// Gets or sets whether live visualization is loaded with empty buffer or buffer gets loaded.
		/// </summary>
		public bool IsStartWithEmptyBuffer { get; set; }

		/// <summary>
		/// Short localized text for item criterion
		/// </summary>
		[XmlIgnore]
		public String DisplayedText
		{
			get
			{
				// ByItemCount shows the item count, with 0 meaning unlimited; ByTimeSpan shows the
				// buffer duration; any other mode counts as unlimited.
				if (BufferLimitationMode == BufferLimitationMode.ByItemCount)
				{
					string displayedBufferSize = BufferSize == 0 ? Properties.Resources.TimeCriterionControl_UnlimitedBufferSize : BufferSize.ToString(CultureInfo.InvariantCulture);
					return string.Format(Properties.Resources.TimeCriterionControl_BufferSize, displayedBufferSize);
				}
				
				if (BufferLimitationMode == BufferLimitationMode.ByTimeSpan)
				{
					return string.Format(Properties.Resources.TimeCriterionControl_Duration, BufferDuration.Value, BufferDuration.Unit.ToLocalizedString(false));
				}

				return Properties.Resources.TimeCriterionControl_UnlimitedBufferSize;
			}
		}

		#endregion Public Properties

		#region Construction

		/// <summary>
		/// Defaults: keep up to 500 items, or 30 minutes when limited by time span.
		/// </summary>
		public LiveTimeRangeCriterion()
		{
			BufferLimitationMode = BufferLimitationMode.ByItemCount;
			BufferSize = 500;
			BufferDuration = new Duration(30, DurationUnit.Minute);
			UpdateRate = Duration.Zero;
		}

		#endregion Construction

		#region Non-Public Fields

		const string XML_BUFFER_SIZE = "BufferSize";
		const string XML_BUFFER_CONSERVATION_MODE = "BufferLimitationMode";
		const string XML_BUFFER_DURATION = "BufferDuration";
		const string XML_START_WITH_EMPTY_BUFFER = "StartWithEmptyBuffer";

		#endregion Non-Public Fields

		#region ICloneable<LiveTimeRangeCriterion> Members

		/// <summary>
		/// IsStartWithEmptyBuffer is copied along with the other settings.
		/// </summary>
		public LiveTimeRangeCriterion Clone()
		{
			return new LiveTimeRangeCriterion
			       	{
			       		BufferDuration = BufferDuration,
			       		BufferLimitationMode = BufferLimitationMode,
			       		BufferSize = BufferSize,
			       		IsStartWithEmptyBuffer = IsStartWithEmptyBuffer,
			       		UpdateRate = UpdateRate
			       	};
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region IXmlSerializable Members

		/// <summary>
		/// This method is reserved and should not be used.
		/// When implementing the IXmlSerializable interface, you should return null 
		/// from this method, and instead, if specifying a custom schema is required, use 
		/// the XmlSchemaProviderAttribute to specify a static schema.
		/// </summary>
		/// <returns>An XmlSchema that describes the XML representation of the object that is produced by the 
		/// WriteXml method and consumed by the ReadXml method.</returns>
		XmlSchema IXmlSerializable.GetSchema() { return null; }

		/// <summary>
		/// Attributes must be read before ReadStartElement moves past the start tag.
		/// StartWithEmptyBuffer must be present and hold a valid bool, or bool.Parse throws.
		/// UpdateRate is not read and keeps its default.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			reader.MoveToContent();

			BufferSize = reader.GetAttribute<int>(XML_BUFFER_SIZE);
			BufferLimitationMode = reader.GetAttribute<BufferLimitationMode>(XML_BUFFER_CONSERVATION_MODE);

			var v = reader.GetAttribute(XML_START_WITH_EMPTY_BUFFER);
			IsStartWithEmptyBuffer = bool.Parse(v);

			// Moves to the first child, which must be the BufferDuration element written by
			// WriteXml.
			reader.ReadStartElement();

			using (XmlReader subreader = reader.ReadSubtree())
			{
				BufferDuration = Duration.ReadXml(subreader);
			}
		}

		/// <summary>
		/// Writes attributes before the child element, as an XmlWriter requires; UpdateRate is not
		/// written.
		/// </summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString(XML_BUFFER_SIZE, BufferSize);
			writer.WriteAttributeString(XML_BUFFER_CONSERVATION_MODE, BufferLimitationMode);
			writer.WriteAttributeString(XML_START_WITH_EMPTY_BUFFER, IsStartWithEmptyBuffer);

			writer.WriteStartElement(XML_BUFFER_DURATION);
			BufferDuration.WriteXml(writer);
			writer.WriteEndElement();
		}

		#endregion
	}
}
