using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// Reads the data of the filtered-orbit entity extracted by a common extracted data reader (and thus avoids to re-obtain them through XNP).
    /// Each extracted data reader has a XnpDataReader that manages this.
    /// </summary>
    public abstract class XnpFilterOrbitDataReader : XnpDualExtractedDataReader<IFilteredOrbitDataEntity, ILantariaFilteredOrbitDataItem>
    {
        public override DataClassId DataClassId => DataClassId.PrincipalModeFilteredOrbit;

        protected XnpFilterOrbitDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)
        {
        }

        //hardware do not allow getting a subset of channel data, all the measurements are filled by default.
        //as a result, we do not decouple filtering in this case, all has to be requested.
        public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            return [];
        }
    }
}
