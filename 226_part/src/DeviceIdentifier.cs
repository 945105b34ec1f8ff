/// <summary>
/// Holds a subsystem number and a device number as one value; assigning it copies both fields.
/// </summary>
internal struct DeviceIdentifier {
    public int SubsystemId;
    public int DeviceId;
}
