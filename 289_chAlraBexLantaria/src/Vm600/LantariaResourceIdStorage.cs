namespace ch.AlraBex.Lantaria.Vm600
{
	public static class LantariaResourceIdStorage
	{
		public static class ElementNames
		{
			public const string _Vm600DevReadbackCfg = "Vm600DevReadbackCfg";

			public const string _Vm600DevReadbackCfg_ActivationDateTimeProp = "Vm600DevReadbackCfg_ActivationDateTimeProp";

			public const string _Vm600DevReadbackCfg_DevaceProp = "Vm600DevReadbackCfg_DevaceProp";

			public const string _Vm600DevReadbackCfg_DeviceSerializationVersion = "Vm600DevReadbackCfg_DeviceSerializationVersion";

			public const string _Vm600DevReadbackCfg_ModuleSlotNumberProp = "Vm600DevReadbackCfg_ModuleSlotNumberProp";

			public const string _Vm600DevReadbackCfg_SensorChains = "Vm600DevReadbackCfg_SensorChains";

			public const string _Vm600DevReadbackCfg_SerialNumbersOfModules = "Vm600DevReadbackCfg_SerialNumbersOfModules";

			public const string _Vm600DevReadbackCfg_Vm600RackProp = "Vm600DevReadbackCfg_Vm600RackProp";

			public const string _Vm600ResourceIDs_RelayEnergizedOn = "Vm600ResourceIDs_RelayEnergizedOn";
		}
	}
}
