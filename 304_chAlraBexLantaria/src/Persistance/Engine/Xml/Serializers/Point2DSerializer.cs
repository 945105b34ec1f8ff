/*
 * Writes a Point2D as "X,Y" using XmlConvert and parses that form back.
 */
using ch.AlraBex.Lantaria.Points;
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class Point2DSerializer : XmlValueSerializer<Point2D>
	{
		public override Point2D Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				// Empty text yields default(Point2D) rather than an error.
				return default(Point2D);
			}

			// "1.5,-2" gives X 1.5 and Y -2; XmlConvert never writes a comma as the decimal mark,
			// so splitting on it is unambiguous.
			string[] extractTokens = xmlValue.Split(',');

			return new Point2D(XmlConvert.ToDouble(extractTokens[0]), XmlConvert.ToDouble(extractTokens[1]));
		}

		public override string Export(Point2D value)
		{
			return $"{XmlConvert.ToString(value.X)},{XmlConvert.ToString(value.Y)}";
		}
	}
}
