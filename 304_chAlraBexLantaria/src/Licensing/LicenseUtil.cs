/*
 * Licence states a product can be in, and integer codes for licence fields such as edition,
 * channel counts, tag counts and support. CodeType members have explicit values with gaps;
 * LicenseMode members are implicit and start at Demo = 0.
 */
using Infralution.Licensing;

namespace ch.AlraBex.Lantaria.Licensing
{
    public enum LicenseMode
    {
        Demo,
        OutOfDate,
        Invalid,
        Expired,
        Licensed,
        FreeLicense,
        ObserverOnly,
        LicenseFileNotFound
    }

    public enum CodeType
    {
        OrderType = 10,
        Language = 20,
        SoftwareEdition = 30,
        XmvChannels = 40,
        XmcChannels = 41,
        OptionalPackages = 50,
        ModbusServerTags = 100,
        ModbusClientTags = 110,
        OpcServerTags = 120,
        OpcClientTags = 130,
        ProductSupport = 210
    }
}
