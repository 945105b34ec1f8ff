using System;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver;

/// <summary>
/// Defines a clock converter for XMC devices.
/// </summary>
public class XmcClockConverter : XnpDeviceClockConverter
{
    /// <summary>
    /// Constructor that initializes the clock converter to the device provided.
    /// </summary>
    /// <param name="deviceNameOrIpAddress">Name or TCP/IP address of the device with which we need to synchronize</param>
    public XmcClockConverter(string deviceNameOrIpAddress)
        : base(deviceNameOrIpAddress)
    { }

    private IStatusReader _statusReader;

    /// <summary>
    /// Sets or gets the reader to the supervisor to improve the time gap calculation.
    /// </summary>
    public IStatusReader StatusReader
    {
        get => _statusReader;
        set
        {
            // Setting the reader, including to null, recomputes the time gap at once so the offset
            // follows the new source.
            _statusReader = value;

            // Need to re-evaluate Time Gap
            InitializeDeviceTimeGap();
        }
    }

    protected override TimeSpan GetDifferenceBetweenDeviceAndHost()
    {
        // When the status reader has time information its difference is used and marked as
        // retrieved; otherwise the base device query decides.
        if (StatusReader is { HasTimeInformation: true })
        {
            TimeSuccessfullyRetrieved = true;
            return StatusReader.DifferenceBetweenDeviceAndHost;
        }

        return base.GetDifferenceBetweenDeviceAndHost();
    }
}
