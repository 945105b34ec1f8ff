/*
 * Extends a value axis with probe and tacho orientations, a rotation direction and an
 * origin-at-probe flag, and saves and loads them as XML. WriteXml emits an AngularAxis element
 * that carries the two flags as attributes, has the orientations as optional children, and wraps
 * the base class's own output in a Base child. ReadXml walks that shape by element name: it reads
 * the attributes, builds each orientation from its subtree and hands the Base subtree to the base
 * reader.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration;
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class AngularValueAxis : ValueAxis
	{
		private const string XML_ELEMENT_ANGULAR_AXIS = "AngularAxis";
		private const string XML_ELEMENT_TACHO_ORIENTATION = "TachoOrientation";
		private const string XML_ELEMENT_PROBE_ORIENTATION = "ProbeOrientation";
		private const string XML_ELEMENT_BASE = "Base";
		private const string XML_ATTRIBUTE_ROTATION_DIRECTION = "RotationDirection";
		private const string XML_ATTRIBUTE_ORIGIN_AT_PROBE_LOCATION = "OriginAtProbeLocation";

		public override AxisType Type => AxisType.AngularValueAxis;

		public AngleValue ProbeOrientation
		{
			get;
			private set;
		}

		public AngleValue TachoOrientation
		{
			get;
			private set;
		}

		public RotationDirection RotationDirection { get; private set; }

		public bool OriginAtProbeLocation { get; private set; }

		/// <summary>
		/// Leaves both orientations null and the other two properties at their defaults.
		/// AxisFactory builds axes this way, so ReadXml supplies any values.
		/// </summary>
		public AngularValueAxis(PlotModel plotModel)
			: base(plotModel)
		{
		}

		public AngularValueAxis(PlotModel plotModel, AngleValue probeOrientation, AngleValue tachoOrientation, RotationDirection rotationDirection, bool originAtProbeLocation)
			: base(plotModel)
		{
			ProbeOrientation = probeOrientation;
			TachoOrientation = tachoOrientation;
			RotationDirection = rotationDirection;
			OriginAtProbeLocation = originAtProbeLocation;
		}

		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("AngularAxis");
			writer.WriteAttributeString("OriginAtProbeLocation", OriginAtProbeLocation);
			writer.WriteAttributeString("RotationDirection", RotationDirection);
			// A null orientation writes no element, so reading the XML back leaves it null rather
			// than creating an empty AngleValue.
			if (TachoOrientation != null)
			{
				writer.WriteStartElement("TachoOrientation");
				TachoOrientation.WriteXml(writer);
				writer.WriteEndElement();
			}
			if (ProbeOrientation != null)
			{
				writer.WriteStartElement("ProbeOrientation");
				ProbeOrientation.WriteXml(writer);
				writer.WriteEndElement();
			}
			// The Base wrapper lets ReadXml find the base state by name and pass it an isolated
			// subtree.
			writer.WriteStartElement("Base");
			base.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		public override void ReadXml(XmlReader reader)
		{
			// The do/while examines the node the reader is already on before the first Read, so
			// the element at the starting position is handled too.
			do
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				switch (reader.LocalName)
				{
				case "AngularAxis":
				{
					// A missing or empty attribute keeps the current value. Text that is not
					// recognised makes Enum.Parse or bool.Parse throw.
					string attribute = reader.GetAttribute("RotationDirection");
					if (!string.IsNullOrEmpty(attribute))
					{
						RotationDirection = (RotationDirection)System.Enum.Parse(typeof(RotationDirection), attribute);
					}
					string attribute2 = reader.GetAttribute("OriginAtProbeLocation");
					if (!string.IsNullOrEmpty(attribute2))
					{
						OriginAtProbeLocation = bool.Parse(attribute2);
					}
					continue;
				}
				case "TachoOrientation":
					// ReadSubtree confines AngleValue to this element. Disposing the subtree
					// reader leaves the outer reader at the element's end, so the outer loop
					// continues after it.
					using (XmlReader reader2 = reader.ReadSubtree())
					{
						TachoOrientation = new AngleValue();
						TachoOrientation.ReadXml(reader2);
						continue;
					}
				case "ProbeOrientation":
					using (XmlReader reader3 = reader.ReadSubtree())
					{
						ProbeOrientation = new AngleValue();
						ProbeOrientation.ReadXml(reader3);
						continue;
					}
				case "Base":
					using (XmlReader reader4 = reader.ReadSubtree())
					{
						// The first Read moves onto Base. The second moves to the next node, which
						// in XML written by WriteXml is the base class's element.
						reader4.Read();
						reader4.Read();
						base.ReadXml(reader4);
						continue;
					}
				}
			}
			while (reader.Read());
		}
	}
}
