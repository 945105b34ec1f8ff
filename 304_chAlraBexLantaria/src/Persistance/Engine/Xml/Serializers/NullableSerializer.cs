/*
 * Turns any struct serializer into its nullable form, handling the missing value itself and
 * passing everything else to the wrapped serializer.
 */
namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class NullableSerializer<T> : XmlValueSerializer<T?> where T : struct
	{
		private readonly XmlValueSerializer<T> _realSerializer;

		public NullableSerializer(XmlValueSerializer<T> realSerializer)
		{
			_realSerializer = realSerializer;
		}

		public override T? Parse(string xmlValue)
		{
			if (string.IsNullOrEmpty(xmlValue))
			{
				return null;
			}

			return _realSerializer.Parse(xmlValue);
		}

		public override string Export(T? value)
		{
			if (!value.HasValue)
			{
				// A missing value exports as an empty string, which Parse turns back into null.
				return string.Empty;
			}

			return _realSerializer.Export(value.Value);
		}
	}
}
