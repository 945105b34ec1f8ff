using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxDataEntity : IXnpDataEntity
	{
		public override ushort ChannelId
		{
			get
			{
				switch (this)
				{
					case XmxFullSpectrumDataEntity fullSpectrum:
						return (fullSpectrum.XSpectrum as XmxDataEntity)?.ChannelId ?? 0;
					case XmxOrbitDataEntity orbit:
						return orbit.XWaveform?.ChannelId ?? 0;
					case XmxSpectrumDataEntity spectrum when ProcessingBlock is XmxDynamicProcessingBlock { IsActive: true }:
						return spectrum.GetReferenceOnDevice().ExtractChannelId();
					case XmxWaveformDataEntity waveform when ProcessingBlock is XmxDynamicProcessingBlock { IsActive: true }:
						return waveform.GetReferenceOnDevice().ExtractChannelId();
					default:
						return ProcessingBlock is XmxDynamicProcessingBlock { IsActive: true } processingBlock ? XmxDeviceReference.GetReferenceOnDevice(processingBlock).ExtractChannelId() : (ushort)0;
				}
			}
		}

		public bool MustControlCommunication => Sampling != null;

		public bool IsSystemGenerated => Parent is XmxDeviceProcessingBlock;
	}
}
