namespace ch.AlraBex.Lantaria.Modbus.Driver;

internal static class DriverStrings
{
    public const string LoggerName = "Lantaria.Modbus.Driver.ModbusDeviceDriver";

    public const string UnsupportedDevicePart1 = ": Configuration must support ModbusDevice, but type ";

    public const string UnsupportedDevicePart2 = " given";

    public const string StandbyEnteredPart1 = ": Disabling device driver on ";

    public const string StandbyEnteredPart2 = " to go in standby mode";

    public const string StandbyLeftPart1 = ": Enabling device driver on ";

    public const string StandbyLeftPart2 = " to leave standby mode";

    public const string AlreadyStartedPart1 = ": The device ";

    public const string AlreadyStartedPart2 = " is in an invalid state";

    public const string NotStartedPart1 = ": The device ";

    public const string NotStartedPart2 = " is in an invalid state";

    public const string WorkerThreadNamePart1 = "ModbusDevice.";

    public const string WorkerThreadNamePart2 = ".WorkerThread";

    public const string StartedPart1 = ": The device ";

    public const string StartedPart2 = " has been started";

    public const string StoppedPart1 = ": The device ";

    public const string StoppedPart2 = " has been stopped";

    public const string NothingToAcquirePart1 = ": The configuration of modbus device ";

    public const string NothingToAcquirePart2 = " is incomplete";

    public const string ConnectingPart1 = ": Opening the interface of the device ";

    public const string ConnectingPart2 = "";

    public const string InterfaceCreationFailed = ": Failed to open the Modbus interface";

    public const string Connected = ": Modbus interface is open";

    public const string DataRequested = ": Data of the device is requested";

    public const string TooSlowPart1 = ": device ";

    public const string TooSlowPart2 = " exceeds its acquisition cycle. ";

    public const string TooSlowPart3 = "previous cycle trigger was at ";

    public const string TooSlowPart4 = " previous cycle processing time was ";

    public const string TooSlowPart5 = " ";

    public const string TooSlowPart6 = "next cycle trigger is at ";

    public const string TooSlowPart7 = "";

    public const string TimestampFormat = "HH:mm:ss:ff";

    public const string DurationFormat = "HH:mm:ss:ff";

    public const string AcquisitionFailed = ": unexpected exception has been thrown";

    public const string InterfaceDisposalFailed = ": exception on disposing the Modbus interface";

    public const string Disconnected = ": Modbus interface is closed";

    public const string InvalidUpdateRatePart1 = ": device contains an unsupported polling rate for the processing block ";

    public const string InvalidUpdateRatePart2 = ". ";

    public const string InvalidUpdateRatePart3 = "The processing block will be discarded. Minimum supported polling rate is ";

    public const string InvalidUpdateRatePart4 = " ms";
}
