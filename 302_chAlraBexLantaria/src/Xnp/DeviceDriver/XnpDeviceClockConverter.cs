/*
 * Measures the offset between a device clock and the host by querying the device as an NTP server
 * through Rebex Ntp, supplying the value the DeviceClockConverter base asks for. Each attempt sets
 * a public flag recording whether it succeeded. Rounding is one second.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using Common;
using Common.Driver;
using Logging;
using Rebex.Net;

public class XnpDeviceClockConverter : DeviceClockConverter
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Xnp");

    /// <summary>
    /// True after the last GetDifferenceBetweenDeviceAndHost succeeded and false after it threw. It
    /// is a plain public field with no locking.
    /// </summary>
    public bool TimeSuccessfullyRetrieved;

    public XnpDeviceClockConverter(string deviceNameOrIpAddress)
        : base(deviceNameOrIpAddress)
    {
    }

    protected override TimeSpan Rounding => TimeSpan.FromSeconds(1);

    protected override TimeSpan GetDifferenceBetweenDeviceAndHost()
    {
        try
        {
            var offset = GetNtpTimeDifference();
            TimeSuccessfullyRetrieved = true;
            return offset;
        }
        catch (Exception)
        {
            TimeSuccessfullyRetrieved = false;
            throw;
        }
    }

    protected TimeSpan GetNtpTimeDifference()
    {
        try
        {
            // Uses NTP version 4 with a timeout of 20000 (Rebex takes milliseconds). The stratum
            // check is skipped, so a device reporting any stratum is still accepted.
            var ntp = new Ntp(DeviceIdentifier)
            {
                VersionNumber = 4,
                Timeout = 20000,
                SkipStratumCheck = true
            };

            _logger.Trace($"{nameof(XnpDeviceDriver)}('{DeviceIdentifier}') is trying to read ntp time.");
            var response = ntp.GetTime();
            _logger.Trace(
                $"{nameof(XnpDeviceDriver)}('{DeviceIdentifier}') received ntp time response {response.TimeOffset.ToTimeSpan()}.");
            return response.TimeOffset.ToTimeSpan();
        }
        catch (Exception e)
        {
            // The failure is logged as a warning and then rethrown, so the caller still sees the
            // exception and the flag ends up false.
            _logger.Warning(e, "{XnpDeviceDriver.Name}('{Ip}') failed to read ntp time.", DeviceIdentifier);
            throw;
        }
    }
}
