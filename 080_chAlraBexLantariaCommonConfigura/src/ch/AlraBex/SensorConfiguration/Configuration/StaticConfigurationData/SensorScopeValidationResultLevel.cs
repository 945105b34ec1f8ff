using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.SensorConfiguration.Configuration.StaticConfigurationData
{
	public enum SensorScopeValidationResultLevel
	{
		NonissueOfTypeLantariaNotOk = ValidationResultLevel.ActivationError
	}
}
