/*
 * Tells the spectrum driver whether a packet carries a full spectrum, using the
 * "IsWaveformComplex" value in the packet's data block. Initialize first runs the base setup and
 * then registers that value's element under its name. GetIsFullSpectrum looks the element up again
 * by the same name, so Initialize must have run before it is called.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.XnpParsers;

class Mpc4g2SpectrumDataParser :
    Mpc4g2SpectrumDataDriver
{
    const string IS_WAVEFORM_COMPLEX = "IsWaveformComplex";

    public Mpc4g2SpectrumDataParser(IDevice device, IEnumerable<IMpc4g2SpectrumDataEntity> entities, int configId) :
        base(device, entities, configId)
    { }

    public override void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        base.Initialize(packetDescription, dataTimestampSetter);

        AddConfigurationMappingElement(IS_WAVEFORM_COMPLEX,
            Parser.GetDataBlockValueElement(IS_WAVEFORM_COMPLEX));
    }
    /// <summary>
    /// Reads the value as an unsigned 32-bit integer and cast to int, so any nonzero value, such as
    /// 1, means full spectrum and only 0 means not.
    /// </summary>
    protected override bool GetIsFullSpectrum(XnpSectionCollection sectionCollection)
    {
        return (GetConfigurationMappingElement(IS_WAVEFORM_COMPLEX).GetValue(sectionCollection,
            (b, i) => (int)BitConverter.ToUInt32(b, i)) != 0);
    }
}
