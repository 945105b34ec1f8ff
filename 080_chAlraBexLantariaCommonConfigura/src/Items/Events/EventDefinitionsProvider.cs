using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    public static partial class EventDefinitionsProvider
    {
        public static readonly LantariaSystemGeneratedEventDefinition FixedLimitsServerAlarm
            = new LantariaSystemGeneratedEventDefinition("48D43BE7-FDA6-4782-9B31-3BDB8137D7D0", DataDomain.Machine, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition RingSectorAcceptanceRegionServerAlarm
            = new LantariaSystemGeneratedEventDefinition("83367A3C-F3B7-462E-B467-6DE06F0E9A3D", DataDomain.Machine, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition ConditionBasedAcceptanceRegionActivation
            = new LantariaSystemGeneratedEventDefinition("3AF816F3-CFD5-4B41-AEF3-DF4C4744E1FC", DataDomain.Machine, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition ConditionBasedAcceptanceRegionDeactivation
            = new LantariaSystemGeneratedEventDefinition("B03A2766-20DA-40C8-A4D4-7EBDF7261106", DataDomain.Machine, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition MachineState
            = new LantariaSystemGeneratedEventDefinition("E0FF490E-AD46-46C5-B51A-202A89AD9FAE", DataDomain.Machine, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition MachineTansientState
            = new LantariaSystemGeneratedEventDefinition("9513B945-2405-4448-B79B-FB0BC9B9B6E6", DataDomain.Machine, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition DeviceConnection
            = new LantariaSystemGeneratedEventDefinition("56779EA1-F93A-4AEE-B3D1-E0BA8ADFFCBF", DataDomain.Device, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition DeviceDisconnection
            = new LantariaSystemGeneratedEventDefinition("26CC9BE7-7CC0-40C3-99A8-57660790D974", DataDomain.Device, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition DeviceDriverPreloggingQueueCapacityReached
            = new LantariaSystemGeneratedEventDefinition("FBDCF109-9170-4107-B0E5-203E08D7EF62", DataDomain.Device, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition DeviceDriverPreloggingQueueFreeThresholdReached
            = new LantariaSystemGeneratedEventDefinition("5FF50817-B560-483D-BD5C-D8C7D4375450", DataDomain.Device, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition LowDiskSpaceWarningDown
            = new LantariaSystemGeneratedEventDefinition("28214233-1AD6-4B7C-AE5C-EE3684A0AAA8", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition LowDiskSpaceWarningUp
            = new LantariaSystemGeneratedEventDefinition("81B99BEF-4F0C-4FC2-8E97-113A3F39BB9B", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition LowDiskSpaceStopLoggingDown
            = new LantariaSystemGeneratedEventDefinition("E3B8F044-9262-45CC-AC5E-BD73ED985F34", DataDomain.System, LantariaEventLevel.Error);

        public static readonly LantariaSystemGeneratedEventDefinition LowDiskSpaceStopLoggingUp
            = new LantariaSystemGeneratedEventDefinition("1FE503CC-E01E-4166-950E-7CC869FF1755", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition NtpServerConnectionLost
            = new LantariaSystemGeneratedEventDefinition("76FA08E8-6F80-48BA-907D-83AC013CE80A", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition NtpServerConnectionRecovered
            = new LantariaSystemGeneratedEventDefinition("761C2BD3-DBA7-4CBB-BDC4-FA10F7D6A190", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition ReferenceTimeSettingsChanged
            = new LantariaSystemGeneratedEventDefinition("DDE89B55-B0B3-43CA-B369-0A49F6012096", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition ReferenceTimeChanged
            = new LantariaSystemGeneratedEventDefinition("1D8AA2CB-732C-4956-A0FF-76E2C9B5329D", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition ReferenceTimeCorrectionFinished
            = new LantariaSystemGeneratedEventDefinition("686300C8-3FF3-4780-A5E7-5EAB3401C6A2", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition ServerTimeChangedBackwards
            = new LantariaSystemGeneratedEventDefinition("44137F4A-DD3B-455F-BBDE-3D9F91440D54", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition MachineAlarmStateQueueFreeThresholdReached
            = new LantariaSystemGeneratedEventDefinition("88F261D7-EAE7-4BCB-849B-775B5A745149", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition MachineAlarmStategQueueCapacityReached
            = new LantariaSystemGeneratedEventDefinition("AAC16402-DD56-40A4-9CBC-361E09E6D908", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition DataManagerQueueCapacityReached
            = new LantariaSystemGeneratedEventDefinition("51BDA1AF-FD2B-4387-84E9-B02BBB5C786D", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition DataManagerQueueFreeThresholdReached
            = new LantariaSystemGeneratedEventDefinition("9085BA98-89BA-4CDA-B25F-99141CE2C9B5", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition DataLoggingManagerQueueCapacityReached
            = new LantariaSystemGeneratedEventDefinition("36BA05B3-8021-4DD0-AEA5-BA063F347952", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition DataLoggingManagerQueueFreeThresholdReached
            = new LantariaSystemGeneratedEventDefinition("B3047402-D072-43D2-905C-A73CCDC799CD", DataDomain.System, LantariaEventLevel.Information);

        public static readonly LantariaSystemGeneratedEventDefinition PostProcessingQueueCapacityReached
            = new LantariaSystemGeneratedEventDefinition("ECA678C7-BD0B-42E1-8F72-246310CBE57A", DataDomain.System, LantariaEventLevel.Warning);

        public static readonly LantariaSystemGeneratedEventDefinition PostProcessingQueueFreeThresholdReached
            = new LantariaSystemGeneratedEventDefinition("98B09B0A-C177-4DC4-AEE2-0F75965991CE", DataDomain.System, LantariaEventLevel.Information);

        static EventDefinitionsProvider()
        {
            LantariaResourceHelper.RegisterResourceProvider($"Resources{nameof(EventDefinitionsProvider)}", new ResourceManager(typeof(EventDefinitionsProvider)));
        }

        internal static void Register()
        {
        }
    }
}
