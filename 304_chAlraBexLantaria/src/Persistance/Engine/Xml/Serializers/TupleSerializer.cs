/*
 * Stores a two-item Tuple as each item's Write output joined by ';' and parses it back, converting
 * each token with TryConvertTo to its item type.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class TupleSerializer<T1, T2> : XmlValueSerializer<Tuple<T1, T2>>
	{
		public override Tuple<T1, T2> Parse(string xmlValue)
		{
			if (xmlValue == null)
			{
				throw new ArgumentNullException(nameof(xmlValue));
			}

			string[] split = xmlValue.Split(';');
			// Only the first two tokens are used. "3;4;5" yields (3, 4) and ignores the rest,
			// while "3" throws.
			if (split.Length < 2)
			{
				throw new InvalidOperationException("Corrupted data. (The coordinates are missing)");
			}

			string stringXAxisValue = split[0];
			string stringYAxisValue = split[1];
			T1 value1;
			if (!stringXAxisValue.TryConvertTo(out value1))
			{
				throw new InvalidOperationException($"Unable to parse value '{stringXAxisValue}' to data type '{typeof(T1).FullName}");
			}

			T2 value2;
			if (!stringYAxisValue.TryConvertTo(out value2))
			{
				throw new InvalidOperationException($"Unable to parse value '{stringYAxisValue}' to data type '{typeof(T2).FullName}");
			}

			return Tuple.Create(value1, value2);
		}

		public override string Export(Tuple<T1, T2> value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return value.Item1.Write() + ";" + value.Item2.Write();
		}

		/// <summary>
		/// Names the persisted type from both item types, for example "System.Tuple[System.Int32,
		/// System.Int32]" for int and int. This string is not the CLR FullName of Tuple&lt;int,
		/// int&gt;.
		/// </summary>
		public override string GetPersistanceType()
		{
			return $"{typeof(Tuple).FullName}[{typeof(T1).FullName}, {typeof(T2).FullName}]";
		}
	}
}
