namespace ch.AlraBex.Lantaria.Utilities
{
	internal static class StringResources
	{
		internal const string ch_AlraBex_Lantaria_Common_Configuration_DataDiagnostic_System_Configuration_Node_Guid = "f3342084-608d-4b7a-be36-34da171aba9b";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_DataLogging_System_Configuration_Node_Guid = "1aa41b69-97ad-47f1-bbfd-6ab5d76f0152";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_DataManagement_Guid = "8f4e717f-e080-492f-a76e-fd996ca68c96";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_GatewayGroup_System_Configuration_Node_Guid = "20ea78ec-c947-48a8-a202-116f68fea906";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Definition_Guid = "b50f8741-5d2f-4b28-8373-f6235815eb92";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity0_Guid = "a1832a7c-28a0-448a-8cf2-412fc1c2c635";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity1_Guid = "b973ea5c-1c32-4be8-afc2-add8a38a5090";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity2_Guid = "b9944460-3f5d-455c-bf63-1b10bac29fc9";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity3_Guid = "2de22e0f-a049-45cb-82f3-f5dacb56bfca";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity4_Guid = "735f6efd-cd15-4145-81fd-bdd83fe5e304";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Unknown_Guid = "ca333fbc-2b1c-404d-a68f-cfae3e609f32";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_Definition_Guid = "6624da1f-1b49-4a8e-b1d5-daffba9a9e46";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_False_Guid = "3a35e4dd-23a3-4f8e-b627-baa468ddc8a5";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_True_Guid = "47222e7c-8aae-4e18-bdf7-c87d0e5efb3f";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_Unknown_Guid = "cffa9cf2-b60c-442c-9351-83256f863111";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_Connected_Guid = "c5f50047-0304-434b-b8cf-6f32c5dccbba";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_Definition_Guid = "69bef0f3-7c67-4f92-b41b-165c8539681e";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_NotConnected_Guid = "6a4e989c-801a-43d0-afdf-07efc893f2b5";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_Definition_Guid = "8190b5ff-8dd4-4277-b7ec-ad107f2800b7";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_False_Guid = "2cdc9319-455e-4933-9562-722df9884939";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_True_Guid = "072ff51c-fed5-4847-bf3e-f76a21b9fe34";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_Unknown_Guid = "9f48a918-3a29-4181-8b63-dac1ad00338b";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_LantariaServer_System_Configuration_Node_Guid = "d1979a3f-9879-4b00-a7f9-05804cf44414";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_MachineStatesContainer_System_Configuration_Node_Guid = "51637900-b403-46da-bb77-fc98df82a4cd";

		internal const string ch_AlraBex_Lantaria_Common_Configuration_MachineStatesGroup_System_Configuration_Node_Guid = "8bc17e7c-1982-414b-9f56-405ffd7b4e0f";
	}
}
