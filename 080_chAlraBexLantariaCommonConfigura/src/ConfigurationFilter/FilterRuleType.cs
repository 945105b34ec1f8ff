/*
 * Lists the kinds of filter rule. Each member carries the string it is written under in XML, which
 * equals the member name, so renaming a member must keep its attribute string.
 */
using ch.AlraBex.Lantaria.Serializing;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
	public enum FilterRuleType
	{
		[XmlSerializedEnumMember("ChannelType")]
		ChannelType,
		[XmlSerializedEnumMember("MachineState_IsActive")]
		MachineState_IsActive,
		[XmlSerializedEnumMember("MeasurementType")]
		MeasurementType,
		[XmlSerializedEnumMember("Name")]
		Name,
		[XmlSerializedEnumMember("PhysicalQuantity")]
		PhysicalQuantity,
		[XmlSerializedEnumMember("Severity_CurrentState")]
		Severity_CurrentState,
		[XmlSerializedEnumMember("Value")]
		Value

	}
}
