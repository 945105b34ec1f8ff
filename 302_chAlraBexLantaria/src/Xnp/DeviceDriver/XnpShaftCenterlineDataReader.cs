/*
 * Fixes the dual extracted-data reader to shaft centerline entities producing vector data items
 * and adds no behaviour of its own.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public abstract class XnpShaftCenterlineDataReader : XnpDualExtractedDataReader<IShaftCenterlineDataEntity,
        ILantariaVectorDataItem>
    {
        /// <summary>
        /// Passes the device, the extracted-data reader that supplies the data, the rate and the
        /// controllers provider unchanged to XnpDualExtractedDataReader.
        /// </summary>
        protected XnpShaftCenterlineDataReader(IDevice device, XnpExtractedDataReader extractedDataReader,
            TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)
        {
        }
    }
}
