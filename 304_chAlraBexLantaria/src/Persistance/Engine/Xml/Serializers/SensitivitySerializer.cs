/*
 * Writes a Sensitivity as four semicolon-separated tokens: input value, input unit SystemName,
 * output value and output unit SystemName.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class SensitivitySerializer : XmlValueSerializer<Sensitivity>
	{
		public override Sensitivity Parse(string xmlValue)
		{
			// There is no empty-text check here. Null input throws NullReferenceException, and
			// empty input splits into one token, so indexing it throws IndexOutOfRangeException.
			string[] extractTokens = xmlValue.Split(';');

			return new Sensitivity(XmlConvert.ToSingle(extractTokens[0]), Unit.Get(extractTokens[1]), XmlConvert.ToSingle(extractTokens[2]), Unit.Get(extractTokens[3]));
		}

		public override string Export(Sensitivity value)
		{
			// A value missing either unit is rejected as ArgumentNullException on value.
			if (value.InputSensitivityUnit == null || value.OutputSensitivityUnit == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			return $"{XmlConvert.ToString(value.InputSensitivity)};{value.InputSensitivityUnit.SystemName};{XmlConvert.ToString(value.OutputSensitivity)};{value.OutputSensitivityUnit.SystemName}";
		}
	}
}
