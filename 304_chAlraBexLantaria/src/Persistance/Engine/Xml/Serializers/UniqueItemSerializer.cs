using System;
using System.Globalization;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	/// <summary>
	/// Stores an IUniqueItem as its Guid, taken by the supplied extractor, and resolves it again
	/// through UniqueItemStore.Instance.
	/// </summary>
	public class UniqueItemSerializer<T> : XmlValueSerializer<T> where T : IUniqueItem
	{
		private readonly Func<T, Guid> _idExtractor;

		public UniqueItemSerializer(Func<T, Guid> idExtractor)
		{
			_idExtractor = idExtractor;
		}

		public override T Parse(string xmlValue)
		{
			Guid value;
			if (Guid.TryParse(xmlValue, out value))
			{
				return UniqueItemStore.Instance.Get<T>(value);
			}

			// Text that is not a Guid yields default(T) instead of throwing.
			return default(T);
		}

		public override string Export(T value)
		{
			// A null format writes the hyphenated 32-digit form, which Guid.TryParse in Parse
			// accepts.
			return _idExtractor(value).ToString(null, CultureInfo.InvariantCulture);
		}
	}
}
