namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class Vm600XmlUpgradeNames
	{
		public const string SemanticType = "SemanticType";

		public const string SemanticContext = "SemanticContext";

		public const string ObjectValueReference = "ObjectValueReference";

		public const string EntityType = "EntityType";

		public const string ParameterPropertyName = "Parameter";

		public const string ParameterEntityType = "Parameter";

		public const string DcDomainParametersElement = "DcDomainParameters";

		public const string DcDomainParametersContext = "DcDomainParameters";

		public const string DcDomainParametersUnConditionedContext = "UnConditioned";

		public const string DcDomainParametersConditionedContext = "Conditioned";

		public const string DcDomainNodeType = "Lantaria.Vm600.DcDomain";

		public const string PpsDomainNodeType = "Lantaria.Vm600.PpsDomain";

		public const string RicsDomainNodeType = "Lantaria.Vm600.RicsDomain";

		public const string CurrentTransmissionType = "Current";

		public const string ModularPowerOption = "ModularPower";
	}
}
