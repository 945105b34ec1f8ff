/*
 * Handles Point2D? by delegating to a new Point2DSerializer on each call; null or empty text
 * parses to null, and a null value exports as a null string.
 */
using ch.AlraBex.Lantaria.Points;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class NullablePoint2DSerializer : XmlValueSerializer<Point2D?>
	{
		public override Point2D? Parse(string xmlValue)
		{
			if (!string.IsNullOrEmpty(xmlValue))
			{
				return new Point2DSerializer().Parse(xmlValue);
			}

			return null;
		}

		public override string Export(Point2D? value)
		{
			if (value.HasValue)
			{
				return new Point2DSerializer().Export(value.Value);
			}

			return null;
		}
	}
}
