/*
 * Handles simple types by passing values through the TryConvertTo and Write extension methods.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class XmlGenericTypeSerializer<T> : XmlValueSerializer<T>
	{
		public override T Parse(string xmlValue)
		{
			T rtnVal;
			if (!xmlValue.TryConvertTo(out rtnVal))
			{
				// A failed conversion throws InvalidOperationException naming the input text and
				// the target type, for example "abc" with System.Int32.
				throw new InvalidOperationException(string.Format(Localizer.INVARIANT("Unable to parse value '{0}' to data type '{1}'"),
																  xmlValue,
																  typeof(T).FullName));
			}

			return rtnVal;
		}

		public override string Export(T value)
		{
			return value.Write();
		}
	}
}
