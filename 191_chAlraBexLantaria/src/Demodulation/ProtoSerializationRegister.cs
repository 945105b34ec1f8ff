/*
 * Registers the demodulation data item classes as protobuf-net subtypes of their parents in the
 * default runtime model. Items serialized as a base type therefore keep their concrete class.
 */
using ProtoBuf.Meta;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.Demodulation
{
	public static class ProtoSerializationRegister
	{
		public static void RegisterSubTypes()
		{
			// Tags run from 250000 to 250005 in call order; reordering or inserting a line shifts
			// them and changes how existing serialized data is read.
			int fieldNumber = 250000;
			RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(fieldNumber++,
																	typeof(DemodulationDataItem));
			RuntimeTypeModel.Default[typeof(DemodulationDataItem)].AddSubType(fieldNumber++,
																			typeof(DemodulationStaticDataItem));
			RuntimeTypeModel.Default[typeof(DemodulationDataItem)].AddSubType(fieldNumber++,
																			typeof(DemodulationDynamicDataItem));
			RuntimeTypeModel.Default[typeof(DemodulationStaticDataItem)].AddSubType(fieldNumber++,
																					typeof(DemodulationScalarDataItem));
			RuntimeTypeModel.Default[typeof(DemodulationDynamicDataItem)].AddSubType(fieldNumber++,
																					typeof(DemodulationSpectrumDataItem));
			RuntimeTypeModel.Default[typeof(DemodulationDynamicDataItem)].AddSubType(fieldNumber++,
																					typeof(DemodulationWaveformDataItem));
		}
	}
}
