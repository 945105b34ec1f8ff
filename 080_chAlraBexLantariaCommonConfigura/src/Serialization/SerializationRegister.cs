using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization
{
	public static class SerializationRegister
	{
		public static void RegisterDefinitions()
		{
			ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(PackageIdentifier.Standard, new IPackageUpgrade[]
			{
				new Convert3V1To3V2(),
				new Convert3V3To3V4(),
				new Convert3V4To3V5(),
				new Convert3V5To3V6(),
				new Convert3V6To3V7(),
				new Convert3V7To3V8(),
				new Convert3V8To3V9(),
				new Convert3V9To3V10(),
				new Convert3V10To3V11(),
				new Convert3V11To3V12(),
				new Convert3V12To3V13(),
				new Convert3V13To3V14(),
				new Convert3V14To3V15(),
				new Convert3V15To3V16(),
				new Convert3V16To3V17(),
				new Convert3V17To3V18(),
				new Convert3V18To3V19(),
				new Convert3V19To3V20(),
				new Convert3V20To3V21(),
				new Convert3V21To3V22(),
				new Convert03V22To03V23(),
				new Convert03V23To03V24(),
				new Convert03V24To03V25(),
				new Convert03V25To03V26(),
				new Convert03V26To03V27(),
				new Convert03V27To03V28(),
				new Convert03V28To03V29(),
				new Convert03V29To03V30(),
				new Convert03V30To03V31(),
				new Convert03V31To03V32()
			});

			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.AnalogOutput.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeBase.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LantariaConfiguration.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.TimeRangeOptionsBase.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.ConditionalServerAlarm.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.FixedLimitsAlarmLimit.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.FixedLimitsServerAlarm.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.RingSectorAcceptanceRegionServerAlarm.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.ServerAlarm.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.ServerFixedLimitsAlarm.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.ServerFixedLimitsAlarmLimit.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors.Connection.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors.DeviceInputOutputIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.ConnectionUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.DeviceConnection.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.DeviceUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.JumperUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.SystemBusLineUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.SystemBusUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.SystemUsage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Condition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.ConditionFormula.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.FormulaInput.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.FormulaInputSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.MachineStateFormulaInputSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.MeasurementQualityFormulaInputSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.MeasurementSeverityFormulaInputSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.MeasurementValueFormulaInputSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.BooleanTestValue.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticDataTestValue.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData.PhasorData.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData.ScalarData.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData.VectorData.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaCondition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaDataCondition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaGroupCondition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaStateCondition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ChannelTypeFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ConfigurationFilter.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ConfigurationFilterRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.FilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.MachineStateActiveFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.MeasurementTypeFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.PhysicalQuantityFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.PhysicalValueFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.SeverityFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.StringFilterRuleSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DcDomainParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DcDomainWithMidRangeParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.FrequencyDomainBandsParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.FrequencyDomainFrequencyParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.FrequencyDomainParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.TimeDomainParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.WaveformPointDataEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.Averaging.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.DomainParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.SpeedDomainParameter.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.ConnectorConfigurationBase.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.DeviceSubDataInterfaceIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices.DevicesDataInterfaceIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server.DiscoveredServerIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server.ServerIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server.SpecifiedServerIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.AlarmEventLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalSingleValueBasedLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalTimeBasedLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalValueBasedLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataLogging.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageFolder.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageGroupBase.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorageRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorageGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorageGroupBase.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorageRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.GenericDataLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.HiddenDataStorageGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.LogAllGatewayDataLoggingRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.AlarmEventLogging.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.AlarmStateRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.GenericLogging.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.MachineStateGenericLogging.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.MachineStateRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.SpeedBasedMachineStateRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.StepBasedMachineStateRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.TimeBasedMachineStateRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorage.LogAllEventRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataDiagnostic.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataDiagnosticContainer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataDiagnosticRule.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataDiagnosticRuleGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataFlaggingTrigger.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataPurge.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataReductionOptions.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataSelectionOptions.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DatabaseBackup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OfflineDataStorage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OldDataFlaggingOptions.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.OldDataSelectionOptions.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.CutoffFrequenciesParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.FrequencySpanParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.MonitoringFrequencySpanParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Gateways.Gateway.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Gateways.GatewayGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Gateways.HdaGateway.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.DataSharingServer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.HardwareDevice.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.ProcessingBlock.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Server.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.ServerProcessingBlock.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.DataDiagnosticEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaAlarmEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaPersistedEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaSystemGeneratedEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaUserGeneratedEventEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition.DataDiagnosticEventDefinition.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaAlarmStateEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaStateEntity.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaStateEntityIdentifier.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.LogicalFunction.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.LogicalFunctionConnector.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionAndGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionInputGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionNotGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionOrGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionOutputGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionVoteGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates.LogicalFunctionXooYGate.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.Bearing.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.BearingPlane.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.DescribedMachineComponent.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.DescribedMachineComponentConnection.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.Facility.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.FacilityUnit.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.FacilityUnitChild.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.GeneratorLarge.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.Machine.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponent.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentPointLocation.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineTrain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineUnit.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineryConfigurationNode.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineryContainer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MeasurementPlane.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.Shaft.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.ShaftChild.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.ShaftMeasurementPlane.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.Stage.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.StandardSamplingSettings.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.CustomComposedSensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.CustomGenericTransducerSensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.GenericSensorOkCheck.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.Ipc707SilSensorOkCheck.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.SensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.SystemComposedSensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.SystemGenericTransducerSensorChain.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog.SensorChainCatalog.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.GalvanicSeparatorConfiguration.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SensorComponentConfiguration.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.CustomMachineState.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.MachineState.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.MachineStatesContainer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.MachineStatesGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.OldMachineState.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.StatesGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.TransientMachineState.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.TransientMachineStates.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.States.TransientMachineStatesGroup.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600Rack.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600RackCompatibleCard.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice.DeviceRackInfo.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice.Vm600DeviceConfigurationContainer.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Sensors.GainConverterInputParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Sensors.LinearSignalConverterInputParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterDefinition(global::ch.AlraBex.Lantaria.Common.Sensors.SensorComponentSignalConverterParameters.PersistanceDefinition);
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Alarms.AlarmBooleanEntityLimit>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors.ConnectionType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaDataCondition.ConditionOperator>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaGroupCondition.ConditionOperator>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Conditions.LantariaStateCondition.ConditionOperator>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ChannelType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.ComparisonOperator>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.FilterRuleType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.MeasurementType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationStatus>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DirectDataQueryMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ScalarComponentDimension>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.AlarmEventLoggingRuleDurationMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.GenericLoggingRuleScope>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule.LoggingTriggerMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.LoggingRuleMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.LoggingRuleScope>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.DynamicInputChannelCoupling>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.EdgeOfDetection>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventLevel>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineUnitType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Measurements.FrequencyDomainCalculationMethod>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.DigitalDataType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusMemorySpace>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Relays.RelayNormalMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.RotationDirection>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.SamplingMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ShaftOrientation>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ShaftReversibleUnitBase>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ShaftRotationDirectionMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.SignalTransmissionMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.ViewDirection>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600ManagedByMode>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600RackType>();
			ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<global::ch.AlraBex.Lantaria.Common.Configuration.VotingLogicMethod>();
		}
	}
}
